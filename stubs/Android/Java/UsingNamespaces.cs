// Stand-ins for Mono.Android namespaces that the apps name only in using directives. Each holds one
// of its real type names, without members, so that the namespace exists.
namespace Java.Interop
{
    public static class JavaObjectExtensions
    {
    }
}

namespace Java.Lang.Reflect
{
    public interface IInvocationHandler
    {
    }
}

namespace Java.Nio
{
    public abstract class ByteBuffer : Java.Lang.Object
    {
    }
}

namespace Java.Sql
{
    public class Timestamp : Java.Lang.Object
    {
    }
}
