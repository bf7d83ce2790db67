/*
 * Reports whether a service class is running in this app by scanning the system's running-service
 * list; int.MaxValue puts no practical cap on how many entries come back.
 */
using Android.App;
using Android.Content;
using System;

namespace Trigger.Droid
{
    public static class CheckActiveService
    {
        public static bool IsServiceRunning(Context context, Type serviceClass)
        {
            var activityManager = (ActivityManager)context.GetSystemService(Context.ActivityService);
            foreach (var service in activityManager.GetRunningServices(int.MaxValue))
            {
                // A match needs the process name to equal the package name and the class name to
                // end with the type's short name, so BeaconService also matches a running
                // MyBeaconService.
                if (service.Process == context.PackageName && service.Service.ClassName.EndsWith(serviceClass.Name))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
