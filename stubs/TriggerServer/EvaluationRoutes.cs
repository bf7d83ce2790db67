// Stands in for the Trigger web API's evaluation routes: questions, submitting and drafting
// evaluations, their comments and attachments, scores, feedback and evaluation emails.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

using Trigger;

namespace TriggerServer
{
    public static class EvaluationRoutes
    {
        /// <summary>
        /// The four comment areas of an evaluation; the first three follow question categories
        /// 1 to 3 (AppConstant.PerformanceCategory ...), the general comment is the evaluation's own.
        /// </summary>
        static readonly string[] Areas = { "Performance", "Attitude", "Maintenance", "General" };

        public static void Map(WebApplication app, Store store)
        {
            // The seed's evaluations are submitted as their evaluators would have, on their days;
            // being history, they leave no notification.
            var seedQuestions = store.Seed.Categories.SelectMany(c => c.QuestionneriesList).ToList();
            foreach (var seeded in store.Seed.Evaluations ?? new List<SeedEvaluation>())
            {
                Save(store, store.Employee(seeded.By), new ModelAssessmentRequest
                {
                    EmpId = seeded.EmpId,
                    AssessmentDate = Store.Iso(DateTime.Now.Date.AddDays(-seeded.DaysAgo).AddHours(10)),
                    Remarks = seeded.Remarks,
                    AssessmentDetailList = seeded.Answers.Select(a => new AssessmentDetail { QuestionId = seedQuestions.First(q => q.AnswerList.Any(x => x.Id == a)).Id, AnswerId = a }).ToList()
                }, new Evaluation { AssessmentId = store.NextId() });
            }
            store.Notifications.Clear();

            var documents = store.Documents;
            app.MapGet("/api/questionnaries", () => Reply.Ok(store.Seed.Categories.Where(c => c.IsActive).ToList()));

            app.MapGet("/api/questionnaries/ScoreRank", () =>
                Reply.Ok(store.Seed.Grades.OrderByDescending(g => g.MinScore).Select((g, i) => new ScoreData { ScoreId = i + 1, ScoreRank = g.Rank }).ToList()));

            app.MapPost("/api/assessment", async (HttpContext context) =>
            {
                var request = await Reply.Body<ModelAssessmentRequest>(context);
                Documents(documents, context, request);
                var evaluation = new Evaluation { AssessmentId = store.NextId() };
                string error = Save(store, Reply.Session(context).Employee, request, evaluation);
                return error != null ? Reply.NotAllowed(error) : Reply.Ok(new List<ScoreCardData> { ScoreCard(store, evaluation) }, Saved(evaluation));
            });

            // Updates the caller's evaluation with this id (a draft, or one just submitted that goes
            // back to draft), or starts a new evaluation when there is none.
            app.MapPost("/api/assessment/{assessmentId:int}", async (HttpContext context, int assessmentId) =>
            {
                var request = await Reply.Body<ModelAssessmentRequest>(context);
                Documents(documents, context, request);
                var viewer = Reply.Session(context).Employee;
                var evaluation = store.Evaluations.FirstOrDefault(e => e.AssessmentId == assessmentId && e.By == viewer) ?? new Evaluation { AssessmentId = store.NextId() };
                string error = Save(store, viewer, request, evaluation);
                return error != null ? Reply.NotAllowed(error) : Reply.Ok(new List<ScoreCardData> { ScoreCard(store, evaluation) }, Saved(evaluation));
            });

            // Offline sync reports a refused evaluation inside the data, as isError and errorMsg.
            app.MapPost("/api/OfflineSync/Assessment", async (HttpContext context) =>
            {
                var request = await Reply.Body<ModelAssessmentRequest>(context);
                Documents(documents, context, request);
                var evaluation = new Evaluation { AssessmentId = store.NextId() };
                string error = Save(store, Reply.Session(context).Employee, request, evaluation);
                return Reply.Ok(new OfflineAssessmentData
                {
                    Id = request.Id, EmpId = request.EmpId, AssessmentDate = evaluation.Date, AssessmentBy = request.AssessmentBy, Remarks = request.Remarks,
                    AssessmentId = error == null ? evaluation.AssessmentId : 0, Result = error == null ? 1 : 0, RequestId = request.RequestId, DeviceType = request.DeviceType,
                    Bactive = error == null, CreatedBy = request.CreatedBy, IsOfflineSync = true, IsError = error != null, ErrorMsg = error
                }, error ?? Saved(evaluation));
            });

            app.MapPut("/api/Assessment/Comment", async (HttpContext context) =>
            {
                var request = await Reply.Body<ModelEditCommentRequest>(context);
                var evaluation = Own(store, context, request.AssessmentId);
                if (evaluation == null)
                {
                    return Reply.NotAllowed();
                }
                foreach (string area in Areas)
                {
                    string text = (string)Get(request, area);
                    Set(evaluation.Remark, area, text);
                    Set(evaluation.Remark, area + "DocumentName", Document(documents, context, (string)Get(request, area + "DocumentName"), (string)Get(request, area + "Contents")));
                    Set(evaluation.Remark, area + "CloudFilePath", Get(request, area + "CloudFilePath"));
                    Set(evaluation.Remark, SendFlag(area), Get(request, SendFlag(area)));
                    if (string.IsNullOrWhiteSpace(text))
                    {
                        Set(evaluation.Remark, area + "RemarkId", 0);
                    }
                    else if ((int)Get(evaluation.Remark, area + "RemarkId") == 0)
                    {
                        Set(evaluation.Remark, area + "RemarkId", store.NextId());
                    }
                }
                return Reply.Ok(evaluation.Remark, "Comment updated successfully.");
            });

            app.MapDelete("/api/Assessment/Comment", async (HttpContext context) =>
            {
                var request = await Reply.Body<ModelDeleteCommentRequest>(context);
                var evaluation = Own(store, context, request.AssessmentId);
                string area = evaluation == null ? null : Area(evaluation.Remark, request.RemarkId);
                if (area == null)
                {
                    return Reply.NoRecord();
                }
                foreach (string suffix in new[] { "", "DocumentName", "CloudFilePath" })
                {
                    Set(evaluation.Remark, area + suffix, null);
                }
                Set(evaluation.Remark, area + "RemarkId", 0);
                return Reply.Status(200, "Comment deleted successfully.");
            });

            app.MapPut("/api/Assessment/Attachment", async (HttpContext context) =>
            {
                var request = await Reply.Body<ModelDeleteAttachmentRequest>(context);
                var evaluation = Own(store, context, request.AssessmentId);
                string area = evaluation == null ? null : Area(evaluation.Remark, request.RemarkId);
                if (area == null)
                {
                    return Reply.NoRecord();
                }
                Set(evaluation.Remark, area + "DocumentName", null);
                Set(evaluation.Remark, area + "CloudFilePath", null);
                return Reply.Ok(evaluation.Remark, "Attachment deleted successfully.");
            });

            app.MapGet("/documents/{file}", (string file) =>
                documents.TryGetValue(file, out byte[] bytes) ? Results.Bytes(bytes, "application/octet-stream") : Results.NotFound());

            app.MapPut("/api/SendRemarkMail", async (HttpContext context) =>
            {
                var request = await Reply.Body<SendEvaluationCommentRequestModel>(context);
                var evaluation = Own(store, context, request.AssessmentId);
                string area = evaluation == null ? null : Area(evaluation.Remark, request.RemarkId);
                if (area == null)
                {
                    return Reply.NoRecord();
                }
                Set(evaluation.Remark, SendFlag(area), 2);
                store.Outbox.Add(evaluation.Employee.Email + ": " + area + " comment from " + Store.Name(evaluation.By));
                return Reply.Status(200, "The comment has been emailed.");
            });

            app.MapPut("/api/Assessment/ScoreFeedback", async (HttpContext context) =>
            {
                var request = await Reply.Body<ScoreFeedbackModel>(context);
                var evaluation = store.Evaluations.FirstOrDefault(e => e.AssessmentId == request.AssessmentId && e.By == Reply.Session(context).Employee);
                if (evaluation == null)
                {
                    return Reply.NoRecord();
                }
                evaluation.Feedback = request;
                return Reply.Status(200, "Thank you for your feedback.");
            });

            app.MapGet("/api/Assessment/publish/EmailPreview/{assessmentId:int}/{empId:int}", (int assessmentId, int empId) =>
            {
                var evaluation = store.Evaluations.FirstOrDefault(e => e.AssessmentId == assessmentId && e.Employee.EmpId == empId);
                return evaluation == null ? Reply.NoRecord() : Reply.Ok(new List<ScoreCardData> { ScoreCard(store, evaluation) });
            });

            app.MapPut("/api/Assessment/publish", async (HttpContext context) =>
            {
                var request = await Reply.Body<PublishAssessmentRequestModel>(context);
                var evaluation = store.Evaluations.FirstOrDefault(e => e.AssessmentId == request.AssessmentId && e.Draft && e.By == Reply.Session(context).Employee);
                if (evaluation == null)
                {
                    return Reply.NoRecord();
                }
                if (EvaluatedToday(store, evaluation))
                {
                    return Reply.NotAllowed(Messages.AssessmentMessage);
                }
                foreach (string area in Areas)
                {
                    foreach (string name in new[] { area, area + "RemarkId", area + "DocumentName", area + "CloudFilePath", SendFlag(area) })
                    {
                        Set(evaluation.Remark, name, Get(request, name));
                    }
                }
                evaluation.Draft = false;
                evaluation.Date = DateTime.Now;
                evaluation.Remark.AssessmentDate = Store.Iso(evaluation.Date);
                evaluation.Remark.IsTriggerSent = request.IsTriggerSent == (int)IsEmailSentForSparkEvaluation.SaveDraft ? 0 : request.IsTriggerSent;
                Submitted(store, evaluation);
                return Reply.Ok(new List<ScoreCardData> { ScoreCard(store, evaluation) }, Saved(evaluation));
            });

            app.MapGet("/api/EvaluationDraftMode/{userId:int}", (int userId) =>
            {
                var drafts = store.Evaluations.Where(e => e.Draft && e.By.UserId == userId).Select(e =>
                {
                    var draft = new PublishAssessmentRequestModel
                    {
                        EmpId = e.Employee.EmpId, AssessmentId = e.AssessmentId, AssessmentDate = Store.Iso(e.Date), AssessmentBy = userId,
                        IsTriggerSent = (int)IsEmailSentForSparkEvaluation.SaveDraft, CreatedBy = userId, RequestId = e.RequestId
                    };
                    foreach (string area in Areas)
                    {
                        foreach (string name in new[] { area, area + "RemarkId", area + "DocumentName", area + "CloudFilePath", SendFlag(area) })
                        {
                            Set(draft, name, Get(e.Remark, name));
                        }
                    }
                    return draft;
                }).ToList();
                return drafts.Count == 0 ? Reply.NoRecord("No evaluation in draft.") : Reply.Ok(drafts);
            });

            // Version 1.0 (SendEvaluationEmail) and 2.0 (SendActionWiseEmail) share the route:
            // action 1 mails an evaluation, action 2 the sparks listed.
            app.MapPut("/api/SendActionWiseEmail", async (HttpContext context) =>
            {
                var request = await Reply.Body<SendActionWiseEmailRequest>(context);
                if (request.ActionId == (int)Trigger.Action.TriggerEmployee)
                {
                    var evaluation = store.Evaluations.FirstOrDefault(e => e.AssessmentId == request.Id && !e.Draft);
                    if (evaluation == null)
                    {
                        return Reply.NoRecord();
                    }
                    evaluation.Remark.IsTriggerSent = (int)IsEmailSentForSparkEvaluation.Sent;
                    store.Outbox.Add((request.EmployeeEmail ?? evaluation.Employee.Email) + ": Your evaluation from " + Store.Name(evaluation.By));
                    return Reply.Status(200, "The evaluation has been emailed.");
                }
                var sparks = (request.EmployeeSparkDetails ?? new List<EmployeeSparkDetail>())
                    .Select(d => store.Sparks.FirstOrDefault(s => s.SparkId == d.SparkId)).Where(s => s != null).ToList();
                if (sparks.Count == 0)
                {
                    return Reply.NoRecord();
                }
                foreach (var spark in sparks)
                {
                    spark.IsSparkSent = (int)IsEmailSentForSparkEvaluation.Sent;
                    store.Outbox.Add(spark.EmployeeEmail + ": You received a spark from " + spark.SparkByFirstName + " " + spark.SparkByLastName);
                }
                return Reply.Status(200, "The spark has been emailed.");
            });
        }

        static string Saved(Evaluation evaluation)
        {
            return evaluation.Draft ? "Evaluation saved as draft." : "Evaluation submitted successfully.";
        }

        /// <summary>
        /// A document sent with its contents is kept and named by its address,
        /// "&lt;server&gt;/documents/&lt;guid&gt;$&lt;file name&gt;", as the app reads stored names; a name
        /// sent without contents is one stored before and stays.
        /// </summary>
        internal static string Document(Dictionary<string, byte[]> documents, HttpContext context, string name, string contents)
        {
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(contents))
            {
                return name;
            }
            string guid = Guid.NewGuid().ToString("N");
            documents[guid + "$" + name] = Convert.FromBase64String(contents);
            return context.Request.Scheme + "://" + context.Request.Host + "/documents/" + guid + "$" + Uri.EscapeDataString(name);
        }

        static void Documents(Dictionary<string, byte[]> documents, HttpContext context, ModelAssessmentRequest request)
        {
            request.DocumentName = Document(documents, context, request.DocumentName, request.DocumentContents);
            foreach (var detail in request.AssessmentDetailList ?? new List<AssessmentDetail>())
            {
                detail.DocumentName = Document(documents, context, detail.DocumentName, detail.DocumentContents);
            }
        }

        static object Get(object target, string name)
        {
            return target.GetType().GetProperty(name).GetValue(target);
        }

        static void Set(object target, string name, object value)
        {
            target.GetType().GetProperty(name).SetValue(target, value);
        }

        static string SendFlag(string area)
        {
            return area == "General" ? "IsGeneralRemarkSend" : "Is" + area + "CommentSend";
        }

        static string Area(Remark remark, int remarkId)
        {
            return remarkId == 0 ? null : Areas.FirstOrDefault(a => (int)Get(remark, a + "RemarkId") == remarkId);
        }

        /// <summary>
        /// An evaluation the caller wrote, or any evaluation for an admin.
        /// </summary>
        static Evaluation Own(Store store, HttpContext context, int assessmentId)
        {
            var viewer = Reply.Session(context).Employee;
            return store.Evaluations.FirstOrDefault(e => e.AssessmentId == assessmentId && (e.By == viewer || Store.IsAdmin(viewer)));
        }

        static bool EvaluatedToday(Store store, Evaluation evaluation)
        {
            return store.Evaluations.Any(e => e != evaluation && !e.Draft && e.Employee == evaluation.Employee && e.By == evaluation.By && e.Date.Date == DateTime.Now.Date);
        }

        /// <summary>
        /// Checks and stores an evaluation: the score is the sum of the chosen answers' weightage,
        /// and each category's question remarks make its comment. Returns the refusal, or null.
        /// </summary>
        static string Save(Store store, SeedEmployee viewer, ModelAssessmentRequest request, Evaluation evaluation)
        {
            var employee = store.Employee(request.EmpId);
            if (employee == null || !employee.Active || !store.CanEvaluate(viewer, employee))
            {
                return "You are not allowed to evaluate this team member.";
            }
            evaluation.Employee = employee;
            evaluation.By = viewer;
            evaluation.Draft = request.SendTrigger == (int)IsEmailSentForSparkEvaluation.SaveDraft;
            if (!evaluation.Draft && EvaluatedToday(store, evaluation))
            {
                return Messages.AssessmentMessage;
            }
            var details = request.AssessmentDetailList ?? new List<AssessmentDetail>();
            var questions = store.Seed.Categories.SelectMany(c => c.QuestionneriesList.Select(q => (Category: c, Question: q))).ToList();
            var answered = details.Select(d => (Detail: d, Pair: questions.FirstOrDefault(p => p.Question.Id == d.QuestionId)))
                .Where(x => x.Pair.Question != null)
                .Select(x => (x.Detail, x.Pair.Category, Answer: x.Pair.Question.AnswerList.FirstOrDefault(a => a.Id == x.Detail.AnswerId))).ToList();
            if (!evaluation.Draft && (answered.Count == 0 || answered.Any(a => a.Answer == null)))
            {
                return "Please answer every question.";
            }
            evaluation.Score = (int)Math.Round(answered.Sum(a => a.Answer?.Weightage ?? 0));
            evaluation.Date = Store.ParseDate(request.AssessmentDate, DateTime.Now);
            evaluation.RequestId = request.RequestId;
            evaluation.AssessmentPeriod = request.AssessmentPeriod;
            var grade = store.Grade(evaluation.Score);
            var remark = evaluation.Remark = new Remark
            {
                EmpId = employee.EmpId, Status = evaluation.Draft ? 0 : 1, AssessmentDate = Store.Iso(evaluation.Date), FirstName = viewer.FirstName, LastName = viewer.LastName,
                AssessmentByImgPath = viewer.EmpImgPath, AssessmentId = evaluation.AssessmentId, AssessmentById = viewer.UserId,
                IsTriggerSent = evaluation.Draft ? (int)IsEmailSentForSparkEvaluation.SaveDraft : (int)IsEmailSentForSparkEvaluation.NotSent,
                ScoreSummary = grade.ScoreSummary, EmpFirstName = employee.FirstName, EmpLastName = employee.LastName, EmpImgPath = employee.EmpImgPath,
                DepartmentId = employee.DepartmentId, ProtectionLevel = employee.ProtectionLevel, JoiningDate = employee.JoiningDate,
                General = request.Remarks, GeneralDocumentName = request.DocumentName, GeneralCloudFilePath = request.CloudFilePath,
                GeneralCategory = "General", IsGeneralRemarkSend = request.IsGeneralRemarkSend
            };
            remark.GeneralRemarkId = string.IsNullOrWhiteSpace(remark.General) ? 0 : store.NextId();
            for (int i = 0; i < 3; i++)
            {
                var category = store.Seed.Categories.FirstOrDefault(c => c.Categoryid == i + 1);
                var rows = answered.Where(a => a.Category == category).Select(a => a.Detail).ToList();
                var texts = rows.Where(d => !string.IsNullOrWhiteSpace(d.Remarks)).Select(d => d.Remarks.Trim()).ToList();
                var document = rows.FirstOrDefault(d => !string.IsNullOrEmpty(d.DocumentName) || !string.IsNullOrEmpty(d.CloudFilePath));
                Set(remark, Areas[i], texts.Count == 0 ? null : string.Join(" ", texts));
                Set(remark, Areas[i] + "RemarkId", texts.Count == 0 ? 0 : store.NextId());
                Set(remark, Areas[i] + "Category", category?.Category);
                Set(remark, Areas[i] + "DocumentName", document?.DocumentName);
                Set(remark, Areas[i] + "CloudFilePath", document?.CloudFilePath);
                Set(remark, SendFlag(Areas[i]), rows.Any(d => d.IsCommentSend == 1) ? 1 : 0);
            }
            if (!store.Evaluations.Contains(evaluation))
            {
                store.Evaluations.Add(evaluation);
            }
            if (!evaluation.Draft)
            {
                Submitted(store, evaluation);
            }
            return null;
        }

        /// <summary>
        /// A submitted evaluation tells the employee and completes the request it answers.
        /// </summary>
        static void Submitted(Store store, Evaluation evaluation)
        {
            store.Notify(evaluation.Employee, NotificationType.Trigger, Store.Name(evaluation.By) + " has evaluated you.", evaluation.By, (int)Trigger.Action.TriggerEmployee, evaluation.RequestId, evaluation.AssessmentId);
            foreach (var request in store.Requests.Where(r => r.Id == evaluation.RequestId && r.ActionId == (int)Trigger.Action.TriggerEmployee))
            {
                request.Completed = true;
            }
        }

        static ScoreCardData ScoreCard(Store store, Evaluation evaluation)
        {
            var grade = store.Grade(evaluation.Score);
            var survey = store.Seed.Surveys.FirstOrDefault(s => s.SurveyType == (int)SurveyType.EvaluationSurvey && s.IsActive);
            return new ScoreCardData
            {
                AssessmentId = evaluation.AssessmentId,
                EmpId = evaluation.Employee.EmpId,
                CompanyId = store.Seed.CompanyId,
                EmpName = Store.Name(evaluation.Employee),
                EmpScore = evaluation.Score,
                EmpScoreRank = grade.Rank,
                RatingDate = evaluation.Date,
                AssessmentPeriod = evaluation.AssessmentPeriod,
                AssessmentById = evaluation.By.UserId,
                AssessmentBy = Store.Name(evaluation.By),
                ScoreRemarks = grade.Remarks,
                GeneralScoreRank = store.Rank(Store.Average(Store.Within(store.Evaluated(evaluation.Employee), Store.Period(DateTime.Now.Year)))) ?? grade.Rank,
                ManagerAction = grade.ManagerAction,
                ScoreSummary = grade.ScoreSummary,
                EmailContent = "<html><body><p>Dear " + WebUtility.HtmlEncode(evaluation.Employee.FirstName) + ",</p><p>"
                    + WebUtility.HtmlEncode(Store.Name(evaluation.By)) + " evaluated you on " + Store.Us(evaluation.Date) + ": " + grade.Rank + ", "
                    + WebUtility.HtmlEncode(grade.ScoreSummary) + ".</p><p>" + WebUtility.HtmlEncode(evaluation.Remark.General) + "</p></body></html>",
                EmployeeEmail = evaluation.Employee.Email,
                IsSurveyActive = survey != null && !store.Submissions.Any(s => s.SurveyId == survey.SurveyId && s.Employee == evaluation.By),
                IsSurveyMandatory = survey?.IsSurveyMandatory ?? false,
                IsTriggerSent = evaluation.Remark.IsTriggerSent,
                SendTrigger = store.CanEvaluate(evaluation.By, evaluation.Employee)
            };
        }
    }
}
