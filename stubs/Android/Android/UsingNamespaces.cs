// Stand-ins for Mono.Android namespaces the apps only import (using directives); each holds the
// one type of that namespace this stand-in has, with no members the apps call.
namespace Android.Gms.Ads.Initialization
{
    public interface IInitializationStatus : Android.Runtime.IJavaObject
    {
    }
}

namespace Android.Gms.Ads.Reward
{
    public interface IRewardItem : Android.Runtime.IJavaObject
    {
    }
}

namespace Android.Hardware.Display
{
    public class DisplayManager : Java.Lang.Object
    {
    }
}

namespace Android.Renderscripts
{
    public class RenderScript : Java.Lang.Object
    {
    }
}

namespace Android.Service.Voice
{
    public class VoiceInteractionService : Java.Lang.Object
    {
    }
}

namespace Android.Speech.Tts
{
    public class TextToSpeech : Java.Lang.Object
    {
    }
}

namespace Android.Systems
{
    public sealed class Os : Java.Lang.Object
    {
    }
}

namespace Android.Text.Method
{
    public class MovementMethod : Java.Lang.Object
    {
    }
}

namespace Android.Telephony
{
    public class SmsManager : Java.Lang.Object
    {
    }
}

namespace Android.Icu.Text
{
    public class Transliterator : Java.Lang.Object
    {
    }
}

namespace Org.Json
{
    public class JSONObject : Java.Lang.Object
    {
    }
}
