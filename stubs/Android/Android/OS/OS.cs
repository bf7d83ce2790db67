// Stand-in for Mono.Android's Android.OS Build (a fixed device on API 28), Environment (public
// folders inside the app's data folder) and Process.
using System.IO;
using Android.App;

namespace Android.OS
{
    public class Build : Java.Lang.Object
    {
        public static class VERSION
        {
            /// <summary>
            /// API 28 (Android 9): new enough for what the apps check (N, O), and old enough that
            /// public folders are plain files rather than MediaStore entries.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }
    }

    public enum BuildVersionCodes
    {
        N = 24,
        O = 26,
        P = 28,
    }

    public class Environment : Java.Lang.Object
    {
        public const string DirectoryDownloads = "Download";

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
            return ActivityThread.ProcessId;
        }

        /// <summary>
        /// Killing the app's own process ends the app (see ActivityThread.KillProcess).
        /// </summary>
        public static void KillProcess(int pid)
        {
            if (pid == MyPid())
                ActivityThread.KillProcess();
        }
    }
}
