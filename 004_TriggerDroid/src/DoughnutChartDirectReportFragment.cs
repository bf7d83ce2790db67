/*
 * Shows the direct-report counts per rank as a Syncfusion doughnut chart inside a parent
 * ManagerDashboardFragment. OnCreateView runs UIReference and then SetDoughnutChartReportDate,
 * which caches the parent itself. That method uses the parent's year to decide whether IP appears,
 * then loads LstGraphTodayDirectRpt records and sorts them by rank. It builds a color list and a
 * rank list in the same order as the slices, then adds a new chart to the placeholder layout. A
 * slice tap is turned back into its rank through mScoreRankList and passed to the parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Com.Syncfusion.Charts;
using Java.IO;

namespace Trigger.Droid
{
    public class DoughnutChartDirectReportFragment : Fragment
    {
        private View mView;
        private LinearLayout mLinearLayoutDoughnutChartReportsDate;
        /// <summary>
        /// Rank for each slice index, filled in slice order so DirectChart_SelectionChanging can
        /// map a tapped index back to its rank.
        /// </summary>
        private List<string> mScoreRankList;
        private TextView mTextViewMyDirectReportstoDate;
        private TextView TextViewIPDChartDirect;
        private ImageViews.Rounded.RoundedImageView RoundedImageViewIPDChartDirect;
        private int SelectedYear;
        private ManagerDashboardFragment _managerDashboardFragment;
        private string _belratixTips;
        private ImageButton _myDirectReportstoDateImageButton;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            mView = inflater.Inflate(Resource.Layout.cardview_doughnutchart_directreport, container, false);
            UIReference();
            // The task is not awaited, and the method has no try/catch, so its failures do not
            // reach this caller.
            SetDoughnutChartReportDate();
            return mView;
        }
        private void UIReference()
        {
            mLinearLayoutDoughnutChartReportsDate = mView.FindViewById<LinearLayout>(Resource.Id.LinearLayoutDoughnutChartDirectReport);
            mTextViewMyDirectReportstoDate = mView.FindViewById<TextView>(Resource.Id.TextViewMyDirectReportstoDate);
            TextViewIPDChartDirect = mView.FindViewById<TextView>(Resource.Id.TextViewIPDChartDirect);
            RoundedImageViewIPDChartDirect = mView.FindViewById<ImageViews.Rounded.RoundedImageView>(Resource.Id.RoundedImageViewIPDCDirect);
            _myDirectReportstoDateImageButton = mView.FindViewById<ImageButton>(Resource.Id.myDirectReportstoDateImageButton);
            _myDirectReportstoDateImageButton.Click += MyDirectReportstoDateImageButton_Click;
        }
        private void MyDirectReportstoDateImageButton_Click(object sender, EventArgs e)
        {
            TooltipUtility.Show(Activity, _myDirectReportstoDateImageButton, _belratixTips);
        }
        private async Task SetDoughnutChartReportDate()
        {

            // Cached here because this fragment has no UIClickEvents step.
            _managerDashboardFragment = (ManagerDashboardFragment)ParentFragment;
            _belratixTips = _managerDashboardFragment.GetBelratixTips();

            if (string.IsNullOrEmpty(_belratixTips))
            {
                _myDirectReportstoDateImageButton.Visibility = ViewStates.Gone;
            }

            var SelectedYearData = _managerDashboardFragment.GetSelectedYear();
            if (SelectedYearData != "Last 12 Months")
            {
                // With "Last 12 Months" this is skipped and SelectedYear stays 0 on a new
                // instance, so IP slices are kept.
                SelectedYear = int.Parse(SelectedYearData);

                if (SelectedYear < 2020)
                {
                    TextViewIPDChartDirect.Visibility = ViewStates.Visible;
                    RoundedImageViewIPDChartDirect.Visibility = ViewStates.Visible;
                }
                else
                {
                    TextViewIPDChartDirect.Visibility = ViewStates.Gone;
                    RoundedImageViewIPDChartDirect.Visibility = ViewStates.Gone;
                }
            }

            mTextViewMyDirectReportstoDate.Text = "My Direct Reports " + YearSuffix.GetYearToDate(((ManagerDashboardFragment)ParentFragment).GetSelectedYear());
            if (await App.Database.GetAllRecord<LstGraphTodayDirectRpt>() is List<LstGraphTodayDirectRpt> mDirectDataList && mDirectDataList.Count > 0)
            {
                // Example: for 2021 with ranks RP, IP, A and B, IP is dropped and the rest sort to
                // A, B, RP. With "Last 12 Months" IP stays, giving A, B, IP, RP.
                var mDirectDataListSort = mDirectDataList.Where(o => SelectedYear < 2020 || o.TodayDirectRptRank != "IP").OrderBy(o => o.TodayDirectRptRank).ToList();
                // Colors are added in slice order, and the custom palette hands them out to slices
                // by position.
                List<Android.Graphics.Color> customColors = new List<Android.Graphics.Color>();

                mScoreRankList = new List<string>();
                foreach (var item in mDirectDataListSort)
                {
                    // Exact equality here, unlike the bar charts' Contains. A rank matching none
                    // of these gets no color or list entry while its slice
                    // still draws, so colors and tap indexes move out of step with slices after
                    // it.
                    if (item.TodayDirectRptRank == "A")
                    {
                        customColors.Add(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.chart_ranka)));
                        mScoreRankList.Add("A");
                    }
                    else if (item.TodayDirectRptRank == "B")
                    {
                        customColors.Add(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.chart_rankb)));
                        mScoreRankList.Add("B");
                    }
                    else if (item.TodayDirectRptRank == "C")
                    {
                        customColors.Add(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.chart_rankc)));
                        mScoreRankList.Add("C");
                    }
                    else if (item.TodayDirectRptRank == "IP")
                    {
                        if (SelectedYear < 2020)
                        {
                            customColors.Add(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.chart_rankip)));
                            mScoreRankList.Add("IP");
                        }
                    }
                    else if (item.TodayDirectRptRank == "RP")
                    {
                        customColors.Add(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.chart_rankrp)));
                        mScoreRankList.Add("RP");
                    }
                }
                SfChart _chart = new SfChart(Activity);
                // The binding paths name the rank and count properties of each
                // LstGraphTodayDirectRpt row.
                DoughnutSeries doughnutSeries = new DoughnutSeries()
                {
                    ItemsSource = mDirectDataListSort,
                    XBindingPath = "TodayDirectRptRank",
                    YBindingPath = "TodayDirectRptCnt"
                };
                doughnutSeries.DataMarker.ShowLabel = true;
                doughnutSeries.ColorModel.ColorPalette = ChartColorPalette.Custom;
                doughnutSeries.ColorModel.CustomColors = customColors;
                // Selection must be enabled for a tap to raise SelectionChanging.
                doughnutSeries.DataPointSelectionEnabled = true;

                _chart.SelectionChanging += DirectChart_SelectionChanging;
                _chart.Series.Add(doughnutSeries);
                // Nothing is added when there are no records, so the placeholder stays empty.
                mLinearLayoutDoughnutChartReportsDate.AddView(_chart);
            }
        }

        private void DirectChart_SelectionChanging(object sender, SfChart.SelectionChangingEventArgs e)
        {
            // Cancelling stops the slice from staying highlighted, so the tap only navigates.
            // Example: with slices A, B, RP, tapping the second gives index 1 and the rank "B".
            e.P1.Cancel = true;
            ManagerDashboardFragment mdFragment = (ManagerDashboardFragment)ParentFragment;
            mdFragment.SetFragmentEmployeesGrade(mScoreRankList[(e.P1).SelectedDataPointIndex]);
        }
    }
}
