/*
 * Shows a five-second snackbar whose default look is replaced by the snackbar_layout view, which
 * holds the message and an action text that closes it. The snackbar attaches to the root view of
 * the current activity from Xamarin.Essentials. The inflater and display metrics come from the
 * context passed in.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Google.Android.Material.Snackbar;
using System;
using Xamarin.Essentials;
using Snackbar = Google.Android.Material.Snackbar.Snackbar;

namespace Trigger.Droid
{
    public static class CustomSnackbar
    {
        public static void Show(Android.Content.Context context, string message)
        {
            try
            {
                View view = Platform.CurrentActivity.Window.DecorView.RootView;
                Snackbar snackbar = Snackbar.Make(view, string.Empty, 5000);
                snackbar.View.SetBackgroundColor(Color.Transparent);
                var layout = (Snackbar.SnackbarLayout)snackbar.View;
                layout.SetPadding(0, 0, 0, 0);
                LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
                View customView = inflater.Inflate(Resource.Layout.snackbar_layout, null);


                TextView TextView = customView.FindViewById<TextView>(Resource.Id.MessageText);
                TextView.Text = message;
                TextView Button = customView.FindViewById<TextView>(Resource.Id.ActionButton);
                Button.Click += (s,e) => { snackbar.Dismiss(); };
                // Index 0 puts the custom view before the snackbar's own children, inside its now
                // transparent, unpadded layout.
                layout.AddView(customView, 0);

                
                // 56 dp is converted to pixels for this screen (for example 112 px at density
                // 2.0), and the snackbar is raised by that amount.
                var pixels = TypedValue.ApplyDimension(ComplexUnitType.Dip, 56, context.Resources.DisplayMetrics);
                snackbar.View.TranslationY = -pixels;
                snackbar.Show();
            }
            catch (Exception ex)
            {
                // Any failure, such as there being no current activity, is written to the console
                // and no snackbar appears.
                Console.WriteLine(ex);
            }

        }
    }
}
