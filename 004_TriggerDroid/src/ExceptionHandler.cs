/*
 * Installs itself on construction as the process-wide default handler for uncaught exceptions. On
 * a crash it hands the stack trace to an email app as a bug report, then ends the process with
 * exit status 10.
 */
using System;
using Android.Content;
using Android.App;
using Java.IO;
using Java.Lang;

namespace Trigger.Droid
{
    public class ExceptionHandler:Java.Lang.Object,Thread.IUncaughtExceptionHandler
    {
        private readonly global::Android.App.Activity mContext;
        public ExceptionHandler(Activity context)
        {
            mContext = context;
            Thread.DefaultUncaughtExceptionHandler = this;
        }

        public void UncaughtException(Thread t, Throwable e)
        {
            
            Intent intent=new Intent(Intent.ActionSend);
            // The rfc822 type makes the send request match email apps.
            intent.SetType("message/rfc822");
            intent.PutExtra(Intent.ExtraEmail, new string[] { "bugreports@mail.example" });
            intent.PutExtra(Intent.ExtraSubject, "Bug Report");
            intent.PutExtra(Intent.ExtraText, global::Android.Util.Log.GetStackTraceString(e));
            intent.SetFlags(ActivityFlags.NewTask);
            mContext.StartActivity(intent);
            // The send request is started before the process is killed, so an email app can still
            // open afterwards.
            global::Android.OS.Process.KillProcess(global::Android.OS.Process.MyPid());
            JavaSystem.Exit(10);
           
        }
    }
}
