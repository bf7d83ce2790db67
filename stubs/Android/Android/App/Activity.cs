// Stand-in for Mono.Android's Android.App.Activity: one screen. The platform (ActivityThread)
// creates it with its intent and runs OnCreate/OnStart/OnResume; its content is the view tree
// inflated from the app's layout; Finish hands a result back to the caller's OnActivityResult.
using System;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class Activity : Context
    {
        Window window;
        bool stopped;

        public Activity()
        {
        }

        public Intent Intent { get; set; }

        public virtual Window Window => window ??= new Window(this);

        public LayoutInflater LayoutInflater => LayoutInflater.From(this);

        public bool IsFinishing { get; private set; }

        public bool IsDestroyed { get; private set; }

        public string Title { get; set; }

        /// <summary>
        /// The focused view of the content, if any.
        /// </summary>
        public View CurrentFocus => Find(Window.DecorView, v => v.IsFocused);

        static View Find(View v, Func<View, bool> match)
        {
            if (match(v))
                return v;
            if (v is ViewGroup g)
            {
                foreach (View child in g.Children)
                {
                    View found = Find(child, match);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }

        internal bool IsCreated { get; private set; }

        internal bool IsStarted { get; private set; }

        internal bool IsResumed { get; private set; }

        internal Activity Caller { get; private set; }

        internal AndroidX.Fragment.App.Fragment CallerFragment { get; private set; }

        internal int ResultRequestCode { get; private set; } = -1;

        internal Result ResultCode { get; private set; } = Result.Canceled;

        internal Intent ResultData { get; private set; }

        internal void SetCaller(Activity caller, int requestCode, AndroidX.Fragment.App.Fragment fragment)
        {
            Caller = caller;
            ResultRequestCode = requestCode;
            CallerFragment = fragment;
        }

        public virtual void SetContentView(int layoutResID)
        {
            ViewGroup content = Window.Content;
            content.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, content, true);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        public View FindViewById(int id)
        {
            return Window.DecorView.FindViewById(id);
        }

        public bool RequestWindowFeature(WindowFeatures featureId)
        {
            return Window.RequestFeature(featureId);
        }

        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread)
                action();
            else
                ActivityThread.Post(action);
        }

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            ActivityThread.StartActivity(this, intent, requestCode, null);
        }

        public void SetResult(Result resultCode)
        {
            ResultCode = resultCode;
        }

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        public virtual void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            ActivityThread.Finish(this);
        }

        public ICursor ManagedQuery(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            // This stub returns the provider's cursor directly, unlike Android, whose managedQuery
            // also has the activity deactivate, requery and close the cursor along with its
            // lifecycle.
            return ContentResolver.Query(uri, projection, selection, selectionArgs, sortOrder);
        }

        /// <summary>
        /// This stub leaves the body empty and does not check that overrides call it, unlike
        /// Android, which throws SuperNotCalledException when an override of OnCreate skips the
        /// base call.
        /// </summary>
        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }

        internal virtual void PerformCreate()
        {
            // This stub always passes null as the saved state, unlike Android, which passes the
            // saved Bundle when an activity is recreated after its state was saved.
            OnCreate(null);
            IsCreated = true;
        }

        internal virtual void PerformStart()
        {
            if (stopped)
                OnRestart();
            stopped = false;
            OnStart();
            IsStarted = true;
        }

        internal virtual void PerformResume()
        {
            OnResume();
            IsResumed = true;
        }

        internal virtual void PerformPause()
        {
            IsResumed = false;
            OnPause();
        }

        internal virtual void PerformStop()
        {
            IsStarted = false;
            stopped = true;
            OnStop();
        }

        internal virtual void PerformDestroy()
        {
            IsFinishing = true;
            IsDestroyed = true;
            OnDestroy();
        }

        internal virtual void DispatchActivityResult(int requestCode, Result resultCode, Intent data)
        {
            OnActivityResult(requestCode, resultCode, data);
        }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1,
    }
}
