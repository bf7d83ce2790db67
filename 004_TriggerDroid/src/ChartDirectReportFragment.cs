/*
 * Draws a horizontal bar chart of direct-report counts per rank inside a parent
 * ManagerDashboardFragment. OnCreateView inflates the card and runs three steps in order:
 * UIReference looks up the views and wires the tip button, UIClickEvents caches the parent and
 * hooks the bar taps, and SetDirectTodayData fills the card. SetDirectTodayData hides every rank
 * row and reads the parent's selected year to decide whether the IP rank appears. It then loads
 * LstGraphTodayDirectRpt records from the local database and sizes each matching bar through
 * SetFrameLayout, using the pixels-per-report value from GetWidth. Tapping a bar asks the parent
 * to show the employees of that rank.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Com.Syncfusion.Charts;

namespace Trigger.Droid
{
    public class ChartDirectReportFragment : Fragment
    {
        private View _view;
        private FrameLayout mFrameLayoutIP, mFrameLayoutA, mFrameLayoutB, mFrameLayoutC, mFrameLayoutRP;
        private RelativeLayout mRelativeLayoutIP, mRelativeLayoutA, mRelativeLayoutB, mRelativeLayoutC, mRelativeLayoutRP;
        private TextView mTextViewIP, mTextViewA, mTextViewB, mTextViewC, mTextViewRP, mTextViewNoReport, TextViewIPChartReport;
        private ImageViews.Rounded.RoundedImageView RoundedImageViewIPChartDirect;
        private LinearLayout mLinearLayoutIndicator;
        private ImageView mImageViewIP;
        /// <summary>
        /// Pixels of bar width per report. GetWidth sets this before any bar is sized, and
        /// SetFrameLayout multiplies it by each count.
        /// </summary>
        private double frameLayoutWidth;
        /// <summary>
        /// Floor for every bar's width, copied from the IP legend image's layout width so a small
        /// count still gives a visible bar.
        /// </summary>
        private int minimumWidth;
        /// <summary>
        /// Parsed from the parent's year string. When the parent reports "Last 12 Months" it keeps
        /// its old value, which is 0 on a new instance, so the IP rank stays eligible.
        /// </summary>
        private int SelectedYear;
        private TextView mTextViewMyDirectReportstoDate;
        private ManagerDashboardFragment _managerDashboardFragment;
        /// <summary>
        /// Tip text fetched from the parent on each load and shown by the button's click handler. A
        /// null or empty value hides the button.
        /// </summary>
        private string _belratixTips;
        private ImageButton _myDirectReportstoDateImageButton;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = inflater.Inflate(Resource.Layout.cardview_chart_directreport, container, false);
            // Order matters here. UIReference must run first because both later steps use the
            // fields it sets. UIClickEvents must run before SetDirectTodayData, which reads the
            // cached parent first; swapped, that read throws inside the try and the card stays
            // unfilled.
            UIReference();
            UIClickEvents();
            // The task is not awaited, so the view is returned at once and the bars fill in after
            // the database read finishes.
            SetDirectTodayData();
            return _view;
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // Drops only the root. The child view fields keep their references until the next
            // OnCreateView looks them up again.
            _view = null;
        }

        private async Task SetDirectTodayData()
        {
            try
            {

                _belratixTips = _managerDashboardFragment.GetBelratixTips();

                if (string.IsNullOrEmpty(_belratixTips))
                {
                    _myDirectReportstoDateImageButton.Visibility = ViewStates.Gone;
                }

                // Every rank row starts hidden, and only rows with a matching record are shown
                // again by SetFrameLayout. Ranks missing from the data therefore stay hidden.
                mRelativeLayoutIP.Visibility = ViewStates.Gone;
                mRelativeLayoutA.Visibility = ViewStates.Gone;
                mRelativeLayoutB.Visibility = ViewStates.Gone;
                mRelativeLayoutC.Visibility = ViewStates.Gone;
                mRelativeLayoutRP.Visibility = ViewStates.Gone;
                mTextViewNoReport.Visibility = ViewStates.Gone;
                mLinearLayoutIndicator.Visibility = ViewStates.Visible;

                // The year string is either "Last 12 Months" or a number. Any other text makes
                // int.Parse throw, and the catch below only logs it.
                var SelectedYearData = ((ManagerDashboardFragment)ParentFragment).GetSelectedYear();
                if (SelectedYearData != "Last 12 Months")
                {
                    SelectedYear = int.Parse(SelectedYearData);

                    // Years before 2020 include the IP rank: "2019" shows the IP legend and bar,
                    // while "2021" hides both.
                    if (SelectedYear < 2020)
                    {
                        TextViewIPChartReport.Visibility = ViewStates.Visible;
                        RoundedImageViewIPChartDirect.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        TextViewIPChartReport.Visibility = ViewStates.Gone;
                        RoundedImageViewIPChartDirect.Visibility = ViewStates.Gone;
                    }
                }
                mTextViewMyDirectReportstoDate.Text = "My Direct Reports " + YearSuffix.GetYearToDate(((ManagerDashboardFragment)ParentFragment).GetSelectedYear());
                // An empty list, a null result, or a result that is not a List all fall through to
                // the no-report branch.
                if (await App.Database.GetAllRecord<LstGraphTodayDirectRpt>() is List<LstGraphTodayDirectRpt> mDirectDataList && mDirectDataList.Count > 0)
                {
                    // Read once before the loop so every bar shares the same floor.
                    minimumWidth = mImageViewIP.LayoutParameters.Width;
                    frameLayoutWidth = GetWidth(mDirectDataList);
                    foreach (LstGraphTodayDirectRpt dataItem in mDirectDataList)
                    {
                        #region "Set FrameLayout Width"
                        // The first matching branch wins, tested with Contains in the order IP, A,
                        // B, C, RP. For 2020 onward an IP record stops at this branch and is drawn
                        // nowhere. A second record for the same rank overwrites the first one's
                        // width and label.
                        if (dataItem.TodayDirectRptRank.Contains("IP"))
                        {
                            if (SelectedYear < 2020)
                            {
                                SetFrameLayout(dataItem.TodayDirectRptCnt, mFrameLayoutIP, mTextViewIP, mRelativeLayoutIP);
                            }
                        }
                        else if (dataItem.TodayDirectRptRank.Contains("A"))
                        {
                            SetFrameLayout(dataItem.TodayDirectRptCnt, mFrameLayoutA, mTextViewA, mRelativeLayoutA);
                        }
                        else if (dataItem.TodayDirectRptRank.Contains("B"))
                        {
                            SetFrameLayout(dataItem.TodayDirectRptCnt, mFrameLayoutB, mTextViewB, mRelativeLayoutB);
                        }
                        else if (dataItem.TodayDirectRptRank.Contains("C"))
                        {
                            SetFrameLayout(dataItem.TodayDirectRptCnt, mFrameLayoutC, mTextViewC, mRelativeLayoutC);
                        }
                        else if (dataItem.TodayDirectRptRank.Contains("RP"))
                        {
                            SetFrameLayout(dataItem.TodayDirectRptCnt, mFrameLayoutRP, mTextViewRP, mRelativeLayoutRP);
                        }
                        #endregion
                    }
                }
                else
                {
                    // Replaces the bar area with the no-report text.
                    mTextViewNoReport.Visibility = ViewStates.Visible;
                    mLinearLayoutIndicator.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception ex)
            {
                // Any failure is only logged, and the card keeps whatever was set before the
                // exception.
                Console.WriteLine(ex.Message);
            }
        }
        private void SetFrameLayout(int todayDirectRptCnt, FrameLayout mFrameLayout, TextView mTextView, RelativeLayout mRelativeLayout)
        {
            mRelativeLayout.Visibility = ViewStates.Visible;
            // Example: at 123 px per report, a count of 3 gives 369 px. A count of 0 gives 0 px,
            // which the check below raises to minimumWidth.
            mFrameLayout.LayoutParameters.Width = (int)(frameLayoutWidth * todayDirectRptCnt);
            if (mFrameLayout.LayoutParameters.Width <= minimumWidth)
            {
                mFrameLayout.LayoutParameters.Width = minimumWidth;
            }
            mTextView.Text = todayDirectRptCnt.ToString();
        }

        /// <summary>
        /// Scales the largest count to the screen width minus a 32 dp margin. Example: a 1080 px
        /// screen at density 3 reserves 96 px, so with a top count of 8 each report gets (1080 −
        /// 96) / 8 = 123 px.
        /// </summary>
        private double GetWidth(List<LstGraphTodayDirectRpt> mDirectDataList)
        {
            var maxLayoutValue = mDirectDataList.Max(r => r.TodayDirectRptCnt);
            DisplayMetrics displaymetrics = Resources.DisplayMetrics;
            double esceededWidth = (32 * displaymetrics.Density);
            double resultWidth = (displaymetrics.WidthPixels - esceededWidth) / maxLayoutValue;
            return resultWidth;
        }

        private void UIReference()
        {
            mFrameLayoutIP = _view.FindViewById<FrameLayout>(Resource.Id.FrameLayoutIP);
            mFrameLayoutA = _view.FindViewById<FrameLayout>(Resource.Id.FrameLayoutA);
            mFrameLayoutB = _view.FindViewById<FrameLayout>(Resource.Id.FrameLayoutB);
            mFrameLayoutC = _view.FindViewById<FrameLayout>(Resource.Id.FrameLayoutC);
            mFrameLayoutRP = _view.FindViewById<FrameLayout>(Resource.Id.FrameLayoutRP);
            mRelativeLayoutIP = _view.FindViewById<RelativeLayout>(Resource.Id.RelativeLayoutIP);
            mRelativeLayoutA = _view.FindViewById<RelativeLayout>(Resource.Id.RelativeLayoutA);
            mRelativeLayoutB = _view.FindViewById<RelativeLayout>(Resource.Id.RelativeLayoutB);
            mRelativeLayoutC = _view.FindViewById<RelativeLayout>(Resource.Id.RelativeLayoutC);
            mRelativeLayoutRP = _view.FindViewById<RelativeLayout>(Resource.Id.RelativeLayoutRP);
            mTextViewIP = _view.FindViewById<TextView>(Resource.Id.TextViewIPChart);
            mTextViewA = _view.FindViewById<TextView>(Resource.Id.TextViewAChart);
            mTextViewB = _view.FindViewById<TextView>(Resource.Id.TextViewBChart);
            mTextViewC = _view.FindViewById<TextView>(Resource.Id.TextViewCChart);
            mTextViewRP = _view.FindViewById<TextView>(Resource.Id.TextViewRPChart);
            TextViewIPChartReport = _view.FindViewById<TextView>(Resource.Id.TextViewIPChartReport);
            RoundedImageViewIPChartDirect = _view.FindViewById<ImageViews.Rounded.RoundedImageView>(Resource.Id.RoundedImageViewIPCDReport);
            mTextViewNoReport = _view.FindViewById<TextView>(Resource.Id.TextViewNoReport);
            mLinearLayoutIndicator = _view.FindViewById<LinearLayout>(Resource.Id.LinearLayoutIndicatorDirectReport);
            mImageViewIP = _view.FindViewById<ImageView>(Resource.Id.ImageViewIP);
            mTextViewMyDirectReportstoDate = _view.FindViewById<TextView>(Resource.Id.TextViewMyDirectReportstoDate);
            _myDirectReportstoDateImageButton = _view.FindViewById<ImageButton>(Resource.Id.myDirectReportstoDateImageButton);
            // The button is new on every inflation, so this handler is attached once per view.
            _myDirectReportstoDateImageButton.Click += MyDirectReportstoDateImageButton_Click;
        }

        private void MyDirectReportstoDateImageButton_Click(object sender, EventArgs e)
        {
            TooltipUtility.Show(Activity, _myDirectReportstoDateImageButton, _belratixTips);
        }

        /// <summary>
        /// Caches the parent for SetDirectTodayData and for these lambdas. Each bar passes its rank
        /// to the parent's one-argument SetFragmentEmployeesGrade.
        /// </summary>
        private void UIClickEvents()
        {
            _managerDashboardFragment = (ManagerDashboardFragment)ParentFragment;
            mFrameLayoutIP.Click += (a, c) => {
              _managerDashboardFragment.SetFragmentEmployeesGrade("IP"); 
            };
            mFrameLayoutA.Click += (a, c) => {
              _managerDashboardFragment.SetFragmentEmployeesGrade("A"); 
            };
            mFrameLayoutB.Click += (a, c) => {
              _managerDashboardFragment.SetFragmentEmployeesGrade("B"); 
            };
            mFrameLayoutC.Click += (a, c) => {
              _managerDashboardFragment.SetFragmentEmployeesGrade("C"); 
            };
            mFrameLayoutRP.Click += (a, c) => {
              _managerDashboardFragment.SetFragmentEmployeesGrade("RP"); 
            };
        }
    }
}
