// Stand-in for Android's process main thread (android.app.ActivityThread) and the system
// services around it. It holds the platform-side bookkeeping of the running app: its
// assembly and data folder, the activity back stack, shown dialogs, toasts, snackbars and
// notifications, the content rows the host gave (contacts, SMS), connectivity, started
// services, local broadcast receivers and a pending system picker. The host and the tests
// read and drive it; everything app-visible runs on the UI thread (Looper.MainLooper).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Google.Android.Material.Snackbar;

namespace Android.App
{
    public static class ActivityThread
    {
        static readonly List<Activity> activities = new List<Activity>();

        /// <summary>
        /// The app's assembly, whose Resource class and Resources/ folder the platform reads.
        /// </summary>
        public static Assembly AppAssembly { get; private set; }

        /// <summary>
        /// The app's data folder: $ANDROID_DATA_DIR, or a folder under the temp dir named after
        /// the app assembly. Shared preferences and FilesDir live here.
        /// </summary>
        public static string DataDir { get; private set; }

        public static Application Application { get; private set; }

        /// <summary>
        /// The app process's id: each start is a new process, as on a device.
        /// </summary>
        internal static int ProcessId { get; private set; } = System.Environment.ProcessId;

        /// <summary>
        /// The manifest's package, else the app assembly's name.
        /// </summary>
        public static string PackageName => (string)ResourceTable.Manifest?.Attribute("package") ?? AppAssembly?.GetName().Name.ToLowerInvariant();

        /// <summary>
        /// The back stack, bottom first.
        /// </summary>
        public static IReadOnlyList<Activity> Activities
        {
            get
            {
                lock (activities)
                    return activities.ToList();
            }
        }

        /// <summary>
        /// The activity on top of the back stack, or null once the app has none.
        /// </summary>
        public static Activity CurrentActivity
        {
            get
            {
                lock (activities)
                    return activities.LastOrDefault();
            }
        }

        /// <summary>
        /// Dialogs now showing (including those of dialog fragments), last on top.
        /// </summary>
        public static List<Dialog> Dialogs { get; } = new List<Dialog>();

        /// <summary>
        /// Every toast shown, in order.
        /// </summary>
        public static List<Toast> Toasts { get; } = new List<Toast>();

        /// <summary>
        /// Snackbars now showing.
        /// </summary>
        public static List<Snackbar> Snackbars { get; } = new List<Snackbar>();

        /// <summary>
        /// Notifications posted and not cancelled.
        /// </summary>
        public static List<Notification> Notifications { get; } = new List<Notification>();

        /// <summary>
        /// Rows of the contacts provider (phone data: _id, display_name, data1 = number ...).
        /// </summary>
        public static List<Dictionary<string, string>> Contacts { get; } = new List<Dictionary<string, string>>();

        /// <summary>
        /// Rows of the SMS provider (content://sms/inbox: _id, address, body, date ...).
        /// </summary>
        public static List<Dictionary<string, string>> Sms { get; } = new List<Dictionary<string, string>>();

        public static bool IsConnected { get; set; } = true;

        /// <summary>
        /// Running services.
        /// </summary>
        public static List<Service> Services { get; } = new List<Service>();

        /// <summary>
        /// Intents that no activity of the app handles (pickers, e-mail, browser ...), in order.
        /// </summary>
        public static List<Intent> ExternalIntents { get; } = new List<Intent>();

        /// <summary>
        /// A system picker started for a result and not answered yet.
        /// </summary>
        public static PickRequest PendingPick { get; private set; }

        /// <summary>
        /// Exceptions that reached the UI thread's loop (a crash on a device).
        /// </summary>
        public static List<Exception> Crashes { get; } = new List<Exception>();

        internal static readonly List<KeyValuePair<BroadcastReceiver, IntentFilter>> LocalReceivers = new List<KeyValuePair<BroadcastReceiver, IntentFilter>>();

        public sealed class PickRequest
        {
            internal PickRequest(Intent intent, int requestCode, Activity activity, AndroidX.Fragment.App.Fragment fragment)
            {
                Intent = intent;
                RequestCode = requestCode;
                Activity = activity;
                Fragment = fragment;
            }

            public Intent Intent { get; }

            public int RequestCode { get; }

            internal Activity Activity { get; }

            internal AndroidX.Fragment.App.Fragment Fragment { get; }

            /// <summary>
            /// True for a contact picker (a phone or contact content type).
            /// </summary>
            public bool IsContactPick => (Intent.Type ?? "").Contains("contact") || (Intent.Type ?? "").Contains("phone")
                || (Intent.Data?.ToString() ?? "").StartsWith("content://com.android.contacts");
        }

        /// <summary>
        /// Loads an app: reads its resources (from resourcesDir, by default the Resources folder
        /// beside the assembly), chooses its data folder, creates its Application (the
        /// [Application] class, if any) and starts the activity marked MainLauncher = true. Any
        /// app started before is stopped first.
        /// </summary>
        public static void Start(Assembly appAssembly, string resourcesDir = null)
        {
            Stop();
            ProcessId++;
            AppAssembly = appAssembly;
            ResourceTable.Load(appAssembly, resourcesDir);
            DataDir = System.Environment.GetEnvironmentVariable("ANDROID_DATA_DIR");
            if (string.IsNullOrEmpty(DataDir))
                DataDir = Path.Combine(Path.GetTempPath(), appAssembly.GetName().Name);
            Directory.CreateDirectory(Path.Combine(DataDir, "files"));
            SharedPreferences.Reset();
            // A new process has no uncaught-exception handler of the previous app's.
            Java.Lang.Thread.DefaultUncaughtExceptionHandler = null;
            // Environment.GetFolderPath(Personal) is the app's files folder on Android; .NET reads it
            // as the XDG documents folder of $HOME.
            Directory.CreateDirectory(Path.Combine(DataDir, ".config"));
            File.WriteAllText(Path.Combine(DataDir, ".config", "user-dirs.dirs"), "XDG_DOCUMENTS_DIR=\"$HOME/files\"\n");
            System.Environment.SetEnvironmentVariable("HOME", DataDir);
            System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(DataDir, ".config"));

            Type[] types = AppTypes();
            Type appType = types.FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.GetCustomAttribute<ApplicationAttribute>() != null)
                ?? types.FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && !t.IsAbstract);
            Type launcher = types.FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            RunOnUiThread(() =>
            {
                Application = appType != null ? (Application)Create(appType) : new Application();
                Application.OnCreate();
                if (launcher != null)
                {
                    var intent = new Intent(Intent.ActionMain);
                    intent.AddCategory(Intent.CategoryLauncher);
                    intent.SetClass(Application, launcher);
                    Launch(intent, null, -1, null);
                }
            });
        }

        /// <summary>
        /// Destroys every activity and service and clears the app's bookkeeping (the content
        /// rows and connectivity the host gave stay, as on a device).
        /// </summary>
        public static void Stop()
        {
            if (AppAssembly == null)
                return;
            try
            {
                RunOnUiThread(() =>
                {
                    foreach (Activity a in Activities.AsEnumerable().Reverse())
                        Destroy(a);
                    foreach (Service s in Services.ToList())
                        s.OnDestroy();
                });
            }
            finally
            {
                Clear();
            }
        }

        static void Clear()
        {
            Looper.MainLooper.Queue.Clear();
            lock (activities)
                activities.Clear();
            Dialogs.Clear();
            Toasts.Clear();
            Snackbars.Clear();
            Notifications.Clear();
            Services.Clear();
            ExternalIntents.Clear();
            LocalReceivers.Clear();
            Crashes.Clear();
            PendingPick = null;
            Application = null;
            AppAssembly = null;
        }

        /// <summary>
        /// The app's process ends: its activities, dialogs and queued work are gone with no
        /// lifecycle call, as on a device; what the host reads (crashes, started intents,
        /// notifications) stays.
        /// </summary>
        internal static void KillProcess()
        {
            Looper.MainLooper.Queue.Clear();
            lock (activities)
                activities.Clear();
            Dialogs.Clear();
        }

        internal static Type[] AppTypes()
        {
            try
            {
                return AppAssembly?.GetTypes() ?? new Type[0];
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null).ToArray();
            }
        }

        /// <summary>
        /// Creates an app object the way Xamarin does: the default constructor, else the
        /// (IntPtr, JniHandleOwnership) one.
        /// </summary>
        internal static object Create(Type type)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            if (type.GetConstructor(flags, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(type, true);
            return Activator.CreateInstance(type, flags, null, new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }, null);
        }

        /// <summary>
        /// Runs an action on the UI thread and waits for it; its exception is rethrown here.
        /// </summary>
        public static void RunOnUiThread(Action action)
        {
            Looper.MainLooper.Queue.Send(_ => action(), null);
        }

        /// <summary>
        /// Queues an action on the UI thread.
        /// </summary>
        public static void Post(Action action)
        {
            Looper.MainLooper.Queue.Post(_ => action(), null);
        }

        /// <summary>
        /// Waits until the UI thread is idle: nothing queued or due within a short horizon and
        /// no async void operation in flight. False if that did not happen within the timeout.
        /// </summary>
        public static bool WaitIdle(int timeoutMillis = 30000)
        {
            const long horizon = 5000;
            MessageQueue queue = Looper.MainLooper.Queue;
            long end = System.Environment.TickCount64 + timeoutMillis;
            int quiet = 0;
            while (System.Environment.TickCount64 < end)
            {
                quiet = queue.IsIdle(horizon) ? quiet + 1 : 0;
                if (quiet >= 3)
                    return true;
                Thread.Sleep(10);
            }
            return false;
        }

        internal static void ReportCrash(Exception e)
        {
            lock (Crashes)
                Crashes.Add(e);
            Console.Error.WriteLine("crash: " + e);
            // As on Android, the uncaught exception then goes to the handler the app set, if any
            // (the thread is not given).
            Java.Lang.Thread.IUncaughtExceptionHandler handler = Java.Lang.Thread.DefaultUncaughtExceptionHandler;
            if (handler == null)
                return;
            try
            {
                handler.UncaughtException(null, Java.Lang.Throwable.FromException(e));
            }
            catch (Exception inner)
            {
                lock (Crashes)
                    Crashes.Add(inner);
            }
        }

        /// <summary>
        /// Answers the pending system picker: the result and data go to the activity or
        /// fragment that started it.
        /// </summary>
        public static void AnswerPick(Result resultCode, Intent data)
        {
            PickRequest pick = PendingPick;
            if (pick == null)
                throw new InvalidOperationException("no system picker is waiting for an answer");
            PendingPick = null;
            RunOnUiThread(() => DeliverResult(pick.Activity, pick.Fragment, pick.RequestCode, resultCode, data));
        }

        static void DeliverResult(Activity activity, AndroidX.Fragment.App.Fragment fragment, int requestCode, Result resultCode, Intent data)
        {
            if (fragment != null)
                fragment.OnActivityResult(requestCode, (int)resultCode, data);
            else if (activity != null && !activity.IsDestroyed)
                activity.DispatchActivityResult(requestCode, resultCode, data);
        }

        /// <summary>
        /// StartActivity / StartActivityForResult: an intent naming an app activity starts it (on
        /// the next turn of the UI thread, as on Android); any other is kept as external, and
        /// one started for a result waits for the host's answer.
        /// </summary>
        internal static void StartActivity(Context from, Intent intent, int requestCode, AndroidX.Fragment.App.Fragment fragment)
        {
            Activity caller = from as Activity ?? fragment?.Activity;
            if (intent.ComponentType == null || !typeof(Activity).IsAssignableFrom(intent.ComponentType))
            {
                lock (ExternalIntents)
                    ExternalIntents.Add(intent);
                if (requestCode >= 0)
                    PendingPick = new PickRequest(intent, requestCode, caller, fragment);
                return;
            }
            Post(() => Launch(intent, caller, requestCode, fragment));
        }

        static void Launch(Intent intent, Activity caller, int requestCode, AndroidX.Fragment.App.Fragment fragment)
        {
            Activity previous = CurrentActivity;
            if ((intent.Flags & ActivityFlags.ClearTask) != 0)
            {
                foreach (Activity a in Activities.AsEnumerable().Reverse())
                    Destroy(a);
                previous = null;
            }
            else if ((intent.Flags & ActivityFlags.ClearTop) != 0)
            {
                List<Activity> stack = Activities.ToList();
                int index = stack.FindLastIndex(a => a.GetType() == intent.ComponentType);
                if (index >= 0)
                {
                    for (int i = stack.Count - 1; i >= index; i--)
                        Destroy(stack[i]);
                    previous = CurrentActivity;
                }
            }
            if (previous != null && previous.IsResumed)
                previous.PerformPause();

            var activity = (Activity)Create(intent.ComponentType);
            activity.Intent = intent;
            activity.SetCaller(caller, requestCode, fragment);
            lock (activities)
                activities.Add(activity);
            activity.PerformCreate();
            if (activity.IsFinishing)
                return;
            activity.PerformStart();
            activity.PerformResume();
            if (previous != null && !previous.IsDestroyed)
                previous.PerformStop();
        }

        /// <summary>
        /// Finish: removes the activity; when it was on top, the result goes to its caller and the
        /// one below comes back.
        /// </summary>
        internal static void Finish(Activity activity)
        {
            Post(() =>
            {
                bool top;
                lock (activities)
                {
                    if (!activities.Contains(activity))
                        return;
                    top = activities.Last() == activity;
                }
                Destroy(activity);
                if (activity.ResultRequestCode >= 0)
                    DeliverResult(activity.Caller, activity.CallerFragment, activity.ResultRequestCode, activity.ResultCode, activity.ResultData);
                Activity below = CurrentActivity;
                if (top && below != null && !below.IsResumed)
                {
                    below.PerformStart();
                    below.PerformResume();
                }
            });
        }

        static void Destroy(Activity activity)
        {
            lock (activities)
            {
                if (!activities.Remove(activity))
                    return;
            }
            if (activity.IsResumed)
                activity.PerformPause();
            if (activity.IsStarted)
                activity.PerformStop();
            activity.PerformDestroy();
            lock (Dialogs)
                Dialogs.RemoveAll(d => d.Owner == activity);
            lock (Snackbars)
                Snackbars.RemoveAll(s => s.Owner == activity);
        }

        /// <summary>
        /// Delivers a local broadcast to the receivers registered for its action.
        /// </summary>
        internal static void SendBroadcast(Context context, Intent intent)
        {
            List<BroadcastReceiver> targets;
            lock (LocalReceivers)
                targets = LocalReceivers.Where(p => p.Value.Matches(intent.Action)).Select(p => p.Key).ToList();
            foreach (BroadcastReceiver receiver in targets)
                Post(() => receiver.OnReceive(context, intent));
        }

        internal static void StartService(Context context, Intent intent)
        {
            Type type = intent.ComponentType;
            if (type == null)
                return;
            Post(() =>
            {
                Service service;
                lock (Services)
                    service = Services.FirstOrDefault(s => s.GetType() == type);
                if (service == null)
                {
                    service = (Service)Create(type);
                    lock (Services)
                        Services.Add(service);
                    service.OnCreate();
                }
                service.OnStartCommand(intent, 0, ++service.StartId);
            });
        }
    }
}
