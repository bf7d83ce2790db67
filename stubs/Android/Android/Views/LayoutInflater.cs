// Stand-in for Mono.Android's Android.Views.LayoutInflater: builds a view tree from the app's
// Resources/layout/<name>.xml (the name of the Resource.Layout constant given). Each element
// becomes the stand-in view of that name (or the app's own View subclass of that name), with
// its android:id set to the app's Resource.Id value; <include> and <merge> work as on Android.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        static readonly object sync = new object();
        static Assembly typesFor;
        static Dictionary<string, Type> byFullName;
        static ILookup<string, Type> platformByName;
        static ILookup<string, Type> appByName;

        LayoutInflater(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public static LayoutInflater From(Context context)
        {
            return new LayoutInflater(context);
        }

        public View Inflate(int resource, ViewGroup root)
        {
            return Inflate(resource, root, root != null);
        }

        /// <summary>
        /// With a root and attachToRoot false, the root goes unused here, where Android gives the
        /// view layout params made by the root; here they come from the view's own attributes in
        /// View.ApplyAttributes.
        /// </summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            XElement element = Android.Resource.PlatformLayout(resource) ?? ResourceTable.Layout(resource).Root;
            return Inflate(element, root, attachToRoot);
        }

        View Inflate(XElement element, ViewGroup root, bool attachToRoot)
        {
            if (element.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                    throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                AddChildren(element, root);
                return root;
            }
            View view = CreateView(element);
            if (view is ViewGroup group)
                AddChildren(element, group);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        void AddChildren(XElement element, ViewGroup parent)
        {
            foreach (XElement child in element.Elements())
            {
                switch (child.Name.LocalName)
                {
                    case "include":
                        Include(child, parent);
                        break;
                    // These are skipped here; on Android <requestFocus> gives the parent focus and
                    // <tag> sets a keyed tag on it.
                    case "requestFocus":
                    case "tag":
                        break;
                    default:
                        Inflate(child, parent, true);
                        break;
                }
            }
        }

        void Include(XElement include, ViewGroup parent)
        {
            var attrs = new XmlAttributeSet(include);
            string layout = attrs.GetAttributeValue(null, "layout");
            // An <include> with no layout attribute reaches Substring with null here, where
            // Android throws an InflateException asking for a layout.
            XElement root = ResourceTable.Layout(layout.Substring(layout.IndexOf('/') + 1)).Root;
            if (root.Name.LocalName == "merge")
            {
                AddChildren(root, parent);
                return;
            }
            // Only id and visibility carry over from <include> here; its layout_width and
            // layout_height, which override the included root's on Android, are ignored.
            View view = Inflate(root, null, false);
            // android:id and android:visibility on <include> override the included root's.
            string id = attrs.Get("id");
            if (id != null)
                view.Id = ResolveId(id);
            switch (attrs.Get("visibility"))
            {
                case "visible": view.Visibility = ViewStates.Visible; break;
                case "invisible": view.Visibility = ViewStates.Invisible; break;
                case "gone": view.Visibility = ViewStates.Gone; break;
            }
            parent.AddView(view);
        }

        View CreateView(XElement element)
        {
            var attrs = new XmlAttributeSet(element);
            string name = element.Name.LocalName;
            if (name == "view")
                name = attrs.GetAttributeValue(null, "class") ?? "View";
            Type type = FindType(name) ?? Fallback(name, element.HasElements);
            View view;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            ConstructorInfo withAttrs = type.GetConstructor(flags, null, new[] { typeof(Context), typeof(IAttributeSet) }, null);
            try
            {
                // Android requires the (Context, IAttributeSet) constructor; here a type with only
                // a (Context) one is built too.
                if (withAttrs != null)
                    view = (View)withAttrs.Invoke(new object[] { Context, attrs });
                else
                    view = (View)Activator.CreateInstance(type, flags, null, new object[] { Context }, null);
            }
            catch (TargetInvocationException e)
            {
                throw new InflateException("Binary XML file: Error inflating class " + element.Name.LocalName, e.InnerException);
            }
            view.ApplyAttributes(attrs);
            return view;
        }

        /// <summary>
        /// The view type an element names: an exact (case-insensitive) full name among the
        /// platform's and the app's views, else the app's view of that simple name, else the
        /// platform's.
        /// </summary>
        static Type FindType(string name)
        {
            lock (sync)
            {
                Assembly app = ActivityThread.AppAssembly;
                if (byFullName == null || typesFor != app)
                {
                    Type[] platform = typeof(View).Assembly.GetTypes().Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract && t.IsPublic).ToArray();
                    Type[] own = ActivityThread.AppTypes().Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract).ToArray();
                    byFullName = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                    foreach (Type t in platform.Concat(own))
                        byFullName[t.FullName] = t;
                    platformByName = platform.ToLookup(t => t.Name);
                    appByName = own.ToLookup(t => t.Name);
                    typesFor = app;
                }
                if (byFullName.TryGetValue(name, out Type exact))
                    return exact;
                string simple = name.Substring(name.LastIndexOf('.') + 1);
                // An app view is found here by its simple name, ahead of a platform view of that
                // name; on Android an app view needs its full class name.
                Type found = appByName[simple].FirstOrDefault();
                if (found != null)
                    return found;
                // An unqualified name is one of android.widget / android.view / android.webkit.
                return platformByName[simple].OrderBy(t => t.Namespace.StartsWith("Android.") ? 0 : 1).FirstOrDefault();
            }
        }

        /// <summary>
        /// A library view the stand-in does not have: the nearest plain view by its name.
        /// </summary>
        static Type Fallback(string name, bool hasChildren)
        {
            if (name.EndsWith("ImageView"))
                return typeof(ImageView);
            if (name.EndsWith("TextView"))
                return typeof(TextView);
            if (name.EndsWith("EditText"))
                return typeof(EditText);
            if (name.EndsWith("Button"))
                return typeof(Button);
            if (hasChildren || name.EndsWith("Layout") || name.EndsWith("View"))
                return typeof(FrameLayout);
            return typeof(View);
        }

        /// <summary>
        /// The id an android:id value names: "@+id/x" or "@id/x" is the app's Resource.Id.x (or
        /// a fresh id when the app has none by that name); "@android:id/x" is the platform's.
        /// </summary>
        internal static int ResolveId(string value)
        {
            if (value.StartsWith("@android:id/"))
                return Android.Resource.PlatformId(value.Substring(12));
            int slash = value.IndexOf('/');
            return ResourceTable.Id("id", slash < 0 ? value : value.Substring(slash + 1));
        }
    }

    public class InflateException : Exception
    {
        public InflateException(string message)
            : base(message)
        {
        }

        public InflateException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
