/*
 * Builds a new popup on each ShowReactPopUp call. It reads the stored ReactTypeData rows, shows
 * them through ReactAdapter in a horizontal RecyclerView, and anchors the window below the given
 * layout. A tap dismisses the popup and then passes that row's ReactTypeId to the listener
 * supplied to the constructor.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Trigger.Droid
{
    /// <summary>
    /// The reaction picker: a row of the reaction types stored when the wall loaded, shown over
    /// the like button. Picking one closes it and reports the reaction type id.
    /// </summary>
    public class PopUpWindowDialog
    {
        private readonly Context _context;
        private readonly IReactClickListener _reactClickListener;
        /// <summary>
        /// This field is reassigned on every call; the click handler reads it, so the handler
        /// dismisses the most recently shown window.
        /// </summary>
        private PopupWindow _popupWindow;

        public PopUpWindowDialog(Context context, IReactClickListener reactClickListener)
        {
            _context = context;
            _reactClickListener = reactClickListener;
        }

        /// <summary>
        /// Because the method is async void, callers can neither await it nor catch its errors. The
        /// database read completes before anything is shown.
        /// </summary>
        public async void ShowReactPopUp(LinearLayout anchor)
        {
            var reactTypeDataList = await App.Database.GetAllRecord<ReactTypeData>();
            View view = LayoutInflater.From(_context).Inflate(Resource.Layout.layout_react_popup, null);
            var reactRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerViewReact);
            reactRecyclerView.SetLayoutManager(new LinearLayoutManager(_context, LinearLayoutManager.Horizontal, false));
            var reactAdapter = new ReactAdapter(_context, reactTypeDataList);
            reactAdapter.ItemClick += (sender, e) =>
            {
                _popupWindow.Dismiss();
                // e.Position indexes the same list the adapter was built from, so each position
                // maps to the id of the row that was tapped.
                _reactClickListener.OnReactClick(reactTypeDataList[e.Position].ReactTypeId);
            };
            reactRecyclerView.SetAdapter(reactAdapter);

            // The final true makes the window focusable, and together with OutsideTouchable this
            // lets a touch outside it close the popup.
            _popupWindow = new PopupWindow(view, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, true)
            {
                OutsideTouchable = true
            };
            _popupWindow.ShowAsDropDown(anchor);
        }

        public interface IReactClickListener
        {
            void OnReactClick(int reactType);
        }
    }
}
