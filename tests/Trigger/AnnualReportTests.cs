/*
 * Checks the light and dark annual report HTML builders and the AnnualReportUtility helpers.
 * Report fills every section with values that need HTML encoding, so the tests can look for
 * encoded text, no raw tags, balanced div tags and the dark theme's white text. Further tests
 * check that empty or null sections are left out, how range names turn into from and to dates, and
 * which status numbers get labels.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Trigger;
using Xunit;

namespace Tests.Trigger
{
    public class AnnualReportTests
    {
        /// <summary>
        /// The first name carries a raw &lt;b&gt;, the department an ampersand, and the performance
        /// text quotes. These come out as &amp;lt;b&amp;gt;, R&amp;amp;D and &amp;quot;.
        /// </summary>
        static AnnualReportData Report() => new AnnualReportData
        {
            EmployeeFirstName = "Ann <b>",
            EmployeeLastName = "Lee",
            EmployeePosition = "Engineer",
            ManagerFirstName = "Raj",
            ManagerLastName = "Rao",
            Department = "R&D",
            SelectedYear = "2023",
            LeaveComment = "Great year",
            YearlyScoreRank = "A",
            ScoreSummary = "Exceeds",
            EmployeeRemarks = "Keep it up",
            EvaluationDetails = new List<EvaluationDetail> { new EvaluationDetail { EvaluationDate = "2023-05-01", Evaluator = "Raj Rao", ScoreSummary = "Meets" } },
            CommentDetails = new List<CommentDetail> { new CommentDetail { CommentDate = "2023-06-01", CommentBy = "Raj", PerformanceCategory = "Quality", Performance = "Fewer \"bugs\"", IsTriggerSent = 1, IsPerformanceCommentSend = 2 } },
            SparkDetails = new List<SparkDetail> { new SparkDetail { SparkDate = "2023-07-01", SparkBy = "Mia", Category = "Help", Classification = "Team", SparkRemarks = "Thanks", IsSparkSent = 1 } },
            SignatureBase64 = "iVBORw0KGgo="
        };

        [Fact]
        public void LightAndDarkReportsHoldEverySectionWithEncodedValues()
        {
            var data = Report();
            foreach (var html in new[] { GenerateAnnualReport.CreateAnnualReportContentLightTheme(data, "logo.png", "Raj"), GenerateAnnualReport.CreateAnnualReportContentDarkTheme(data, "logo.png", "Raj") })
            {
                // The output joins category and performance with a closing span and a hyphen, puts
                // the signature after "base64,", and writes the logo path unquoted after "src =".
                foreach (var text in new[] { "EVALUATOR REMARKS", "Great year", "OVERALL YEARLY SCORE", "Exceeds", "LIST OF EVALUATION", "Raj Rao", "COMMENTS",
                    "Quality</span> - Fewer &quot;bugs&quot;", "DenoteIcon.png", "SPARKS", "Thanks", "SIGNATURE", "base64,iVBORw0KGgo=", "Ann &lt;b&gt; Lee", "R&amp;D", "src =logo.png" })
                {
                    Assert.Contains(text, html);
                }
                // No raw <b> remains, so the name never turns into markup.
                Assert.DoesNotContain("<b>", html);
                // A rough nesting check: the opening and closing div tags must come out equal in
                // number.
                Assert.Equal(Regex.Matches(html, "<div").Count, Regex.Matches(html, "</div>").Count);
            }
            // Only the dark theme writes white text.
            Assert.Contains("color:#fff", GenerateAnnualReport.CreateAnnualReportContentDarkTheme(data, "logo.png", "Raj"));
            Assert.DoesNotContain("color:#fff", GenerateAnnualReport.CreateAnnualReportContentLightTheme(data, "logo.png", "Raj"));
        }

        [Fact]
        public void EmptyAndMissingSectionsAreLeftOut()
        {
            // Empty lists and lists left null must both drop their sections. The name header stays
            // in either case.
            var data = new AnnualReportData
            {
                EmployeeFirstName = "Ann",
                EvaluationDetails = new List<EvaluationDetail>(),
                CommentDetails = new List<CommentDetail>(),
                SparkDetails = new List<SparkDetail>()
            };
            var missing = new AnnualReportData { EmployeeFirstName = "Ann" };
            foreach (var html in new[] { GenerateAnnualReport.CreateAnnualReportContentLightTheme(data, "logo.png", "Raj"),
                GenerateAnnualReport.CreateAnnualReportContentLightTheme(missing, "logo.png", "Raj"), GenerateAnnualReport.CreateAnnualReportContentDarkTheme(missing, "logo.png", "Raj") })
            {
                foreach (var text in new[] { "EVALUATOR REMARKS", "OVERALL YEARLY SCORE", "LIST OF EVALUATION", "COMMENTS", "SPARKS", "SIGNATURE" })
                {
                    Assert.DoesNotContain(text, html);
                }
                Assert.Contains("Team Member Name", html);
            }
        }

        [Fact]
        public void DateRanges()
        {
            var today = DateTime.Now;
            var lastYear = AnnualReportUtility.GetDateRange("Last 12 Months");
            // "Last 12 Months" starts on day 1 of the month eleven months back and ends today. Run
            // in month 3, it starts on day 1 of month 4 of the year before.
            Assert.Equal(new DateTime(today.AddMonths(-11).Year, today.AddMonths(-11).Month, 1).ToString("yyyy-MM-dd"), lastYear.FromDate);
            Assert.Equal(today.ToString("yyyy-MM-dd"), lastYear.ToDate);

            var history = AnnualReportUtility.GetDateRange("All History", "2020-02-15");
            // "All History" uses the given start date as it is and ends today.
            Assert.Equal("2020-02-15", history.FromDate);
            Assert.Equal(today.ToString("yyyy-MM-dd"), history.ToDate);

            var year = AnnualReportUtility.GetDateRange("2023");
            // A year name gives that whole calendar year.
            Assert.Equal(("2023-01-01", "2023-12-31"), (year.FromDate, year.ToDate));
        }

        [Fact]
        public void BadRangesGiveNullDates()
        {
            // "All History" without a start date and an unknown range name both give null dates.
            foreach (var range in new[] { AnnualReportUtility.GetDateRange("All History"), AnnualReportUtility.GetDateRange("next year") })
            {
                Assert.Null(range.FromDate);
                Assert.Null(range.ToDate);
            }
        }

        [Fact]
        public void Status()
        {
            Assert.Equal("Download", AnnualReportUtility.GetStatus(1));
            Assert.Equal("Sent", AnnualReportUtility.GetStatus(2));
            // 1 and 2 have labels, while 3 gives an empty string.
            Assert.Equal("", AnnualReportUtility.GetStatus(3));
        }
    }
}
