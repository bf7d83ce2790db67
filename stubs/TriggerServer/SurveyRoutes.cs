// Stands in for the Trigger web API's survey and work location routes: the evaluation, global
// assessment and daily work status surveys, their answers, where team members work each day, and
// the notifications that ask for these each day.
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

using Newtonsoft.Json.Linq;

using Trigger;

namespace TriggerServer
{
    public static class SurveyRoutes
    {
        public static void Map(WebApplication app, Store store)
        {
            // The evaluation survey shown after an evaluation.
            app.MapGet("/api/Survey", (HttpContext context) =>
            {
                var survey = Active(store).FirstOrDefault(s => s.SurveyType == (int)SurveyType.EvaluationSurvey);
                return survey == null ? Reply.NoRecord("No active survey.") : Reply.Ok(Survey(store, survey, Reply.Session(context).Employee, null));
            });

            app.MapPost("/api/Survey", async (HttpContext context) =>
            {
                var request = await Reply.Body<SurveyFormRequest>(context);
                var employee = Reply.Session(context).Employee;
                var survey = Active(store).FirstOrDefault(s => s.SurveyId == request.SurveyId);
                var answers = request.SurveyQuestionAnswers ?? new List<SurveyQuestionAnswer>();
                if (survey == null)
                {
                    return Reply.NoRecord("This survey is no longer active.");
                }
                if (Submitted(store, survey, employee, DateTime.Now) != null)
                {
                    return Reply.NotAllowed("You have already submitted this survey.");
                }
                foreach (var question in survey.SurveyWiseQuestions)
                {
                    var given = answers.Where(a => a.QuestionId == question.QuestionId).ToList();
                    if (question.IsMandatory && !given.Any(a => a.AnswerId != 0 || !string.IsNullOrWhiteSpace(a.Remarks)))
                    {
                        return Reply.NotAllowed("Please answer: " + question.Question);
                    }
                    if (given.Any(a => a.AnswerId != 0 && !question.SurveyWiseQuestionAnswers.Any(o => o.AnswerId == a.AnswerId)))
                    {
                        return Reply.NotAllowed("Please choose a listed answer for: " + question.Question);
                    }
                }
                store.Submissions.Add(new SurveySubmission { SubmissionId = store.NextId(), Employee = employee, SurveyId = survey.SurveyId, Date = DateTime.Now, Answers = answers });
                return Reply.Status(200, "Thank you, your survey has been submitted.");
            });

            app.MapGet("/api/Survey/GlobalAssessment/{surveyId:int}/{empId:int}", (HttpContext context, int surveyId, int empId) =>
            {
                var survey = store.Seed.Surveys.FirstOrDefault(s => s.SurveyId == surveyId);
                var employee = store.Employee(empId) ?? Reply.Session(context).Employee;
                return survey == null ? Reply.NoRecord() : Reply.Ok(Survey(store, survey, employee, Submitted(store, survey, employee, null)));
            });

            app.MapGet("/api/Survey/SubmittedSurveyAnswerDetails/{surveyId:int}/{submissionId:int}", (int surveyId, int submissionId) =>
            {
                var survey = store.Seed.Surveys.FirstOrDefault(s => s.SurveyId == surveyId);
                var submission = store.Submissions.FirstOrDefault(s => s.SubmissionId == submissionId && s.SurveyId == surveyId);
                return survey == null || submission == null ? Reply.NoRecord() : Reply.Ok(Survey(store, survey, submission.Employee, submission));
            });

            // The daily work status survey, until the employee has answered it for that date.
            app.MapGet("/api/Survey/WorkStatus/{empId:int}/{date}", (HttpContext context, int empId, string date) =>
            {
                var survey = Active(store).FirstOrDefault(s => s.SurveyId == store.Seed.WorkStatusSurveyId);
                var employee = store.Employee(empId) ?? Reply.Session(context).Employee;
                if (survey == null)
                {
                    return Reply.NoRecord("No active survey.");
                }
                return Submitted(store, survey, employee, Store.ParseDate(date, DateTime.Now)) != null
                    ? Reply.NoRecord("You have already submitted today's work status.")
                    : Reply.Ok(Survey(store, survey, employee, null));
            });

            app.MapGet("/api/Survey/ActiveSurvey/{empId:int}", (HttpContext context, int empId) =>
            {
                var employee = store.Employee(empId) ?? Reply.Session(context).Employee;
                var surveys = Active(store).Where(s => s.SurveyType != (int)SurveyType.EvaluationSurvey && s.SurveyId != store.Seed.WorkStatusSurveyId).Select(s => new SurveyListData
                {
                    SurveyId = s.SurveyId, SurveyName = s.SurveyName, SurveyType = s.SurveyType, FromDate = Store.ParseDate(s.FromDate, DateTime.MinValue),
                    ToDate = Store.ParseDate(s.ToDate, DateTime.MaxValue.Date), CreatedBy = s.CreatedBy,
                    CreatedByName = store.User(s.CreatedBy) == null ? null : Store.Name(store.User(s.CreatedBy)), IsSubmitted = Submitted(store, s, employee, null) != null
                }).ToList();
                return surveys.Count == 0 ? Reply.NoRecord("No active survey.") : Reply.Ok(surveys);
            });

            app.MapGet("/api/WorkLocation/{companyId:int}", () => Reply.Ok(store.Seed.WorkLocations));

            // One location per employee and day; a second submission replaces the first.
            app.MapPost("/api/WorkLocation/TeamMemberWorkLocation", async (HttpContext context) =>
            {
                var request = await Reply.Body<SubmitWorkLocation>(context);
                var employee = Reply.Session(context).Employee;
                if (!store.Seed.WorkLocations.Any(w => w.WorkLocationId == request.WorkLocationId))
                {
                    return Reply.NotAllowed("Please choose a work location.");
                }
                var date = Store.ParseDate(request.WorkDate, DateTime.Now);
                store.WorkLocations.RemoveAll(w => w.Employee == employee && w.Date.Date == date.Date);
                store.WorkLocations.Add(new WorkLocationEntry { Employee = employee, WorkLocationId = request.WorkLocationId, Date = date });
                return Reply.Status(200, "Your work location has been saved.");
            });

            app.MapGet("/api/WorkLocation/TeamMemberWorkLocation/Today/{empId:int}/{date}", (int empId, string date) =>
            {
                var day = Store.ParseDate(date, DateTime.Now).Date;
                var rows = store.WorkLocations.Where(w => w.Employee.ManagerId == empId && w.Date.Date == day).Select(w => new TodaysDirectReporteeData
                {
                    Empid = w.Employee.EmpId, WorkLocationid = w.WorkLocationId, WorkLocation = LocationName(store, w.WorkLocationId),
                    FirstName = w.Employee.FirstName, LastName = w.Employee.LastName, WorkDate = w.Date, EmpImagePath = w.Employee.EmpImgPath
                }).ToList();
                return rows.Count == 0 ? Reply.NoRecord("No team member has shared a work location today.") : Reply.Ok(rows);
            });

            // Locations up to the date, newest first, with that day's work status survey if answered.
            app.MapGet("/api/WorkLocation/TeamMemberWorkLocation/History/{empId:int}/{date}", (int empId, string date) =>
            {
                var until = Store.ParseDate(date, DateTime.Now).Date.AddDays(1);
                var rows = store.WorkLocations.Where(w => w.Employee.EmpId == empId && w.Date < until).OrderByDescending(w => w.Date).Select(w =>
                {
                    var submission = store.Submissions.FirstOrDefault(s => s.Employee == w.Employee && s.SurveyId == store.Seed.WorkStatusSurveyId && s.Date.Date == w.Date.Date);
                    return new GetTeamMemberHistoryData
                    {
                        WorkLocation = LocationName(store, w.WorkLocationId), WorkLocationid = w.WorkLocationId, WorkDate = Store.Iso(w.Date),
                        SurveySubmissionId = submission?.SubmissionId ?? 0, SurveyId = submission?.SurveyId ?? 0
                    };
                }).ToList();
                return rows.Count == 0 ? Reply.NoRecord() : Reply.Ok(rows);
            });
        }

        /// <summary>
        /// What the service sends on its own each day, made when a signed-in (so active) employee
        /// first lists their notifications that day: the request for today's work location, and
        /// one to answer each active global assessment survey and the daily work status survey,
        /// with the survey's id in TransactionId, where NotificationActivity reads it.
        /// </summary>
        public static void NotifyToday(Store store, SeedEmployee employee)
        {
            if (store.Notifications.Any(n => n.EmpId == employee.EmpId && n.Type == (int)NotificationType.UpdateWorkLocation && n.CreatedDtStamp.ToLocalTime().Date == DateTime.Today))
            {
                return;
            }
            store.Notify(employee, NotificationType.UpdateWorkLocation, "Where are you working today?", null);
            foreach (var survey in Active(store).Where(s => s.SurveyId == store.Seed.WorkStatusSurveyId || s.SurveyType == (int)SurveyType.GlobalAssessment))
            {
                store.Notify(employee, survey.SurveyId == store.Seed.WorkStatusSurveyId ? NotificationType.UpdateSurveyForm : NotificationType.GlobalAssessment,
                    "Please answer the survey: " + survey.SurveyName, null, 0, 0, survey.SurveyId);
            }
        }

        static string LocationName(Store store, int workLocationId)
        {
            return store.Seed.WorkLocations.FirstOrDefault(w => w.WorkLocationId == workLocationId)?.WorkLocation;
        }

        /// <summary>
        /// Surveys marked active whose dates include today.
        /// </summary>
        static List<SeedSurvey> Active(Store store)
        {
            var today = DateTime.Now.Date;
            return store.Seed.Surveys.Where(s => s.IsActive && Store.ParseDate(s.FromDate, DateTime.MinValue) <= today && today <= Store.ParseDate(s.ToDate, DateTime.MaxValue.Date)).ToList();
        }

        /// <summary>
        /// The employee's submission of the survey: on the given day for the daily work status
        /// survey, else the latest one.
        /// </summary>
        static SurveySubmission Submitted(Store store, SeedSurvey survey, SeedEmployee employee, DateTime? day)
        {
            return store.Submissions.Where(s => s.SurveyId == survey.SurveyId && s.Employee == employee)
                .Where(s => survey.SurveyId != store.Seed.WorkStatusSurveyId || day == null || s.Date.Date == day.Value.Date)
                .OrderBy(s => s.Date).LastOrDefault();
        }

        static SurveyData Survey(Store store, SeedSurvey survey, SeedEmployee employee, SurveySubmission submission)
        {
            var data = JObject.FromObject(survey).ToObject<SurveyData>();
            data.IsSurveySubmitted = Submitted(store, survey, employee, DateTime.Now) != null;
            data.SubmittedSurveyAnswerDetails = submission == null ? new List<SubmittedSurveyAnswerDetail>() : submission.Answers.Select(a => new SubmittedSurveyAnswerDetail
            {
                QuestionId = a.QuestionId,
                AnswerId = a.AnswerId,
                Answer = survey.SurveyWiseQuestions.SelectMany(q => q.SurveyWiseQuestionAnswers).FirstOrDefault(o => o.AnswerId == a.AnswerId)?.Answers ?? a.Remarks
            }).ToList();
            return data;
        }
    }
}
