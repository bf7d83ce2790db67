// Stand-in for Mono.Android's Android.Content.PM: the package manager (the app's own package
// info) and the permission / orientation / config enums the apps name.
using System;
using System.Xml.Linq;

namespace Android.Content.PM
{
    public class PackageManager : Java.Lang.Object
    {
        /// <summary>
        /// Any name gets this app's info, where Android throws NameNotFoundException; VersionCode
        /// is the assembly's major version, not the manifest's.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            var version = App.ActivityThread.AppAssembly?.GetName().Version ?? new Version(1, 0);
            return new PackageInfo
            {
                PackageName = packageName,
                VersionName = (string)Res.ResourceTable.Manifest?.Attribute(XName.Get("versionName", "http://schemas.android.com/apk/res/android")) ?? version.Major + "." + version.Minor + (version.Build > 0 ? "." + version.Build : ""),
                VersionCode = version.Major,
            };
        }
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }

        public string VersionName { get; set; }

        public int VersionCode { get; set; }
    }

    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1,
    }

    public enum Permission
    {
        Granted = 0,
    }

    public enum ScreenOrientation
    {
        Portrait = 1,
    }
}
