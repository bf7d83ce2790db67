// Stand-in for Mono.Android's Android.Content.ComponentName: the class an intent or a running
// service names.
using System;

namespace Android.Content
{
    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(Context context, Type type)
            : this(context?.PackageName, type.FullName)
        {
        }

        public ComponentName(string packageName, string className)
        {
            PackageName = packageName;
            ClassName = className;
        }

        public string PackageName { get; }

        public string ClassName { get; }
    }
}
