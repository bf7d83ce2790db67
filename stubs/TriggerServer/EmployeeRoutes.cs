// Stands in for the Trigger web API's employee and dashboard routes: employee lists, the manager,
// team, team member and own dashboards, filters, notifications, annual reports and action requests.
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
    public static class EmployeeRoutes
    {
        public static void Map(WebApplication app, Store store)
        {
            app.MapGet("/api/employees", (HttpContext context) =>
            {
                var viewer = store.Employee(Reply.QueryInt(context, Trigger.QueryString.ManagerId)) ?? Reply.Session(context).Employee;
                var filters = Filters(store);
                var people = Filter(store.Organization(viewer), Reply.Query(context, Trigger.QueryString.SearchString), Reply.Query(context, Trigger.QueryString.DepartmentList));
                int status = Reply.QueryInt(context, Trigger.QueryString.TeamMemberStatus);
                int action = Reply.QueryInt(context, Trigger.QueryString.ManagerAction);
                int summary = Reply.QueryInt(context, Trigger.QueryString.ScoreSummary);
                int trending = Reply.QueryInt(context, Trigger.QueryString.Trending);
                int dimension = Reply.QueryInt(context, Trigger.QueryString.DimensionId);
                int element = Reply.QueryInt(context, Trigger.QueryString.DimensionElementId);
                people = people.Where(e =>
                {
                    var last = store.Evaluated(e).LastOrDefault();
                    var grade = last == null ? null : store.Grade(last.Score);
                    return (status == 0 || status == (e.Active ? (int)TeamMemberStatus.Active : (int)TeamMemberStatus.Separated))
                        && (action == 0 || filters.ManagerAction.FirstOrDefault(a => a.Id == action)?.ManagerActionName == grade?.ManagerAction)
                        && (summary == 0 || filters.ScoreSummary.FirstOrDefault(s => s.Id == summary)?.ScoreSummaryName == grade?.ScoreSummary)
                        && (trending == 0 || trending == store.Trend(e))
                        && (dimension == 0 || element == 0 || InElement(store, e, dimension, element));
                }).ToList();
                return Page(store, viewer, people, Reply.QueryInt(context, Trigger.QueryString.PageNumber, 1), Reply.QueryInt(context, Trigger.QueryString.PageSize, AppConstant.PageSize), Store.Period(0));
            });

            app.MapGet("/api/employee/triggeremplist/{companyId:int}/{empId:int}", (HttpContext context, int companyId, int empId) =>
            {
                var viewer = store.Employee(empId) ?? Reply.Session(context).Employee;
                var rows = store.Organization(viewer).Where(e => e.Active && store.CanEvaluate(viewer, e)).Select(e =>
                {
                    var row = JObject.FromObject(Row(store, viewer, e, Store.Period(0)));
                    row["empStatus"] = e.Active;
                    return row.ToObject<EvaluationEmployeeData>();
                }).ToList();
                return rows.Count == 0 ? Reply.NoRecord(Messages.NoMatchingTeammate) : Reply.Ok(rows);
            });

            // /api/dashboardemployees/{year}/{company}/{emp}[/{month}][/{grade}]/{page}/{size}/{search}/{departments}
            // A manager's id lists their direct reports, 0 the viewer's whole organization; the
            // month is the chart's label ("MMM yy"), and a grade or month keeps those evaluated.
            app.MapGet("/api/dashboardemployees/{**path}", (HttpContext context) =>
            {
                var segments = Reply.Segments(context, 2);
                int extra = segments.Length - 7;
                var viewer = Reply.Session(context).Employee;
                int manager = Number(segments, 2);
                var period = Store.Period(Number(segments, 0));
                string month = extra == 2 ? segments[3] : null;
                string grade = extra >= 1 ? segments[2 + extra] : null;
                var people = Filter(store.Organization(viewer).Where(e => manager == 0 || e.ManagerId == manager).ToList(), segments[5 + extra], segments[6 + extra]).Where(e =>
                {
                    var evaluated = Store.Within(store.Evaluated(e), period);
                    if (month != null)
                    {
                        evaluated = evaluated.Where(x => x.Date.ToString("MMM yy") == month).ToList();
                    }
                    string rank = store.Rank(Store.Average(evaluated));
                    return extra == 0 || (evaluated.Count > 0 && (string.IsNullOrEmpty(grade) || grade == "0" || grade == rank || grade == Store.Letter(rank)));
                }).ToList();
                return Page(store, viewer, people, Number(segments, 3 + extra), Number(segments, 4 + extra), period);
            });

            // /api/dashboard/{company}/{emp}/{user} is one team member's dashboard;
            // /api/dashboard/{company}/{manager}/{year}/{departments} the manager dashboard.
            app.MapGet("/api/dashboard/{**path}", (HttpContext context) =>
            {
                var segments = Reply.Segments(context, 2);
                var viewer = Reply.Session(context).Employee;
                var employee = store.Employee(Number(segments, 1));
                return employee == null ? Reply.NoRecord() : Reply.Ok(new List<DashBoardData> { Dashboard(store, viewer, employee) });
            });

            app.MapPost("/api/dashboard", async (HttpContext context) =>
            {
                var request = await Reply.Body<ModelDashboard>(context);
                var manager = store.Employee(request.ManagerId) ?? Reply.Session(context).Employee;
                if (string.IsNullOrEmpty(request.DepartmentList))
                {
                    return Reply.NoRecord(Messages.SelectDepartment);
                }
                return Reply.Ok(new List<ManagerDashBoardData> { ManagerDashboard(store, manager, request.YearId, request.DepartmentList) });
            });

            // Departments marked isSelected = 1 are the ones the viewer has people in.
            app.MapGet("/api/department/{companyId:int}/{year}", (HttpContext context, int companyId) =>
            {
                var people = store.Organization(Reply.Session(context).Employee);
                return Reply.Ok(store.Seed.Departments.Select(d => new Department
                {
                    companyId = store.Seed.CompanyId,
                    departmentId = d.Id,
                    mstDepartmentId = d.Id,
                    department = d.Name,
                    isSelected = people.Any(e => e.DepartmentId == d.Id) ? 1 : 0,
                    createdBy = 1
                }).ToList());
            });

            app.MapGet("/api/assessmentyear/{companyId:int}/{empId:int}", () =>
                Reply.Ok(store.AssessmentYears().Select(y => new AssessmentYear { AssessedYear = y }).ToList()));

            app.MapGet("/api/mydashboard", (HttpContext context) => Reply.Ok(MyDashboard(store, Reply.Session(context).Employee)));

            app.MapGet("/api/CustomColumnConfig/{companyId:int}/{empId:int}", (int companyId, int empId) =>
            {
                var columns = new[]
                {
                    (ColumnName.NAME, ConfigColunmn.Name), (ColumnName.DEPARTMENT, ConfigColunmn.Department),
                    (ColumnName.LASTEVALUATIONDATE, ConfigColunmn.LastEvaluationDate), (ColumnName.RATINGCOMPLETED, ConfigColunmn.RatingCompleted),
                    (ColumnName.AVERAGESCORE, ConfigColunmn.AverageScore), (ColumnName.LASTEVALUATION, ConfigColunmn.LastEvaluation),
                    (ColumnName.TOTALSPARKS, ConfigColunmn.TotalSpark), (ColumnName.LASTSPARKDATE, ConfigColunmn.LastSparkDate),
                    (ColumnName.TRENDING, ConfigColunmn.Trending)
                };
                return Reply.Ok(columns.Select((c, i) => new ConfigColumnData
                {
                    CompanyId = companyId, EmpId = empId, ColumnId = (int)c.Item1, DisplayColumn = c.Item2, ColumnSequence = i + 1, IsSelected = true, Result = 1
                }).ToList());
            });

            app.MapGet("/api/TeamMemberFilter", () => Reply.Ok(Filters(store)));

            app.MapGet("/api/EmployeeDatewiseEvaluation/{empId:int}", (HttpContext context, int empId) =>
            {
                var employee = store.Employee(empId);
                if (employee == null)
                {
                    return Reply.NoRecord();
                }
                var from = Store.ParseDate(Reply.Query(context, Trigger.QueryString.FromDate), DateTime.MinValue);
                var to = Store.ParseDate(Reply.Query(context, Trigger.QueryString.ToDate), DateTime.MaxValue.AddDays(-1)).AddDays(1);
                return Reply.Ok(Store.Within(store.Evaluated(employee), (from, to)).Select(e => new DateWiseEvaluationScore
                {
                    EmpId = empId,
                    AssessmentDate = Store.Iso(e.Date),
                    DayScore = e.Score,
                    DayScoreRank = store.Rank(e.Score),
                    ManagerName = Store.Name(e.By)
                }).ToList());
            });

            app.MapGet("/api/notification/{empId:int}", (HttpContext context, int empId) =>
            {
                SurveyRoutes.NotifyToday(store, Reply.Session(context).Employee);
                var notifications = store.Notifications.Where(n => n.EmpId == empId).OrderByDescending(n => n.CreatedDtStamp).ToList();
                int page = Reply.QueryInt(context, Trigger.QueryString.PageNumber1, 1);
                int size = Reply.QueryInt(context, Trigger.QueryString.RowsOfPage, AppConstant.PageSize);
                notifications.ForEach(n => n.TotalRows = notifications.Count);
                var rows = notifications.Skip((page - 1) * size).Take(size).ToList();
                return rows.Count == 0 ? Reply.NoRecord("No notifications.") : Reply.Ok(rows);
            });

            app.MapPut("/api/notification/{id:int}", (HttpContext context, int id) =>
            {
                var notification = store.Notifications.FirstOrDefault(n => n.ID == id && n.EmpId == Reply.Session(context).Employee.EmpId);
                if (notification == null)
                {
                    return Reply.NoRecord();
                }
                notification.MarkAs = true;
                return Reply.Status(200, "Notification marked as read.");
            });

            MapTeamDashboard(app, store);
            MapAnnualReport(app, store);
            MapActionRequests(app, store);
        }

        static void MapTeamDashboard(WebApplication app, Store store)
        {
            app.MapGet("/api/TeamDashboard/assessmentYear/{companyId:int}", (HttpContext context, int companyId) =>
            {
                var viewer = Reply.Session(context).Employee;
                return Reply.Ok(store.AssessmentYears().Skip(1).Select(y => new TeamAssessmentYear { AssessedYear = y, CompanyId = companyId, ManagerId = viewer.EmpId }).ToList());
            });

            app.MapGet("/api/TeamDashboard/{companyId:int}/{yearId:int}", (HttpContext context, int yearId) =>
            {
                var teams = Teams(store, Reply.Session(context).Employee);
                return teams.Count == 0
                    ? Reply.NoRecord("No team found.")
                    : Reply.Ok(teams.Select(t => new TeamData { YearId = yearId, ManagerId = t.ManagerId, TeamId = t.TeamId, Team = t.Team, TeamType = t.TeamType }).ToList());
            });

            // The team's average over the year, and over the last day on which a member was evaluated.
            app.MapGet("/api/TeamDashboard/{companyId:int}/{yearId:int}/{teamId:int}", (HttpContext context, int yearId, int teamId) =>
            {
                var team = Teams(store, Reply.Session(context).Employee).FirstOrDefault(t => t.TeamId == teamId);
                if (team == null)
                {
                    return Reply.NoRecord("No team found.");
                }
                var evaluated = Store.Within(team.Members.Select(store.Employee).Where(e => e != null).SelectMany(store.Evaluated), Store.Period(yearId));
                var data = new TeamDashboardData { YearId = yearId, TeamId = teamId, TeamAvgScore = new List<TeamAvgScore>(), TeamAvgeScoreByDay = new List<TeamAvgeScoreByDay>() };
                if (evaluated.Count > 0)
                {
                    int average = Store.Average(evaluated).Value;
                    var lastDay = evaluated.Max(e => e.Date.Date);
                    int dayAverage = Store.Average(evaluated.Where(e => e.Date.Date == lastDay)).Value;
                    data.TeamAvgScore.Add(new TeamAvgScore { TeamAvgscore = average, TeamAvgscoreRank = store.Rank(average) });
                    data.TeamAvgeScoreByDay.Add(new TeamAvgeScoreByDay { AvgScoreByDay = dayAverage, AvgScoreByDayRank = store.Rank(dayAverage) });
                }
                return Reply.Ok(data);
            });
        }

        static void MapAnnualReport(WebApplication app, Store store)
        {
            app.MapGet("/api/AnnualReviewReport/ReviewYear/{empId:int}/{userId:int}", (int empId) =>
            {
                var employee = store.Employee(empId);
                if (employee == null)
                {
                    return Reply.NoRecord();
                }
                var years = store.Evaluated(employee).Select(e => e.Date.Year).Append(DateTime.Now.Year).Distinct().OrderByDescending(y => y);
                return Reply.Ok(years.Select(y => new YearData { ReviewYear = y.ToString() }).ToList());
            });

            app.MapGet("/api/AnnualReviewReport/history", (HttpContext context) =>
            {
                int empId = Reply.QueryInt(context, Trigger.QueryString.EmpId);
                var history = store.Reports.Where(r => empId == 0 || r.EmpId == empId).Select(r => r.History).OrderByDescending(h => h.CreatedDateTime).ToList();
                return history.Count == 0 ? Reply.NoRecord() : Reply.Ok(history);
            });

            app.MapGet("/api/AnnualReviewReport/{fromDate}/{toDate}/{empId:int}/{userId:int}", (string fromDate, string toDate, int empId) =>
            {
                var employee = store.Employee(empId);
                if (employee == null)
                {
                    return Reply.NoRecord();
                }
                var period = (Store.ParseDate(fromDate, DateTime.MinValue), Store.ParseDate(toDate, DateTime.Now).AddDays(1));
                var evaluated = Store.Within(store.Evaluated(employee), period);
                var manager = store.Employee(employee.ManagerId);
                int? average = Store.Average(evaluated);
                return Reply.Ok(new AnnualReportData
                {
                    EmployeeID = employee.EmployeeId,
                    EmployeeFirstName = employee.FirstName,
                    EmployeeLastName = employee.LastName,
                    EmployeePosition = store.ItemName(store.Seed.Positions, employee.PositionId),
                    ManagerFirstName = manager?.FirstName,
                    ManagerLastName = manager?.LastName,
                    Department = store.ItemName(store.Seed.Departments, employee.DepartmentId),
                    YearlyScoreRank = store.Rank(average),
                    ScoreSummary = average == null ? null : store.Grade(average.Value).ScoreSummary,
                    EmployeeRemarks = average == null ? null : store.Grade(average.Value).Remarks,
                    EvaluationDetails = evaluated.Select(e => new EvaluationDetail
                    {
                        EvaluationDate = Store.Us(e.Date), Evaluator = Store.Name(e.By), ScoreRank = store.Rank(e.Score), ScoreSummary = store.Grade(e.Score).ScoreSummary
                    }).ToList(),
                    CommentDetails = evaluated.Select(e => e.Remark).Select(r => new CommentDetail
                    {
                        CommentId = r.AssessmentId, CommentDate = Store.Us(Store.ParseDate(r.AssessmentDate, DateTime.Now)), CommentBy = r.FirstName + " " + r.LastName,
                        GeneralRemarks = r.General, IsTriggerSent = r.IsTriggerSent, ScoreSummary = r.ScoreSummary,
                        Performance = r.Performance, Attitude = r.Attitude, Maintenance = r.Maintenance,
                        PerformanceCategory = r.PerformanceCategory, AttitudeCategory = r.AttitudeCategory, MaintenanceCategory = r.MaintenanceCategory, GeneralCategory = r.GeneralCategory,
                        IsPerformanceCommentSend = r.IsPerformanceCommentSend, IsAttitudeCommentSend = r.IsAttitudeCommentSend,
                        IsMaintenanceCommentSend = r.IsMaintenanceCommentSend, IsGeneralRemarkSend = r.IsGeneralRemarkSend
                    }).ToList(),
                    SparkDetails = store.Sparks.Where(s => s.EmpId == empId && !s.IsDeleted && s.ApprovalStatus == (int)SparkApproval.Approve)
                        .Where(s => Store.ParseDate(s.SparkDate, DateTime.MinValue) >= period.Item1 && Store.ParseDate(s.SparkDate, DateTime.MinValue) < period.Item2)
                        .Select(s => new SparkDetail
                        {
                            SparkId = s.SparkId, SparkDate = s.SparkDate, SparkBy = s.SparkByFirstName + " " + s.SparkByLastName, Category = s.Category,
                            Classification = s.Classification, SparkRemarks = s.Remarks, IsSparkSent = s.IsSparkSent
                        }).ToList()
                });
            });

            app.MapPost("/api/AnnualReviewReport/Email", async (HttpContext context) =>
            {
                var request = await Reply.Body<SendAnnualReportRequest>(context);
                var employee = store.Employee(request.EmpId);
                if (employee == null)
                {
                    return Reply.NoRecord();
                }
                int id = store.NextId();
                string document = string.IsNullOrEmpty(request.DocumentName) ? "AnnualReviewReport_" + employee.EmployeeId + "_" + request.YearId?.Replace(" ", "") + "_" + id + ".pdf" : request.DocumentName;
                // The document is the report as 003 renders it (HTML: no PDF renderer here), served at its full path.
                var report = new AnnualReportData
                {
                    EmployeeFirstName = request.EmployeeFirstName, EmployeeLastName = request.EmployeeLastName, EmployeePosition = request.EmployeePosition,
                    ManagerFirstName = request.ManagerFirstName, ManagerLastName = request.ManagerLastName, Department = request.Department,
                    YearlyScoreRank = store.Seed.Grades.FirstOrDefault(g => g.ScoreSummary == request.ScoreSummary)?.Rank,
                    ScoreSummary = request.ScoreSummary, EmployeeRemarks = request.EmployeeRemarks, LeaveComment = request.Remark, SelectedYear = request.ReportDuration,
                    EvaluationDetails = request.EvaluationDetails ?? new List<EvaluationDetail>(), CommentDetails = request.CommentDetails ?? new List<CommentDetail>(),
                    SparkDetails = request.SparkDetails ?? new List<SparkDetail>(), SignatureBase64 = request.Signature
                };
                store.Reports.Add(new ReportEntry
                {
                    EmpId = employee.EmpId,
                    Document = System.Text.Encoding.UTF8.GetBytes(GenerateAnnualReport.CreateAnnualReportContentLightTheme(report, request.CompanyLogo, null)),
                    History = new AnnualReportsHistory
                    {
                        Id = id, ReportTitle = "Annual Review Report " + request.ReportDuration, EmployeeName = Store.Name(employee),
                        DocumentName = document, DocumentFullPath = context.Request.Scheme + "://" + context.Request.Host + "/reports/" + document,
                        CreatedDateTime = DateTime.Now, Remark = request.Remark, Status = request.SendMail ? 2 : 1
                    }
                });
                if (request.SendMail)
                {
                    // No email is sent here, though the reply says it was emailed: the note only
                    // goes into store.Outbox.
                    store.Outbox.Add(employee.Email + ": Annual review report " + request.ReportDuration);
                }
                return Reply.Ok(new EmailData { DocumentName = document }, request.SendMail ? "The annual report has been emailed." : "The annual report has been saved.");
            });

            app.MapGet("/reports/{file}", (string file) =>
            {
                var entry = store.Reports.FirstOrDefault(r => r.History.DocumentName == file);
                return entry == null ? Results.NotFound() : Results.Bytes(entry.Document, "text/html");
            });
        }

        static void MapActionRequests(WebApplication app, Store store)
        {
            app.MapGet("/api/Nonmanager/dashboard/managerlist/{empId:int}/{actionId:int}", (HttpContext context, int empId, int actionId) =>
            {
                var employee = store.Employee(empId) ?? Reply.Session(context).Employee;
                var managers = store.Managers(employee).Where(m => actionId == (int)Trigger.Action.SparkAnEmployee ? store.CanSpark(m, employee) : store.CanEvaluate(m, employee)).ToList();
                return managers.Count == 0
                    ? Reply.NoRecord("No manager found.")
                    : Reply.Ok(managers.Select(m => new ManagerData
                    {
                        EmpId = m.EmpId, CompanyId = store.Seed.CompanyId, FirstName = m.FirstName, LastName = m.LastName, DepartmentId = m.DepartmentId,
                        ManagerId = m.ManagerId, EmpStatus = m.Active, RoleId = m.RoleId, ActionId = actionId
                    }).ToList());
            });

            app.MapPost("/api/Nonmanager/dashboard/sendactionrequest", async (HttpContext context) =>
            {
                var request = await Reply.Body<SendActionRequestModel>(context);
                var employee = Reply.Session(context).Employee;
                var managers = (request.EmpIdList ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries)
                    .Select(id => store.Employee(int.TryParse(id, out int value) ? value : 0)).Where(m => m != null).ToList();
                if (managers.Count == 0)
                {
                    return Reply.NotAllowed("Please select a manager.");
                }
                foreach (var manager in managers)
                {
                    var actionRequest = new ActionRequest { Id = store.NextId(), Employee = employee, Manager = manager, ActionId = request.ActionId, Remarks = request.Remarks, Created = DateTime.Now };
                    store.Requests.Add(actionRequest);
                    store.Notify(manager, request.ActionId == (int)Trigger.Action.SparkAnEmployee ? NotificationType.MySpark : NotificationType.MyTrigger,
                        Store.Name(employee) + " has requested a " + ActionName(request.ActionId) + ".", employee, request.ActionId, actionRequest.Id);
                }
                return Reply.Status(200, "Your request has been sent.");
            });

            // Requests made to the signed-in manager.
            app.MapGet("/api/MyDashboard/MyRequestList", (HttpContext context) =>
            {
                var rows = store.Requests.Where(r => r.Manager == Reply.Session(context).Employee).OrderByDescending(r => r.Created).Select(r => new MyRequestData
                {
                    Id = r.Id, EmpId = r.Employee.EmpId, ActionId = r.ActionId, Action = ActionName(r.ActionId), RequestStatus = r.Completed ? 1 : 0,
                    RequestStatusName = r.Completed ? "Completed" : "Pending", FirstName = r.Employee.FirstName, LastName = r.Employee.LastName, CreatedDate = r.Created, Remarks = r.Remarks
                }).ToList();
                return rows.Count == 0 ? Reply.NoRecord() : Reply.Ok(rows);
            });

            // Requests the signed-in employee made.
            app.MapGet("/api/mydashboard/CreatedRequestList", (HttpContext context) =>
            {
                var rows = store.Requests.Where(r => r.Employee == Reply.Session(context).Employee).OrderByDescending(r => r.Created).Select(r => new CreateRequestData
                {
                    Id = r.Id, ManagerId = r.Manager.EmpId, ActionId = r.ActionId, Action = ActionName(r.ActionId), RequestStatus = r.Completed ? 1 : 0,
                    RequestStatusName = r.Completed ? "Completed" : "Pending", ManagerFirstName = r.Manager.FirstName, ManagerLastName = r.Manager.LastName,
                    Remarks = r.Remarks, CreatedDate = r.Created
                }).ToList();
                return rows.Count == 0 ? Reply.NoRecord() : Reply.Ok(rows);
            });
        }

        static string ActionName(int actionId)
        {
            return actionId == (int)Trigger.Action.SparkAnEmployee ? "Spark" : "Trigger";
        }

        static int Number(string[] segments, int index)
        {
            return int.TryParse(segments.ElementAtOrDefault(index), out int value) ? value : 0;
        }

        static List<SeedTeam> Teams(Store store, SeedEmployee viewer)
        {
            return store.Seed.Teams.Where(t => Store.IsAdmin(viewer) || t.ManagerId == viewer.EmpId).ToList();
        }

        /// <summary>
        /// Search text matches names ("all records" or empty matches all); departments is a comma
        /// list of ids (empty means all).
        /// </summary>
        static List<SeedEmployee> Filter(List<SeedEmployee> people, string search, string departments)
        {
            var ids = (departments ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(d => int.TryParse(d, out int id) ? id : -1).ToList();
            return people.Where(e =>
                (string.IsNullOrWhiteSpace(search) || search == AppConstant.DefaultSearchText || Store.Name(e).Contains(search.Trim(), StringComparison.OrdinalIgnoreCase))
                && (ids.Count == 0 || ids.Contains(e.DepartmentId))).ToList();
        }

        static bool InElement(Store store, SeedEmployee employee, int dimension, int element)
        {
            switch ((GroupSparkFilter)dimension)
            {
                case GroupSparkFilter.Role:
                    return employee.RoleId == element;
                case GroupSparkFilter.Position:
                    return employee.PositionId == element;
                case GroupSparkFilter.Department:
                    return employee.DepartmentId == element;
                default:
                    return store.Seed.Teams.Any(t => t.TeamId == element && t.Members.Contains(employee.EmpId));
            }
        }

        static IResult Page(Store store, SeedEmployee viewer, List<SeedEmployee> people, int page, int size, (DateTime From, DateTime To) period)
        {
            size = size <= 0 ? AppConstant.PageSize : size;
            var rows = people.Skip((Math.Max(page, 1) - 1) * size).Take(size).Select(e => Row(store, viewer, e, period)).ToList();
            rows.ForEach(r => { r.TotalRowCount = people.Count; r.PageNumber = page; });
            return rows.Count == 0 ? Reply.NoRecord(Messages.NoMatchingTeammate) : Reply.Ok(rows);
        }

        /// <summary>
        /// One employee as a viewer sees them: scores over the period, sparks, relation and what
        /// the viewer may do.
        /// </summary>
        public static EmployeeData Row(Store store, SeedEmployee viewer, SeedEmployee employee, (DateTime From, DateTime To) period)
        {
            var evaluated = store.Evaluated(employee);
            var inPeriod = Store.Within(evaluated, period);
            var last = evaluated.LastOrDefault();
            var mine = store.Evaluations.Where(e => e.Employee == employee && e.By == viewer).OrderBy(e => e.Date).ToList();
            var lastMine = mine.LastOrDefault(e => !e.Draft);
            var sparks = store.Sparks.Where(s => s.EmpId == employee.EmpId && !s.IsDeleted && s.ApprovalStatus == (int)SparkApproval.Approve).ToList();
            int? average = Store.Average(inPeriod);
            return new EmployeeData
            {
                EmpId = employee.EmpId,
                FirstName = employee.FirstName,
                LastName = employee.LastName,
                JobTitle = store.ItemName(store.Seed.Positions, employee.PositionId),
                EmpImgPath = employee.EmpImgPath,
                LastAssessedDate = last == null ? null : Store.Us(last.Date),
                ManagerLastAssessedDate = lastMine == null ? null : Store.Us(lastMine.Date),
                AvgTriggerScore = average ?? 0,
                AvgScoreRank = store.Rank(average),
                LastScoreRank = last == null ? null : store.Rank(last.Score),
                RatingCompleted = inPeriod.Count.ToString(),
                DepartmentId = employee.DepartmentId,
                CurrentSalary = employee.CurrentSalary,
                CompanyId = store.Seed.CompanyId,
                EmpStatus = employee.Active ? (int)TeamMemberStatus.Active : (int)TeamMemberStatus.Separated,
                RoleId = employee.RoleId,
                EmpRelation = store.Relation(viewer, employee),
                TeamType = store.TeamType(viewer, employee),
                SendSpark = store.CanSpark(viewer, employee),
                SendTrigger = store.CanEvaluate(viewer, employee),
                NoOfSpark = sparks.Count,
                LastSparkDate = sparks.Count == 0 ? null : Store.Us(sparks.Max(s => Store.ParseDate(s.SparkDate, DateTime.MinValue))),
                ProtectionLevel = employee.ProtectionLevel,
                JoiningDate = employee.JoiningDate,
                Email = employee.Email,
                IsTriggerSent = mine.Any(e => e.Draft) ? (int)IsEmailSentForSparkEvaluation.SaveDraft : lastMine?.Remark.IsTriggerSent ?? 0,
                Trending = store.Trend(employee)
            };
        }

        static FilterData Filters(Store store)
        {
            var grades = store.Seed.Grades;
            return new FilterData
            {
                ManagerAction = grades.Select(g => g.ManagerAction).Distinct().Select((a, i) => new ManagerAction { Id = i + 1, ManagerActionName = a }).ToList(),
                ScoreSummary = grades.Select(g => g.ScoreSummary).Distinct().Select((s, i) => new ScoreSummary { Id = i + 1, ScoreSummaryName = s }).ToList(),
                MemberStatus = Enum.GetValues(typeof(TeamMemberStatus)).Cast<TeamMemberStatus>().Select(s => new TeamMemberStatusFilter { Id = (int)s, MemberStatus = s.ToString() }).ToList(),
                DimensionDatas = Dimensions(store),
                TrendingFilter = Enum.GetValues(typeof(Trending)).Cast<Trending>().Select(t => new TrendingFilter { Id = (int)t, Status = t.ToString() }).ToList()
            };
        }

        /// <summary>
        /// Roles, positions, departments and teams, under the ids of GroupSparkFilter.
        /// </summary>
        public static List<DimensionData> Dimensions(Store store)
        {
            Func<GroupSparkFilter, IEnumerable<SeedItem>, DimensionData> dimension = (id, items) => new DimensionData
            {
                DimensionId = (int)id,
                DimensionName = id.ToString(),
                DimensionElementList = items.Select(i => new DimensionElement { DimensionId = (int)id, ElementId = i.Id, ElementName = i.Name }).ToList()
            };
            return new List<DimensionData>
            {
                dimension(GroupSparkFilter.Role, store.Seed.Roles),
                dimension(GroupSparkFilter.Position, store.Seed.Positions),
                dimension(GroupSparkFilter.Department, store.Seed.Departments),
                dimension(GroupSparkFilter.Team, store.Seed.Teams.Select(t => new SeedItem { Id = t.TeamId, Name = t.Team }))
            };
        }

        #region Dashboards

        /// <summary>
        /// Weekly (by week start), monthly and yearly averages of an employee's evaluations.
        /// </summary>
        static GraphCategory Graph(Store store, SeedEmployee employee)
        {
            var evaluated = store.Evaluated(employee);
            var weeks = Store.Within(evaluated, (DateTime.Now.Date.AddDays(-84), DateTime.Now.AddDays(1))).GroupBy(e => e.Date.Date.AddDays(-(((int)e.Date.DayOfWeek + 6) % 7)));
            var months = Store.Within(evaluated, Store.Period(0)).GroupBy(e => new DateTime(e.Date.Year, e.Date.Month, 1));
            return new GraphCategory
            {
                LstWeekly = weeks.Select(w => new LstWeekly { EmpId = employee.EmpId, WeekNo = w.Key.ToString("MM/dd"), WeekScore = Store.Average(w).Value, WeekScoreRank = store.Rank(Store.Average(w)) }).ToList(),
                LstMonthly = months.Select(m => new LstMonthly { EmpId = employee.EmpId, MonthNo = m.Key.ToString("MMM yy"), MonthScore = Store.Average(m).Value, MonthScoreRank = store.Rank(Store.Average(m)) }).ToList(),
                LstYearly = evaluated.GroupBy(e => e.Date.Year).Select(y => new LstYearly { EmpId = employee.EmpId, YearNo = y.Key.ToString(), YearScore = Store.Average(y).Value, YearScoreRank = store.Rank(Store.Average(y)) }).ToList()
            };
        }

        /// <summary>
        /// XAxis 1 is the evaluation status over the last six months, XAxis 2 the trend.
        /// </summary>
        public static List<EvaluationStatusWidgetModel> Widgets(Store store, SeedEmployee employee)
        {
            var widgets = new List<EvaluationStatusWidgetModel>();
            var recent = Store.Within(store.Evaluated(employee), (DateTime.Now.AddMonths(-6), DateTime.Now.AddDays(1)));
            if (recent.Count == 0)
            {
                return widgets;
            }
            var grade = store.Grade(Store.Average(recent).Value);
            string date = Store.Iso(recent.Last().Date);
            widgets.Add(new EvaluationStatusWidgetModel
            {
                EmpId = employee.EmpId, XAxis = 1, QualDesc = grade.ScoreSummary, Status = recent.Count + " evaluation(s) in the last 6 months",
                StatusDate = date, EmpContextualHelp = grade.Remarks, ManagerContextualHelp = grade.ManagerAction, BotSuggestion = grade.ManagerAction
            });
            int trend = store.Trend(employee);
            if (trend != 0)
            {
                widgets.Add(new EvaluationStatusWidgetModel
                {
                    EmpId = employee.EmpId, XAxis = 2, QualDesc = ((Trending)trend).ToString(), Status = ((Trending)trend).ToString(), StatusDate = date,
                    EmpContextualHelp = grade.Remarks, ManagerContextualHelp = grade.ManagerAction, BotSuggestion = grade.ManagerAction
                });
            }
            return widgets;
        }

        /// <summary>
        /// An employee's evaluation comments, newest first, as the viewer sees them.
        /// </summary>
        public static List<Remark> Remarks(Store store, SeedEmployee viewer, SeedEmployee employee)
        {
            return store.Evaluated(employee).AsEnumerable().Reverse().Select(e =>
            {
                var remark = JObject.FromObject(e.Remark).ToObject<Remark>();
                remark.EmpRelation = store.Relation(viewer, employee);
                remark.TeamType = store.TeamType(viewer, employee);
                remark.SendSpark = store.CanSpark(viewer, employee);
                return remark;
            }).ToList();
        }

        static DashBoardData Dashboard(Store store, SeedEmployee viewer, SeedEmployee employee)
        {
            var evaluated = store.Evaluated(employee);
            var last = evaluated.LastOrDefault();
            var grade = last == null ? null : store.Grade(last.Score);
            var thisYear = Store.Within(evaluated, Store.Period(DateTime.Now.Year));
            var lastYear = Store.Within(evaluated, Store.Period(DateTime.Now.Year - 1));
            return new DashBoardData
            {
                LastScoreRank = grade?.Rank,
                LastAssessedDate = last == null ? null : Store.Us(last.Date),
                NoOfRatings = thisYear.Count,
                LyrNoOfRatings = lastYear.Count,
                CurrentYrAvgScoreRank = store.Rank(Store.Average(thisYear)),
                LyrAvgScoreRank = store.Rank(Store.Average(lastYear)),
                LastGeneralScoreRank = store.Rank(Store.Average(thisYear)),
                LastScoreSummary = grade?.ScoreSummary,
                LastManagerAction = grade?.ManagerAction,
                LastScoreRemarks = grade?.Remarks,
                ManagerBOTSuggestion = grade?.ManagerAction,
                Remarks = Remarks(store, viewer, employee),
                GraphCategories = new List<GraphCategory> { Graph(store, employee) },
                EvaluationStatusWidgetModel = Widgets(store, employee)
            };
        }

        static MyDashboardDataList MyDashboard(Store store, SeedEmployee employee)
        {
            var evaluated = store.Evaluated(employee);
            var last = evaluated.LastOrDefault();
            var grade = last == null ? null : store.Grade(last.Score);
            int? thisYear = Store.Average(Store.Within(evaluated, Store.Period(DateTime.Now.Year)));
            int? lastYear = Store.Average(Store.Within(evaluated, Store.Period(DateTime.Now.Year - 1)));
            Func<Trigger.Action, bool> canView = action => store.PermissionRows(employee.RoleId, action).Any(r => r.CanView);
            bool hasManager = store.Managers(employee).Count > 0;
            return new MyDashboardDataList
            {
                EmpId = employee.EmpId,
                DefaultUserPermission = new DefaultUserPermission
                {
                    CanViewSummary = canView(Trigger.Action.SummeryReporting),
                    CanViewDetail = canView(Trigger.Action.DetailReporting),
                    CanViewContextual = canView(Trigger.Action.ContextualReporting),
                    CanViewScore = canView(Trigger.Action.ScoreReporting),
                    RequestForSpark = hasManager,
                    RequestForTrigger = hasManager
                },
                EmployeeSparkModels = store.Sparks.Where(s => s.EmpId == employee.EmpId && !s.IsDeleted && s.ApprovalStatus == (int)SparkApproval.Approve)
                    .OrderByDescending(s => s.SparkDate).Select(s => SparkRoutes.WithReplies(store, s)).ToList(),
                EmployeeDashboardModel = new MyDashBoardData
                {
                    empId = employee.EmpId,
                    empName = Store.Name(employee),
                    noOfRatings = Store.Within(evaluated, Store.Period(DateTime.Now.Year)).Count,
                    lyrNoOfRatings = Store.Within(evaluated, Store.Period(DateTime.Now.Year - 1)).Count,
                    lastScoreRank = grade?.Rank,
                    lastScore = last?.Score ?? 0,
                    currentYrAvgScoreRank = store.Rank(thisYear),
                    currentYrAvgScore = thisYear ?? 0,
                    lyrAvgScoreRank = store.Rank(lastYear),
                    lyrAvgScore = lastYear ?? 0,
                    lastScoreRemarks = grade?.Remarks,
                    lastManagerAction = grade?.ManagerAction,
                    lastScoreSummary = grade?.ScoreSummary,
                    lastGeneralScoreRank = store.Rank(thisYear),
                    lastEmployeeRemarks = last?.Remark.General,
                    graphCategories = Graph(store, employee),
                    remarks = Remarks(store, employee, employee),
                    lastAssessedDate = last == null ? null : Store.Us(last.Date),
                    managerBOTSuggestion = grade?.ManagerAction,
                    empBOTSuggestion = grade?.Remarks
                },
                EvaluationStatusWidgetModel = Widgets(store, employee)
            };
        }

        /// <summary>
        /// Counts and averages of the manager's direct reports and organization in the chosen
        /// departments, per month of the period and to date.
        /// </summary>
        static ManagerDashBoardData ManagerDashboard(Store store, SeedEmployee manager, int year, string departments)
        {
            var period = Store.Period(year);
            var organization = Filter(store.Organization(manager), null, departments);
            var direct = organization.Where(e => e.ManagerId == manager.EmpId).ToList();
            var months = Enumerable.Range(0, 12).Select(i => year <= 0 ? new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(i - 11) : new DateTime(year, i + 1, 1)).ToList();
            int? directAverage = Store.Average(direct.SelectMany(e => Store.Within(store.Evaluated(e), period)));
            int? orgAverage = Store.Average(organization.SelectMany(e => Store.Within(store.Evaluated(e), period)));
            return new ManagerDashBoardData
            {
                DirectRptCnt = direct.Count,
                directRptAvgScore = directAverage ?? 0,
                directRptAvgScoreRank = store.Rank(directAverage),
                orgRptCnt = organization.Count,
                orgRptAvgScore = orgAverage ?? 0,
                orgRptAvgScoreRank = store.Rank(orgAverage),
                lstGraphDirectRptPct = MonthGrades(store, direct, months).Select(g => new LstGraphDirectRptPct { directMonYrId = g.Id, directMonYr = g.Month, directScoreRank = g.Rank, directRptEmpCnt = g.Count, directRptEmpPct = g.Percent }).ToList(),
                lstGraphDirectRptRank = months.Select(m => MonthAverage(store, direct, m)).Select(a => new LstGraphDirectRptRank { directAvgMonYrId = a.Id, directAvgMonYr = a.Month, directRptAvgScore = a.Score ?? 0, directAvgScoreRank = store.Rank(a.Score) }).ToList(),
                lstGraphOrgRptPct = MonthGrades(store, organization, months).Select(g => new LstGraphOrgRptPct { orgMonYrId = g.Id, orgMonYr = g.Month, orgScoreRank = g.Rank, orgRptEmpCnt = g.Count, orgRptEmpPct = g.Percent }).ToList(),
                lstGraphOrgRptRank = months.Select(m => MonthAverage(store, organization, m)).Select(a => new LstGraphOrgRptRank { orgAvgMonYrId = a.Id, orgAvgMonYr = a.Month, orgRptAvgScore = a.Score ?? 0, orgAvgScoreRank = store.Rank(a.Score) }).ToList(),
                lstGraphTodayDirectRpt = ToDate(store, direct, period).Select(g => new LstGraphTodayDirectRpt { TodayDirectRptRank = g.Key, TodayDirectRptCnt = g.Value }).ToList(),
                lstGraphTodayOrgRpt = ToDate(store, organization, period).Select(g => new LstGraphTodayOrgRpt { TodayOrgRptRank = g.Key, TodayOrgRptCnt = g.Value }).ToList(),
                UnApprovedSparkCount = SparkRoutes.Unapproved(store, manager).Count,
                TeamListCount = Teams(store, manager).Count,
                MobileBelratixTips = store.Seed.MobileBelratixTips
            };
        }

        static (int Id, string Month, int? Score) MonthAverage(Store store, List<SeedEmployee> people, DateTime month)
        {
            var evaluated = people.SelectMany(e => Store.Within(store.Evaluated(e), (month, month.AddMonths(1))));
            return (int.Parse(month.ToString("yyyyMM")), month.ToString("MMM yy"), Store.Average(evaluated));
        }

        /// <summary>
        /// Per month, how many of the people evaluated that month averaged each grade letter.
        /// </summary>
        static IEnumerable<(int Id, string Month, string Rank, int Count, int Percent)> MonthGrades(Store store, List<SeedEmployee> people, List<DateTime> months)
        {
            foreach (var month in months)
            {
                var letters = people.Select(e => Store.Average(Store.Within(store.Evaluated(e), (month, month.AddMonths(1)))))
                    .Where(a => a != null).Select(a => Store.Letter(store.Rank(a))).ToList();
                foreach (var group in letters.GroupBy(l => l))
                {
                    yield return (int.Parse(month.ToString("yyyyMM")), month.ToString("MMM yy"), group.Key, group.Count(), group.Count() * 100 / letters.Count);
                }
            }
        }

        static Dictionary<string, int> ToDate(Store store, List<SeedEmployee> people, (DateTime From, DateTime To) period)
        {
            return people.Select(e => Store.Average(Store.Within(store.Evaluated(e), period))).Where(a => a != null)
                .GroupBy(a => Store.Letter(store.Rank(a))).ToDictionary(g => g.Key, g => g.Count());
        }

        #endregion
    }
}
