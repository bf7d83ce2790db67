// Stand-in for Mono.Android's Android.Views.ViewTreeObserver: global layout listeners. Nothing is
// laid out here, so a listener runs once, on the UI thread's next turn after it is added.
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;

namespace Android.Views
{
    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        readonly List<IOnGlobalLayoutListener> listeners = new List<IOnGlobalLayoutListener>();

        public bool IsAlive => true;

        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener)
        {
            listeners.Add(listener);
            new Handler().Post(() =>
            {
                if (listeners.Contains(listener))
                    listener.OnGlobalLayout();
            });
        }

        public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener victim)
        {
            listeners.Remove(victim);
        }

        public void RemoveGlobalOnLayoutListener(IOnGlobalLayoutListener victim)
        {
            listeners.Remove(victim);
        }

        public event EventHandler GlobalLayout
        {
            add
            {
                new Handler().Post(() => value(this, EventArgs.Empty));
            }
            remove
            {
            }
        }

        public interface IOnGlobalLayoutListener : IJavaObject
        {
            void OnGlobalLayout();
        }
    }
}
