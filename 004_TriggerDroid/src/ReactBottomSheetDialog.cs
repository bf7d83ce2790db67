/*
 * Bottom sheet that lists reactions and filters them by reaction type, through an "all" tab plus
 * up to five type tabs. The constructor keeps the caller's order in AllReactData, the list the
 * adapter shows, and a copy sorted by ReactType in AllReactDataList. OnCreateDialog inflates the
 * layout, binds the views with every type tab hidden, starts SetUpData to fill the tabs, attaches
 * the adapter and wires the clicks. Each tab click clears and refills AllReactData in place and
 * then notifies the adapter, so the adapter and the tabs work on that one shared list object.
 */
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.BottomSheet;
using Square.Picasso;
using System;
using System.Collections.Generic;
using System.Linq;
using Fragment = AndroidX.Fragment.App.Fragment;
using View = Android.Views.View;

namespace Trigger.Droid
{
    public class ReactBottomSheetDialog : BottomSheetDialogFragment
    {
        private View RootView;

        /// <summary>
        /// Sorted by ReactType once the constructor finishes; it feeds the "all" tab and the
        /// per-type groups.
        /// </summary>
        private List<LstReactModel> AllReactDataList;
        /// <summary>
        /// Given to the adapter once; filtering clears and refills this instance rather than
        /// replacing it.
        /// </summary>
        private List<LstReactModel> AllReactData = new List<LstReactModel>();

        private AllReactsAdapter adapterAllReacts;

        RecyclerView RecyclerViewAllReact;

        Android.Widget.TextView textViewAllReact;

        Android.Widget.LinearLayout linearLayoutAllReact;

        /// <summary>
        /// Five fixed tab slots; index i in these three arrays belongs to the same tab.
        /// </summary>
        Android.Widget.LinearLayout[] linearLayoutReact = new Android.Widget.LinearLayout[5];

        Android.Widget.TextView[] textViewReact = new Android.Widget.TextView[5];

        Android.Widget.ImageView[] imageViewReact = new Android.Widget.ImageView[5];

        /// <summary>
        /// Per-type groups keyed by ReactType, added in the order SetUpData visits the types; tab n
        /// reads the nth entry of Values.
        /// </summary>
        private Dictionary<int, List<LstReactModel>> reactTypeWiseList = new Dictionary<int, List<LstReactModel>>();

        public ReactBottomSheetDialog(List<LstReactModel> allReactData)
        {
            AllReactDataList = allReactData;
            // AllReactData is filled before the sort, so the sheet first shows reactions in the
            // caller's order, and shows the sorted order after the "all" tab is clicked.
            AllReactData.AddRange(AllReactDataList);

            AllReactDataList = AllReactDataList.OrderBy(o => o.ReactType).ToList();
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            BottomSheetDialog dialog = (BottomSheetDialog)base.OnCreateDialog(savedInstanceState);

            RootView = View.Inflate(Activity, Resource.Layout.fragment_react_bottom_sheet, null);

            dialog.SetContentView(RootView);

            UIReferences();

            // SetUpData is async void and only starts here; SetAdapter runs without waiting, so
            // the list can appear before the type tabs finish filling.
            SetUpData();

            SetAdapter();

            UIClickEvents();

            BottomSheetBehavior behavior = BottomSheetBehavior.From((View)RootView.Parent);
            // Peek height of the sheet, in pixels.
            behavior.PeekHeight = 1000;

            return dialog;
        }

        private void UIClickEvents()
        {
            linearLayoutAllReact.Click += LinearLayoutAllReact_Click;
            linearLayoutReact[0].Click += linearLayoutReact1_Click;
            linearLayoutReact[1].Click += linearLayoutReact2_Click;
            linearLayoutReact[2].Click += linearLayoutReact3_Click;
            linearLayoutReact[3].Click += linearLayoutReact4_Click;
            linearLayoutReact[4].Click += linearLayoutReact5_Click;
        }

        /// <summary>
        /// Selection is exclusive: all six tabs are cleared before the given one is marked.
        /// </summary>
        private void LinearLayoutSelector(Android.Widget.LinearLayout linearLayout)
        {
            for (int i = 0; i < 5; i++)
            {
                linearLayoutReact[i].Selected = false;
            }

            linearLayoutAllReact.Selected = false;

            linearLayout.Selected = true;
        }

        private void linearLayoutReact1_Click(object sender, EventArgs e)
        {
            LinearLayoutSelector(linearLayoutReact[0]);

            AllReactData.Clear();
            // Reads the group SetUpData added first. A tab becomes visible only after its group
            // has been added, so a visible tab always has its entry here.
            AllReactData.AddRange(reactTypeWiseList.Values.ElementAt(0));
            adapterAllReacts.NotifyDataSetChanged();
        }

        private void linearLayoutReact2_Click(object sender, EventArgs e)
        {
            LinearLayoutSelector(linearLayoutReact[1]);

            AllReactData.Clear();
            AllReactData.AddRange(reactTypeWiseList.Values.ElementAt(1));
            adapterAllReacts.NotifyDataSetChanged();
        }

        private void linearLayoutReact3_Click(object sender, EventArgs e)
        {
            LinearLayoutSelector(linearLayoutReact[2]);

            AllReactData.Clear();
            AllReactData.AddRange(reactTypeWiseList.Values.ElementAt(2));
            adapterAllReacts.NotifyDataSetChanged();
        }

        private void linearLayoutReact4_Click(object sender, EventArgs e)
        {
            LinearLayoutSelector(linearLayoutReact[3]);

            AllReactData.Clear();
            AllReactData.AddRange(reactTypeWiseList.Values.ElementAt(3));
            adapterAllReacts.NotifyDataSetChanged();
        }

        private void linearLayoutReact5_Click(object sender, EventArgs e)
        {
            LinearLayoutSelector(linearLayoutReact[4]);

            AllReactData.Clear();
            AllReactData.AddRange(reactTypeWiseList.Values.ElementAt(4));
            adapterAllReacts.NotifyDataSetChanged();
        }

        private void LinearLayoutAllReact_Click(object sender, EventArgs e)
        {
            LinearLayoutSelector(linearLayoutAllReact);

            AllReactData.Clear();
            // Refills from the sorted list, which holds every reaction.
            AllReactData.AddRange(AllReactDataList);
            adapterAllReacts.NotifyDataSetChanged();
        }

        /// <summary>
        /// Shows one tab per distinct reaction type; the arrays have five slots, so only the
        /// first five distinct types get a tab.
        /// </summary>
        async void SetUpData()
        {
            // The distinct types come from the sorted list, so they are in ascending order. For
            // example, types 3, 1, 3, 2 give 1, 2, 3; tab 2 then shows type 3 with count 2, while
            // the "all" count is 4.
            List<int> allReact = AllReactDataList.Select(o => o.ReactType).Distinct().ToList();

            textViewAllReact.Text = AllReactDataList.Count.ToString();

            for (int i = 0; i < Math.Min(allReact.Count, linearLayoutReact.Length); i++)
            {
                // Fetches the type's record for its image path, one type at a time.
                var reactType = await App.Database.GetReactTypeAsync(allReact[i]);

                // The dialog may have been closed during the await, and returning here keeps the
                // code from using an Activity that is gone.
                if (Activity == null)
                    return;

                var reactsOfType = AllReactDataList.Where(r => r.ReactType == allReact[i]).ToList();

                // The keys come from Distinct, so each type is added once.
                reactTypeWiseList.Add(allReact[i], reactsOfType);

                linearLayoutReact[i].Visibility = ViewStates.Visible;
                textViewReact[i].Visibility = ViewStates.Visible;
                imageViewReact[i].Visibility = ViewStates.Visible;

                textViewReact[i].Text = reactsOfType.Count.ToString();

                // Picasso loads the type's image, resizes and center-crops it to 300 by 300, and
                // puts it into this tab's icon.
                Picasso.With(Activity).Load(reactType.ReactTypeImgPath).Resize(300, 300).CenterCrop().Into(imageViewReact[i]);
            }
        }

        private void UIReferences()
        {
            textViewAllReact = RootView.FindViewById<Android.Widget.TextView>(Resource.Id.textViewAllReact);
            linearLayoutAllReact = RootView.FindViewById<Android.Widget.LinearLayout>(Resource.Id.linearLayoutAllReact);
            RecyclerViewAllReact = RootView.FindViewById<RecyclerView>(Resource.Id.RecyclerViewAllReact);

            LinearLayoutManager LayoutManagerAllReact = new LinearLayoutManager(Activity);
            RecyclerViewAllReact.SetLayoutManager(LayoutManagerAllReact);
            DividerItemDecoration dividerItemDecorationAllReact = new DividerItemDecoration(RecyclerViewAllReact.Context, LayoutManagerAllReact.Orientation);
            RecyclerViewAllReact.AddItemDecoration(dividerItemDecorationAllReact);

            linearLayoutReact[0] = RootView.FindViewById<Android.Widget.LinearLayout>(Resource.Id.linearLayoutReact1);
            linearLayoutReact[1] = RootView.FindViewById<Android.Widget.LinearLayout>(Resource.Id.linearLayoutReact2);
            linearLayoutReact[2] = RootView.FindViewById<Android.Widget.LinearLayout>(Resource.Id.linearLayoutReact3);
            linearLayoutReact[3] = RootView.FindViewById<Android.Widget.LinearLayout>(Resource.Id.linearLayoutReact4);
            linearLayoutReact[4] = RootView.FindViewById<Android.Widget.LinearLayout>(Resource.Id.linearLayoutReact5);

            textViewReact[0] = RootView.FindViewById<Android.Widget.TextView>(Resource.Id.textViewReact1);
            textViewReact[1] = RootView.FindViewById<Android.Widget.TextView>(Resource.Id.textViewReact2);
            textViewReact[2] = RootView.FindViewById<Android.Widget.TextView>(Resource.Id.textViewReact3);
            textViewReact[3] = RootView.FindViewById<Android.Widget.TextView>(Resource.Id.textViewReact4);
            textViewReact[4] = RootView.FindViewById<Android.Widget.TextView>(Resource.Id.textViewReact5);

            imageViewReact[0] = RootView.FindViewById<Android.Widget.ImageView>(Resource.Id.imageViewReact1);
            imageViewReact[1] = RootView.FindViewById<Android.Widget.ImageView>(Resource.Id.imageViewReact2);
            imageViewReact[2] = RootView.FindViewById<Android.Widget.ImageView>(Resource.Id.imageViewReact3);
            imageViewReact[3] = RootView.FindViewById<Android.Widget.ImageView>(Resource.Id.imageViewReact4);
            imageViewReact[4] = RootView.FindViewById<Android.Widget.ImageView>(Resource.Id.imageViewReact5);

            // Every type tab starts hidden and SetUpData reveals only the ones it fills; the "all"
            // tab starts selected.
            for (int i = 0; i < 5; i++)
            {
                linearLayoutReact[i].Visibility = ViewStates.Gone;
                textViewReact[i].Visibility = ViewStates.Gone;
                imageViewReact[i].Visibility = ViewStates.Gone;
            }

            linearLayoutAllReact.Selected = true;
        }

        private void SetAdapter()
        {
            // The adapter is given AllReactData itself, the list the tab handlers refill.
            adapterAllReacts = new AllReactsAdapter(AllReactData, this.Activity);
            RecyclerViewAllReact.SetAdapter(adapterAllReacts);
        }
    }
}
