/*
 * Draws an organization-wide count per rank as progress bars inside a parent
 * ManagerDashboardFragment, with a completed versus remaining summary line. OnCreateView runs
 * UIReference, then UIClickEvents to cache the parent, then SetOrganizationTodayData, which reads
 * that cached parent first. SetOrganizationTodayData loads LstGraphTodayOrgRpt records and hides
 * every bar. It decides from the parent's year whether the IP rank appears, then scales each
 * matching bar through SetProgress. Finally it subtracts the summed counts from the parent's
 * organization count. Tapping a rank's label asks the parent to list that rank's employees.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;

namespace Trigger.Droid
{
    public class ChartOrganizationFragment : Fragment
    {
        private View _view;
        private ProgressBar mProgressBarIP, mProgressBarA, mProgressBarB, mProgressBarC, mProgressBarRP;
        private TextView mTextViewIP, mTextViewA, mTextViewB, mTextViewC, mTextViewRP,
            mTextViewNoReport, mTextViewTriggerCompleted;
        private LinearLayout mLinearLayoutIndicator;
        private TextView mTextViewMyOrganizationtoDate, TextViewIPChartDirect;
        private ImageViews.Rounded.RoundedImageView RoundedImageViewIPChartDirect;
        /// <summary>
        /// Progress units per report: 80 divided by the largest count, so the biggest bar stops at
        /// 80.
        /// </summary>
        private double progress;
        /// <summary>
        /// Stays at its old value, which is 0 on a new instance, when the year is "Last 12 Months";
        /// that value passes the &lt; 2020 IP test.
        /// </summary>
        private int SelectedYear;
        private ManagerDashboardFragment _managerDashboardFragment;
        private string _belratixTips;
        private ImageButton _myOrganizationtoDateImageButton;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = inflater.Inflate(Resource.Layout.cardview_chart_organization, container, false);
            UIReference();
            UIClickEvents();
            // Not awaited, so the view is returned before the database read completes.
            SetOrganizationTodayData();
            return _view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // Only requests a redraw of the old root. Unlike the direct-report card, the reference
            // is kept.
            _view.Invalidate();
        }

        private async Task SetOrganizationTodayData()
        {
            try
            {
                // A null or empty tip hides the info button, and the click handler shows the
                // stored text.
                _belratixTips = _managerDashboardFragment.GetBelratixTips();

                if (string.IsNullOrEmpty(_belratixTips))
                {
                    _myOrganizationtoDateImageButton.Visibility = ViewStates.Gone;
                }

                var mOrgDataList = await App.Database.GetAllRecord<LstGraphTodayOrgRpt>();
                // Bars are made Invisible rather than Gone, so each row keeps its space;
                // SetProgress shows only the ranks that have records.
                mProgressBarIP.Visibility = ViewStates.Invisible;
                mProgressBarA.Visibility = ViewStates.Invisible;
                mProgressBarB.Visibility = ViewStates.Invisible;
                mProgressBarC.Visibility = ViewStates.Invisible;
                mProgressBarRP.Visibility = ViewStates.Invisible;

                var SelectedYearData = ((ManagerDashboardFragment)ParentFragment).GetSelectedYear();
                if (SelectedYearData != "Last 12 Months")
                {
                    // Non-numeric text other than "Last 12 Months" throws here, and the catch
                    // below only logs it.
                    SelectedYear = int.Parse(SelectedYearData);

                    if (SelectedYear < 2020)
                    {
                        TextViewIPChartDirect.Visibility = ViewStates.Visible;
                        RoundedImageViewIPChartDirect.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        TextViewIPChartDirect.Visibility = ViewStates.Gone;
                        RoundedImageViewIPChartDirect.Visibility = ViewStates.Gone;
                    }
                }

                mTextViewMyOrganizationtoDate.Text = "My Organization " + YearSuffix.GetYearToDate(((ManagerDashboardFragment)ParentFragment).GetSelectedYear());

                // A null or empty result shows the no-report text instead of the bars.
                if (mOrgDataList != null && mOrgDataList.Count > 0)
                {
                    mTextViewNoReport.Visibility = ViewStates.Gone;
                    mLinearLayoutIndicator.Visibility = ViewStates.Visible;
                    var totalEmp = 0;
                    var totalOrgEmpCnt = 0;
                    // If every count is 0, the division below gives infinity; that case is not
                    // guarded.
                    var maxValue = mOrgDataList.Max(r => r.TodayOrgRptCnt);
                    // Example: counts 40, 15 and 5 give progress 2.0, so the bars get 80, 30 and
                    // 10.
                    progress = 80.0 / maxValue;
                    foreach (LstGraphTodayOrgRpt dataItem in mOrgDataList)
                    {
                        // The sum includes every record, even an IP record whose bar is skipped
                        // for 2020 onward and any rank that matches no branch.
                        totalEmp = totalEmp + dataItem.TodayOrgRptCnt;

                        #region "Set Progress"
                        // The first Contains match wins, in the order IP, A, B, C, RP. A repeated
                        // rank overwrites the earlier bar.
                        if (dataItem.TodayOrgRptRank.Contains("IP"))
                        {
                            if (SelectedYear < 2020)
                            {
                                SetProgress(dataItem.TodayOrgRptCnt, mProgressBarIP, mTextViewIP);
                            }
                        }
                        else if (dataItem.TodayOrgRptRank.Contains("A"))
                        {
                            SetProgress(dataItem.TodayOrgRptCnt, mProgressBarA, mTextViewA);
                        }
                        else if (dataItem.TodayOrgRptRank.Contains("B"))
                        {
                            SetProgress(dataItem.TodayOrgRptCnt, mProgressBarB, mTextViewB);
                        }
                        else if (dataItem.TodayOrgRptRank.Contains("C"))
                        {
                            SetProgress(dataItem.TodayOrgRptCnt, mProgressBarC, mTextViewC);
                        }
                        else if (dataItem.TodayOrgRptRank.Contains("RP"))
                        {
                            SetProgress(dataItem.TodayOrgRptCnt, mProgressBarRP, mTextViewRP);
                        }
                        #endregion
                    }
                    #region "Set Total Organization Emp"
                    var totalOrgEmp = ((ManagerDashboardFragment)ParentFragment).GetOrganizationCount();
                    // Clamped at 0: an organization count of 50 with 42 evaluated gives 8, while
                    // 35 with 40 evaluated gives 0.
                    totalOrgEmpCnt = totalOrgEmp - totalEmp;
                    if (totalOrgEmpCnt < 0)
                    {
                        totalOrgEmpCnt = 0;
                    }
                    #endregion
                    // Produces text such as "Evaluation Completed: 42 | Yet to Evaluate: 8".
                    mTextViewTriggerCompleted.Text = "Evaluation Completed: " + totalEmp.ToString() + " | Yet to Evaluate: " + totalOrgEmpCnt.ToString();
                }
                else
                {
                    mTextViewNoReport.Visibility = ViewStates.Visible;
                    mLinearLayoutIndicator.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, and the card keeps whatever was set before the
                // exception.
                Console.WriteLine(ex.Message);
            }
        }

        private void SetProgress(int todayOrgRptCnt, ProgressBar mProgressBar, TextView mTextView)
        {
            mProgressBar.Visibility = ViewStates.Visible;
            // The cast truncates: 2.5 units per report × 3 = 7.5, which becomes 7.
            mProgressBar.Progress = (int)(progress * todayOrgRptCnt);
            mTextView.Text = todayOrgRptCnt.ToString();
        }

        private void UIReference()
        {
            mProgressBarIP = _view.FindViewById<ProgressBar>(Resource.Id.ProgressBarIP);
            mProgressBarA = _view.FindViewById<ProgressBar>(Resource.Id.ProgressBarA);
            mProgressBarB = _view.FindViewById<ProgressBar>(Resource.Id.ProgressBarB);
            mProgressBarC = _view.FindViewById<ProgressBar>(Resource.Id.ProgressBarC);
            mProgressBarRP = _view.FindViewById<ProgressBar>(Resource.Id.ProgressBarRP);
            mTextViewIP = _view.FindViewById<TextView>(Resource.Id.TextViewIPChart);
            mTextViewA = _view.FindViewById<TextView>(Resource.Id.TextViewAChart);
            mTextViewB = _view.FindViewById<TextView>(Resource.Id.TextViewBChart);
            mTextViewC = _view.FindViewById<TextView>(Resource.Id.TextViewCChart);
            mTextViewRP = _view.FindViewById<TextView>(Resource.Id.TextViewRPChart);
            mTextViewNoReport = _view.FindViewById<TextView>(Resource.Id.TextViewNoReport);
            mTextViewTriggerCompleted = _view.FindViewById<TextView>(Resource.Id.TextViewTriggerCompleted);
            mLinearLayoutIndicator = _view.FindViewById<LinearLayout>(Resource.Id.LinearLayoutIndicator);
            mTextViewMyOrganizationtoDate = _view.FindViewById<TextView>(Resource.Id.TextViewMyOrganizationtoDate);
            TextViewIPChartDirect = _view.FindViewById<TextView>(Resource.Id.TextViewIPChartDirect);
            RoundedImageViewIPChartDirect = _view.FindViewById<ImageViews.Rounded.RoundedImageView>(Resource.Id.RoundedImageViewIPCDirect);
            _myOrganizationtoDateImageButton = _view.FindViewById<ImageButton>(Resource.Id.myOrganizationtoDateImageButton);
            _myOrganizationtoDateImageButton.Click += MyOrganizationtoDateImageButton_Click;
        }

        private void MyOrganizationtoDateImageButton_Click(object sender, EventArgs e)
        {
            TooltipUtility.Show(Activity, _myOrganizationtoDateImageButton, _belratixTips);
        }

        private void UIClickEvents()
        {

            // Here the count labels, not the bars, are tappable. The calls use the two-argument
            // overload, passing 0 before the rank.
            _managerDashboardFragment = (ManagerDashboardFragment)ParentFragment;
         
            mTextViewIP.Click += (a, c) => {
                _managerDashboardFragment.SetFragmentEmployeesGrade(0, "IP"); 
            };
            mTextViewA.Click += (a, c) => { 
                _managerDashboardFragment.SetFragmentEmployeesGrade(0, "A"); 
            };
            mTextViewB.Click += (a, c) => {
                _managerDashboardFragment.SetFragmentEmployeesGrade(0, "B"); 
            };
            mTextViewC.Click += (a, c) => {
                _managerDashboardFragment.SetFragmentEmployeesGrade(0, "C"); 
            };
            mTextViewRP.Click += (a, c) => {
                _managerDashboardFragment.SetFragmentEmployeesGrade(0, "RP");
            };
        }
    }
}
