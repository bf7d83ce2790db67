// Stand-in for Xamarin.AndroidX.Fragment's Fragment: a piece of a screen with its own
// lifecycle. Its FragmentManager runs OnAttach, OnCreate, OnCreateView (the view goes into the
// container), OnViewCreated, OnActivityCreated, OnStart and OnResume when a transaction adds it,
// and back down when it is removed or its host goes away.
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Fragment.App
{
    public class Fragment : Java.Lang.Object
    {
        internal const int Initializing = 0;
        internal const int Created = 1;
        internal const int ViewCreated = 2;
        internal const int Started = 3;
        internal const int Resumed = 4;

        FragmentManager childManager;

        public Fragment()
        {
        }

        internal int State { get; set; }

        internal FragmentManager Manager { get; set; }

        internal int ContainerId { get; set; }

        /// <summary>
        /// The view the fragment's view goes into (found by ContainerId, or given by a pager).
        /// </summary>
        internal ViewGroup Container { get; set; }

        public FragmentActivity Activity => Manager?.Host;

        public Bundle Arguments { get; set; }

        public View View { get; internal set; }

        public string Tag { get; internal set; }

        public Fragment ParentFragment => Manager?.Parent;

        public FragmentManager ChildFragmentManager => childManager ??= new FragmentManager(Activity, this);

        internal FragmentManager ChildManagerIfAny => childManager;

        /// <summary>
        /// Without an activity this stub falls back to the application's or the system's resources,
        /// whereas AndroidX throws an IllegalStateException for a fragment that is not attached.
        /// </summary>
        public Resources Resources => (Activity ?? (Context)ActivityThread.Application)?.Resources ?? Resources.System;

        public LayoutInflater LayoutInflater => LayoutInflater.From(Activity);

        public bool IsDetached { get; internal set; }

        public bool IsAdded => Manager != null;

        public string GetString(int resId)
        {
            return Resources.GetString(resId);
        }

        public FragmentActivity RequireActivity()
        {
            // AndroidX throws an IllegalStateException here, not an InvalidOperationException.
            return Activity ?? throw new InvalidOperationException("Fragment " + this + " not attached to an activity.");
        }

        public Context RequireContext()
        {
            return RequireActivity();
        }

        public void StartActivity(Intent intent)
        {
            RequireActivity().StartActivity(intent);
        }

        /// <summary>
        /// The result comes back to this fragment's OnActivityResult.
        /// </summary>
        public void StartActivityForResult(Intent intent, int requestCode)
        {
            ActivityThread.StartActivity(RequireActivity(), intent, requestCode, this);
        }

        /// <summary>
        /// Asks for runtime permissions; every permission is granted here.
        /// </summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            var results = new Permission[permissions.Length];
            ActivityThread.Post(() => OnRequestPermissionsResult(requestCode, permissions, results));
        }

        public virtual void OnAttach(Context context)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnDetach()
        {
        }

        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            OnActivityResult(requestCode, (Result)resultCode, data);
        }

        public virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
        }

        /// <summary>
        /// Creates the fragment's view: OnCreateView, then the view goes into the container.
        /// </summary>
        internal virtual void PerformCreateView()
        {
            ViewGroup container = Container;
            if (container == null && ContainerId != 0)
            {
                // A missing container raises an InvalidOperationException here, where AndroidX
                // throws an IllegalArgumentException.
                container = Manager.FindContainer(ContainerId);
                if (container == null)
                    throw new InvalidOperationException("No view found for id 0x" + ContainerId.ToString("x") + " (" + ResourceTable.IdName(ContainerId) + ") for fragment " + GetType().Name);
                Container = container;
            }
            View = OnCreateView(LayoutInflater, container, null);
            if (View != null)
            {
                if (container != null && View.Parent == null)
                    container.AddView(View);
                OnViewCreated(View, null);
            }
            OnActivityCreated(null);
        }

        internal virtual void PerformStart()
        {
            OnStart();
        }

        internal virtual void PerformStop()
        {
            OnStop();
        }

        internal virtual void PerformDestroyView()
        {
            OnDestroyView();
            if (View != null)
                (View.Parent as ViewGroup)?.RemoveView(View);
            View = null;
        }

        public override string ToString()
        {
            return GetType().Name + (Tag != null ? " tag=" + Tag : "");
        }
    }
}
