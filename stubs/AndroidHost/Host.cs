// The host's part for an app on the Android stand-in (what a device and its user do): loads the
// app and starts its launcher activity, shows the current screen as text, and acts on it as a
// user would (tap, type, check, select, act on a list row, scroll, back, dialog buttons), answers
// system pickers and sets what the system provides (connectivity, contacts, SMS). Every action runs
// on the app's UI thread and then waits until that thread is idle. Program.Main and the tests
// drive this class.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Loader;
using System.Text;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using Com.Syncfusion.Charts;
using Google.Android.Material.Chip;
using Google.Android.Material.Snackbar;
using Google.Android.Material.Tabs;
using Uri = Android.Net.Uri;

namespace AndroidHost
{
    public class Host
    {
        int toastsShown;
        int crashesShown;
        int externalShown;
        string appDir;

        /// <summary>
        /// How long an action waits for the UI thread to become idle.
        /// </summary>
        public int IdleTimeoutMillis { get; set; } = 30000;

        public bool HasQuit { get; private set; }

        /// <summary>
        /// Loads an app from its assembly (.dll) or its project folder (whose Resources/ is then
        /// read in place) and starts it.
        /// </summary>
        public void Start(string appPath)
        {
            string full = Path.GetFullPath(appPath);
            string resources = null;
            string assemblyPath = full;
            if (Directory.Exists(full))
            {
                resources = Path.Combine(full, "Resources");
                assemblyPath = FindProjectAssembly(full);
            }
            string name = Path.GetFileNameWithoutExtension(assemblyPath);
            Assembly app = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && a.GetName().Name == name)
                ?? LoadReferenced(name);
            if (app == null)
            {
                if (!File.Exists(assemblyPath))
                    throw new FileNotFoundException("no app assembly at " + assemblyPath + " (build the app first)");
                appDir = Path.GetDirectoryName(assemblyPath);
                AssemblyLoadContext.Default.Resolving += ResolveFromAppDir;
                AssemblyLoadContext.Default.ResolvingUnmanagedDll += ResolveNativeFromAppDir;
                app = Assembly.LoadFrom(assemblyPath);
            }
            Start(app, resources);
        }

        /// <summary>
        /// Starts an app already loaded (e.g. referenced by the tests).
        /// </summary>
        public void Start(Assembly app, string resourcesDir = null)
        {
            toastsShown = 0;
            crashesShown = 0;
            externalShown = 0;
            HasQuit = false;
            ActivityThread.Start(app, resourcesDir);
            WaitIdle();
        }

        /// <summary>
        /// The app assembly when this process already references it (the tests), else null.
        /// </summary>
        static Assembly LoadReferenced(string name)
        {
            try
            {
                return Assembly.Load(new AssemblyName(name));
            }
            catch (FileNotFoundException)
            {
                return null;
            }
        }

        /// <summary>
        /// The app assembly a project builds: bin/**/&lt;AssemblyName&gt;.dll, the newest.
        /// </summary>
        static string FindProjectAssembly(string projectDir)
        {
            string project = Directory.GetFiles(projectDir, "*.csproj").FirstOrDefault()
                ?? throw new FileNotFoundException("no .csproj in " + projectDir);
            string name = XDocument.Load(project).Descendants("AssemblyName").Select(e => e.Value).FirstOrDefault()
                ?? Path.GetFileNameWithoutExtension(project);
            string bin = Path.Combine(projectDir, "bin");
            string found = Directory.Exists(bin)
                ? Directory.GetFiles(bin, name + ".dll", SearchOption.AllDirectories).OrderByDescending(File.GetLastWriteTimeUtc).FirstOrDefault()
                : null;
            return found ?? Path.Combine(bin, name + ".dll");
        }

        Assembly ResolveFromAppDir(AssemblyLoadContext context, AssemblyName name)
        {
            string path = Path.Combine(appDir, name.Name + ".dll");
            return File.Exists(path) ? context.LoadFromAssemblyPath(path) : null;
        }

        IntPtr ResolveNativeFromAppDir(Assembly assembly, string name)
        {
            string os = RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "win" : RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? "osx" : "linux";
            string rid = os + "-" + RuntimeInformation.ProcessArchitecture.ToString().ToLowerInvariant();
            foreach (string dir in new[] { Path.Combine(appDir, "runtimes", rid, "native"), appDir })
            {
                foreach (string file in new[] { name, "lib" + name + ".so", "lib" + name + ".dylib", name + ".dll" })
                {
                    string path = Path.Combine(dir, file);
                    if (File.Exists(path))
                        return NativeLibrary.Load(path);
                }
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Waits until the UI thread is idle; false if it stayed busy past the timeout.
        /// </summary>
        public bool WaitIdle(int? timeoutMillis = null)
        {
            return ActivityThread.WaitIdle(timeoutMillis ?? IdleTimeoutMillis);
        }

        public void Quit()
        {
            HasQuit = true;
            ActivityThread.Stop();
        }

        /// <summary>
        /// Runs one command line and returns what it prints. Commands:
        /// show | tap T | hold T (a long press) | type T TEXT (a trailing \n presses the action key) | check T | uncheck T | select T ITEM | row LIST N [tap|hold|type|check|uncheck|select ...]
        /// | scroll LIST [N] | back | press positive|negative|neutral|"TEXT" | pick [VALUE] | notification #ID | connectivity on|off
        /// | contact NAME NUMBER | sms ADDRESS TEXT | wait [MS] | quit.
        /// A target T is an id name (as in the layout), #NUMBER (a raw id) or "TEXT" (a view showing that text).
        /// </summary>
        public string Execute(string commandLine)
        {
            List<string> args = Tokenize(commandLine);
            if (args.Count == 0)
                return "";
            try
            {
                string command = args[0].ToLowerInvariant();
                switch (command)
                {
                    case "show":
                        return Show();
                    case "wait":
                        return WaitIdle(args.Count > 1 ? int.Parse(args[1], CultureInfo.InvariantCulture) : (int?)null) ? "idle" : "busy";
                    case "quit":
                        Quit();
                        return "bye";
                    case "back":
                        Back();
                        break;
                    case "press":
                        Need(args, 2);
                        Press(args[1]);
                        break;
                    case "pick":
                        Pick(args.Count > 1 ? string.Join(" ", args.Skip(1)) : null);
                        break;
                    case "connectivity":
                        Need(args, 2);
                        SetConnectivity(args[1].ToLowerInvariant() == "on");
                        break;
                    case "contact":
                        Need(args, 3);
                        AddContact(args[1], args[2]);
                        break;
                    case "sms":
                        Need(args, 3);
                        AddSms(args[1], string.Join(" ", args.Skip(2)));
                        break;
                    case "scroll":
                        Need(args, 2);
                        Scroll(args[1], args.Count > 2 ? int.Parse(args[2], CultureInfo.InvariantCulture) : (int?)null);
                        break;
                    case "row":
                        Need(args, 3);
                        Row(args[1], int.Parse(args[2], CultureInfo.InvariantCulture), args.Skip(3).ToList());
                        break;
                    case "notification":
                        Need(args, 2);
                        TapNotification(args[1]);
                        break;
                    default:
                        Act(null, args);
                        break;
                }
                return "ok" + NewCrashes();
            }
            catch (Exception e)
            {
                ActivityThread.WaitIdle(IdleTimeoutMillis);
                return "error: " + Describe(e);
            }
        }

        static string Describe(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null)
                e = t.InnerException;
            return e is HostException ? e.Message : e.GetType().Name + ": " + e.Message;
        }

        static void Need(List<string> args, int count)
        {
            if (args.Count < count)
                throw new HostException("missing argument for " + args[0]);
        }

        /// <summary>
        /// tap / hold / type / check / uncheck / select, in the screen or inside one list row.
        /// </summary>
        void Act(View scope, List<string> args)
        {
            string command = args[0].ToLowerInvariant();
            switch (command)
            {
                case "tap":
                    Need(args, 2);
                    Tap(args[1], scope);
                    break;
                case "hold":
                    Need(args, 2);
                    Hold(args[1], scope);
                    break;
                case "type":
                    Need(args, 2);
                    Type(args[1], string.Join(" ", args.Skip(2)), scope);
                    break;
                case "check":
                case "uncheck":
                    Need(args, 2);
                    Check(args[1], command == "check", scope);
                    break;
                case "select":
                    Need(args, 3);
                    Select(args[1], args[2], scope);
                    break;
                default:
                    throw new HostException("unknown command " + args[0]);
            }
        }

        static List<string> Tokenize(string line)
        {
            var tokens = new List<string>();
            var current = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char c in line.Trim())
            {
                if (c == '"')
                {
                    quoted = !quoted;
                    current.Append(c);
                    any = true;
                }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (any)
                        tokens.Add(current.ToString());
                    current.Clear();
                    any = false;
                }
                else
                {
                    current.Append(c);
                    any = true;
                }
            }
            if (any)
                tokens.Add(current.ToString());
            // Quotes stay on a target (they mark text) but not on free text.
            return tokens;
        }

        static string Unquote(string s)
        {
            return s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : s;
        }

        string NewCrashes()
        {
            var text = new StringBuilder();
            lock (ActivityThread.Crashes)
            {
                for (; crashesShown < ActivityThread.Crashes.Count; crashesShown++)
                    text.Append("\ncrash: " + Describe(ActivityThread.Crashes[crashesShown]));
            }
            return text.ToString();
        }

        /// <summary>
        /// Runs a user action on the UI thread, then waits for the app to settle.
        /// </summary>
        void Do(Action action)
        {
            try
            {
                ActivityThread.RunOnUiThread(action);
            }
            finally
            {
                WaitIdle();
            }
        }

        T OnUi<T>(Func<T> f)
        {
            T result = default;
            ActivityThread.RunOnUiThread(() => result = f());
            return result;
        }

        // ---- finding views ----

        /// <summary>
        /// The roots a user sees, topmost first: the current activity's dialogs, its snackbars,
        /// then the activity itself.
        /// </summary>
        static List<View> Roots()
        {
            Activity current = ActivityThread.CurrentActivity;
            var roots = new List<View>();
            lock (ActivityThread.Dialogs)
            {
                foreach (Dialog d in ActivityThread.Dialogs.AsEnumerable().Reverse())
                {
                    if (d.Owner == null || d.Owner == current)
                        roots.Add(d.Window.DecorView);
                }
            }
            lock (ActivityThread.Snackbars)
            {
                foreach (Snackbar s in ActivityThread.Snackbars)
                {
                    if (s.Owner == null || s.Owner == current)
                        roots.Add(s.View);
                }
            }
            if (current != null)
                roots.Add(current.Window.DecorView);
            return roots;
        }

        /// <summary>
        /// The views a user can see under a root, in tree order.
        /// </summary>
        static IEnumerable<View> Shown(View root)
        {
            if (root.Visibility != ViewStates.Visible)
                yield break;
            yield return root;
            if (root is ViewGroup g)
            {
                foreach (View child in g.ShownChildren.ToList())
                {
                    foreach (View v in Shown(child))
                        yield return v;
                }
            }
        }

        static IEnumerable<View> All(View root)
        {
            yield return root;
            if (root is ViewGroup g)
            {
                foreach (View child in g.Children.ToList())
                {
                    foreach (View v in All(child))
                        yield return v;
                }
            }
        }

        static bool Matches(View v, string target)
        {
            if (target.StartsWith("\""))
            {
                string text = Unquote(target);
                return (v is TextView t && t.Text == text) || (v is TabLayout.TabView tab && tab.Label.Text == text);
            }
            if (target.StartsWith("#"))
                return v.Id.ToString(CultureInfo.InvariantCulture) == target.Substring(1);
            return v.Id != View.NoId && IdName(v.Id) == target;
        }

        View FindShown(string target, View scope)
        {
            IEnumerable<View> roots = scope != null ? new List<View> { scope } : Roots();
            foreach (View root in roots)
            {
                View found = Shown(root).FirstOrDefault(v => Matches(v, target));
                if (found != null)
                    return found;
            }
            bool hidden = (scope != null ? new List<View> { scope } : Roots()).SelectMany(All).Any(v => Matches(v, target));
            throw new HostException(hidden ? target + " is not visible" : "no view " + target + " on the screen");
        }

        /// <summary>
        /// The view a target names in the current screen (shown or not), for reading its state.
        /// </summary>
        public View Find(string target)
        {
            return OnUi(() =>
            {
                foreach (View root in Roots())
                {
                    View found = Shown(root).FirstOrDefault(v => Matches(v, target)) ?? All(root).FirstOrDefault(v => Matches(v, target));
                    if (found != null)
                        return found;
                }
                return null;
            });
        }

        public T Find<T>(string target) where T : View
        {
            return (T)Find(target);
        }

        // ---- actions ----

        public void Tap(string target)
        {
            Tap(target, null);
        }

        void Tap(string target, View scope)
        {
            Do(() => TapView(FindShown(target, scope)));
        }

        /// <summary>
        /// A finger's tap: the touch goes to the view and, if it does not take it, up to its
        /// parents (a tap on a list row's text clicks the row); a list takes it as an item click.
        /// </summary>
        static void TapView(View view)
        {
            // Here a tap on a disabled view is an error that names the view. On Android the same
            // tap simply does nothing.
            if (!view.Enabled)
                throw new HostException(Name(view) + " is disabled");
            if (view is Chip chip && chip.PerformCloseIconClick())
                return;
            if (view is Toolbar toolbar && toolbar.PerformNavigationClick())
                return;
            View child = null;
            for (View v = view; v != null; child = v, v = v.Parent as View)
            {
                if (v is ExpandableListView expandable && child != null)
                {
                    expandable.ClickRow(expandable.IndexOfChild(child));
                    return;
                }
                if (v is AdapterView list && !(v is Spinner) && child != null)
                {
                    int position = list.IndexOfChild(child);
                    list.PerformItemClick(child, position, list.GetItemIdAtPosition(position));
                    return;
                }
                if (!v.Enabled)
                    return;
                // Both events carry time 0 and point (0, 0), and each ancestor in turn gets its
                // own down and up. On Android the events carry the finger's position, and a
                // gesture is routed from the window down to the view that took its down.
                MotionEvent down = MotionEvent.Obtain(0, 0, MotionEventActions.Down, 0, 0, 0);
                MotionEvent up = MotionEvent.Obtain(0, 0, MotionEventActions.Up, 0, 0, 0);
                bool handled = v.DispatchTouchEvent(down);
                handled |= v.DispatchTouchEvent(up);
                if (handled)
                    return;
            }
        }

        /// <summary>
        /// A finger's long press: the view's long-click handlers run, or its parents' if it has none.
        /// </summary>
        void Hold(string target, View scope)
        {
            Do(() =>
            {
                View view = FindShown(target, scope);
                // Like a tap, a long press on a disabled view is an error here, where Android
                // would ignore it.
                if (!view.Enabled)
                    throw new HostException(Name(view) + " is disabled");
                for (View v = view; v != null && v.Enabled; v = v.Parent as View)
                {
                    if (v.PerformLongClick())
                        return;
                }
            });
        }

        public void Type(string target, string text)
        {
            Type(target, text, null);
        }

        void Type(string target, string text, View scope)
        {
            Do(() =>
            {
                if (!(FindShown(target, scope) is EditText edit))
                    throw new HostException(target + " is not a text field");
                if (!edit.Enabled)
                    throw new HostException(target + " is disabled");
                edit.RequestFocus();
                // A trailing \n presses the keyboard's action key (Done, Search ...) after typing.
                string value = Unquote(text);
                bool enter = value.EndsWith("\\n");
                // The field's whole text is replaced at once, so any text already in it is lost.
                // On Android, a user's typing inserts characters at the cursor.
                edit.Text = enter ? value.Substring(0, value.Length - 2) : value;
                if (enter)
                    edit.OnEditorAction(edit.ImeOptions != 0 ? edit.ImeOptions : Android.Views.InputMethods.ImeAction.Done);
            });
        }

        public void Check(string target, bool on)
        {
            Check(target, on, null);
        }

        void Check(string target, bool on, View scope)
        {
            Do(() =>
            {
                if (!(FindShown(target, scope) is CompoundButton button))
                    throw new HostException(target + " is not a check box or switch");
                if (button.Checked != on)
                    TapView(button);
            });
        }

        /// <summary>
        /// Chooses an item: a spinner's item (position or "text"), a tab, a pager page, or a
        /// chart's data point ("N" or "SERIES:N").
        /// </summary>
        public void Select(string target, string item)
        {
            Select(target, item, null);
        }

        void Select(string target, string item, View scope)
        {
            Do(() =>
            {
                View view = FindShown(target, scope);
                if (!view.Enabled)
                    throw new HostException(target + " is disabled");
                switch (view)
                {
                    case Spinner spinner:
                        List<string> items = spinner.DropDownViews().Select(Text).ToList();
                        int position = IndexOf(items, item);
                        // The spinner's selection is set without its drop-down opening. On
                        // Android, a user taps the spinner and then an item in its popup.
                        spinner.SetSelection(position);
                        break;
                    case TabLayout tabs:
                        List<string> names = Enumerable.Range(0, tabs.TabCount).Select(i => tabs.GetTabAt(i).Text).ToList();
                        TabLayout.Tab tab = tabs.GetTabAt(IndexOf(names, item));
                        if (!tab.View.Enabled)
                            throw new HostException("tab " + item + " is disabled");
                        tab.Select();
                        break;
                    case ViewPager pager:
                        // The events at (0, 0) only check whether the pager accepts a drag. The
                        // page is then set directly to ITEM, even when it is several pages away,
                        // whereas a swipe on Android moves one page at a time.
                        if (pager.OnInterceptTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 0, 0, 0))
                            || pager.OnTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Move, 0, 0, 0)))
                            pager.CurrentItem = int.Parse(item, CultureInfo.InvariantCulture);
                        break;
                    case SfChart chart:
                        string[] parts = item.Split(':');
                        int series = parts.Length > 1 ? int.Parse(parts[0], CultureInfo.InvariantCulture) : 0;
                        if (!chart.SelectDataPoint(series, int.Parse(parts[parts.Length - 1], CultureInfo.InvariantCulture)))
                            throw new HostException("no selectable point " + item);
                        break;
                    default:
                        throw new HostException(target + " has nothing to select");
                }
            });
        }

        static int IndexOf(List<string> items, string item)
        {
            int index = item.StartsWith("\"") ? items.IndexOf(Unquote(item))
                : int.TryParse(item, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n) ? n : items.IndexOf(item);
            if (index < 0 || index >= items.Count)
                throw new HostException("no item " + item + " (items: " + string.Join(", ", items) + ")");
            return index;
        }

        /// <summary>
        /// Acts inside row N of a list (RecyclerView, ListView): tap the row itself, or
        /// tap/type/check/select a view in it.
        /// </summary>
        public void TapRow(string list, int row, string target = null)
        {
            Row(list, row, target == null ? new List<string>() : new List<string> { "tap", target });
        }

        void Row(string list, int row, List<string> command)
        {
            View rowView = OnUi(() =>
            {
                View view = FindShown(list, null);
                if (!(view is RecyclerView) && !(view is AdapterView))
                    throw new HostException(list + " is not a list");
                return ((ViewGroup)view).GetChildAt(row) ?? throw new HostException(list + " has no row " + row);
            });
            if (command.Count == 0)
                Do(() => TapView(rowView));
            else
                Act(rowView, command);
        }

        /// <summary>
        /// A user's scroll of a list to a position (its end by default).
        /// </summary>
        public void Scroll(string list, int? position = null)
        {
            Do(() =>
            {
                if (!(FindShown(list, null) is RecyclerView recycler))
                    throw new HostException(list + " is not a scrolling list");
                recycler.ScrollBy(position ?? -1);
            });
        }

        /// <summary>
        /// The back key: cancels the top dialog, else goes to the activity.
        /// </summary>
        public void Back()
        {
            Do(() =>
            {
                Activity current = ActivityThread.CurrentActivity;
                Dialog dialog;
                lock (ActivityThread.Dialogs)
                    dialog = ActivityThread.Dialogs.LastOrDefault(d => d.Owner == null || d.Owner == current);
                if (dialog != null)
                    dialog.OnBackPressed();
                else if (current != null)
                    current.OnBackPressed();
                else
                    throw new HostException("no activity");
            });
        }

        /// <summary>
        /// Presses a button of the top dialog: positive, negative, neutral, or "text".
        /// </summary>
        public void Press(string button)
        {
            Do(() =>
            {
                Activity current = ActivityThread.CurrentActivity;
                Dialog dialog;
                lock (ActivityThread.Dialogs)
                    dialog = ActivityThread.Dialogs.LastOrDefault(d => d.Owner == null || d.Owner == current);
                if (dialog == null)
                    throw new HostException("no dialog is showing");
                int id;
                switch (button.ToLowerInvariant())
                {
                    case "positive": id = 16908313; break;
                    case "negative": id = 16908314; break;
                    case "neutral": id = 16908315; break;
                    default: id = 0; break;
                }
                View target = Shown(dialog.Window.DecorView).FirstOrDefault(v => id != 0 ? v.Id == id : v is TextView t && t.Text == Unquote(button));
                if (target == null)
                    throw new HostException("the dialog has no button " + button);
                TapView(target);
            });
        }

        /// <summary>
        /// Answers the pending system picker. A contact picker takes a phone number (or name) and
        /// returns that contact's row (added if the contacts lack it); another picker takes a file
        /// path or URI; no value cancels.
        /// </summary>
        public void Pick(string value)
        {
            ActivityThread.PickRequest pick = ActivityThread.PendingPick ?? throw new HostException("no picker is waiting");
            if (value == null)
            {
                ActivityThread.AnswerPick(Result.Canceled, null);
            }
            else
            {
                value = Unquote(value);
                Uri data;
                if (pick.IsContactPick)
                {
                    Dictionary<string, string> row;
                    lock (ActivityThread.Contacts)
                        row = ActivityThread.Contacts.FirstOrDefault(r => r.GetValueOrDefault("data1") == value || r.GetValueOrDefault("display_name") == value);
                    row ??= AddContact(value, value);
                    // The returned URI always names a phone data row. Android's contact picker
                    // returns whatever kind of URI the picking intent asked for, such as a contact
                    // rather than a phone row.
                    data = Uri.Parse("content://com.android.contacts/data/" + row["_id"]);
                }
                else
                {
                    data = File.Exists(value) ? Uri.Parse("file://" + Path.GetFullPath(value)) : Uri.Parse(value);
                }
                ActivityThread.AnswerPick(Result.Ok, new Intent().SetData(data));
            }
            WaitIdle();
        }

        /// <summary>
        /// Taps a shown notification (#ID): the system starts its content intent.
        /// </summary>
        public void TapNotification(string target)
        {
            Notification notification;
            lock (ActivityThread.Notifications)
                notification = ActivityThread.Notifications.FirstOrDefault(n => "#" + n.Id == target) ?? throw new HostException("no notification " + target);
            // The content intent is always started as an activity, and the notification stays in
            // the list. Android sends the PendingIntent as it was made, which may start a service
            // or send a broadcast instead.
            Do(() => ActivityThread.StartActivity(ActivityThread.Application, notification.ContentIntent.Intent, -1, null));
        }

        public void SetConnectivity(bool on)
        {
            ActivityThread.IsConnected = on;
        }

        /// <summary>
        /// Adds a contact (phone data row: _id, display_name, data1 = number).
        /// </summary>
        public Dictionary<string, string> AddContact(string name, string number)
        {
            lock (ActivityThread.Contacts)
            {
                string id = (ActivityThread.Contacts.Count + 1).ToString(CultureInfo.InvariantCulture);
                var row = new Dictionary<string, string>
                {
                    ["_id"] = id,
                    ["contact_id"] = id,
                    ["display_name"] = Unquote(name),
                    ["data1"] = Unquote(number),
                    ["mimetype"] = "vnd.android.cursor.item/phone_v2",
                };
                ActivityThread.Contacts.Add(row);
                return row;
            }
        }

        /// <summary>
        /// An SMS arrives: an inbox row (_id, address, body, date, type 1).
        /// </summary>
        public Dictionary<string, string> AddSms(string address, string body)
        {
            lock (ActivityThread.Sms)
            {
                var row = new Dictionary<string, string>
                {
                    ["_id"] = (ActivityThread.Sms.Count + 1).ToString(CultureInfo.InvariantCulture),
                    ["address"] = Unquote(address),
                    ["body"] = Unquote(body),
                    ["date"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString(CultureInfo.InvariantCulture),
                    ["type"] = "1",
                    ["read"] = "0",
                };
                // Only the inbox row is added and this method sends no broadcast. On Android, an
                // arriving message is also delivered to the app's SMS receivers.
                ActivityThread.Sms.Add(row);
                return row;
            }
        }

        // ---- showing the screen ----

        /// <summary>
        /// The current screen as text: the activity's view tree (each view's type, id name, text
        /// and state; hidden views as one line), its dialogs and snackbars, then the toasts since
        /// the last show, notifications, intents for other apps started since the last show, a
        /// waiting picker and crashes.
        /// </summary>
        public string Show()
        {
            return OnUi(() =>
            {
                var text = new StringBuilder();
                Activity current = ActivityThread.CurrentActivity;
                if (current == null)
                {
                    text.AppendLine("(no activity)");
                }
                else
                {
                    text.AppendLine("activity " + current.GetType().Name + (current.Title != null ? " \"" + current.Title + "\"" : ""));
                    WriteContent(text, current.Window.Content);
                }
                lock (ActivityThread.Dialogs)
                {
                    foreach (Dialog d in ActivityThread.Dialogs.Where(d => d.Owner == null || d.Owner == current))
                    {
                        text.AppendLine("dialog " + (d.Fragment != null ? d.Fragment.GetType().Name : d.GetType().Name)
                            + (d.Title != null ? " \"" + d.Title + "\"" : ""));
                        WriteContent(text, d.Window.Content);
                    }
                }
                lock (ActivityThread.Snackbars)
                {
                    foreach (Snackbar s in ActivityThread.Snackbars.Where(s => s.Owner == null || s.Owner == current))
                    {
                        text.AppendLine("snackbar");
                        Write(text, s.View, 1);
                    }
                }
                lock (ActivityThread.Toasts)
                {
                    for (; toastsShown < ActivityThread.Toasts.Count; toastsShown++)
                        text.AppendLine("toast \"" + ActivityThread.Toasts[toastsShown].Text + "\"");
                }
                lock (ActivityThread.Notifications)
                {
                    foreach (Notification n in ActivityThread.Notifications)
                        text.AppendLine("notification " + (n.Tag != null ? n.Tag + " " : "") + "#" + n.Id + " \"" + n.ContentTitle + "\" \"" + n.ContentText + "\""
                            + (n.SubText != null ? " \"" + n.SubText + "\"" : ""));
                }
                lock (ActivityThread.ExternalIntents)
                {
                    for (; externalShown < ActivityThread.ExternalIntents.Count; externalShown++)
                        text.AppendLine("started " + ActivityThread.ExternalIntents[externalShown]);
                }
                if (ActivityThread.PendingPick != null)
                    text.AppendLine("picker " + ActivityThread.PendingPick.Intent + " (answer: pick VALUE)");
                lock (ActivityThread.Crashes)
                {
                    for (; crashesShown < ActivityThread.Crashes.Count; crashesShown++)
                        text.AppendLine("crash: " + Describe(ActivityThread.Crashes[crashesShown]));
                }
                return text.ToString().TrimEnd();
            });
        }

        static string IdName(int id)
        {
            return ResourceTable.IdName(id) ?? Android.Resource.PlatformIdName(id) ?? "#" + id.ToString(CultureInfo.InvariantCulture);
        }

        static string Name(View v)
        {
            return v.GetType().Name + (v.Id != View.NoId ? " " + IdName(v.Id) : "");
        }

        static string Text(View v)
        {
            if (v is TextView t)
                return t.Text;
            return v is ViewGroup g ? g.Children.Select(Text).FirstOrDefault(s => !string.IsNullOrEmpty(s)) : null;
        }

        static void WriteContent(StringBuilder text, ViewGroup content)
        {
            foreach (View child in content.ShownChildren.ToList())
                Write(text, child, 1);
        }

        static void Write(StringBuilder text, View view, int depth)
        {
            text.Append(new string(' ', depth * 2)).Append(Name(view)).Append(State(view)).AppendLine();
            if (view.Visibility != ViewStates.Visible || !(view is ViewGroup group))
                return;
            bool rows = view is RecyclerView || view is AdapterView && !(view is Spinner);
            int index = 0;
            foreach (View child in group.ShownChildren.ToList())
            {
                if (rows)
                    text.Append(new string(' ', (depth + 1) * 2)).Append("row ").Append(index++).AppendLine(":");
                Write(text, child, depth + (rows ? 2 : 1));
            }
        }

        static string Quote(string s)
        {
            return " \"" + s.Replace("\n", "\\n") + "\"";
        }

        /// <summary>
        /// A view's state on its line.
        /// </summary>
        static string State(View v)
        {
            var s = new StringBuilder();
            switch (v)
            {
                case Spinner spinner:
                    s.Append(" selected=" + spinner.SelectedItemPosition);
                    s.Append(" items=[" + string.Join(", ", spinner.DropDownViews().Select(Text)) + "]");
                    break;
                case TextView t:
                    s.Append(Quote(t.Text));
                    if (!string.IsNullOrEmpty(t.Hint) && t.Text.Length == 0)
                        s.Append(" hint=" + Quote(t.Hint).TrimStart());
                    if (t is CompoundButton c)
                        s.Append(c.Checked ? " checked" : " unchecked");
                    break;
                case ImageView image when image.Image != null:
                    s.Append(" image=" + image.Image);
                    break;
                case ProgressBar progress:
                    s.Append(" progress=" + progress.Progress + "/" + progress.Max);
                    break;
                case RecyclerView recycler:
                    s.Append(" rows=" + recycler.ChildCount);
                    break;
                case AdapterView list:
                    s.Append(" rows=" + list.ChildCount);
                    break;
                case ViewPager pager:
                    s.Append(" page=" + pager.CurrentItem + "/" + (pager.Adapter?.Count ?? 0));
                    break;
                case TabLayout tabs:
                    s.Append(" tabs=[" + string.Join(", ", Enumerable.Range(0, tabs.TabCount).Select(i => tabs.GetTabAt(i).Text + (tabs.GetTabAt(i).IsSelected ? "*" : ""))) + "]");
                    break;
                case Toolbar toolbar when toolbar.Title != null:
                    s.Append(Quote(toolbar.Title));
                    break;
                case WebView web:
                    s.Append(" url=" + web.Url);
                    break;
                case SfChart chart:
                    foreach (ChartSeries series in chart.Series)
                        s.Append(" " + series.GetType().Name + "[" + string.Join(", ", series.Values().Select(p => p.x + "=" + p.y)) + "]");
                    break;
            }
            if (v.Visibility == ViewStates.Gone)
                s.Append(" gone");
            else if (v.Visibility == ViewStates.Invisible)
                s.Append(" invisible");
            if (!v.Enabled)
                s.Append(" disabled");
            if (v.Selected)
                s.Append(" selected");
            return s.ToString();
        }
    }

    /// <summary>
    /// A command the host cannot carry out (no such view, disabled ...).
    /// </summary>
    public class HostException : Exception
    {
        public HostException(string message)
            : base(message)
        {
        }
    }
}
