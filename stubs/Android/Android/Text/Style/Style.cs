// Stand-in for Mono.Android's Android.Text.Style namespace (span styles only draw).
namespace Android.Text.Style
{
    public class UnderlineSpan : Java.Lang.Object
    {
    }
}
