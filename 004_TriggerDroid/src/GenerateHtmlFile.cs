/*
 * Turns an AnnualReportData record into one HTML string with inline styles and writes it to a file
 * in the app's personal folder. GenerateAnnualReportPdf reads the logo path and evaluator name
 * from SharedPreference and passes them to GenerateAnnualReport's light or dark builder. It then
 * saves the result as annualReportPreview.html through GenerateHtmlFiles and returns the HTML. The
 * two private builders here assemble the same report themselves, reading the preferences through
 * the Context they receive. Each builder first renders every section as a string, then appends
 * only the sections whose data is present, always opening with the header and closing with the
 * footer logo.
 */
using System;
using System.IO;
using Android.Util;
using Android.Content;
using Android.Graphics;
using Android.App;
using Plugin.CurrentActivity;
using Xamarin.Essentials;
using System.Text;
using Android.Text;

namespace Trigger.Droid
{
    public class GenerateHtmlFile
    {
        /// <summary>
        /// Despite its name this produces HTML, not a PDF. The returned value is the report markup
        /// itself, and a copy is left on disk as annualReportPreview.html. isDarkTheme only picks
        /// which GenerateAnnualReport builder runs; the preference lookups and the file write are
        /// the same for both.
        /// </summary>
        public static string GenerateAnnualReportPdf(AnnualReportData annualReportData, Context context, bool isDarkTheme)
        {
            // Placeholder only; one of the two branches below always replaces it.
            var pDFBodyContent = "";

            // Whatever string is stored under companylogopath is handed unchanged to the builder
            // as the logo image path.
            var LogoImgPath = SharedPreference.GetString(context, "companylogopath");

            // string.Join treats a null part as an empty string. A null lastname therefore yields
            // the first name plus a trailing space, and two nulls yield a single space.
            var evaluatorname = string.Join(" ", SharedPreference.GetString(context, "firstname"), SharedPreference.GetString(context, "lastname"));

            // Only the builder differs between themes; both receive the same three arguments.
            if (isDarkTheme)
            {
                pDFBodyContent = GenerateAnnualReport.CreateAnnualReportContentDarkTheme(annualReportData, LogoImgPath, evaluatorname);
            }
            else
            {
                pDFBodyContent = GenerateAnnualReport.CreateAnnualReportContentLightTheme(annualReportData, LogoImgPath, evaluatorname);
            }
           
            // The preview file is overwritten on every call, so only the most recent report
            // remains on disk.
            GenerateHtmlFiles("annualReportPreview.html", pDFBodyContent);
            // Callers get the markup itself; to reach the saved copy they must open
            // annualReportPreview.html in the personal folder.
            return pDFBodyContent;
        }

        /// <summary>
        /// Writes content to fileName inside the app's personal folder and returns nothing. Callers
        /// that need the location must rebuild the same folder-plus-name path, because Java.IO.File
        /// joins fileName onto that folder.
        /// </summary>
        public static void GenerateHtmlFiles(string fileName, string content)
        {
            var folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            Java.IO.File file = new Java.IO.File(folderPath, fileName);
            // FileWriter is opened without append mode, so an existing file of the same name is
            // truncated before the new content is written.
            Java.IO.FileWriter writer = new Java.IO.FileWriter(file);
            writer.Append(content);
            writer.Flush();
            // Close releases the file handle; until it runs, another reader may not see the full
            // text.
            writer.Close();

        }

        /// <summary>
        /// Builds the light-theme report from annualReportData and the evaluator details kept in
        /// preferences. Every section is rendered into its own string up front. contentBuilder then
        /// stitches them together in a fixed order (header, remarks, yearly score, evaluations,
        /// comments, sparks, footer), skipping sections whose source data is null or empty.
        /// </summary>
        private static string CreateAnnualReportContent(AnnualReportData annualReportData, Context context)
        {
            // Same preference key as GenerateAnnualReportPdf; the value is placed in the img src
            // of the header below.
            var LogoImgPath = SharedPreference.GetString(context, "companylogopath");

            // Header: the logo image on the left and four label/value rows on the right (team
            // member, position, evaluator, date), followed by the report-year title. Each label
            // takes 45% of its row and each value 55%. The outermost div opened here is left open
            // and is closed by the footer in Trulogo, so the two must stay paired. The date is the
            // device's current time in the MMM d, yyyy pattern, so the 5th of a month prints as 5,
            // not 05.
            var logo = @"<div style="" color:#404040;  font-family: 'Montserrat', sans-serif; font-weight: 500; font-size: 14px;margin: 0 auto; max-width: 800px;padding: 2rem;line-height: 20px;""><div style =""display: inline-flex; justify-content: space-between;width: 100%;""><div><img src =" + LogoImgPath + @" alt =""belratix""" +
                @"style =""text-align: center;width: 85px;height: 85px""" +
                @"></div><div style =""padding-left: 15px;display: flex;flex-direction: column; justify-content: end""><div style =""display: inline-flex;""><div " +
                @"style =""margin-bottom: 8px; font-size: 14px;word-wrap: break-word; font-weight: 600;width: 45%;""" +
                @">Team Member Name: </div><div " +
                @"style =""margin-bottom: 8px; font-size: 14px;word-wrap: break-word;padding-left: 5px;width: 55%; """+">"+annualReportData.EmployeeFirstName + " " + annualReportData.EmployeeLastName+"</div></div><div style =\"display: inline-flex;\"><div " +
                @"style =""margin-bottom: 8px; font-size: 14px;font-weight: 600;width: 45%;"">" +
                @"Position: </div><div style =""margin-bottom: 8px; font-size: 14px;padding-left: 5px;width: 55%;"">" + annualReportData.EmployeePosition + "</div></div><div style =\"display: inline-flex;\"><div " +
                @"style =""margin-bottom: 8px; font-size: 14px;word-wrap: break-word; font-weight: 600;width: 45%;""" +
                 @">Evaluator Name: " + "</div><div " +
                @"style =""margin-bottom: 8px; font-size: 14px;word-wrap: break-word;padding-left: 5px;width: 55%; """ +
                 @">" + string.Join(" ", SharedPreference.GetString(context, "firstname"), SharedPreference.GetString(context, "lastname")) + "</div></div>" +
                 @"<div style =""display: inline-flex;"">" +
                 @"<div style =""margin-bottom: 8px; font-size: 14px; font-weight: 600;width: 45%;"">" +
                 @"Date: </div>" +
                 @"<div style =""margin-bottom: 8px; font-size: 14px;padding-left: 5px;width: 55%;"">" + DateTime.Now.ToString("MMM d, yyyy") + "</div></div></div>" +
                 @"</div>" +
                 @"<div style =""font-size: 18px;font-weight: 600;margin-top: 20px;""> Annual Report For: "+annualReportData.SelectedYear+"</div>";

            // Evaluator remarks block: a blue title bar followed by the LeaveComment text.
            var LeaveComment= @"<div style =""margin-top: 20px;background-color: #3a97eb; color: #fff; padding: 5px 10px;font-size: 14px; font-weight: 800;"">EVALUATOR REMARKS</div>" +
                @"<div style =""font-size: 14px;font-weight: 500;padding: 10px 10px;"">"+annualReportData.LeaveComment+"</div>";

            // Shows ScoreSummary and EmployeeRemarks. YearlyScoreRank is not printed, but together
            // with ScoreSummary it decides whether this block is appended.
            var YearlyScore = @"<div style =""margin-top: 20px;display: inline-flex;flex-direction: column;width: 100%;"">" +
                @"<div style =""background-color: #3a97eb; color: #fff; padding: 5px 10px;font-size: 14px; font-weight: 800;"">OVERALL YEARLY SCORE</div>" +
                @"<div style =""padding: 10px 10px;border-bottom: 1px solid #ebecf1; display: inline-flex;""><div style =""font-weight : 600;"">Score Summary: </div><div style =""padding-left: 10px;"">"+annualReportData.ScoreSummary+"</div></div>" +
                @"<div style =""padding: 10px 10px;border-bottom: 1px solid #ebecf1; display: inline-flex;""><div style =""font-weight: 600;"">Score Remarks:</div><div style =""padding-left: 10px;"">"+annualReportData.EmployeeRemarks+"</div></div>" +
                @"</div>";

            // One row per EvaluationDetail in list order, with the date in a column at least 140px
            // wide and the score summary beside it.
            StringBuilder evaluationBuilder = new StringBuilder();
            foreach (EvaluationDetail evaluation in annualReportData.EvaluationDetails)
            {
                evaluationBuilder.Append(@"<div style =""padding: 10px 10px;border-bottom: 1px solid #ebecf1; display: inline-flex;""> <div style =""min-width: 140px;"">" + evaluation.EvaluationDate + "</div> <div>"+evaluation.ScoreSummary+"</div></div>");
            }
            // Title bar and a bold DATE / EVALUATE SCORES header row, followed by the rows built
            // above.
            var EvaluationData = @"<div style =""margin-top: 20px;display: inline-flex;flex-direction: column;width: 100%;""><div style =""background-color: #3a97eb; color: #fff; padding: 5px 10px;font-size: 14px; font-weight: 800;"">LIST OF EVALUATION</div>" +
                @"<div style =""padding: 10px 10px;border-bottom: 1px solid #ebecf1; display: inline-flex;""> <div style =""min-width: 140px; font-weight: 600;"">DATE </div><div style =""font-weight: 600;"">EVALUATE SCORES</div></div></ div > "+evaluationBuilder.ToString();

            StringBuilder commentsBuilder = new StringBuilder();

            

            // Each comment becomes a date line followed by a General remarks line; the two
            // variants differ only in whether the date carries the icon.
            foreach (CommentDetail comment in annualReportData.CommentDetails)
            {
                var comments = "";
                // Only the value 1 counts as sent; 0 or any other number takes the plain variant.
                if(comment.IsTriggerSent == 1)
                {
                  // Sent variant: the date and a 30px DenoteIcon image share one top-aligned flex
                  // row, with the icon shifted up 5px by its negative margin, followed by the
                  // General remarks line.
                  comments = @"<div style =""padding: 10px 10px;border-bottom: 1px solid #ebecf1; display: inline-flex; align-items: flex-start""> <div style =""font-size: 13px;"">" + comment.CommentDate + @"</div><div style=""margin-left:20px""><img src =https://assets.example/emailtemplatelogo/DenoteIcon.png alt =""remark""" +
                    @"style =""width: 30px;height: 30px;margin-top:-5px""" +
                    @"></div></div>" +
                    @"<div style =""padding: 10px 10px;border-bottom: 1px solid #ebecf1;""> <span style =""font-weight: 600;"">General</span> - <span style=""padding-left: 5px;"">"+comment.GeneralRemarks+"</span></div>";
                }    
                else
                {
                    // Plain variant: the date in its own bordered block with no icon, followed by
                    // the same General remarks line.
                    comments = @"<div style =""padding: 10px 10px;border-bottom: 1px solid #ebecf1;""> <div style =""font-size: 13px;"">" + comment.CommentDate + "</div><div>" +
                    @"<div style =""padding: 10px 10px;border-bottom: 1px solid #ebecf1;""> <span style =""font-weight: 600;"">General</span> - <span style=""padding-left: 5px;"">" + comment.GeneralRemarks + "</span></div>";
                }    
                commentsBuilder.Append(comments);
            }
            // The title bar's container is closed before the entries, so the comment blocks follow
            // it rather than sit inside it.
            var CommentsData = @"<div style =""margin-top: 20px;display: inline-flex;flex-direction: column;width: 100%;""> <div style =""background-color: #3a97eb; color: #fff; padding: 5px 10px;font-size: 14px; font-weight: 800;"">" +
                @" COMMENTS " +
                @"</div></div>" + commentsBuilder.ToString();

            StringBuilder sparksBuilder = new StringBuilder();
            // Each spark renders its date, then Category and Classification lines, then
            // SparkRemarks, starting in a block with a 20px bottom margin.
            foreach (SparkDetail spark in annualReportData.SparkDetails)
            {
                var sparks = "";
                // Same rule as comments: only IsSparkSent equal to 1 adds the DenoteIcon next to
                // the date.
                if (spark.IsSparkSent == 1)
                {
                    sparks = @"<div style =""margin-bottom: 20px;""> <div style =""padding: 10px 10px;border-bottom: 1px solid #ebecf1; display: inline-flex; align-items: flex-start"">  " +
                    @"<div style =""font-size: 13px;"">" + spark.SparkDate + @"</div><div style=""margin-left:20px""><img src =https://assets.example/emailtemplatelogo/DenoteIcon.png alt =""remark""" +
                    @"style =""width: 30px;height: 30px;margin-top:-5px""" +
                    @"></div></div> <div style =""padding: 10px 10px;""> <div style =""margin-bottom: 5px;"">";
                     // Second half of the sent variant. It must follow the line above, because
                     // that line leaves the Category row's div open.
                     sparks += @"<span style=""font-weight: 600;"">Category</span> - " + spark.Category+@"</div><div><span style =""font-weight: 600;"">Classification</span> - " +
                     spark.Classification+@"</div> </div> <div style =""font-size: 14px;font-weight: 500;border-bottom: 1px solid #ebecf1;padding: 10px 10px;"">" +spark.SparkRemarks+"</div>";
                }
                else
                {
                    // Unsent variant: the same content and layout, minus the icon and the flex row
                    // around the date.
                    sparks = @"<div style =""margin-bottom: 20px;""> <div style =""padding: 10px 10px;border-bottom: 1px solid #ebecf1;"">  <div style =""font-size: 13px;"">" +
                    spark.SparkDate+ @"</div></div> <div style =""padding: 10px 10px;""> <div style =""margin-bottom: 5px;"">" +
                    @"<span style=""font-weight: 600;"">Category</span> - " + spark.Category + @"</div><div><span style =""font-weight: 600;"">Classification</span> - " +
                     spark.Classification + @"</div> </div> <div style =""font-size: 14px;font-weight: 500;border-bottom: 1px solid #ebecf1;padding: 10px 10px;"">" + spark.SparkRemarks + "</div>";
                }
                sparksBuilder.Append(sparks);
            }
            // Sparks title bar, closed before the spark blocks in the same way as the comments
            // header.
            var SparkData = @"<div style =""margin-top: 20px;display: inline-flex;flex-direction: column;width: 100%;""><div style =""background-color: #3a97eb; color: #fff; padding: 5px 10px;font-size: 14px; font-weight: 800;"">" +
                @" SPARKS</div></div>" + sparksBuilder.ToString();

            // Centred footer text logo; its trailing closing tags end the outer container that the
            // header in logo leaves open.
            var Trulogo = @"<div style =""margin-top: 20px;text-align: center;""> <img src =https://assets.example/emailtemplatelogo/belratix-text-logo.png alt=""belratix""> </div></div> </div>" +
                "";


            // The append order fixes the order of sections on the page. Header and footer are
            // unconditional, and everything between depends on data.
            StringBuilder contentBuilder = new StringBuilder();

            contentBuilder.Append(logo);
            // A null or empty LeaveComment skips the remarks block entirely rather than showing an
            // empty title bar.
            if (annualReportData.LeaveComment!=null && annualReportData.LeaveComment.Length>0)
            {
                contentBuilder.Append(LeaveComment);
            }
            // Both values must be non-null; an empty-string ScoreSummary still passes and shows an
            // empty value.
            if(annualReportData.YearlyScoreRank !=null && annualReportData.ScoreSummary != null)
            {
                contentBuilder.Append(YearlyScore);
            }
            
            // Evaluations, comments and sparks are each shown only when their list exists and
            // holds at least one entry.
            if(annualReportData.EvaluationDetails != null && annualReportData.EvaluationDetails.Count > 0)
            {
                contentBuilder.Append(EvaluationData);
            }
            if (annualReportData.CommentDetails != null && annualReportData.CommentDetails.Count > 0)
            {
                contentBuilder.Append(CommentsData);
            }
            if (annualReportData.SparkDetails != null && annualReportData.SparkDetails.Count > 0)
            {
                contentBuilder.Append(SparkData);
            }
            // Always appended, since it carries the closing tags for the header's container.
            contentBuilder.Append(Trulogo);
            return contentBuilder.ToString();
        }

        /// <summary>
        /// Dark-theme twin of CreateAnnualReportContent, with the same sections, gates and order.
        /// It differs by adding color:#fff to text blocks, while the blue title bars and #ebecf1
        /// row borders stay the same. Layout or content changes must be made in both methods to
        /// keep the themes consistent.
        /// </summary>
        private static string CreateAnnualReportContentDarkTheme(AnnualReportData annualReportData, Context context)
        {
            var LogoImgPath = SharedPreference.GetString(context, "companylogopath");

            // White is set on the outer container and the flex row, so every header label and
            // value inherits it; the title row sets it again explicitly.
            var logo = @"<div style="" color:#fff;  font-family: 'Montserrat', sans-serif; font-weight: 500; font-size: 14px;margin: 0 auto; max-width: 800px;padding: 2rem;line-height: 20px;""><div style ="" color:#fff; display: inline-flex; justify-content: space-between;width: 100%;""><div><img src =" + LogoImgPath + @" alt =""belratix""" +
                @"style =""text-align: center;width: 85px;height: 85px""" +
                @"></div><div style =""padding-left: 15px;display: flex;flex-direction: column; justify-content: end""><div style =""display: inline-flex;""><div " +
                @"style =""margin-bottom: 8px; font-size: 14px;word-wrap: break-word; font-weight: 600;width: 45%;""" +
                @">Team Member Name: </div><div " +
                @"style =""margin-bottom: 8px; font-size: 14px;word-wrap: break-word;padding-left: 5px;width: 55%; """ + ">" + annualReportData.EmployeeFirstName + " " + annualReportData.EmployeeLastName + "</div></div><div style =\"display: inline-flex;\"><div " +
                @"style =""margin-bottom: 8px; font-size: 14px;font-weight: 600;width: 45%;"">" +
                @"Position: </div><div style =""margin-bottom: 8px; font-size: 14px;padding-left: 5px;width: 55%;"">" + annualReportData.EmployeePosition + "</div></div><div style =\"display: inline-flex;\"><div " +
                @"style =""margin-bottom: 8px; font-size: 14px;word-wrap: break-word; font-weight: 600;width: 45%;""" +
                 @">Evaluator Name: " + "</div><div " +
                @"style =""margin-bottom: 8px; font-size: 14px;word-wrap: break-word;padding-left: 5px;width: 55%; """ +
                 @">" + string.Join(" ", SharedPreference.GetString(context, "firstname"), SharedPreference.GetString(context, "lastname")) + "</div></div>" +
                 @"<div style =""display: inline-flex;"">" +
                 @"<div style =""margin-bottom: 8px; font-size: 14px; font-weight: 600;width: 45%;"">" +
                 @"Date: </div>" +
                 @"<div style =""margin-bottom: 8px; font-size: 14px;padding-left: 5px;width: 55%;"">" + DateTime.Now.ToString("MMM d, yyyy") + "</div></div></div>" +
                 @"</div>" +
                 @"<div style =""color:#fff; font-size: 18px;font-weight: 600;margin-top: 20px;""> Annual Report For: " + annualReportData.SelectedYear + "</div>";

            // Only the remarks text gets the added white; the title bar is white on blue in both
            // themes.
            var LeaveComment = @"<div style =""margin-top: 20px;background-color: #3a97eb; color: #fff; padding: 5px 10px;font-size: 14px; font-weight: 800;"">EVALUATOR REMARKS</div>" +
                @"<div style =""color:#fff;  font-size: 14px;font-weight: 500;padding: 10px 10px;"">" + annualReportData.LeaveComment + "</div>";

            // White is applied per element here: on the summary label and value, and on the
            // remarks row.
            var YearlyScore = @"<div style =""margin-top: 20px;display: inline-flex;flex-direction: column;width: 100%;"">" +
                @"<div style ="" background-color: #3a97eb; color: #fff; padding: 5px 10px;font-size: 14px; font-weight: 800;"">OVERALL YEARLY SCORE</div>" +
                @"<div style ="" padding: 10px 10px;border-bottom: 1px solid #ebecf1; display: inline-flex;""><div style ="" color:#fff;  font-weight : 600;"">Score Summary: </div><div style =""color:#fff;  padding-left: 10px;"">" + annualReportData.ScoreSummary + "</div></div>" +
                @"<div style ="" color:#fff; padding: 10px 10px;border-bottom: 1px solid #ebecf1; display: inline-flex;""><div style =""font-weight: 600;"">Score Remarks:</div><div style =""padding-left: 10px;"">" + annualReportData.EmployeeRemarks + "</div></div>" +
                @"</div>";

            StringBuilder evaluationBuilder = new StringBuilder();
            foreach (EvaluationDetail evaluation in annualReportData.EvaluationDetails)
            {
                // Rows carry white on the row itself, whereas the header row below sets it on each
                // label.
                evaluationBuilder.Append(@"<div style =""color:#fff; padding: 10px 10px;border-bottom: 1px solid #ebecf1; display: inline-flex;""> <div style =""min-width: 140px;"">" + evaluation.EvaluationDate + "</div> <div>" + evaluation.ScoreSummary + "</div></div>");
            }
            var EvaluationData = @"<div style =""margin-top: 20px;display: inline-flex;flex-direction: column;width: 100%;""><div style =""background-color: #3a97eb; color: #fff; padding: 5px 10px;font-size: 14px; font-weight: 800;"">LIST OF EVALUATION</div>" +
                @"<div style =""padding: 10px 10px;border-bottom: 1px solid #ebecf1; display: inline-flex;""> <div style =""color: #fff; min-width: 140px; font-weight: 600;"">DATE </div><div style =""color: #fff; font-weight: 600;"">EVALUATE SCORES</div></div></ div > " + evaluationBuilder.ToString();

            StringBuilder commentsBuilder = new StringBuilder();



            foreach (CommentDetail comment in annualReportData.CommentDetails)
            {
                var comments = "";
                if (comment.IsTriggerSent == 1)
                {
                    // White is set on each outer block, so the date, the icon row and the remarks
                    // inherit it.
                    comments = @"<div style =""color:#fff; padding: 10px 10px;border-bottom: 1px solid #ebecf1; display: inline-flex; align-items: flex-start""> <div style =""font-size: 13px;"">" + comment.CommentDate + @"</div><div style=""margin-left:20px""><img src =https://assets.example/emailtemplatelogo/DenoteIcon.png alt =""remark""" +
                    @"style =""width: 30px;height: 30px;margin-top:-5px""" +
                    @"></div></div>" +
                    @"<div style =""color:#fff; padding: 10px 10px;border-bottom: 1px solid #ebecf1;""> <span style =""font-weight: 600;"">General</span> - <span style=""padding-left: 5px;"">" + comment.GeneralRemarks + "</span></div>";
                }
                else
                {
                    comments = @"<div style =""color:#fff; padding: 10px 10px;border-bottom: 1px solid #ebecf1;""> <div style =""font-size: 13px;"">" + comment.CommentDate + "</div><div>" +
                    @"<div style =""color:#fff; padding: 10px 10px;border-bottom: 1px solid #ebecf1;""> <span style =""font-weight: 600;"">General</span> - <span style=""padding-left: 5px;"">" + comment.GeneralRemarks + "</span></div>";
                }
                commentsBuilder.Append(comments);
            }
            var CommentsData = @"<div style =""margin-top: 20px;display: inline-flex;flex-direction: column;width: 100%;""> <div style =""background-color: #3a97eb; color: #fff; padding: 5px 10px;font-size: 14px; font-weight: 800;"">" +
                @" COMMENTS " +
                @"</div></div>" + commentsBuilder.ToString();

            StringBuilder sparksBuilder = new StringBuilder();
            foreach (SparkDetail spark in annualReportData.SparkDetails)
            {
                var sparks = "";
                if (spark.IsSparkSent == 1)
                {
                    // As in the light theme, the sent variant is split across two statements;
                    // white is set on the date row, the category block and the remarks.
                    sparks = @"<div style =""margin-bottom: 20px;""> <div style =""color:#fff; padding: 10px 10px;border-bottom: 1px solid #ebecf1; display: inline-flex; align-items: flex-start"">  " +
                    @"<div style =""font-size: 13px;"">" + spark.SparkDate + @"</div><div style=""margin-left:20px""><img src =https://assets.example/emailtemplatelogo/DenoteIcon.png alt =""remark""" +
                    @"style =""width: 30px;height: 30px;margin-top:-5px""" +
                    @"></div></div> <div style =""color:#fff;padding: 10px 10px;""> <div style =""margin-bottom: 5px;"">";
                    sparks += @"<span style=""font-weight: 600;"">Category</span> - " + spark.Category + @"</div><div><span style =""font-weight: 600;"">Classification</span> - " +
                     spark.Classification + @"</div> </div> <div style =""color:#fff;font-size: 14px;font-weight: 500;border-bottom: 1px solid #ebecf1;padding: 10px 10px;"">" + spark.SparkRemarks + "</div>";
                }
                else
                {
                    sparks = @"<div style =""margin-bottom: 20px;""> <div style =""color:#fff; padding: 10px 10px;border-bottom: 1px solid #ebecf1;"">  <div style =""font-size: 13px;"">" +
                    spark.SparkDate + @"</div></div> <div style =""color:#fff; padding: 10px 10px;""> <div style =""margin-bottom: 5px;"">" +
                    @"<span style=""font-weight: 600;"">Category</span> - " + spark.Category + @"</div><div><span style =""font-weight: 600;"">Classification</span> - " +
                     spark.Classification + @"</div> </div> <div style =""color:#fff; font-size: 14px;font-weight: 500;border-bottom: 1px solid #ebecf1;padding: 10px 10px;"">" + spark.SparkRemarks + "</div>";
                }
                sparksBuilder.Append(sparks);
            }
            var SparkData = @"<div style =""margin-top: 20px;display: inline-flex;flex-direction: column;width: 100%;""><div style =""background-color: #3a97eb; color: #fff; padding: 5px 10px;font-size: 14px; font-weight: 800;"">" +
                @" SPARKS</div></div>" + sparksBuilder.ToString();

            var Trulogo = @"<div style =""margin-top: 20px;text-align: center;""> <img src =https://assets.example/emailtemplatelogo/belratix-text-logo.png alt=""belratix""> </div></div> </div>" +
                "";

            // Same assembly order and the same null and empty gates as the light-theme builder.
            StringBuilder contentBuilder = new StringBuilder();

            contentBuilder.Append(logo);
            if (annualReportData.LeaveComment != null && annualReportData.LeaveComment.Length > 0)
            {
                contentBuilder.Append(LeaveComment);
            }
            if (annualReportData.YearlyScoreRank != null && annualReportData.ScoreSummary != null)
            {
                contentBuilder.Append(YearlyScore);
            }

            if (annualReportData.EvaluationDetails != null && annualReportData.EvaluationDetails.Count > 0)
            {
                contentBuilder.Append(EvaluationData);
            }
            if (annualReportData.CommentDetails != null && annualReportData.CommentDetails.Count > 0)
            {
                contentBuilder.Append(CommentsData);
            }
            if (annualReportData.SparkDetails != null && annualReportData.SparkDetails.Count > 0)
            {
                contentBuilder.Append(SparkData);
            }
            contentBuilder.Append(Trulogo);
            return contentBuilder.ToString();
        }
    }
}
