/*
 * Builds an annual team member report as one HTML string with inline styles, in a light or a dark
 * variant of the same layout. Each variant first renders every section as a string (header,
 * evaluator remarks, overall score, evaluations, comments, sparks, signature, footer). It then
 * appends the header, whichever middle sections have data, and the footer, in that fixed order.
 * Encode HTML-encodes each data value placed in text, and SetComment renders one category line of
 * a comment with an icon picked from its sent flags.
 */
namespace Trigger
{
    using System.Net;
    using System.Text;

    public static class GenerateAnnualReport
    {
        /// <summary>
        /// companyLogoPath and SignatureBase64 go into src attributes as given. Every other data
        /// value passes through Encode, so a null field renders as empty text rather than throwing.
        /// </summary>
        public static string CreateAnnualReportContentLightTheme(AnnualReportData annualReportData, string companyLogoPath, string EvaluatorName)
        {
            // Header: the logo, then five label and value rows beside it (team member name,
            // position, manager, department, today's date), then the selected year as a heading.
            // The date comes from the local clock at call time and is formatted "MMM d, yyyy" with
            // the current culture. First and last names are joined by a space, so a null last name
            // leaves a trailing space.
            var headerContent = "<div " + "style=\" color:#404040; " + " font-family: 'Montserrat', sans-serif; font-weight: 500; font-size: 14px;" + 
                "margin: 0 auto; max-width: 800px;padding: 2rem;line-height: 20px;\"><div style =\"display: inline-flex; justify-content: space-between;" +
                "width: 100%;\"><div><img src =" + companyLogoPath + " alt =\"belratix\"style =\"text-align: center;width: 85px;height: 85px\">" +
                "</div><div style =\"padding-left: 15px;display: flex;flex-direction: column; justify-content: end\"><div style =\"display: inline-flex;\">" +
                "<div style =\"margin-bottom: 8px; font-size: 14px;word-wrap: break-word; font-weight: 600;width: 45%;\">Team Member Name: </div><div" +
                " style =\"margin-bottom: 8px; font-size: 14px;word-wrap: break-word;padding-left: 5px;width: 55%; \">" + Encode(annualReportData.EmployeeFirstName) +
                " " + Encode(annualReportData.EmployeeLastName) + "</div></div><div style =\"display: inline-flex;\"><div style =\"margin-bottom: 8px; font-size: 14px;" +
                "font-weight: 600;width: 45%;\">Position: </div><div style =\"margin-bottom: 8px; font-size: 14px;padding-left: 5px;width: 55%;\">" +
                Encode(annualReportData.EmployeePosition) + "</div></div><div style =\"display: inline-flex;\"><div style =\"margin-bottom: 8px; font-size: 14px;" +
                "font-weight: 600;width: 45%;\">Manager: </div><div style =\"margin-bottom: 8px; font-size: 14px;padding-left: 5px;width: 55%;\">" + Encode(annualReportData.ManagerFirstName) +
                " " + Encode(annualReportData.ManagerLastName) + "</div></div><div style =\"display: inline-flex;\"><div style =\"margin-bottom: 8px; font-size: 14px;font-weight: 600;width: 45%;\">" +
                "Department: </div><div style =\"margin-bottom: 8px; font-size: 14px;padding-left: 5px;width: 55%;\">" + Encode(annualReportData.Department) + "</div></div>" +
                "<div style =\"display: inline-flex;\"><div style =\"margin-bottom: 8px; font-size: 14px; font-weight: 600;width: 45%;\">Date: </div>" +
                "<div style =\"margin-bottom: 8px; font-size: 14px;padding-left: 5px;width: 55%;\">" + System.DateTime.Now.ToString("MMM d, yyyy") + "</div></div></div></div>" +
                "<div style =\"font-size: 18px;font-weight: 600;margin-top: 20px;\">" + Encode(annualReportData.SelectedYear) + "</div>";

            // Built on every call but appended only when LeaveComment is non-empty; it shows
            // LeaveComment under the evaluator remarks heading.
            var evaluatorRemarks = "<div style =\"margin-top: 20px;background-color: #3a97eb; color: #fff; padding: 5px 10px;font-size: 14px; " +
                "font-weight: 800;\">EVALUATOR REMARKS</div><div style =\"font-size: 14px;font-weight: 500;padding: 10px 10px;\">" + Encode(annualReportData.LeaveComment) + "</div>";

            // Shows ScoreSummary and EmployeeRemarks under the yearly score heading.
            // YearlyScoreRank is not rendered; it only takes part in the guard that decides
            // whether this block is appended.
            var overAllScore = "<div style =\"margin-top: 20px;display: inline-flex;flex-direction: column;width: 100%;\"><div style =\"background-color: #3a97eb; color: #fff; padding: 5px 10px;" +
                "font-size: 14px; font-weight: 800;\">OVERALL YEARLY SCORE</div><div style =\"padding: 10px 10px;border-bottom: 1px solid #ebecf1; display: inline-flex;\"><div " +
                "style =\"font-weight : 600;\">Score Summary: </div><div style =\"padding-left: 10px;\">" + Encode(annualReportData.ScoreSummary) + "</div></div><div style =\"padding: 10px 10px;border-bottom: 1px solid #ebecf1; display: inline-flex;\"><div " +
                "style =\"font-weight: 600;\">Score Remarks:</div><div style =\"padding-left: 10px;\">" + Encode(annualReportData.EmployeeRemarks) + "</div></div></div>";

            // Collects one row per evaluation before the section string is built, because that
            // string ends with these rows.
            StringBuilder evaluationBuilder = new StringBuilder();

            // A null EvaluationDetails, CommentDetails or SparkDetails list is skipped here, and
            // the later guard leaves its section out.
            if (annualReportData.EvaluationDetails != null)
            foreach (var evaluationDetail in annualReportData.EvaluationDetails)
            {
                // Three equal columns in the order date, evaluator, score summary, matching the
                // column titles of the section below.
                evaluationBuilder.Append("<div style =\"padding: 10px 10px;border-bottom: 1px solid #ebecf1; display: inline-flex;\">" +
                " <div  style =\"width: 33.33%; font-size: 14px;\">" + Encode(evaluationDetail.EvaluationDate) + "</div> <div  style =\"width: 33.33%; font-size: 14px;\">" + Encode(evaluationDetail.Evaluator) + "</div>" +
                " <div  style =\"width: 33.33%; font-size: 14px;\">" + Encode(evaluationDetail.ScoreSummary) + "</div></div>");
            }

            // A heading bar plus a bold column-title row. The container closes before the
            // collected rows are concatenated, so the rows follow it as separate blocks.
            var evaluation = "<div style =\"margin-top: 20px;display: inline-flex;flex-direction: column;width: 100%;\"><div style =\"background-color: #3a97eb; color: #fff; padding: 5px" +
                " 10px;font-size: 14px; font-weight: 800;\">LIST OF EVALUATION</div><div style =\"padding: 10px 10px;border-bottom: 1px solid #ebecf1; display: inline-flex;\">" +
                " <div style =\"width: 33.33%; font-size: 14px; font-weight: 600;\">DATE </div> <div style =\"width: 33.33%; font-size: 14px; font-weight: 600;\">EVALUATOR </div><div " +
                "style =\"width: 33.33%; font-size: 14px; font-weight: 600;\">EVALUATE SCORES</div></div></div> " + evaluationBuilder.ToString();

            // Collects one entry per comment: a date and score line, then a block with the author
            // and up to four category lines.
            StringBuilder commentBuilder = new StringBuilder();

            if (annualReportData.CommentDetails != null)
            foreach (var comment in annualReportData.CommentDetails)
            {
                // The second div is left open here so that the category lines added next sit
                // inside it with the Comment By line; it is closed after the four SetComment
                // calls.
                var comments = "<div style =\"padding: 10px 10px;border-bottom: 1px solid #ebecf1;\"> <div style =\"font-size: 13px;\">" + Encode(comment.CommentDate) + " | "
                    + Encode(comment.ScoreSummary) + "</div></div><div style =\"padding: 10px 10px;border-bottom: 1px solid #ebecf1;\"> " +
                    "<div style =\"margin-bottom: 5px;\"><span style =\"font-weight: 600;\">Comment By</span> - " + Encode(comment.CommentBy) + "</div>";

                // Categories are added in the fixed order performance, attitude, maintenance,
                // general. IsTriggerSent is shared by all four, while each category has its own
                // sent flag, and a category with empty text adds nothing.
                comments += SetComment(comment.PerformanceCategory, comment.Performance, comment.IsTriggerSent, comment.IsPerformanceCommentSend);

                comments += SetComment(comment.AttitudeCategory, comment.Attitude, comment.IsTriggerSent, comment.IsAttitudeCommentSend);

                comments += SetComment(comment.MaintenanceCategory, comment.Maintenance, comment.IsTriggerSent, comment.IsMaintenanceCommentSend);

                comments += SetComment(comment.GeneralCategory, comment.GeneralRemarks, comment.IsTriggerSent, comment.IsGeneralRemarkSend);

                // Closes the block opened with the Comment By line; without it the next comment
                // would nest inside this one.
                comments += "</div>";

                commentBuilder.Append(comments);
            }

            // Heading bar only; the comment entries are appended after it.
            var Comments = "<div style =\"margin-top: 20px;display: inline-flex;flex-direction: column;width: 100%;\">" +
                " <div style =\"background-color: #3a97eb; color: #fff; padding: 5px 10px;font-size: 14px; font-weight: 800;\">" +
                " COMMENTS </div></div>" + commentBuilder.ToString();

            // Collects one entry per spark with the same fields in both forms; only the date row
            // differs.
            StringBuilder sparkBuilder = new StringBuilder();

            if (annualReportData.SparkDetails != null)
            foreach (var spark in annualReportData.SparkDetails)
            {
                var sparks = "";

                // IsSparkSent equal to 1 puts the DenoteIcon image beside the date in a flex row;
                // any other value shows the date alone.
                if (spark.IsSparkSent == 1)
                {
                    sparks = "<div style =\"margin-bottom: 20px;\"> <div style =\"padding: 10px 10px;border-bottom: 1px solid #ebecf1; display: inline-flex; align-items: flex-start\"> " +
                        " <div style =\"font-size: 13px;\">" + Encode(spark.SparkDate) + "</div><div style=\"margin-left:20px\">" +
                        "<img src =https://cdn.example/emailtemplatelogo/DenoteIcon.png alt =\"remark\"style =\"width: 30px;height: 30px;margin-top:-5px\"></div></div> <div style =\"padding: 10px 10px;\">" +
                        " <div style =\"margin-bottom: 5px;\"><span style=\"font-weight: 600;\">Spark By</span> - " + Encode(spark.SparkBy) + "</div>" +
                        " <div style =\"margin-bottom: 5px;\"><span style=\"font-weight: 600;\">Category</span> - " + Encode(spark.Category) + "</div><div>" +
                        "<span style =\"font-weight: 600;\">Classification</span> - " + Encode(spark.Classification) + "</div> </div> <div style =\"font-size: 14px;font-weight: 500;border-bottom: 1px solid #ebecf1;padding: 10px 10px;\">" + Encode(spark.SparkRemarks) + "</div>";
                }
                else
                {
                    // Shows the same date, author, category, classification and remarks as the
                    // sent form, but the date row has no icon and is not a flex row.
                    sparks = "<div style =\"margin-bottom: 20px;\"> <div style =\"padding: 10px 10px;border-bottom: 1px solid #ebecf1;\">  <div style =\"font-size: 13px;\">" + Encode(spark.SparkDate) + "</div></div> <div style =\"padding: 10px 10px;\">" +
                        " <div style =\"margin-bottom: 5px;\"><span style=\"font-weight: 600;\">Spark By</span> - " + Encode(spark.SparkBy) + "</div>" +
                        " <div style =\"margin-bottom: 5px;\"><span style=\"font-weight: 600;\">Category</span> - " + Encode(spark.Category) + "</div><div><span style =\"font-weight: 600;\">Classification</span> - " +
                        Encode(spark.Classification) + "</div> </div> <div style =\"font-size: 14px;font-weight: 500;border-bottom: 1px solid #ebecf1;padding: 10px 10px;\">" + Encode(spark.SparkRemarks) + "</div>";
                }

                // Entries are appended in list order, so the report shows sparks in the order the
                // caller supplies.
                sparkBuilder.Append(sparks);
            }

            var Sparks = "<div style =\"margin-top: 20px;display: inline-flex;flex-direction: column;width: 100%;\"><div style =\"background-color: #3a97eb; color: #fff; padding: 5px" +
                " 10px;font-size: 14px; font-weight: 800;\"> SPARKS</div></div>" + sparkBuilder.ToString();

            // SignatureBase64 is placed raw into a PNG data URI, so it must hold base64 PNG data.
            // The block is appended only when that string is non-empty.
            string signature = "<div style =\"margin-top: 20px;background-color: #3a97eb; color: #fff; padding: 5px 10px;font-size: 14px; font-weight: 800;\">SIGNATURE</div><div style " +
                "=\"padding: 10px 10px;\"> <img src =data:image/png;base64," + annualReportData.SignatureBase64 + " alt=\"Signature\"" +
                "style =\"width: 100%;height: 150px\"> </div>";

            // Footer with a fixed logo image; it is appended on every call, after all optional
            // sections.
            var footerContent = "<div style =\"margin-top: 20px;text-align: center;\"> <img src =https://cdn.example" +
                "/emailtemplatelogo/belratix-text-logo.png alt=\"belratix\"> </div></div> </div>";

            // Assembly order is fixed: header, remarks, score, evaluations, comments, sparks,
            // signature, footer. Each middle section has its own guard.
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(headerContent);

            // A null or empty LeaveComment drops the remarks section, but whitespace-only text
            // still passes the Length check.
            if (annualReportData.LeaveComment != null && annualReportData.LeaveComment.Length > 0)
            {
                stringBuilder.Append(evaluatorRemarks);
            }

            // Both YearlyScoreRank and ScoreSummary must be non-null. EmployeeRemarks may be null
            // and then shows as empty.
            if (annualReportData.YearlyScoreRank != null && annualReportData.ScoreSummary != null)
            {
                stringBuilder.Append(overAllScore);
            }

            // An empty list drops the whole section, heading included, so no table appears with
            // only column titles.
            if (annualReportData.EvaluationDetails != null && annualReportData.EvaluationDetails.Count > 0)
            {
                stringBuilder.Append(evaluation);
            }

            // The same rule holds for comments: a null or empty list leaves out the heading too.
            if (annualReportData.CommentDetails != null && annualReportData.CommentDetails.Count > 0)
            {
                stringBuilder.Append(Comments);
            }

            // Sparks follow the same rule: the heading appears only when at least one spark
            // exists.
            if (annualReportData.SparkDetails != null && annualReportData.SparkDetails.Count > 0)
            {
                stringBuilder.Append(Sparks);
            }

            if (annualReportData.SignatureBase64 != null && annualReportData.SignatureBase64.Length > 0)
            {
                stringBuilder.Append(signature);
            }

            stringBuilder.Append(footerContent);

            // Returns the full markup. Nothing is cached, so each call reads the current clock and
            // data again.
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Same sections, guards and order as the light theme; the difference is color:#fff on text
        /// blocks such as the header, year heading, rows, comments and sparks. A change to content
        /// or conditions has to be made in both methods to keep the themes matching.
        /// </summary>
        public static string CreateAnnualReportContentDarkTheme(AnnualReportData annualReportData, string companyLogoPath, string EvaluatorName)
        {
            // Same header fields and date format as the light theme, with white text set on the
            // wrapper, the header row and the year heading.
            var headerContent = "<div " + "style=\" color:#fff; " + " font-family: 'Montserrat', sans-serif; font-weight: 500; font-size: 14px;" +
                "margin: 0 auto; max-width: 800px;padding: 2rem;line-height: 20px;\"><div style =\" color:#fff; display: inline-flex; justify-content: space-between;" +
                "width: 100%;\"><div><img src =" + companyLogoPath + " alt =\"belratix\"style =\"text-align: center;width: 85px;height: 85px\">" +
                "</div><div style =\"padding-left: 15px;display: flex;flex-direction: column; justify-content: end\"><div style =\"display: inline-flex;\">" +
                "<div style =\"margin-bottom: 8px; font-size: 14px;word-wrap: break-word; font-weight: 600;width: 45%;\">Team Member Name: </div><div" +
                " style =\"margin-bottom: 8px; font-size: 14px;word-wrap: break-word;padding-left: 5px;width: 55%; \">" + Encode(annualReportData.EmployeeFirstName) +
                " " + Encode(annualReportData.EmployeeLastName) + "</div></div><div style =\"display: inline-flex;\"><div style =\"margin-bottom: 8px; font-size: 14px;" +
                "font-weight: 600;width: 45%;\">Position: </div><div style =\"margin-bottom: 8px; font-size: 14px;padding-left: 5px;width: 55%;\">" +
                Encode(annualReportData.EmployeePosition) + "</div></div><div style =\"display: inline-flex;\"><div style =\"margin-bottom: 8px; font-size: 14px;" +
                "font-weight: 600;width: 45%;\">Manager: </div><div style =\"margin-bottom: 8px; font-size: 14px;padding-left: 5px;width: 55%;\">" + Encode(annualReportData.ManagerFirstName) +
                " " + Encode(annualReportData.ManagerLastName) + "</div></div><div style =\"display: inline-flex;\"><div style =\"margin-bottom: 8px; font-size: 14px;font-weight: 600;width: 45%;\">" +
                "Department: </div><div style =\"margin-bottom: 8px; font-size: 14px;padding-left: 5px;width: 55%;\">" + Encode(annualReportData.Department) + "</div></div>" +
                "<div style =\"display: inline-flex;\"><div style =\"margin-bottom: 8px; font-size: 14px; font-weight: 600;width: 45%;\">Date: </div>" +
                "<div style =\"margin-bottom: 8px; font-size: 14px;padding-left: 5px;width: 55%;\">" + System.DateTime.Now.ToString("MMM d, yyyy") + "</div></div></div></div>" +
                "<div style =\"color:#fff; font-size: 18px;font-weight: 600;margin-top: 20px;\">" + Encode(annualReportData.SelectedYear) + "</div>";

            // Same LeaveComment content and guard as the light theme, with white text on the
            // remark body.
            var evaluatorRemarks = "<div style =\"margin-top: 20px;background-color: #3a97eb; color: #fff; padding: 5px 10px;font-size: 14px; " +
                "font-weight: 800;\">EVALUATOR REMARKS</div><div style =\"color:#fff;  font-size: 14px;font-weight: 500;padding: 10px 10px;\">" +
                Encode(annualReportData.LeaveComment) + "</div>";

            // Same fields as the light version; YearlyScoreRank again only takes part in the
            // append guard.
            var overAllScore = "<div style =\"margin-top: 20px;display: inline-flex;flex-direction: column;width: 100%;\"><div style =\" background-color: #3a97eb; color: " +
                "#fff; padding: 5px 10px;font-size: 14px; font-weight: 800;\">OVERALL YEARLY SCORE</div><div style =\" padding: 10px 10px;border-bottom: 1px solid #ebecf1; display: inline-flex;\"><div " +
                "style =\" color:#fff; " + " font-weight : 600;\">Score Summary: </div><div style =\"color:#fff; " + " padding-left: 10px;\">" + Encode(annualReportData.ScoreSummary) +
                "</div></div><div style =\" color:#fff; padding: 10px 10px;border-bottom: 1px solid #ebecf1; display: inline-flex;\"><div " +
                "style =\"font-weight: 600;\">Score Remarks:</div><div style =\"padding-left: 10px;\">" + Encode(annualReportData.EmployeeRemarks) + "</div></div></div>";

            // Evaluation rows are collected first because the dark section string also ends with
            // them.
            StringBuilder evaluationBuilder = new StringBuilder();

            // A null list is skipped here, the same as in the light theme.
            if (annualReportData.EvaluationDetails != null)
            foreach (var evaluationDetail in annualReportData.EvaluationDetails)
            {
                // White text is set on each evaluation row; the columns keep the date, evaluator,
                // score order.
                evaluationBuilder.Append("<div style =\"color:#fff; padding: 10px 10px;border-bottom: 1px solid #ebecf1; display: inline-flex;\">" +
                " <div  style =\"width: 33.33%; font-size: 14px;\">" + Encode(evaluationDetail.EvaluationDate) + "</div> <div  style =\"width: 33.33%; font-size: 14px;\">" + Encode(evaluationDetail.Evaluator) + "</div>" +
                " <div  style =\"width: 33.33%; font-size: 14px;\">" + Encode(evaluationDetail.ScoreSummary) + "</div></div>");
            }

            // Column titles get white text here, while the heading bar keeps the same blue
            // background and white text as in the light theme.
            var evaluation = "<div style =\"margin-top: 20px;display: inline-flex;flex-direction: column;width: 100%;\"><div style =\"background-color: #3a97eb; color: #fff; padding: 5px" +
                " 10px;font-size: 14px; font-weight: 800;\">LIST OF EVALUATION</div><div style =\"padding: 10px 10px;border-bottom: 1px solid #ebecf1; display: inline-flex;\">" +
                " <div style =\"color: #fff; width: 33.33%; font-size: 14px; font-weight: 600;\">DATE </div> <div style =\" color: #fff;width: 33.33%; font-size: 14px; font-weight: 600;\">" +
                "EVALUATOR </div><div style =\"color: #fff; width: 33.33%; font-size: 14px; font-weight: 600;\">EVALUATE SCORES</div></div></div> " + evaluationBuilder.ToString();

            StringBuilder commentBuilder = new StringBuilder();

            if (annualReportData.CommentDetails != null)
            foreach (var comment in annualReportData.CommentDetails)
            {
                // As in the light theme, the second div stays open for the category lines and is
                // closed after the SetComment calls.
                var comments = "<div style =\"color:#fff; padding: 10px 10px;border-bottom: 1px solid #ebecf1;\"> <div style =\"font-size: 13px;\">" + Encode(comment.CommentDate) + " | "
                    + Encode(comment.ScoreSummary) + "</div></div><div style =\"color:#fff; padding: 10px 10px;border-bottom: 1px solid #ebecf1;\"> " +
                    "<div style =\"margin-bottom: 5px;\"><span style =\"font-weight: 600;\">Comment By</span> - " + Encode(comment.CommentBy) + "</div>";

                // SetComment sets no text color itself, so the category lines take the white color
                // from the enclosing block.
                comments += SetComment(comment.PerformanceCategory, comment.Performance, comment.IsTriggerSent, comment.IsPerformanceCommentSend);

                comments += SetComment(comment.AttitudeCategory, comment.Attitude, comment.IsTriggerSent, comment.IsAttitudeCommentSend);

                comments += SetComment(comment.MaintenanceCategory, comment.Maintenance, comment.IsTriggerSent, comment.IsMaintenanceCommentSend);

                comments += SetComment(comment.GeneralCategory, comment.GeneralRemarks, comment.IsTriggerSent, comment.IsGeneralRemarkSend);

                comments += "</div>";

                commentBuilder.Append(comments);
            }

            // Heading bar only, the same in look as the light theme; the entries follow it.
            var Comments = "<div style =\"margin-top: 20px;display: inline-flex;flex-direction: column;width: 100%;\"> <div style =\"background-color: #3a97eb; " +
                "color: #fff; padding: 5px 10px;font-size: 14px; font-weight: 800;\"> COMMENTS </div></div>" + commentBuilder.ToString();

            StringBuilder sparkBuilder = new StringBuilder();

            if (annualReportData.SparkDetails != null)
            foreach (var spark in annualReportData.SparkDetails)
            {
                var sparks = "";

                // The same IsSparkSent == 1 test as in the light theme decides whether the icon
                // sits beside the date.
                if (spark.IsSparkSent == 1)
                {
                    sparks = "<div style =\"margin-bottom: 20px;\"> <div style =\"color:#fff; padding: 10px 10px;border-bottom: 1px solid #ebecf1; display: inline-flex; align-items: flex-start\"> " +
                        " <div style =\"font-size: 13px;\">" + Encode(spark.SparkDate) + "</div><div style=\"margin-left:20px\">" +
                        "<img src =https://cdn.example/emailtemplatelogo/DenoteIcon.png alt =\"remark\"style =\"width: 30px;height: 30px;margin-top:-5px\"></div></div> <div style =\"color:#fff;padding: 10px 10px;\">" +
                        " <div style =\"margin-bottom: 5px;\"><span style=\"font-weight: 600;\">Spark By</span> - " + Encode(spark.SparkBy) + "</div>" +
                        " <div style =\"margin-bottom: 5px;\"><span style=\"font-weight: 600;\">Category</span> - " + Encode(spark.Category) + "</div><div>" +
                        "<span style =\"font-weight: 600;\">Classification</span> - " + Encode(spark.Classification) + "</div> </div> <div style =\"color:#fff;font-size: 14px;font-weight: 500;border-bottom: 1px solid #ebecf1;padding: 10px 10px;\">" +
                        Encode(spark.SparkRemarks) + "</div>";
                }
                else
                {
                    // Without the sent flag the date stands alone, as in the light theme, with
                    // white text on the date and body blocks.
                    sparks = "<div style =\"margin-bottom: 20px;\"> <div style =\"color:#fff; padding: 10px 10px;border-bottom: 1px solid #ebecf1;\">  <div " +
                        "style =\"font-size: 13px;\">" + Encode(spark.SparkDate) + "</div></div> <div style =\"color:#fff; padding: 10px 10px;\">" +
                        " <div style =\"margin-bottom: 5px;\"><span style=\"font-weight: 600;\">Spark By</span> - " + Encode(spark.SparkBy) + "</div>" +
                        " <div style =\"margin-bottom: 5px;\"><span style=\"font-weight: 600;\">Category</span> - " + Encode(spark.Category) + "</div><div><span style =\"font-weight: 600;\">Classification</span> - " +
                        Encode(spark.Classification) + "</div> </div> <div style =\"color:#fff; font-size: 14px;font-weight: 500;border-bottom: 1px solid #ebecf1;padding: 10px 10px;\">" +
                        Encode(spark.SparkRemarks) + "</div>";
                }

                sparkBuilder.Append(sparks);
            }

            var Sparks = "<div style =\"margin-top: 20px;display: inline-flex;flex-direction: column;width: 100%;\"><div style =\"background-color: #3a97eb; color: #fff; padding: 5px" +
                " 10px;font-size: 14px; font-weight: 800;\"> SPARKS</div></div>" + sparkBuilder.ToString();

            // SignatureBase64 again goes unencoded into the data URI, and the block is appended
            // only when that string is non-empty.
            string signature = "<div style =\"margin-top: 20px;background-color: #3a97eb; color: #fff; padding: 5px 10px;font-size: 14px; font-weight: 800;\">" +
                "SIGNATURE</div><div style =\"color:#fff;padding: 10px 10px;\"> <img src =data:image/png;base64," + annualReportData.SignatureBase64 + " alt=\"Signature\"" +
                "style =\"width: 100%;height: 150px\"> </div>";

            // The footer is the same fixed image as in the light theme.
            var footerContent = "<div style =\"margin-top: 20px;text-align: center;\"> <img src =https://cdn.example" +
                "/emailtemplatelogo/belratix-text-logo.png alt=\"belratix\"> </div></div> </div>";

            // Assembly order and guards match the light theme exactly.
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(headerContent);

            if (annualReportData.LeaveComment != null && annualReportData.LeaveComment.Length > 0)
            {
                stringBuilder.Append(evaluatorRemarks);
            }

            // Same guard as the light theme: YearlyScoreRank and ScoreSummary must both be
            // non-null.
            if (annualReportData.YearlyScoreRank != null && annualReportData.ScoreSummary != null)
            {
                stringBuilder.Append(overAllScore);
            }

            if (annualReportData.EvaluationDetails != null && annualReportData.EvaluationDetails.Count > 0)
            {
                stringBuilder.Append(evaluation);
            }

            if (annualReportData.CommentDetails != null && annualReportData.CommentDetails.Count > 0)
            {
                stringBuilder.Append(Comments);
            }

            if (annualReportData.SparkDetails != null && annualReportData.SparkDetails.Count > 0)
            {
                stringBuilder.Append(Sparks);
            }

            if (annualReportData.SignatureBase64 != null && annualReportData.SignatureBase64.Length > 0)
            {
                stringBuilder.Append(signature);
            }

            stringBuilder.Append(footerContent);

            // Returns the assembled dark markup, built afresh on every call.
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Returns an empty string when the comment text is null or empty, so a category with no
        /// text adds no line or icon. The icon is the NotSent image whenever isTriggerSent is 0;
        /// otherwise isCommentSend == 2 picks the DenoteIcon image and any other value the NotSent
        /// image. For example, (1, 2) gives DenoteIcon, while (1, 1) and (0, 2) give NotSent.
        /// </summary>
        private static string SetComment(string category, string comment, int isTriggerSent, int isCommentSend)
        {
            if (!string.IsNullOrEmpty(comment))
            {
                string path;

                if (isTriggerSent == 0)
                {
                    path = "https://cdn.example/emailtemplatelogo/NotSent.png";
                }
                else
                {
                    path = isCommentSend == 2
                   ? "https://cdn.example/emailtemplatelogo/DenoteIcon.png" : "https://cdn.example/emailtemplatelogo/NotSent.png";
                }
                 
                // Places the icon and the bold category name beside the comment and ends with a
                // line break. Both category and comment are encoded, so a null category renders
                // empty.
                return " <div style =\"margin-bottom: 5px; display: inline-flex; align-items: flex-start\">" +
                "  <div> <img src =" + path + " alt =\"remark\"style =\"width: 30px;height: 30px;margin-top:-5px\"></div>" +
                "  <div style =\"margin-left: 10px;\"><span style =\"font-weight: 600;\">" + Encode(category) + "</span> - " + Encode(comment) + "</div>  </div><br/>";
            }

            return string.Empty;
        }

        /// <summary>
        /// Takes object so that non-string fields can be passed. Null gives an empty string;
        /// anything else goes through ToString and then HTML encoding, which turns characters such
        /// as &lt;, &gt;, &amp; and quotes into entities.
        /// </summary>
        private static string Encode(object value)
        {
            return value == null ? string.Empty : WebUtility.HtmlEncode(value.ToString());
        }
    }
}
