// Stand-in for Mono.Android's Android.Text.Method: how a TextView moves through or hides its
// text; only drawing, so these keep nothing.
namespace Android.Text.Method
{
    public class MovementMethod : Java.Lang.Object
    {
    }

    public class LinkMovementMethod : MovementMethod
    {
        public static MovementMethod Instance { get; } = new LinkMovementMethod();
    }

    public class ScrollingMovementMethod : MovementMethod
    {
    }

    public class TransformationMethod : Java.Lang.Object
    {
    }

    public class PasswordTransformationMethod : TransformationMethod
    {
        public static PasswordTransformationMethod Instance { get; } = new PasswordTransformationMethod();
    }

    public class HideReturnsTransformationMethod : TransformationMethod
    {
        public static HideReturnsTransformationMethod Instance { get; } = new HideReturnsTransformationMethod();
    }
}
