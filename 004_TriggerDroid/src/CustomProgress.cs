/*
 * Wraps a single non-cancelable loading dialog for an activity, with an optional message. Show
 * builds and shows a fresh dialog unless the current one is still visible. Dismiss hides whatever
 * dialog Show last created, and does nothing if there is none or it is already hidden.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;

namespace Trigger.Droid
{
    public class CustomProgress
    {
        private Context _context;
        private AlertDialog.Builder _builder;
        private AlertDialog _alertDialog;
        public CustomProgress(Context context)
        {
            _context = context;
        }
        public void Show(string title = null)
        {

            // A visible dialog is left in place, so repeated Show calls never stack dialogs; a
            // title passed in that case is ignored.
            if (_builder != null && _alertDialog != null)
            {
                if (_alertDialog.IsShowing)
                {
                    return;
                }
            }
            _builder = new AlertDialog.Builder(_context);
            _builder.SetCancelable(false);


            LayoutInflater inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
            View customView = inflater.Inflate(Resource.Layout.layout_loader, null);
            _builder.SetView(customView);
            TextView TitleTextView = customView.FindViewById<TextView>(Resource.Id.txt_loader_message);
            // With no title, the layout's own message text stays.
            if (title != null)
            {
                TitleTextView.Text = title;
            }
            _alertDialog = _builder.Create();
            // The context must be an AppCompatActivity: otherwise the as cast yields null and
            // reading IsDestroyed throws. A destroyed activity skips showing.
            if (!_alertDialog.IsShowing && !(_context as AppCompatActivity).IsDestroyed)
            {
                _alertDialog.Show();
            }

        }

        public void Dismiss()
        {
            if (_alertDialog != null)
            {
                if (_alertDialog.IsShowing)
                {
                    _alertDialog.Dismiss();
                }
            }
        }
    }
}
