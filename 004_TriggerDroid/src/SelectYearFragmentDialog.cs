/*
 * Shows the stored assessment years newest first, with any "Last 12 Months" entry moved to the
 * end. Tapping one saves it as the only selected year, clears the DepartmentDetail table and tells
 * the parent ManagerDashboardFragment to set that year and load department data. The dialog must
 * be shown as a child of ManagerDashboardFragment, because OnItemClick casts ParentFragment to
 * that type.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Trigger.Droid
{
    public class SelectYearFragmentDialog : AndroidX.Fragment.App.DialogFragment, YearAdapter.IAdapterItemClickListener
    {
        private View mView;
        private RecyclerView mRecyclerViewYear;
        private List<AssessmentYear> mAssessmentYearList;

        #region Override Methods
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            dialog.Window.RequestFeature(Android.Views.WindowFeatures.NoTitle);
            dialog.SetCanceledOnTouchOutside(true);

            return dialog;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            mView = inflater.Inflate(Resource.Layout.fragment_select_year, container, false);
            UIReference();
            SetAdapter();
            return mView;
        }

        public override void OnResume()
        {
            base.OnResume();
            var width = (int)(this.Resources.DisplayMetrics.WidthPixels * 0.9);
            var height = (int)(this.Resources.DisplayMetrics.HeightPixels * 0.9);
            this.Dialog.Window.SetLayout(width, height);
        }
        #endregion

        #region Set Adapter
        private async Task SetAdapter()
        {
            mAssessmentYearList = await App.Database.GetAllRecord<AssessmentYear>();
            // Under the default string order, letters sort after digits. So ["2022", "2023", "Last
            // 12 Months"] becomes ["Last 12 Months", "2023", "2022"], and the block below moves
            // index 0 to the end.
            mAssessmentYearList = mAssessmentYearList.OrderByDescending(o => o.AssessedYear).ToList();
            if (mAssessmentYearList.Any(o => o.AssessedYear.Contains("Last 12 Months")))
            {
                var last12AssessmentYear = mAssessmentYearList[0];
                mAssessmentYearList.RemoveAt(0);
                mAssessmentYearList.Insert(mAssessmentYearList.Count, last12AssessmentYear);
            }
            var adapterYear = new YearAdapter(mAssessmentYearList, this);
            mRecyclerViewYear.SetLayoutManager(new LinearLayoutManager(Activity));
            mRecyclerViewYear.SetItemAnimator(new DefaultItemAnimator());
            mRecyclerViewYear.SetAdapter(adapterYear);
        }
        #endregion

        #region YearAdapter
        public async void OnItemClick(int position)
        {
            for (int i = 0; i < mAssessmentYearList.Count; i++)
            {
                if (i == position)
                    mAssessmentYearList[i].IsSelectedYear = true;
                else
                    mAssessmentYearList[i].IsSelectedYear = false;

                // Every row is written back, so the previous selection is cleared in the database
                // too.
                await App.Database.UpdateAsync(mAssessmentYearList[i]);
            }

            // Stored department detail is cleared before the parent's ServiceCallGetDepartmentData
            // runs for the new year.
            await App.Database.ClearTable("DepartmentDetail");
            Dismiss();
            var managerDashboardFragment = (ManagerDashboardFragment)ParentFragment;
            // The year is read after Dismiss, which works because the list field is still in
            // memory.
            managerDashboardFragment.SetYear(mAssessmentYearList[position].AssessedYear);
            managerDashboardFragment.ServiceCallGetDepartmentData();
        }
        #endregion

        #region UI Reference 
        private void UIReference()
        {
            mRecyclerViewYear = mView.FindViewById<RecyclerView>(Resource.Id.recyclerViewYear);
        }
        #endregion
    }
}
