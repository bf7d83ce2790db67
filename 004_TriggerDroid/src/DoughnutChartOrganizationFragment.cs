/*
 * Draws a doughnut chart of the organization's evaluation counts by rank. The fragment must sit
 * under a ManagerDashboardFragment. OnCreateView inflates the layout and binds the views, then
 * starts the async chart build. That build reads the selected year and the tips from the parent,
 * loads the stored rank rows from the local database and adds an SfChart to the layout. It also
 * fills mScoreRankList in slice order, which the selection handler later uses to turn a tapped
 * slice index back into a rank for the parent.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Com.Syncfusion.Charts;
using Java.Util;
using Newtonsoft.Json;
using Plugin.Connectivity;
using SignaturePad;

namespace Trigger.Droid
{
    public class DoughnutChartOrganizationFragment : Fragment
    {
        /// <summary>
        /// Root view from OnCreateView; UIReference looks up all the view fields through it, so it
        /// must be set first.
        /// </summary>
        View mView;

        LinearLayout mLinearLayoutDoughnutChartOrganizationDate;
        /// <summary>
        /// Rank names in the same order as the plotted slices, so a slice index from the chart maps
        /// straight to its rank; it stays null until rows are loaded.
        /// </summary>
        System.Collections.Generic.List<string> mScoreRankList;

        TextView mTextViewTriggerCompleted, mTextViewMyOrganizationtoDate, TextViewIPDChartOrg;
        ImageViews.Rounded.RoundedImageView RoundedImageViewIPDChartOrg;
        
        /// <summary>
        /// Parsed from the parent's year choice in SetDoughnutChartOrganizationDate and read again
        /// by both IP tests when colors and chart items are built.
        /// </summary>
        int SelectedYear = 0;
        ManagerDashboardFragment _managerDashboardFragment;
        /// <summary>
        /// Tooltip text from the parent, read by the info button's click handler; an empty value
        /// hides that button.
        /// </summary>
        string _belratixTips = "";
        ImageButton _myOrganizationtoDateImageButton;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            mView = inflater.Inflate(Resource.Layout.layout_doughnut_chart_organization, container, false);
            // Views must be bound before the chart build writes to them. The returned task is not
            // awaited, so the view is returned while the database load runs and the chart is added
            // to the layout later.
            UIReference();
            SetDoughnutChartOrganizationDate();
            
            return mView;
        }
        private void UIReference()
        {
            mLinearLayoutDoughnutChartOrganizationDate = mView.FindViewById<LinearLayout>(Resource.Id.mLinearLayoutDoughnutChartOrganizationDate);

            mTextViewTriggerCompleted = mView.FindViewById<TextView>(Resource.Id.mTextViewTriggerCompleted);
            mTextViewMyOrganizationtoDate = mView.FindViewById<TextView>(Resource.Id.mTextViewMyOrganizationtoDate);
            
            TextViewIPDChartOrg = mView.FindViewById<TextView>(Resource.Id.TextViewIPDChartOrg);
            RoundedImageViewIPDChartOrg = mView.FindViewById<ImageViews.Rounded.RoundedImageView>(Resource.Id.RoundedImageViewIPDChartOrg);

            _myOrganizationtoDateImageButton = mView.FindViewById<ImageButton>(Resource.Id.myOrganizationtoDateImageButton);
            _myOrganizationtoDateImageButton.Click += MyOrganizationtoDateImageButton;
        }

        /// <summary>
        /// Shows the tips text fetched from the parent as a tooltip anchored to the info button.
        /// </summary>
        void MyOrganizationtoDateImageButton(object sender, EventArgs e)
        {
            TooltipUtility.Show(Activity, _myOrganizationtoDateImageButton, _belratixTips);
        }

        /// <summary>
        /// Casting ParentFragment throws if the host is not a ManagerDashboardFragment. When the
        /// table is null or empty, no chart is added and the completed/pending text is left
        /// unchanged.
        /// </summary>
        private async System.Threading.Tasks.Task SetDoughnutChartOrganizationDate()
        {
            _managerDashboardFragment = (ManagerDashboardFragment)ParentFragment;
            _belratixTips = _managerDashboardFragment.GetBelratixTips();

            if (string.IsNullOrEmpty(_belratixTips))
            {
                _myOrganizationtoDateImageButton.Visibility = ViewStates.Gone;
            }

            var _year = _managerDashboardFragment.GetSelectedYear();

            if (_year != "Last 12 Months")
            {
                // Any value other than "Last 12 Months" must be a number, or int.Parse throws.
                SelectedYear = int.Parse(_year);

                // The IPD label and image show only for years before 2020, the same cut-off the IP
                // slice uses below; with "Last 12 Months" their visibility stays as the layout
                // sets it.
                if (SelectedYear < 2020)
                {
                    TextViewIPDChartOrg.Visibility = ViewStates.Visible;
                    RoundedImageViewIPDChartOrg.Visibility = ViewStates.Visible;
                }
                else
                {
                    TextViewIPDChartOrg.Visibility = ViewStates.Gone;
                    RoundedImageViewIPDChartOrg.Visibility = ViewStates.Gone;
                }
            }

            mTextViewMyOrganizationtoDate.Text = "My Organization " + YearSuffix.GetYearToDate(((ManagerDashboardFragment)ParentFragment).GetSelectedYear());

            System.Collections.Generic.List<LstGraphTodayOrgRpt> mLstGraphTodayOrgRpt = await App.Database.GetAllRecord<LstGraphTodayOrgRpt>();

            if (mLstGraphTodayOrgRpt != null && mLstGraphTodayOrgRpt.Count > 0)
            {
                // Colors, rank names and chart items all come from this sorted list, so they come
                // out in the same order.
                var mList = mLstGraphTodayOrgRpt.OrderBy(o => o.TodayOrgRptRank).ToList();

                int count = 0;
                int pendingCount = 0;
                var colors = new System.Collections.Generic.List<Color>();
                mScoreRankList = new System.Collections.Generic.List<string>();

                foreach (var item in mList)
                {
                    // Adds every row's count, including IP rows that are left off the chart.
                    count += item.TodayOrgRptCnt;

                    if (item.TodayOrgRptRank == "A")
                    {
                        colors.Add (new Color (ContextCompat.GetColor(Activity, Resource.Color.doughnutChartGreen)));
                        mScoreRankList.Add("A");
                    }
                    else if (item.TodayOrgRptRank == "B")
                    {
                        colors.Add(new Color(ContextCompat.GetColor(Activity, Resource.Color.doughnutChartYellow)));
                        mScoreRankList.Add("B");
                    }
                    else if (item.TodayOrgRptRank == "C")
                    {
                        colors.Add(new Color(ContextCompat.GetColor(Activity, Resource.Color.doughnutChartOrange)));
                        mScoreRankList.Add("C");
                    }
                    else if (item.TodayOrgRptRank == "IP")
                    {
                        // IP gets a color and a rank entry only for years before 2020 (and for
                        // "Last 12 Months", where SelectedYear is 0). Otherwise the IP row is
                        // left out of the plotted items, so the lists stay aligned with the
                        // slices.
                        if (SelectedYear < 2020)
                        {
                            colors.Add(new Color(ContextCompat.GetColor(Activity, Resource.Color.doughnutChartRed)));
                            mScoreRankList.Add("IP");
                        }                        
                    }
                    else if (item.TodayOrgRptRank == "RP")
                    {
                        colors.Add(new Color(ContextCompat.GetColor(Activity, Resource.Color.doughnutChartLightGrey)));
                        mScoreRankList.Add("RP");
                    }
                }
                SfChart chart = new SfChart(Activity);
                // ItemsSource drops IP rows by the same test used for colors, so the nth color and
                // nth rank name belong to the nth slice. The slice label comes from the rank and
                // the slice size from the count.
                DoughnutSeries series = new DoughnutSeries
                {
                    ItemsSource = mList.Where(o => SelectedYear < 2020 || o.TodayOrgRptRank != "IP").ToList(),
                    XBindingPath = "TodayOrgRptRank",
                    YBindingPath = "TodayOrgRptCnt",
                    DataMarker =
                    {
                        ShowLabel = true,
                    },
                    ColorModel =
                        {
                            ColorPalette = ChartColorPalette.Custom,
                            CustomColors = colors
                        },
                    DataPointSelectionEnabled = true,
                };

                chart.SelectionChanging += OrganizationChart_SelectionChanging;

                chart.Series.Add(series);
                mLinearLayoutDoughnutChartOrganizationDate.AddView(chart);

                ManagerDashboardFragment mManagerDashboardFragment = (ManagerDashboardFragment)this.ParentFragment;
                // Pending is the parent's organization count minus the completed total, floored at
                // 0. Example: 50 with 42 completed gives 8, while 55 completed gives -5, shown as
                // 0.
                pendingCount = (mManagerDashboardFragment.GetOrganizationCount() - count);

                if (pendingCount < 0)
                    pendingCount = 0;

                mTextViewTriggerCompleted.Text = "Evaluation Completed: " + count + " | Yet to Evaluate: " + pendingCount;
            }
        }

        /// <summary>
        /// Cancels the chart's own selection, so no slice stays selected. It then maps the tapped
        /// index through mScoreRankList to a rank and passes that rank, with 0, to the parent's
        /// SetFragmentEmployeesGrade.
        /// </summary>
        void OrganizationChart_SelectionChanging(object sender, SfChart.SelectionChangingEventArgs e)
        {
            e.P1.Cancel = true;
            var mManagerDashboardFragment = (ManagerDashboardFragment)this.ParentFragment;
            mManagerDashboardFragment.SetFragmentEmployeesGrade(0, mScoreRankList[e.P1.SelectedDataPointIndex]);
        }
    }    
}
