// Stand-in for Mono.Android's notifications (Notification and its Builder, NotificationChannel,
// NotificationManager, PendingIntent) and ActivityManager: a posted notification is kept in
// ActivityThread.Notifications (by tag and id) for the host to show.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Android.App
{
    public class Notification : Java.Lang.Object
    {
        public string Tag { get; internal set; }

        public int Id { get; internal set; }

        public string ContentTitle { get; internal set; }

        public string ContentText { get; internal set; }

        public string SubText { get; internal set; }

        public bool Ongoing { get; internal set; }

        public bool AutoCancel { get; internal set; }

        public PendingIntent ContentIntent { get; internal set; }

        public string ChannelId { get; internal set; }

        public class Builder : Java.Lang.Object
        {
            readonly Notification n = new Notification();

            public Builder(Context context)
            {
            }

            public Builder SetContentTitle(string title) { n.ContentTitle = title; return this; }
            public Builder SetContentText(string text) { n.ContentText = text; return this; }
            public Builder SetSubText(string text) { n.SubText = text; return this; }
            public Builder SetOngoing(bool ongoing) { n.Ongoing = ongoing; return this; }
            public Builder SetAutoCancel(bool autoCancel) { n.AutoCancel = autoCancel; return this; }
            public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
            /// <summary>
            /// The icon is dropped in this stub, whereas Android keeps it on the notification and
            /// refuses to post a notification that has no valid small icon.
            /// </summary>
            public Builder SetSmallIcon(int icon) { return this; }
            /// <summary>
            /// The defaults are ignored in this stub, whereas Android stores them on the
            /// notification it builds.
            /// </summary>
            public Builder SetDefaults(NotificationDefaults defaults) { return this; }
            public Builder SetChannelId(string channelId) { n.ChannelId = channelId; return this; }

            public Notification Build()
            {
                return new Notification
                {
                    ContentTitle = n.ContentTitle,
                    ContentText = n.ContentText,
                    SubText = n.SubText,
                    Ongoing = n.Ongoing,
                    AutoCancel = n.AutoCancel,
                    ContentIntent = n.ContentIntent,
                    ChannelId = n.ChannelId,
                };
            }
        }
    }

    [Flags]
    public enum NotificationDefaults
    {
        Lights = 4,
    }

    public enum NotificationImportance
    {
        Default = 3,
    }

    public class NotificationChannel : Java.Lang.Object
    {
        /// <summary>
        /// The id, name and importance are discarded in this stub, whereas Android's channel keeps
        /// them and exposes them through getters.
        /// </summary>
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
        }
    }

    public class NotificationManager : Java.Lang.Object
    {
        /// <summary>
        /// Every posted notification is kept and shown here, whatever its channel, so a channel
        /// changes nothing.
        /// </summary>
        public void CreateNotificationChannel(NotificationChannel channel)
        {
        }

        /// <summary>
        /// Posts (or replaces, for the same tag and id) a notification.
        /// </summary>
        public void Notify(string tag, int id, Notification notification)
        {
            notification.Tag = tag;
            notification.Id = id;
            lock (ActivityThread.Notifications)
            {
                ActivityThread.Notifications.RemoveAll(n => n.Tag == tag && n.Id == id);
                ActivityThread.Notifications.Add(notification);
            }
        }
    }

    public sealed class PendingIntent : Java.Lang.Object
    {
        PendingIntent()
        {
        }

        /// <summary>
        /// The intent a tap on the notification starts.
        /// </summary>
        internal Intent Intent { get; private set; }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            // The request code and flags are ignored, so each call gives a new PendingIntent.
            // Android instead matches an existing PendingIntent for the same intent and request
            // code, and with UpdateCurrent it replaces that one's extras.
            return new PendingIntent { Intent = intent };
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 134217728,
        OneShot = 1073741824,
    }

    public class ActivityManager : Java.Lang.Object
    {
        /// <summary>
        /// The app's running services.
        /// </summary>
        public IList<RunningServiceInfo> GetRunningServices(int maxNum)
        {
            lock (ActivityThread.Services)
            {
                return ActivityThread.Services.Take(maxNum).Select(s => new RunningServiceInfo
                {
                    Process = ActivityThread.PackageName,
                    Service = new ComponentName(ActivityThread.PackageName, s.GetType().FullName),
                }).ToList();
            }
        }

        public class RunningServiceInfo : Java.Lang.Object
        {
            public string Process { get; set; }

            public ComponentName Service { get; set; }
        }
    }
}
