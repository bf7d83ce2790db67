// Stand-in for Mono.Android's Android.OS Build (a fixed device on API 28), Environment (public
// folders inside the app's data folder) and Process.
using System.IO;
using Android.App;

namespace Android.OS
{
    public class Build : Java.Lang.Object
    {
        public const string Manufacturer = "AndroidHost";
        public const string Model = "stand-in";
        public const string Brand = "AndroidHost";
        public const string Device = "host";

        public static class VERSION
        {
            /// <summary>
            /// API 28 (Android 9): new enough for what the apps check (N, O), and old enough that
            /// public folders are plain files rather than MediaStore entries.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;

            public const string Release = "9";
        }
    }

    public enum BuildVersionCodes
    {
        Lollipop = 21,
        LollipopMr1 = 22,
        M = 23,
        N = 24,
        NMr1 = 25,
        O = 26,
        OMr1 = 27,
        P = 28,
        Q = 29,
        R = 30,
        S = 31,
        Tiramisu = 33,
    }

    public class Environment : Java.Lang.Object
    {
        public const string DirectoryDownloads = "Download";
        public const string DirectoryDocuments = "Documents";
        public const string DirectoryPictures = "Pictures";
        public const string DirectoryDcim = "DCIM";
        public const string MediaMounted = "mounted";

        public static string ExternalStorageState => MediaMounted;

        public static Java.IO.File ExternalStorageDirectory => Folder("external");

        /// <summary>
        /// A shared folder (Download ...), kept under the app's data folder.
        /// </summary>
        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            return Folder(Path.Combine("external", type));
        }

        static Java.IO.File Folder(string name)
        {
            string path = Path.Combine(ActivityThread.DataDir, name);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }
    }

    public sealed class Process : Java.Lang.Object
    {
        public static int MyPid()
        {
            return System.Environment.ProcessId;
        }

        public static void KillProcess(int pid)
        {
            ActivityThread.Stop();
        }
    }
}
