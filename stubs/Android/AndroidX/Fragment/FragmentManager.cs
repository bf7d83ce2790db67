// Stand-in for Xamarin.AndroidX.Fragment's FragmentManager and FragmentTransaction: the
// fragments of an activity (SupportFragmentManager) or of a fragment (ChildFragmentManager).
// A committed transaction runs on the UI thread's next turn (CommitNow at once), moving each
// added fragment up to its host's state and each removed one down.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;

namespace AndroidX.Fragment.App
{
    public class FragmentManager : Java.Lang.Object
    {
        readonly List<Fragment> fragments = new List<Fragment>();

        internal FragmentManager(FragmentActivity host, Fragment parent)
        {
            Host = host;
            Parent = parent;
        }

        internal FragmentActivity Host { get; }

        internal Fragment Parent { get; }

        public IList<Fragment> Fragments => fragments.ToList();

        public FragmentTransaction BeginTransaction()
        {
            return new FragmentTransaction(this);
        }

        public Fragment FindFragmentByTag(string tag)
        {
            return fragments.LastOrDefault(f => f.Tag == tag);
        }

        public Fragment FindFragmentById(int id)
        {
            return fragments.LastOrDefault(f => f.ContainerId == id);
        }

        /// <summary>
        /// The state fragments here move to: the host activity's, or the parent fragment's.
        /// </summary>
        internal int HostState
        {
            get
            {
                if (Parent != null)
                    return Parent.State;
                if (Host == null || Host.IsDestroyed)
                    return Fragment.Initializing;
                if (Host.IsResumed)
                    return Fragment.Resumed;
                if (Host.IsStarted)
                    return Fragment.Started;
                return Host.IsCreated ? Fragment.ViewCreated : Fragment.Created;
            }
        }

        internal ViewGroup FindContainer(int id)
        {
            View root = Parent != null ? Parent.View : Host?.Window.DecorView;
            return root?.FindViewById(id) as ViewGroup;
        }

        internal int Commit(List<Action> ops)
        {
            ActivityThread.Post(() => Execute(ops));
            return -1;
        }

        internal void Execute(List<Action> ops)
        {
            foreach (Action op in ops)
                op();
        }

        internal void Add(Fragment fragment, int containerId, ViewGroup container, string tag)
        {
            // AndroidX throws an IllegalStateException for a fragment that was already added, not
            // an InvalidOperationException.
            if (fragments.Contains(fragment))
                throw new InvalidOperationException("Fragment already added: " + fragment);
            fragment.Manager = this;
            fragment.ContainerId = containerId;
            fragment.Container = container;
            if (tag != null)
                fragment.Tag = tag;
            fragments.Add(fragment);
            MoveToState(fragment, HostState);
        }

        internal void Remove(Fragment fragment)
        {
            if (!fragments.Contains(fragment))
                return;
            MoveToState(fragment, Fragment.Initializing);
            fragments.Remove(fragment);
            fragment.Manager = null;
        }

        /// <summary>
        /// Moves every fragment here (and their children) to the host's state.
        /// </summary>
        internal void DispatchState()
        {
            int target = HostState;
            foreach (Fragment f in fragments.ToList())
                MoveToState(f, f.IsDetached ? Math.Min(target, Fragment.Created) : target);
        }

        internal static void MoveToState(Fragment f, int target)
        {
            FragmentManager manager = f.Manager;
            if (f.State < target)
            {
                if (f.State < Fragment.Created)
                {
                    f.OnAttach(manager.Host);
                    f.OnCreate(null);
                    f.State = Fragment.Created;
                }
                if (target >= Fragment.ViewCreated && f.State < Fragment.ViewCreated)
                {
                    f.PerformCreateView();
                    f.State = Fragment.ViewCreated;
                }
                if (target >= Fragment.Started && f.State < Fragment.Started)
                {
                    f.PerformStart();
                    f.State = Fragment.Started;
                }
                if (target >= Fragment.Resumed && f.State < Fragment.Resumed)
                {
                    f.OnResume();
                    f.State = Fragment.Resumed;
                }
            }
            else
            {
                if (target < Fragment.Resumed && f.State >= Fragment.Resumed)
                {
                    f.OnPause();
                    f.State = Fragment.Started;
                }
                if (target < Fragment.Started && f.State >= Fragment.Started)
                {
                    f.PerformStop();
                    f.State = Fragment.ViewCreated;
                }
                if (target < Fragment.ViewCreated && f.State >= Fragment.ViewCreated)
                {
                    f.ChildManagerIfAny?.DispatchDown(Fragment.Created);
                    f.PerformDestroyView();
                    f.State = Fragment.Created;
                }
                if (target < Fragment.Created && f.State >= Fragment.Created)
                {
                    f.ChildManagerIfAny?.DispatchDown(Fragment.Initializing);
                    f.OnDestroy();
                    f.OnDetach();
                    f.State = Fragment.Initializing;
                }
            }
            f.ChildManagerIfAny?.DispatchState();
        }

        void DispatchDown(int target)
        {
            foreach (Fragment f in fragments.ToList())
                MoveToState(f, target);
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<Action> ops = new List<Action>();
        bool committed;

        internal FragmentTransaction(FragmentManager manager)
        {
            this.manager = manager;
        }

        public FragmentTransaction Add(Fragment fragment, string tag)
        {
            return Add(0, fragment, tag);
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
        {
            ops.Add(() => manager.Add(fragment, containerViewId, null, tag));
            return this;
        }

        internal FragmentTransaction Add(ViewGroup container, Fragment fragment, string tag)
        {
            ops.Add(() => manager.Add(fragment, container.Id, container, tag));
            return this;
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            return Replace(containerViewId, fragment, null);
        }

        /// <summary>
        /// Removes the fragments in the container, then adds this one.
        /// </summary>
        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            ops.Add(() =>
            {
                foreach (Fragment old in manager.Fragments.Where(f => f.ContainerId == containerViewId && f != fragment))
                    manager.Remove(old);
                manager.Add(fragment, containerViewId, null, tag);
            });
            return this;
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            ops.Add(() => manager.Remove(fragment));
            return this;
        }

        public int Commit()
        {
            // Unlike AndroidX, committing after the activity has saved its state raises no error
            // here. A second commit gives an InvalidOperationException where AndroidX throws an
            // IllegalStateException.
            CheckOnce();
            return manager.Commit(ops);
        }

        public void CommitNow()
        {
            CheckOnce();
            manager.Execute(ops);
        }

        void CheckOnce()
        {
            if (committed)
                throw new InvalidOperationException("commit already called");
            committed = true;
        }
    }
}
