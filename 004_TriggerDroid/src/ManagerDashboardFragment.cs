/*
 * Shows a manager's dashboard with four parts: counts and average-score ranks for direct reports
 * and for the wider organization, stacked monthly column charts per score rank, average-score line
 * charts, and two chart pagers over today's direct reportee list. Loading is a chain that starts
 * from OnCreateView: assessment years, then departments for the selected year, then dashboard
 * data, then today's reportees. Each step starts the next one only on success, and an unauthorized
 * status refreshes the token and reruns the same step. The steps pass selectedYear,
 * selectedYearApi and mDepartmentIds to each other through fields. Taps on counts, chart segments
 * or grades open the employee list through MainActivity with a year, a manager id, a month and a
 * rank.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.Tabs;
using Plugin.Connectivity;
using Com.Syncfusion.Charts;
using System;
using System.Collections.Generic;
using System.Linq;
using Process = Android.OS.Process;
using AndroidX.Core.Content;
using AndroidX.Core.Content.Resources;
using Android.Content;
using Xamarin.Essentials;
using ImageViews.Rounded;
using Firebase.Analytics;

namespace Trigger.Droid
{
    /// <summary>
    /// Serves as the department dialog's apply listener, the reportee adapter's history-click
    /// listener and a global layout listener. Navigation casts Activity to MainActivity, and a
    /// successful dashboard load casts ParentFragment to DashboardFragment, so the fragment only
    /// works when hosted by those types.
    /// </summary>
    public class ManagerDashboardFragment : AndroidX.Fragment.App.Fragment, SelectDepartmentFragmentDialog.IDialogButtonApplyClickListener, TodaysDirectReporteeAdapter.IAdapterItemClickListener, ViewTreeObserver.IOnGlobalLayoutListener
    {
        /// <summary>
        /// Root view inflated in OnCreateView; UIReference looks up every widget from it, so it
        /// must be assigned before UIReference runs.
        /// </summary>
        private View _view;
        private RelativeLayout SelectYearRelativeLayout, SelectDepartmentRelativeLayout;
        private LinearLayout FourBoxesLinearLayout,
            DirectCountLinearLayout, DirectAverageScoreLinearLayout,
            OrganizationCountLinearLayout, OrganizationAverageScoreLinearLayout,
            ChartReportsDateLinearLayout, ChartReportsScoreLinearLayout, ChartOrganizationDateLinearLayout, ChartOrganizationScoreLinearLayout,
            MyDirectReportsToDateLinearLayout, MyDirectReportsByAverageScoreLinearLayout, MyOrganizationToDateLinearLayout, MyOrganizationByAverageScoreLinearLayout,
            ChartViewPagerLinearLayout, DoughnutChartViewPagerLinearLayout;
        private ViewPager ChartViewPager, DoughnutChartViewPager;
        private TabLayout ChartTabLayout, DoughnutChartTabLayout;
        private TextView ReportsNumberTextView, ReportsScoreTextView, OrganizationNumberTextView, OrganizationScoreTextView,
            ReportsNumberLabelTextView, ReportsScoreLabelTextView, OrganizationNumberLabelTextView, OrganizationScoreLabelTextView,
            DirectReportsByAverageScoreLabelTextView, OrganizationByAverageScoreLabelTextView, MyDirectReportsToDateLabelTextView, MyOrganizationToDateLabelTextView;
        private RecyclerView LocationManagementRecyclerview;

        /// <summary>
        /// Distinct months seen in the graph data, recreated in SetDashboardData before the charts
        /// are built. The selection handlers sort these lists by MonthId and index them with the
        /// tapped data point index, so each list has to hold exactly the categories its chart
        /// shows.
        /// </summary>
        private List<MonthDetail> _directMonthList;
        private List<MonthDetail> _orgMonthList;

        /// <summary>
        /// Read from shared preferences in UIReference and passed as the manager id when a
        /// direct-report view is opened; organization-wide taps pass 0 instead.
        /// </summary>
        private int _employeeId;
        /// <summary>
        /// Copy of the dashboard's orgRptCnt, kept so that GetOrganizationCount can return it to
        /// other code after a load.
        /// </summary>
        private int organizationCount;
        /// <summary>
        /// Comma-joined ids of the checked departments, sent as DepartmentList in the dashboard
        /// request; set by the department call or replaced by the dialog's apply callback.
        /// </summary>
        private string mDepartmentIds;
        private TextView NoDataTextView;
        private TextView DepartmentCountTextView;
        private TextView YearTextView;
        /// <summary>
        /// Number of checked departments from the last department call. The department dialog opens
        /// only when it is above zero, and a failed dashboard call clears the count label when it
        /// is zero.
        /// </summary>
        private int departmentCount = 0;

        /// <summary>
        /// Fixed rank order for grouping chart data: series and their colors are added in this
        /// order, and a rank with no entries gets no series at all.
        /// </summary>
        private readonly string[] _scoreRankList = { "RP", "C", "B", "A", "IP" };

        /// <summary>
        /// Builds the organization column chart. It first records every month in the data in
        /// _orgMonthList, then groups entries by score rank and hands the groups to
        /// SetChartOrganization. A null or empty list skips both steps, so the layout keeps
        /// whatever chart it already showed.
        /// </summary>
        private void SetChartOrganizationDate(List<LstGraphOrgRptPct> graphOrgRptPctList)
        {
            Dictionary<string, List<LstGraphOrgRptPct>> mOrganizationList = new Dictionary<string, List<LstGraphOrgRptPct>>();
            if (graphOrgRptPctList != null && graphOrgRptPctList.Count > 0)
            {
                foreach (LstGraphOrgRptPct graphOrgRptPct in graphOrgRptPctList)
                {
                    // A month is added only when no stored month name contains this entry's
                    // orgMonYr, so repeated months across ranks are stored once, with the id of
                    // their first entry.
                    if (!_orgMonthList.Any(o => o.MonthName.Contains(graphOrgRptPct.orgMonYr)))
                    {
                        _orgMonthList.Add(new MonthDetail(graphOrgRptPct.orgMonYrId, graphOrgRptPct.orgMonYr));
                    }
                }

                // Groups entries by exact orgScoreRank, walking the ranks in _scoreRankList order;
                // the first match for a rank creates its list. Example: entries A/Jan, B/Jan,
                // A/Feb give keys B then A, with B:[Jan] and A:[Jan, Feb]. Entries whose rank is
                // null or not one of the five are dropped.
                foreach (var item in _scoreRankList)
                {
                    foreach (var graph in graphOrgRptPctList)
                    {
                        if (mOrganizationList.ContainsKey(item) && mOrganizationList[item] != null)
                        {
                            if (string.Compare(item, graph.orgScoreRank) == 0)
                            {
                                mOrganizationList[item].Add(graph);
                            }
                        }
                        else if (string.Compare(item, graph.orgScoreRank) == 0)
                        {
                            var list = new List<LstGraphOrgRptPct>
                        {
                            graph
                        };
                            mOrganizationList.Add(item, list);
                        }
                    }
                }

                SetChartOrganization(mOrganizationList);
            }
        }
        /// <summary>
        /// Pads each rank's list with zero-count entries for the months it lacks, then draws one
        /// stacked column series per rank. Example: months Jan(id 1) and Feb(id 2), with rank A
        /// holding only Feb=4. A gets Jan=0 added, and after sorting its series reads Jan 0, Feb 4.
        /// Every series therefore has a point for every month in the same order, and a tapped data
        /// point index means the same month in each series.
        /// </summary>
        private void SetChartOrganization(Dictionary<string, List<LstGraphOrgRptPct>> mOrganizationList)
        {
            Dictionary<string, List<LstGraphOrgRptPct>> dataObject = new Dictionary<string, List<LstGraphOrgRptPct>>();

            foreach (var graphItem in mOrganizationList.Keys)
            {
                List<LstGraphOrgRptPct> dataValue = mOrganizationList[graphItem];
                List<LstGraphOrgRptPct> mDataList = new List<LstGraphOrgRptPct>();

                foreach (MonthDetail mMonth in _orgMonthList)
                {
                    // A month counts as missing for this rank when no entry has exactly that
                    // orgMonYr; the padding entry copies its id and name from _orgMonthList.
                    bool result = dataValue.Any(x => x.orgMonYr == mMonth.MonthName);
                    if (!result)
                    {
                        LstGraphOrgRptPct obj = new LstGraphOrgRptPct();
                        obj.orgMonYrId = mMonth.MonthId;
                        obj.orgMonYr = mMonth.MonthName;
                        obj.orgRptEmpCnt = 0;
                        mDataList.Add(obj);
                    }
                }
                dataObject.Add(graphItem, mDataList);
            }

            // Second pass appends each rank's padding list to that rank's data; ranks that already
            // cover every month get nothing added.
            foreach (var dataVal in dataObject.Keys)
            {
                List<LstGraphOrgRptPct> objMonth = dataObject[dataVal];

                if (objMonth != null && objMonth.Count > 0)
                {
                    foreach (var item in mOrganizationList.Keys)
                    {
                        if (dataVal == item)
                        {
                            mOrganizationList[item].AddRange(dataObject[dataVal]);
                        }
                    }
                }
            }

            // A category x axis uses orgMonYr as labels, and the numeric y axis stacks the
            // orgRptEmpCnt counts of all ranks in each month.
            var organizationChart = new SfChart(Activity);
            var primaryAxis = new CategoryAxis();
            primaryAxis.LabelStyle.TextColor = Colors.GetColor(Activity, Resource.Color.textBlackColor);
            organizationChart.PrimaryAxis = primaryAxis;

            var secondaryAxis = new NumericalAxis();
            secondaryAxis.LabelStyle.TextColor = Colors.GetColor(Activity, Resource.Color.textBlackColor);
            organizationChart.SecondaryAxis = secondaryAxis;

            var colorCollection = new List<Android.Graphics.Color>();

            // Sorting by orgMonYrId sets the column order, which matches the MonthId ordering the
            // selection handler uses to turn a data point index back into a month. The color is
            // added in the same iteration, so CustomColors entry i belongs to series i.
            foreach (var graphCategory in mOrganizationList.Keys)
            {
                var graph = mOrganizationList[graphCategory];
                graph = graph.OrderBy(s => s.orgMonYrId).ToList();

                var columnSeries = new StackingColumnSeries
                {
                    ItemsSource = graph,
                    XBindingPath = "orgMonYr",
                    YBindingPath = "orgRptEmpCnt"
                };
                organizationChart.Series.Add(columnSeries);
                // Data point selection has to be on for SelectionChanging to fire when a segment
                // is tapped.
                columnSeries.DataPointSelectionEnabled = true;
                colorCollection.Add(ScoreUtility.SetGradeColor(graphCategory));
            }

            organizationChart.ColorModel.ColorPalette = ChartColorPalette.Custom;
            organizationChart.ColorModel.CustomColors = colorCollection;

            // Each rebuild creates a fresh chart with its own handler, and RemoveAllViews drops
            // the old chart before the new one is added.
            organizationChart.SelectionChanging += OrganizationChart_SelectionChanging;

            ChartOrganizationDateLinearLayout.RemoveAllViews();
            ChartOrganizationDateLinearLayout.AddView(organizationChart);
        }

        /// <summary>
        /// Prepares the organization average-score line. Each entry's orgRptAvgScore is rewritten
        /// in place: it is converted through UtilityDashboard.SetYAxisScore when it has a rank, and
        /// set to 0 when the rank is empty. A null or empty list leaves the existing chart
        /// untouched.
        /// </summary>
        private void SetChartOrganizationScore(List<LstGraphOrgRptRank> graphOrgRptRankList)
        {
            if (graphOrgRptRankList != null && graphOrgRptRankList.Count > 0)
            {
                foreach (LstGraphOrgRptRank avgScoreRank in graphOrgRptRankList)
                {
                    if (!string.IsNullOrEmpty(avgScoreRank.orgAvgScoreRank))
                    {
                        avgScoreRank.orgRptAvgScore = UtilityDashboard.SetYAxisScore(avgScoreRank.orgRptAvgScore);
                    }
                    else
                    {
                        avgScoreRank.orgRptAvgScore = 0;
                    }
                }

                SetSplineSeries(graphOrgRptRankList, "orgAvgMonYr", "orgRptAvgScore", ChartOrganizationScoreLinearLayout);
            }
        }

        /// <summary>
        /// Same grouping as SetChartOrganizationDate, applied to direct-report entries: months go
        /// into _directMonthList, and entries are grouped by directScoreRank in _scoreRankList
        /// order. Nothing is drawn when the list is null or empty.
        /// </summary>
        private void SetChartReportDate(List<LstGraphDirectRptPct> graphDirectRptPctList)
        {
            Dictionary<string, List<LstGraphDirectRptPct>> mDirectReportList = new Dictionary<string, List<LstGraphDirectRptPct>>();

            if (graphDirectRptPctList != null && graphDirectRptPctList.Count > 0)
            {
                foreach (LstGraphDirectRptPct graphDirectRptPct in graphDirectRptPctList)
                {
                    // Adds a month only when no stored month name contains this entry's
                    // directMonYr, so each month is recorded once.
                    if (!_directMonthList.Any(o => o.MonthName.Contains(graphDirectRptPct.directMonYr)))
                    {
                        _directMonthList.Add(new MonthDetail(graphDirectRptPct.directMonYrId, graphDirectRptPct.directMonYr));
                    }
                }

                foreach (var item in _scoreRankList)
                {
                    foreach (var graph in graphDirectRptPctList)
                    {
                        // The first entry of a rank creates its list and later entries append to
                        // it; ranks outside the five are not charted.
                        if (mDirectReportList.ContainsKey(item) && mDirectReportList[item] != null)
                        {
                            if (string.Compare(item, graph.directScoreRank) == 0)
                            {
                                mDirectReportList[item].Add(graph);
                            }
                        }
                        else if (string.Compare(item, graph.directScoreRank) == 0)
                        {
                            var list = new List<LstGraphDirectRptPct>
                        {
                            graph
                        };
                            mDirectReportList.Add(item, list);
                        }
                    }
                }

                SetChartDirect(mDirectReportList);
            }
        }

        /// <summary>
        /// Pads each direct-report rank with zero-count entries for months it lacks, then draws one
        /// stacked column series per rank, the same way SetChartOrganization does. Without the
        /// padding, the data point index used by DirectChart_SelectionChanging would not line up
        /// with the sorted month list for every series.
        /// </summary>
        private void SetChartDirect(Dictionary<string, List<LstGraphDirectRptPct>> mDirectReportList)
        {
            Dictionary<string, List<LstGraphDirectRptPct>> dataObject = new Dictionary<string, List<LstGraphDirectRptPct>>();

            foreach (var graphItem in mDirectReportList.Keys)
            {
                List<LstGraphDirectRptPct> dataValue = mDirectReportList[graphItem];
                List<LstGraphDirectRptPct> mDataList = new List<LstGraphDirectRptPct>();

                foreach (MonthDetail mMonth in _directMonthList)
                {
                    bool result = dataValue.Any(x => x.directMonYr == mMonth.MonthName);
                    if (!result)
                    {
                        LstGraphDirectRptPct obj = new LstGraphDirectRptPct();
                        obj.directMonYrId = mMonth.MonthId;
                        obj.directMonYr = mMonth.MonthName;
                        obj.directRptEmpCnt = 0;
                        mDataList.Add(obj);
                    }
                }
                dataObject.Add(graphItem, mDataList);
            }

            // Appends each rank's padding list to its data list; ranks with no missing months are
            // left as they are.
            foreach (var dataVal in dataObject.Keys)
            {
                List<LstGraphDirectRptPct> objMonth = dataObject[dataVal];

                if (objMonth != null && objMonth.Count > 0)
                {
                    foreach (var item in mDirectReportList.Keys)
                    {
                        if (dataVal == item)
                        {
                            mDirectReportList[item].AddRange(dataObject[dataVal]);
                        }
                    }
                }
            }

            var reportChart = new SfChart(Activity);
            var primaryAxis = new CategoryAxis();
            reportChart.PrimaryAxis = primaryAxis;
            primaryAxis.LabelStyle.TextColor = Colors.GetColor(Activity, Resource.Color.textBlackColor);

            var secondaryAxis = new NumericalAxis();
            secondaryAxis.LabelStyle.TextColor = Colors.GetColor(Activity, Resource.Color.textBlackColor);
            reportChart.SecondaryAxis = secondaryAxis;

            var colorCollection = new List<Android.Graphics.Color>();

            // Series order and color order come from the same loop, so each rank keeps its grade
            // color; sorting by directMonYrId matches the MonthId ordering used on tap.
            foreach (var graphCategory in mDirectReportList.Keys)
            {
                var graph = mDirectReportList[graphCategory];
                graph = graph.OrderBy(s => s.directMonYrId).ToList();

                var columnSeries = new StackingColumnSeries
                {
                    ItemsSource = graph,
                    XBindingPath = "directMonYr",

                    YBindingPath = "directRptEmpCnt"
                };
                reportChart.Series.Add(columnSeries);
                columnSeries.DataPointSelectionEnabled = true;
                colorCollection.Add(ScoreUtility.SetGradeColor(graphCategory));
            }

            reportChart.ColorModel.ColorPalette = ChartColorPalette.Custom;
            reportChart.ColorModel.CustomColors = colorCollection;

            // The direct handler passes _employeeId as the manager id, while the organization
            // chart's handler passes 0.
            reportChart.SelectionChanging += DirectChart_SelectionChanging;

            ChartReportsDateLinearLayout.RemoveAllViews();
            ChartReportsDateLinearLayout.AddView(reportChart);
        }

        /// <summary>
        /// Prepares the direct-report average-score line in place: an entry with a rank gets its
        /// score converted by UtilityDashboard.SetYAxisScore, and an entry with an empty rank is
        /// plotted at 0. Nothing is drawn for a null or empty list.
        /// </summary>
        private void SetChartReportsScore(List<LstGraphDirectRptRank> graphDirectRptRankList)
        {
            if (graphDirectRptRankList != null && graphDirectRptRankList.Count > 0)
            {
                foreach (LstGraphDirectRptRank avgScoreRank in graphDirectRptRankList)
                {
                    if (!string.IsNullOrEmpty(avgScoreRank.directAvgScoreRank))
                    {
                        avgScoreRank.directRptAvgScore = UtilityDashboard.SetYAxisScore(avgScoreRank.directRptAvgScore);
                    }
                    else
                    {
                        avgScoreRank.directRptAvgScore = 0;
                    }
                }

                SetSplineSeries(graphDirectRptRankList, "directAvgMonYr", "directRptAvgScore", ChartReportsScoreLinearLayout);
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        /// <summary>
        /// Order matters here: views are looked up before click handlers attach to them, and only
        /// then does the load chain start, because its callbacks write into those views.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            _view = inflater.Inflate(Resource.Layout.fragment_manager_dashboard, container, false);
            UIReference();
            UIClickEvents();
            ServiceCallGetAssessmentYear();
            return _view;
        }

        /// <summary>
        /// Looks up every widget from _view and reads the employee id from preferences. It also
        /// wires the four tooltip buttons, which must exist in the layout because their Click
        /// events are attached right away.
        /// </summary>
        private void UIReference()
        {
            SelectYearRelativeLayout = _view.FindViewById<RelativeLayout>(Resource.Id.selectYearRelativeLayout);
            SelectDepartmentRelativeLayout = _view.FindViewById<RelativeLayout>(Resource.Id.selectDepartmentRelativeLayout);
            FourBoxesLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.fourBoxesLinearLayout);
            DirectCountLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.directCountLinearLayout);
            DirectAverageScoreLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.directAverageScoreLinearLayout);
            OrganizationCountLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.organizationCountLinearLayout);
            OrganizationAverageScoreLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.organizationAverageScoreLinearLayout);
            ChartReportsDateLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.chartReportsDateLinearLayout);
            ChartReportsScoreLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.chartReportsScoreLinearLayout);
            ChartOrganizationDateLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.chartOrganizationDateLinearLayout);
            ChartOrganizationScoreLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.chartOrganizationScoreLinearLayout);
            MyDirectReportsToDateLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.myDirectReportsToDateLinearLayout);
            MyDirectReportsByAverageScoreLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.directReportsByAverageScoreLinearLayout);
            MyOrganizationToDateLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.myOrganizationToDateLinearLayout);
            MyOrganizationByAverageScoreLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.organizationByAverageScoreLinearLayout);
            ChartViewPagerLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.chartViewPagerLinearLayout);
            DoughnutChartViewPagerLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.doughnutChartViewPagerLinearLayout);
            ChartViewPager = _view.FindViewById<ViewPager>(Resource.Id.chartViewPager);
            ChartTabLayout = _view.FindViewById<TabLayout>(Resource.Id.chartTabLayout);
            DoughnutChartViewPager = _view.FindViewById<ViewPager>(Resource.Id.doughnutChartViewPager);
            DoughnutChartTabLayout = _view.FindViewById<TabLayout>(Resource.Id.doughnutChartTabLayout);
            ReportsNumberTextView = _view.FindViewById<TextView>(Resource.Id.reportsNumberTextView);
            ReportsScoreTextView = _view.FindViewById<TextView>(Resource.Id.reportsScoreTextView);
            OrganizationNumberTextView = _view.FindViewById<TextView>(Resource.Id.organizationNumberTextView);
            OrganizationScoreTextView = _view.FindViewById<TextView>(Resource.Id.organizationScoreTextView);
            ReportsNumberLabelTextView = _view.FindViewById<TextView>(Resource.Id.reportsNumberLabelTextView);
            ReportsScoreLabelTextView = _view.FindViewById<TextView>(Resource.Id.reportsScoreLabelTextView);
            OrganizationNumberLabelTextView = _view.FindViewById<TextView>(Resource.Id.organizationNumberLabelTextView);
            OrganizationScoreLabelTextView = _view.FindViewById<TextView>(Resource.Id.organizationScoreLabelTextView);

            // Read once here; later taps and the direct chart handler reuse this value, while the
            // service calls read employeeId from preferences again.
            _employeeId = SharedPreference.GetInt(Activity, "employeeId");

            NoDataTextView = _view.FindViewById<TextView>(Resource.Id.noDataTextView);
            DepartmentCountTextView = _view.FindViewById<TextView>(Resource.Id.departmentCountTextView);
            YearTextView = _view.FindViewById<TextView>(Resource.Id.yearTextView);
            MyDirectReportsToDateLabelTextView = _view.FindViewById<TextView>(Resource.Id.myDirectReportsToDateLabelTextView);
            MyOrganizationToDateLabelTextView = _view.FindViewById<TextView>(Resource.Id.myOrganizationToDateLabelTextView);
            DirectReportsByAverageScoreLabelTextView = _view.FindViewById<TextView>(Resource.Id.directReportsByAverageScoreLabelTextView);
            OrganizationByAverageScoreLabelTextView = _view.FindViewById<TextView>(Resource.Id.organizationByAverageScoreLabelTextView);
            ReportsScoreLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.reportsScoreLinearLayout);
            OrganizationScoreLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.organizationScoreLinearLayout);
            TextViewTitleIPDirect = _view.FindViewById<TextView>(Resource.Id.textViewIPTitleDirect);
            TextViewTitleIPMyOrg = _view.FindViewById<TextView>(Resource.Id.textViewIPTitleMyOrg);
            TextViewIPMyDirect = _view.FindViewById<TextView>(Resource.Id.textViewIPMyDirad);
            TextViewIPMyOrg = _view.FindViewById<TextView>(Resource.Id.textViewIPMyOrg);
            roundedImageViewIPMyDirect = _view.FindViewById<RoundedImageView>(Resource.Id.roundedImageViewIPMyDirad);
            roundedImageViewIPMyOrg = _view.FindViewById<RoundedImageView>(Resource.Id.roundedImageViewIPMyOrg);
            LocationManagementRecyclerview = _view.FindViewById<RecyclerView>(Resource.Id.locationManagementRecyclerView);
            MainLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.mainLinearLayout);
            _myDirectReportsToDateImageButton = _view.FindViewById<ImageButton>(Resource.Id.myDirectReportsToDateImageButton);
            _myDirectReportsToDateImageButton.Click += MyDirectReportsToDateImageButton_Click;
            _directReportsByAverageScoreImageButton = _view.FindViewById<ImageButton>(Resource.Id.directReportsByAverageScoreImageButton);
            _directReportsByAverageScoreImageButton.Click += DirectReportsByAverageScoreImageButton_Click;
            _myOrganizationToDateImageButton = _view.FindViewById<ImageButton>(Resource.Id.myOrganizationToDateImageButton);
            _myOrganizationToDateImageButton.Click += MyOrganizationToDateImageButton_Click;
            _organizationByAverageScoreImageButton = _view.FindViewById<ImageButton>(Resource.Id.organizationByAverageScoreImageButton);
            _organizationByAverageScoreImageButton.Click += OrganizationByAverageScoreImageButton_Click;
        }

        #region Tool Tip
        /// <summary>
        /// All four tooltip buttons show the same _belratixTips text, anchored to whichever button
        /// was tapped. SetDashboardData hides the buttons when that text is empty.
        /// </summary>
        private void OrganizationByAverageScoreImageButton_Click(object sender, EventArgs e)
        {
            TooltipUtility.Show(Activity, _organizationByAverageScoreImageButton, _belratixTips);
        }
        private void MyOrganizationToDateImageButton_Click(object sender, EventArgs e)
        {
            TooltipUtility.Show(Activity, _myOrganizationToDateImageButton, _belratixTips);
        }
        private void DirectReportsByAverageScoreImageButton_Click(object sender, EventArgs e)
        {
            TooltipUtility.Show(Activity, _directReportsByAverageScoreImageButton, _belratixTips);
        }
        private void MyDirectReportsToDateImageButton_Click(object sender, EventArgs e)
        {
            TooltipUtility.Show(Activity, _myDirectReportsToDateImageButton, _belratixTips);
        }
        #endregion

        /// <summary>
        /// Called with Visible on data and Gone on no data.
        /// </summary>
        private void SetWidgetVisibility(ViewStates viewStates)
        {
            // Covers the summary boxes and both pagers only. The chart date and score layouts are
            // left alone, and callers toggle NoDataTextView separately.
            FourBoxesLinearLayout.Visibility = viewStates;
            DirectCountLinearLayout.Visibility = viewStates;
            DirectAverageScoreLinearLayout.Visibility = viewStates;
            OrganizationCountLinearLayout.Visibility = viewStates;
            OrganizationAverageScoreLinearLayout.Visibility = viewStates;
            MyDirectReportsToDateLinearLayout.Visibility = viewStates;
            MyDirectReportsByAverageScoreLinearLayout.Visibility = viewStates;
            MyOrganizationToDateLinearLayout.Visibility = viewStates;
            MyOrganizationByAverageScoreLinearLayout.Visibility = viewStates;
            ChartViewPagerLinearLayout.Visibility = viewStates;
            DoughnutChartViewPagerLinearLayout.Visibility = viewStates;
        }

        /// <summary>
        /// Fills the summary boxes, stores the tips text and rebuilds all four charts from one
        /// dashboard record. A rank's text, color and background change only when the rank is
        /// non-empty, so an empty rank leaves the previous values on screen. Any exception is
        /// logged and swallowed, so widgets updated before the failure keep their new values while
        /// later charts keep their old ones.
        /// </summary>
        private void SetDashboardData(ManagerDashBoardData managerDashBoardData)
        {
            try
            {
                ReportsNumberTextView.Text = managerDashBoardData.DirectRptCnt.ToString();
                if (!string.IsNullOrEmpty(managerDashBoardData.directRptAvgScoreRank))
                {
                    ReportsScoreTextView.Text = managerDashBoardData.directRptAvgScoreRank;
                    ReportsScoreTextView.SetTextColor(ScoreUtility.SetGradeColor(managerDashBoardData.directRptAvgScoreRank));
                    ReportsScoreLinearLayout.Background = ScoreUtility.SetGradeColorDrawable(managerDashBoardData.directRptAvgScoreRank);
                }

                OrganizationNumberTextView.Text = managerDashBoardData.orgRptCnt.ToString();
                if (!string.IsNullOrEmpty(managerDashBoardData.orgRptAvgScoreRank))
                {
                    OrganizationScoreTextView.Text = managerDashBoardData.orgRptAvgScoreRank;
                    OrganizationScoreTextView.SetTextColor(ScoreUtility.SetGradeColor(managerDashBoardData.orgRptAvgScoreRank));
                    OrganizationScoreLinearLayout.Background = ScoreUtility.SetGradeColorDrawable(managerDashBoardData.orgRptAvgScoreRank);
                }
                organizationCount = managerDashBoardData.orgRptCnt;

                _belratixTips = managerDashBoardData.MobileBelratixTips;
                // Without tips text the four tooltip buttons are hidden, since their click
                // handlers show _belratixTips.
                if (string.IsNullOrEmpty(_belratixTips))
                {
                    _myDirectReportsToDateImageButton.Visibility = ViewStates.Gone;
                    _directReportsByAverageScoreImageButton.Visibility = ViewStates.Gone;
                    _myOrganizationToDateImageButton.Visibility = ViewStates.Gone;
                    _organizationByAverageScoreImageButton.Visibility = ViewStates.Gone;
                }

                // The month lists must be fresh before the chart builders run, because those
                // builders only append to them; reusing old lists would add categories from a
                // previous load.
                _directMonthList = new List<MonthDetail>();
                _orgMonthList = new List<MonthDetail>();

                SetChartReportDate(managerDashBoardData.lstGraphDirectRptPct);
                SetChartReportsScore(managerDashBoardData.lstGraphDirectRptRank);
                SetChartOrganizationDate(managerDashBoardData.lstGraphOrgRptPct);
                SetChartOrganizationScore(managerDashBoardData.lstGraphOrgRptRank);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Creates a new adapter over TodaysDirectReporteeList with this fragment as the listener,
        /// so OnViewHistoryClick receives positions into that same list.
        /// </summary>
        private void SetDirectReporteeAdapter()
        {
            adapterTodaysDirectReportee = new TodaysDirectReporteeAdapter(Activity, TodaysDirectReporteeList, this);
            LocationManagementRecyclerview.HasFixedSize = true;
            var layoutManager = new LinearLayoutManager(Activity);
            LocationManagementRecyclerview.SetLayoutManager(layoutManager);
            var dividerItemDecoration = new DividerItemDecoration(LocationManagementRecyclerview.Context, layoutManager.Orientation);
            LocationManagementRecyclerview.AddItemDecoration(dividerItemDecoration);
            LocationManagementRecyclerview.SetAdapter(adapterTodaysDirectReportee);
        }

        /// <summary>
        /// Swipe helper that gives each row one underlay button: a location icon scaled to a square
        /// of the dimension resource's size, white, with empty text and zero for the two numeric
        /// arguments.
        /// </summary>
        class MyImplementSwipeHelper : RecyclerViewSwipeHelper
        {
            private readonly FragmentActivity _activity;
            private readonly List<TodaysDirectReporteeData> _todaysDirectReporteeList;

            public MyImplementSwipeHelper(FragmentActivity activity, RecyclerView recyclerView, int buttonWidth, int topLayoutHeight, List<TodaysDirectReporteeData> todaysDirectReporteeList) : base(activity, recyclerView, buttonWidth, topLayoutHeight)
            {
                _activity = activity;
                _todaysDirectReporteeList = todaysDirectReporteeList;
            }

            public override void InstantiateUnderlayButton(RecyclerView.ViewHolder viewHolder, List<UnderlayButton> buttonList)
            {
                var locationIcon = GetBitmapFromVectorDrawable(_activity, Resource.Drawable.ic_track_location_green);
                var imageSize = (int)_activity.Resources.GetDimension(Resource.Dimension.order_and_approval_margin_top_bottom_width_height);

                buttonList.Add(new UnderlayButton(_activity,
                    string.Empty,
                    0,
                        0,
                    Bitmap.CreateScaledBitmap(locationIcon, imageSize, imageSize, false),
                    ContextCompat.GetColor(_activity, Resource.Color.white),
                    new LocationHistoryButtonClick(_activity, _todaysDirectReporteeList)
                ));
            }

            /// <summary>
            /// Draws the drawable at its intrinsic size into an ARGB_8888 bitmap, so that vector
            /// drawables can be passed where a Bitmap is required. Android rejects a bitmap of zero
            /// width or height, so the drawable needs a positive intrinsic size.
            /// </summary>
            private Bitmap GetBitmapFromVectorDrawable(Android.Content.Context context, int drawableId)
            {
                var drawable = ContextCompat.GetDrawable(context, drawableId);

                var bitmap = Bitmap.CreateBitmap(drawable.IntrinsicWidth,
                    drawable.IntrinsicHeight, Bitmap.Config.Argb8888);

                var canvas = new Canvas(bitmap);
                drawable.SetBounds(0, 0, canvas.Width, canvas.Height);
                drawable.Draw(canvas);


                return bitmap;
            }

            /// <summary>
            /// Click listener for the underlay button, holding the activity and reportee list
            /// passed in by the swipe helper.
            /// </summary>
            private class LocationHistoryButtonClick : IUnderlayButtonClickListener
            {
                private readonly FragmentActivity _activity;
                private readonly List<TodaysDirectReporteeData> _todaysDirectReporteeList;
                public LocationHistoryButtonClick(FragmentActivity activity, List<TodaysDirectReporteeData> todaysDirectReporteeList)
                {
                    _activity = activity;
                    _todaysDirectReporteeList = todaysDirectReporteeList;
                }

                public void OnClick(int position)
                {
                }
            }
        }

        /// <summary>
        /// Cancelling the selection stops the chart from keeping the segment highlighted; the tap
        /// only navigates. The data point index picks the month from _directMonthList in month id
        /// order, the order of the chart's categories.
        /// </summary>
        private void DirectChart_SelectionChanging(object sender, SfChart.SelectionChangingEventArgs e)
        {
            // The manager id passed on is _employeeId, and the rank is recovered from the tapped
            // segment's color by GetGradeColor.
            e.P1.Cancel = true;
            (Activity as MainActivity).SetEmployeeListFragment(selectedYearApi, _employeeId, _directMonthList.OrderBy(m => m.MonthId).ToList()[e.P1.SelectedDataPointIndex].MonthName, GetGradeColor(e.P1.SelectedSegment.Color));
        }

        /// <summary>
        /// Turns a segment color back into a rank by comparing it with the five grade color
        /// resources in turn. Example: a color equal to barDataColorGradeB returns "B", and a color
        /// matching none of the five returns an empty string. The result is correct only if
        /// ScoreUtility.SetGradeColor gives the series these same resource colors.
        /// </summary>
        private string GetGradeColor(Android.Graphics.Color color)
        {
            if (color == new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.barDataColorGradeRP)))
            {
                return "RP";
            }
            else if (color == new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.barDataColorGradeC)))
            {
                return "C";
            }
            else if (color == new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.barDataColorGradeB)))
            {
                return "B";
            }
            else if (color == new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.barDataColorGradeA)))
            {
                return "A";
            }
            else if (color == new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.barDataColorGradeIP)))
            {
                return "IP";
            }
            return string.Empty;
        }

        private void OrganizationChart_SelectionChanging(object sender, SfChart.SelectionChangingEventArgs e)
        {
            // Cancels the highlight as the direct handler does, but passes 0 as the manager id and
            // takes the month from _orgMonthList sorted by MonthId.
            e.P1.Cancel = true;
            (Activity as MainActivity).SetEmployeeListFragment(selectedYearApi, 0, _orgMonthList.OrderBy(m => m.MonthId).ToList()[e.P1.SelectedDataPointIndex].MonthName, GetGradeColor(e.P1.SelectedSegment.Color));
        }

        /// <summary>
        /// Builds one line chart from any list, given the property paths for x and y, which lets
        /// the direct and organization score lists share this code. The chart replaces whatever the
        /// target layout held.
        /// </summary>
        private void SetSplineSeries(System.Collections.IEnumerable graphCategories, string xBinding, string yBinding, LinearLayout mLinearLayout)
        {
            var averageScoreChart = new SfChart(Activity);
            CategoryAxis primaryAxis = new CategoryAxis();
            primaryAxis.LabelStyle.TextColor = Colors.GetColor(Activity, Resource.Color.textBlackColor);

            averageScoreChart.PrimaryAxis = primaryAxis;
            // BetweenTicks puts each month label under its own category, and Shift moves the edge
            // labels inward so they are not clipped at the chart edges.
            primaryAxis.LabelPlacement = LabelPlacement.BetweenTicks;
            averageScoreChart.PrimaryAxis.EdgeLabelsDrawingMode = EdgeLabelsDrawingMode.Shift;
            averageScoreChart.PrimaryAxis.LabelStyle.Typeface = ResourcesCompat.GetFont(Activity, Resource.Font.Montserrat_Regular);

            // Zoom and pan let a long month range be scrolled when it does not fit the width.
            ChartZoomPanBehavior zoompan = new ChartZoomPanBehavior();
            averageScoreChart.Behaviors.Add(zoompan);
            averageScoreChart.HorizontalScrollBarEnabled = true;

            // The y axis is fixed from 0 to 50 whatever the data, so converted scores are plotted
            // on the same scale each time. The axis sits on the opposite side with at most 5
            // labels.
            NumericalAxis secondaryAxis = new NumericalAxis() { Minimum = 0, Maximum = 50 };
            secondaryAxis.LabelStyle.TextColor = Colors.GetColor(Activity, Resource.Color.textBlackColor);
            secondaryAxis.MajorTickStyle.TickSize = 1f;
            secondaryAxis.MajorTickStyle.StrokeWidth = 3f;
            secondaryAxis.MajorTickStyle.StrokeColor = Android.Graphics.Color.White;
            averageScoreChart.SecondaryAxis = secondaryAxis;
            averageScoreChart.SecondaryAxis.OpposedPosition = true;
            averageScoreChart.SecondaryAxis.MaximumLabels = 5;
            averageScoreChart.SecondaryAxis.Visibility = Visibility.Visible;

            // Plots each point as a circular 10-by-10 marker without a value label, joined by a
            // line in the accent color.
            LineSeries lineSeries = new LineSeries()
            {
                ItemsSource = graphCategories,
                XBindingPath = xBinding,
                YBindingPath = yBinding,
                Color = Colors.GetColor(Activity, Resource.Color.colorAccent),
                DataMarker =
                {
                    ShowLabel = false,
                    ShowMarker = true,
                    MarkerType = DataMarkerType.Circle,
                    MarkerWidth = 10,
                    MarkerHeight = 10,
                    MarkerColor = Colors.GetColor(Activity, Resource.Color.textBlackColor)
                }
            };

            averageScoreChart.Series.Add(lineSeries);
            mLinearLayout.HorizontalScrollBarEnabled = true;
            mLinearLayout.RemoveAllViews();
            mLinearLayout.AddView(averageScoreChart);
        }

        /// <summary>
        /// Wires the summary boxes and selectors. A count box opens the full employee list for the
        /// year with no month or rank filter: direct reports pass _employeeId and the organization
        /// passes 0. Both use selectedYearApi, which is set by the department call.
        /// </summary>
        private void UIClickEvents()
        {
            DirectCountLinearLayout.Click += (sender, e) =>
            {
                (Activity as MainActivity).SetEmployeeListFragment(selectedYearApi, _employeeId, string.Empty, string.Empty);
            };

            OrganizationCountLinearLayout.Click += (sender, e) =>
            {
                (Activity as MainActivity).SetEmployeeListFragment(selectedYearApi, 0, string.Empty, string.Empty);
            };

            SelectDepartmentRelativeLayout.Click += (sender, e) =>
            {
                // The department dialog opens only after a department call found at least one
                // checked department; otherwise the tap does nothing.
                if (departmentCount > 0)
                {
                    SelectDepartmentFragmentDialog alertDialog = new SelectDepartmentFragmentDialog(this);
                    alertDialog.Show(ChildFragmentManager, "dialog");
                }

            };

            // Year dialog is created without a listener reference; the year it picks reaches this
            // fragment through other code, not through this handler.
            SelectYearRelativeLayout.Click += (sender, e) =>
            {
                SelectYearFragmentDialog alertDialog = new SelectYearFragmentDialog();
                alertDialog.Show(ChildFragmentManager, "dialogSelectYear");
            };
        }

        /// <summary>
        /// Opens the employee list for one rank among this manager's direct reports, across all
        /// months of the selected year.
        /// </summary>
        public void SetFragmentEmployeesGrade(string grade)
        {
            (Activity as MainActivity).SetEmployeeListFragment(selectedYearApi, _employeeId, string.Empty, grade);
        }

        /// <summary>
        /// Same as the other overload, but for any given employee id, so the caller picks whose
        /// reports are listed.
        /// </summary>
        public void SetFragmentEmployeesGrade(int employeeId, string grade)
        {
            (Activity as MainActivity).SetEmployeeListFragment(selectedYearApi, employeeId, string.Empty, grade);
        }

        private string selectedYear;
        private string selectedYearApi;
        private LinearLayout ReportsScoreLinearLayout, OrganizationScoreLinearLayout;
        /// <summary>
        /// Shows the chosen year and rewrites the eight summary and chart labels with suffixes from
        /// YearSuffix, then updates the IP grade widgets. It does not reload data by itself;
        /// selectedYear is read later by ServiceCallGetDepartmentData.
        /// </summary>
        public void SetYear(string mSelectedYear)
        {
            selectedYear = mSelectedYear;
            YearTextView.Text = selectedYear;
            var yearTodaySuffix = YearSuffix.GetYearToday(mSelectedYear);
            var yearToDateSuffix = YearSuffix.GetYearToDate(mSelectedYear);

            ReportsNumberLabelTextView.Text = "Total Number Of Direct Reports " + yearTodaySuffix;
            ReportsScoreLabelTextView.Text = "Average Score Of My Direct Reports " + yearTodaySuffix;

            OrganizationNumberLabelTextView.Text = "Total Number Of My Organization " + yearTodaySuffix;
            OrganizationScoreLabelTextView.Text = "Average Score Of My Organization " + yearTodaySuffix;
            MyDirectReportsToDateLabelTextView.Text = "My Direct Reports " + yearToDateSuffix;
            MyOrganizationToDateLabelTextView.Text = "My Organization " + yearToDateSuffix;
            DirectReportsByAverageScoreLabelTextView.Text = "My Direct Reports By Average Score " + yearToDateSuffix;
            OrganizationByAverageScoreLabelTextView.Text = "My Organization By Average Score " + yearToDateSuffix;
            ShowIPGrade(selectedYear);
        }

        private TextView TextViewTitleIPDirect;
        private TextView TextViewTitleIPMyOrg;
        private TextView TextViewIPMyDirect;
        private TextView TextViewIPMyOrg;
        private RoundedImageView roundedImageViewIPMyDirect;
        private RoundedImageView roundedImageViewIPMyOrg;
        public bool isShowIPGrade = false;
        /// <summary>
        /// "Last 12 Months" and any year before 2020 show the IP grade widgets, while 2020 and
        /// later hide them. Example: "2019" shows them and "2021" hides them. When hiding, the
        /// titles become Invisible so they keep their space, and the values and images become Gone.
        /// Any other text must parse as an integer, because int.Parse throws otherwise.
        /// </summary>
        private void ShowIPGrade(string selectedYear)
        {
            if (selectedYear != "Last 12 Months")
            {
                int selectedYearForIpGrade = int.Parse(selectedYear);
                if (selectedYearForIpGrade < 2020)
                {
                    TextViewTitleIPDirect.Visibility = ViewStates.Visible;
                    TextViewTitleIPMyOrg.Visibility = ViewStates.Visible;
                    TextViewIPMyDirect.Visibility = ViewStates.Visible;
                    TextViewIPMyOrg.Visibility = ViewStates.Visible;
                    roundedImageViewIPMyDirect.Visibility = ViewStates.Visible;
                    roundedImageViewIPMyOrg.Visibility = ViewStates.Visible;
                }
                else
                {
                    TextViewTitleIPDirect.Visibility = ViewStates.Invisible;
                    TextViewTitleIPMyOrg.Visibility = ViewStates.Invisible;
                    TextViewIPMyDirect.Visibility = ViewStates.Gone;
                    TextViewIPMyOrg.Visibility = ViewStates.Gone;
                    roundedImageViewIPMyDirect.Visibility = ViewStates.Gone;
                    roundedImageViewIPMyOrg.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                TextViewTitleIPDirect.Visibility = ViewStates.Visible;
                TextViewTitleIPMyOrg.Visibility = ViewStates.Visible;
                TextViewIPMyDirect.Visibility = ViewStates.Visible;
                TextViewIPMyOrg.Visibility = ViewStates.Visible;
                roundedImageViewIPMyDirect.Visibility = ViewStates.Visible;
                roundedImageViewIPMyOrg.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Builds a new pager adapter on every successful dashboard load, with the direct-report
        /// chart fragment first and the organization one second; the tab layout takes its tabs from
        /// the pager. Failures are only logged.
        /// </summary>
        private void SetUpViewPager()
        {
            try
            {
                AdapterViewPager chartViewPagerAdapter = new AdapterViewPager(ChildFragmentManager);
                chartViewPagerAdapter.AddFrag(new ChartDirectReportFragment());
                chartViewPagerAdapter.AddFrag(new ChartOrganizationFragment());
                ChartViewPager.Adapter = chartViewPagerAdapter;
                ChartTabLayout.SetupWithViewPager(ChartViewPager);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Same setup for the doughnut pager, again with the direct-report fragment first; it is
        /// rebuilt on each successful load.
        /// </summary>
        private void SetUpDoughnutViewPager()
        {
            try
            {
                AdapterViewPager chartViewPagerAdapter = new AdapterViewPager(ChildFragmentManager);
                chartViewPagerAdapter.AddFrag(new DoughnutChartDirectReportFragment());
                chartViewPagerAdapter.AddFrag(new DoughnutChartOrganizationFragment());
                DoughnutChartViewPager.Adapter = chartViewPagerAdapter;
                DoughnutChartTabLayout.SetupWithViewPager(DoughnutChartViewPager);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Returns the organization count from the last SetDashboardData, or 0 before any load.
        /// </summary>
        public int GetOrganizationCount()
        {
            return organizationCount;
        }

        /// <summary>
        /// Returns the display form of the year, which may be "Last 12 Months"; the request form is
        /// kept separately in selectedYearApi.
        /// </summary>
        public string GetSelectedYear()
        {
            return selectedYear;
        }

        /// <summary>
        /// Stores the dialog's selection in the field and in preferences, then reloads only the
        /// dashboard, reusing the selectedYearApi set by the last department call. The count label
        /// is taken from the parameter; the departmentCount field is not changed here.
        /// </summary>
        public void OnButtonApplyClickListener(string departmentIds, int departmentCount)
        {
            mDepartmentIds = departmentIds;
            SharedPreference.SetString(Activity, "selectedDepartmentIds", mDepartmentIds);
            DepartmentCountTextView.Text = "+ " + departmentCount.ToString();
            ServiceCallGetDashboardData();
        }

        #region New UI

        /// <summary>
        /// Returns the tips text from the last dashboard load, which may be null or empty.
        /// </summary>
        public string GetBelratixTips()
        {
            return _belratixTips;
        }

        /// <summary>
        /// Opens location history for the reportee at this position, passing the id and name from
        /// TodaysDirectReporteeList; the position must be valid for the list the adapter was built
        /// with.
        /// </summary>
        public void OnViewHistoryClick(int position)
        {
            Intent intent = new Intent(Activity, typeof(LocationHistoryActivity));
            intent.PutExtra("empId", TodaysDirectReporteeList[position].Empid);
            intent.PutExtra("employeeFirstName", TodaysDirectReporteeList[position].FirstName);
            intent.PutExtra("employeeLastName", TodaysDirectReporteeList[position].LastName);
            StartActivity(intent);
        }

        /// <summary>
        /// Removes itself from the observer, so it runs only for the first layout pass after it has
        /// been registered.
        /// </summary>
        public void OnGlobalLayout()
        {
            int width = MainLinearLayout.Width;
            int height = MainLinearLayout.Height;
            MainLinearLayout.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);
        }

        List<TodaysDirectReporteeData> TodaysDirectReporteeList;
        TodaysDirectReporteeAdapter adapterTodaysDirectReportee;
        private int _topLayoutHeight;
        private LinearLayout MainLinearLayout;
        private string _belratixTips;
        private ImageButton _myDirectReportsToDateImageButton;
        private ImageButton _directReportsByAverageScoreImageButton;
        private ImageButton _myOrganizationToDateImageButton;
        private ImageButton _organizationByAverageScoreImageButton;

        #endregion

        #region Service Calls
        /// <summary>
        /// Step codes tell RefreshToken which call to rerun after a token refresh; each maps to one
        /// ServiceCall method.
        /// </summary>
        const int AssessmentYearCall = 0;
        const int DepartmentCall = 1;
        const int DashboardCall = 2;
        const int GetDirectReportee = 3;

        /// <summary>
        /// First step of the load chain. It clears cached tables once per process, then fetches the
        /// assessment years and stores them. It sets the displayed year from the stored selection
        /// and continues to the department call. An empty year list ends the chain with the
        /// progress dismissed.
        /// </summary>
        private async void ServiceCallGetAssessmentYear()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);
                    int processId = Process.MyPid();
                    // The stored process id differs only on the first run in a new process, so the
                    // cached year, department, country code, dimension and element tables are
                    // cleared once per app start and newProcessId is flagged.
                    if (SharedPreference.GetInt(Activity, "processId") != processId) // Only for the first time
                    {
                        SharedPreference.SetInt(Activity, "processId", processId);
                        SharedPreference.SetBoolean(Activity, "newProcessId", true);

                        await App.Database.ClearTable("AssessmentYearDetail");
                        await App.Database.ClearTable("DepartmentDetail");
                        await App.Database.ClearTable("CountryCodeDetail");
                        await App.Database.ClearTable("DimensionDetail");
                        await App.Database.ClearTable("ElementDetails");
                    }

                    var response = await App.ApiCallHelper.GetAssessmentYearApiCall(
                        SharedPreference.GetString(Activity, "authorizationKey"),
                        SharedPreference.GetInt(Activity, "companyId"),
                        SharedPreference.GetInt(Activity, "employeeId"));

                    if (response.status == AppConstant.SuccessStatusCode)
                    {
                        if (response.assessmentYearData != null && response.assessmentYearData.Count > 0)
                        {
                            var assessmentYearDetailList = await App.Database.GetAllRecord<AssessmentYear>();
                            // On a fresh table, the first returned year becomes the selected one.
                            // Otherwise the selection already stored in the database decides which
                            // year is selected.
                            if (assessmentYearDetailList.Count == 0)
                            {
                                response.assessmentYearData[0].IsSelectedYear = true;
                            }

                            // Each year is written and then read back, so the IsSelectedYear flag
                            // comes from the stored row. If several rows are selected, SetYear
                            // runs for each and the last one wins.
                            foreach (AssessmentYear item in response.assessmentYearData)
                            {
                                await App.Database.InsertYearAsync(item.AssessedYear, item);

                                var assessmentYear = await App.Database.GetAssessmentYearAsync(item.AssessedYear);
                                if (assessmentYear.IsSelectedYear)
                                {
                                    SetYear(item.AssessedYear);
                                }

                            }

                            // Continues the chain only after SetYear has set selectedYear, which
                            // the department call reads.
                            ServiceCallGetDepartmentData();
                        }
                        else
                        {
                            Progress.Dismiss();
                        }
                    }
                    else if (response.status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // Refreshes the token and, if that succeeds, reruns this same step from
                        // the start.
                        RefreshToken(AssessmentYearCall);
                    }
                    else if (response.status == AppConstant.UnAuthorizedAccessStatusCode)
                    {
                        new SignOut(Activity).ShowAlert(response.message);
                    }
                    else
                    {
                        Progress.Dismiss();
                        ToastWrapper.ShowToast(Activity, response.message);
                    }
                }
                else
                {
                    // With no connection the chain stops here, and no progress indicator has been
                    // shown.
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                // Any exception in this step, including from the database calls, ends the chain
                // with a generic toast.
                Progress.Dismiss();
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Second step. It fetches departments for the selected year, marks the server-selected
        /// ones as checked in the local table and counts them. It drops local departments the
        /// server no longer returns, saves the selected and all department ids, and then loads the
        /// dashboard.
        /// </summary>
        public async void ServiceCallGetDepartmentData()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);
                    // The request form of the year is "0" for "Last 12 Months" and the year text
                    // otherwise. Every later request and navigation call reuses this value.
                    selectedYearApi = selectedYear == "Last 12 Months" ? "0" : selectedYear;
                    var response = await App.ApiCallHelper.GetDepartmentDataApiCall(
                        SharedPreference.GetString(Activity, "authorizationKey"),
                        SharedPreference.GetInt(Activity, "companyId"),
                        selectedYearApi);

                    if (response.status == AppConstant.SuccessStatusCode)
                    {
                        // With no departments returned, the chain stops here and the dashboard is
                        // not requested.
                        if (response.departmentData != null && response.departmentData.Count > 0)
                        {
                            var mDepartmentIdList = new List<string>();
                            var mAllDepartmentIdList = new List<string>();
                            departmentCount = 0;

                            // Only departments with isSelected equal to 1 are marked checked and
                            // stored. Each row is read back, so the count and the id lists reflect
                            // the stored isChecked value.
                            for (int i = 0; i < response.departmentData.Count; i++)
                            {
                                if (response.departmentData[i].isSelected == 1)
                                {
                                    response.departmentData[i].isChecked = true;
                                    await App.Database.UpdateDepartmentAsync(response.departmentData[i].mstDepartmentId, response.departmentData[i]);

                                    var mDepartment = await App.Database.GetDepartmentAsync(response.departmentData[i].mstDepartmentId);
                                    mAllDepartmentIdList.Add(mDepartment.mstDepartmentId.ToString());
                                    if (mDepartment.isChecked)
                                    {
                                        departmentCount++;
                                        mDepartmentIdList.Add(mDepartment.mstDepartmentId.ToString());
                                    }
                                }
                            }

                            var responseDepartmentList = response.departmentData;
                            var departmentTableList = await App.Database.GetAllRecord<Department>();
                            // Local department rows whose id is missing from the response are
                            // deleted, so the table keeps only departments the server still
                            // returns.
                            var listOfDeletedDepartment = departmentTableList.Except(departmentTableList.Where(o => responseDepartmentList.Select(s => s.mstDepartmentId).ToList().Contains(o.mstDepartmentId)).ToList()).ToList();

                            foreach (var deletedDepartment in listOfDeletedDepartment)
                            {
                                await App.Database.DeleteAsync(deletedDepartment);
                                foreach (string item in mAllDepartmentIdList)
                                {
                                    if (string.Equals(item, deletedDepartment.mstDepartmentId.ToString()))
                                    {
                                        mAllDepartmentIdList.Remove(item);
                                    }
                                }
                            }


                            // The label, mDepartmentIds and the two preference strings are all
                            // written from the same lists. Example: checked ids 3 and 7 give "+ 2"
                            // and "3,7".
                            DepartmentCountTextView.Text = "+ " + departmentCount.ToString();
                            mDepartmentIds = string.Join(",", mDepartmentIdList);
                            SharedPreference.SetString(Activity, "allDepartmentIds", string.Join(",", mAllDepartmentIdList));
                            SharedPreference.SetString(Activity, "selectedDepartmentIds", mDepartmentIds);

                            ServiceCallGetDashboardData();
                        }
                    }
                    else if (response.status == AppConstant.UnAuthorizedStatusCode)
                    {
                        RefreshToken(DepartmentCall);
                    }
                    else if (response.status == AppConstant.UnAuthorizedAccessStatusCode)
                    {
                        new SignOut(Activity).ShowAlert(response.message);
                    }
                    else
                    {
                        Progress.Dismiss();
                        ToastWrapper.ShowToast(Activity, response.message);
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                Progress.Dismiss();
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Third step. It posts the dashboard request for the selected year and departments,
        /// replaces the cached direct and organization tables, and fills the screen from the first
        /// dashboard record. It then rebuilds both pagers and loads today's reportees. A
        /// non-success status that is not an auth error shows the no-data state but still loads the
        /// reportees.
        /// </summary>
        private async void ServiceCallGetDashboardData()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);
                    int processId = Process.MyPid();
                    // Same once-per-process check as the year step, but it only records the
                    // process id and flag and does not clear any tables.
                    if (SharedPreference.GetInt(Activity, "processId") != processId) // Only for the first time
                    {
                        SharedPreference.SetInt(Activity, "processId", processId);
                        SharedPreference.SetBoolean(Activity, "newProcessId", true);
                    }

                    // YearId parses selectedYearApi, so the department step must have set it
                    // first: "0" for the last 12 months, otherwise the year number.
                    ModelDashboard dashboardRequest = new ModelDashboard
                    {
                        CompanyId = SharedPreference.GetInt(Activity, "companyId"),
                        ManagerId = SharedPreference.GetInt(Activity, "employeeId"),
                        YearId = int.Parse(selectedYearApi),
                        DepartmentList = mDepartmentIds
                    };

                    var response = await App.ApiCallHelper.PostManagerDashboardDataApiCall(SharedPreference.GetString(Activity, "authorizationKey"),
                        dashboardRequest);

                    // Both tables are cleared before the status is checked, so after any response
                    // they hold only what this load inserts, and an error leaves them empty.
                    await App.Database.ClearTable("DirectReportsDetail");
                    await App.Database.ClearTable("OrganizationDetail");

                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        // Only the first dashboard record is used; an empty list on success
                        // changes nothing on screen.
                        if (response.DashboardData != null && response.DashboardData.Count > 0)
                        {
                            AnalyticsDashboard();

                            SetWidgetVisibility(ViewStates.Visible);
                            NoDataTextView.Visibility = ViewStates.Gone;
                            ((DashboardFragment)ParentFragment).HandleTeamDashboardButton(response.DashboardData[0].TeamListCount);

                            // Summary boxes and charts are filled before the today rows are stored
                            // and before the pager fragments are created.
                            SetDashboardData(response.DashboardData[0]);
                            // Today's direct and organization rows are stored one by one in the
                            // tables cleared above.
                            if (response.DashboardData[0].lstGraphTodayDirectRpt != null && response.DashboardData[0].lstGraphTodayDirectRpt.Count > 0)
                            {
                                foreach (LstGraphTodayDirectRpt completionGraphData in response.DashboardData[0].lstGraphTodayDirectRpt)
                                {
                                    await App.Database.InsertAsync(completionGraphData);
                                }
                            }

                            if (response.DashboardData[0].lstGraphTodayOrgRpt != null && response.DashboardData[0].lstGraphTodayOrgRpt.Count > 0)
                            {
                                foreach (var item in response.DashboardData[0].lstGraphTodayOrgRpt)
                                {
                                    await App.Database.InsertAsync(item);
                                }
                            }

                            // The pagers are built only after the inserts finish, so any fragment
                            // created there starts after the tables are filled.
                            SetUpViewPager();
                            SetUpDoughnutViewPager();
                            ServiceCallDirectRepoteeTeamMemberForLocation();
                        }
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        RefreshToken(DashboardCall);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode)
                    {
                        new SignOut(Activity).ShowAlert(response.Message);
                    }
                    else
                    {
                        // Error path: the count label is cleared when no department was checked,
                        // the widgets are hidden in favor of the no-data text, and the reportee
                        // list still loads.
                        if (departmentCount == 0)
                        {
                            DepartmentCountTextView.Text = string.Empty;
                        }
                        SetWidgetVisibility(ViewStates.Gone);
                        NoDataTextView.Visibility = ViewStates.Visible;
                        ToastWrapper.ShowToast(Activity, response.Message);
                        ServiceCallDirectRepoteeTeamMemberForLocation();
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                Progress.Dismiss();
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Reruns the step whose code was passed, but only if the refresh succeeded; an unknown
        /// code or a failed refresh does nothing here.
        /// </summary>
        private async void RefreshToken(int serviceCall)
        {
            bool result = await App.RefreshAuthorityToken.RefreshToken(Activity);
            if (result)
            {
                switch (serviceCall)
                {
                    case AssessmentYearCall:
                        ServiceCallGetAssessmentYear();
                        break;
                    case DepartmentCall:
                        ServiceCallGetDepartmentData();
                        break;
                    case DashboardCall:
                        ServiceCallGetDashboardData();
                        break;
                    case GetDirectReportee:
                        ServiceCallDirectRepoteeTeamMemberForLocation();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Logs a "dashboard" analytics event with no parameters on every load that returns
        /// dashboard data.
        /// </summary>
        private void AnalyticsDashboard()
        {
            FirebaseAnalytics mFirebaseAnalytics = App.FirebaseAnalytics;
            Bundle bundle = new Bundle();
            mFirebaseAnalytics.LogEvent("dashboard", bundle);
        }

        /// <summary>
        /// Last step. It fetches today's direct reportees for this employee, sending the device's
        /// local date as month-day-year, and binds them to the list. The list and adapter are
        /// replaced only when the response has entries, so an empty result keeps the previous list.
        /// </summary>
        private async void ServiceCallDirectRepoteeTeamMemberForLocation()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);
                    var response = await App.ApiCallHelper.GetTodaysDirectReporteeTeamMember(
                        SharedPreference.GetString(Activity, "authorizationKey"),
                        SharedPreference.GetInt(Activity, "employeeId"), DateTime.Now.ToString("MM-dd-yyyy"));

                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        if (response.TodaysDirectReportees != null && response.TodaysDirectReportees.Count > 0)
                        {
                            TodaysDirectReporteeList = response.TodaysDirectReportees;
                            SetDirectReporteeAdapter();
                        }
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // A refreshed token reruns only this step, not the earlier ones.
                        RefreshToken(GetDirectReportee);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode)
                    {
                        new SignOut(Activity).ShowAlert(response.Message);
                    }
                    else
                    {
                        Progress.Dismiss();
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                Progress.Dismiss();
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // Dismisses the progress indicator on every path, including offline and error
                // paths, because this is the final step of the chain.
                Progress.Dismiss();
            }
        }

        #endregion

    }
}
