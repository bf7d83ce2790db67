// Stand-in for Mono.Android's Android.Content.Intent: what to start (an activity class, or an
// action with data for the system) and its extras, kept in a Bundle.
using System;
using System.Collections.Generic;
using Android.OS;

namespace Android.Content
{
    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionOpenDocument = "android.intent.action.OPEN_DOCUMENT";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string CategoryOpenable = "android.intent.category.OPENABLE";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraMimeTypes = "android.intent.extra.MIME_TYPES";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        readonly Bundle extras = new Bundle();
        readonly List<string> categories = new List<string>();

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context packageContext, Type type)
        {
            SetClass(packageContext, type);
        }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        public string Type { get; private set; }

        public ActivityFlags Flags { get; set; }

        public ComponentName Component { get; private set; }

        /// <summary>
        /// The app class this intent names, if any.
        /// </summary>
        internal Type ComponentType { get; private set; }

        /// <summary>
        /// The extras, or null when there are none.
        /// </summary>
        public Bundle Extras => extras.IsEmpty ? null : extras;

        public Intent SetData(Android.Net.Uri data)
        {
            // Android's setData also clears any type set earlier with setType, but this stub
            // leaves Type unchanged.
            Data = data;
            return this;
        }

        public Intent SetType(string type)
        {
            // Android's setType also clears any data set earlier, but this stub leaves Data
            // unchanged.
            Type = type;
            return this;
        }

        public Intent SetClass(Context packageContext, Type type)
        {
            ComponentType = type;
            Component = new ComponentName(packageContext, type);
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent AddCategory(string category)
        {
            categories.Add(category);
            return this;
        }

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.extras.Put(ExtraIntent, target);
            chooser.PutExtra(ExtraTitle, title);
            return chooser;
        }

        public Intent PutExtra(string name, string value) { extras.Put(name, value); return this; }
        public Intent PutExtra(string name, int value) { extras.Put(name, value); return this; }
        public Intent PutExtra(string name, bool value) { extras.Put(name, value); return this; }
        public Intent PutExtra(string name, string[] value) { extras.Put(name, value); return this; }

        public string GetStringExtra(string name) => extras.Get(name) as string;
        public int GetIntExtra(string name, int defaultValue) => extras.GetInt(name, defaultValue);
        public bool GetBooleanExtra(string name, bool defaultValue) => extras.GetBoolean(name, defaultValue);
        public string[] GetStringArrayExtra(string name) => extras.GetStringArray(name);

        public override string ToString()
        {
            return "Intent { " + (Action != null ? "act=" + Action + " " : "") + (Data != null ? "dat=" + Data + " " : "")
                + (Type != null ? "typ=" + Type + " " : "") + (Component != null ? "cmp=" + Component.ClassName + " " : "")
                + (extras.IsEmpty ? "" : extras + " ") + "}";
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTask = 32768,
        ClearTop = 67108864,
        NewTask = 268435456,
    }
}
