// Stands in for the Trigger web API's database: the seed file's company, loaded at start, and what
// earlier calls stored, kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Trigger;

namespace TriggerServer
{
    /// <summary>
    /// A seed row that has only an id and a name: a role, department or position.
    /// </summary>
    public class SeedItem
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class SeedTeam
    {
        public int TeamId { get; set; }
        public string Team { get; set; }
        public int TeamType { get; set; }
        public int ManagerId { get; set; }
        public List<int> Members { get; set; }
    }

    /// <summary>
    /// An evaluation the company already has: By evaluated EmpId DaysAgo days before the server
    /// started, choosing these answer ids.
    /// </summary>
    public class SeedEvaluation
    {
        public int EmpId { get; set; }
        public int By { get; set; }
        public int DaysAgo { get; set; }
        public List<int> Answers { get; set; }
        public string Remarks { get; set; }
    }

    /// <summary>
    /// One employee with their sign-in. UserId is the user account and EmpId the employee record;
    /// the app sends the first for "by" fields and the second for "whom".
    /// </summary>
    public class SeedEmployee
    {
        public int EmpId { get; set; }
        public int UserId { get; set; }
        public string EmployeeId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public int RoleId { get; set; }
        public int DepartmentId { get; set; }
        public int PositionId { get; set; }
        public int ManagerId { get; set; }
        public int ProtectionLevel { get; set; }
        public bool Active { get; set; }
        public decimal CurrentSalary { get; set; }
        public string PhoneNumber { get; set; }
        public bool PhoneConfirmed { get; set; }
        public bool OptForSms { get; set; }
        public string WorkCity { get; set; }
        public string WorkState { get; set; }
        public string WorkZipcode { get; set; }
        public string InTime { get; set; }
        public string OutTime { get; set; }
        public string JoiningDate { get; set; }
        public string EmpImgPath { get; set; }
        public int MobileThemeMode { get; set; }
        public bool MyDashboardEnabled { get; set; }

        /// <summary>
        /// The last SMS code sent to PhoneNumber, until it is verified.
        /// </summary>
        [JsonIgnore]
        public string SmsCode { get; set; }
    }

    /// <summary>
    /// The permission rows of one role; every action in ActionIds gets the same rows.
    /// </summary>
    public class SeedPermission
    {
        public int RoleId { get; set; }
        public List<int> ActionIds { get; set; }
        public List<ActionPermission> Rows { get; set; }
    }

    /// <summary>
    /// A score band: scores from MinScore up to the next band get this rank and texts.
    /// </summary>
    public class SeedGrade
    {
        public string Rank { get; set; }
        public int MinScore { get; set; }
        public string ScoreSummary { get; set; }
        public string ManagerAction { get; set; }
        public string Remarks { get; set; }
    }

    public class SeedSurvey : SurveyData
    {
        [JsonProperty("surveyType")]
        public int SurveyType { get; set; }
    }

    public class Seed
    {
        public int KeyLifetimeSeconds { get; set; }
        public int CompanyId { get; set; }
        public string CompanyName { get; set; }
        public int AssessmentStartYear { get; set; }

        /// <summary>
        /// The survey asked once a day for the work status (the "flash" survey).
        /// </summary>
        public int WorkStatusSurveyId { get; set; }
        public string MobileBelratixTips { get; set; }

        /// <summary>
        /// The version the Play Store publishes of each package id.
        /// </summary>
        public Dictionary<string, string> StoreVersions { get; set; }
        public List<SeedItem> Roles { get; set; }
        public List<SeedItem> Departments { get; set; }
        public List<SeedItem> Positions { get; set; }
        public List<SeedTeam> Teams { get; set; }
        public List<SeedEmployee> Employees { get; set; }
        public List<SeedPermission> Permissions { get; set; }
        public List<SeedGrade> Grades { get; set; }
        public List<CategoryData> Categories { get; set; }
        public List<SparkCategoryData> SparkCategories { get; set; }
        public List<SparkClassificationData> SparkClassifications { get; set; }
        public List<SeedSurvey> Surveys { get; set; }
        public List<WorkLocationModel> WorkLocations { get; set; }
        public List<ReactTypeData> ReactTypes { get; set; }
        public List<SparkData> Sparks { get; set; }
        public List<SeedEvaluation> Evaluations { get; set; }
        public JArray Countries { get; set; }
    }

    /// <summary>
    /// A signed-in device. Key is both the access key and the refresh token.
    /// </summary>
    public class Session
    {
        public string Key { get; set; }
        public DateTime Expires { get; set; }
        public string DeviceId { get; set; }
        public SeedEmployee Employee { get; set; }
    }

    public class Evaluation
    {
        public int AssessmentId { get; set; }
        public SeedEmployee Employee { get; set; }
        public SeedEmployee By { get; set; }
        public DateTime Date { get; set; }
        public int Score { get; set; }
        public bool Draft { get; set; }
        public int RequestId { get; set; }
        public string AssessmentPeriod { get; set; }
        public Remark Remark { get; set; }
        public ScoreFeedbackModel Feedback { get; set; }
    }

    /// <summary>
    /// A wall comment or a reply to one (ParentCommentId), on every spark of one group.
    /// </summary>
    public class WallComment
    {
        public int CommentId { get; set; }
        public int GroupId { get; set; }
        public int ParentCommentId { get; set; }
        public string Comment { get; set; }
        public SeedEmployee By { get; set; }
        public DateTime Date { get; set; }
    }

    /// <summary>
    /// A reaction to a group's sparks (CommentId 0) or to one of its comments.
    /// </summary>
    public class WallReact
    {
        public int GroupId { get; set; }
        public int CommentId { get; set; }
        public int ReactType { get; set; }
        public SeedEmployee By { get; set; }
        public DateTime Date { get; set; }
    }

    /// <summary>
    /// An employee's request that a manager sparks (action 2) or evaluates (action 1) them.
    /// </summary>
    public class ActionRequest
    {
        public int Id { get; set; }
        public SeedEmployee Employee { get; set; }
        public SeedEmployee Manager { get; set; }
        public int ActionId { get; set; }
        public string Remarks { get; set; }
        public DateTime Created { get; set; }
        public bool Completed { get; set; }
    }

    public class SurveySubmission
    {
        public int SubmissionId { get; set; }
        public SeedEmployee Employee { get; set; }
        public int SurveyId { get; set; }
        public DateTime Date { get; set; }
        public List<SurveyQuestionAnswer> Answers { get; set; }
    }

    public class WorkLocationEntry
    {
        public SeedEmployee Employee { get; set; }
        public int WorkLocationId { get; set; }
        public DateTime Date { get; set; }
    }

    public class ReportEntry
    {
        public int EmpId { get; set; }
        public AnnualReportsHistory History { get; set; }
        public byte[] Document { get; set; }
    }

    public class Store
    {
        public Seed Seed { get; }
        public TimeSpan KeyLifetime { get; }
        public List<Session> Sessions { get; } = new List<Session>();
        public List<Evaluation> Evaluations { get; } = new List<Evaluation>();
        public List<SparkData> Sparks { get; }

        /// <summary>
        /// The group of each spark: one AddNewSpark call to several employees is one wall post.
        /// </summary>
        public Dictionary<int, int> SparkGroups { get; } = new Dictionary<int, int>();
        public List<WallComment> Comments { get; } = new List<WallComment>();
        public List<WallReact> Reacts { get; } = new List<WallReact>();
        public List<SparkReplyData> Replies { get; } = new List<SparkReplyData>();
        public List<ActionRequest> Requests { get; } = new List<ActionRequest>();
        public List<SurveySubmission> Submissions { get; } = new List<SurveySubmission>();
        public List<WorkLocationEntry> WorkLocations { get; } = new List<WorkLocationEntry>();
        public List<Notification> Notifications { get; } = new List<Notification>();
        public List<ReportEntry> Reports { get; } = new List<ReportEntry>();

        /// <summary>
        /// Attachments sent with their contents, by stored name ("&lt;guid&gt;$&lt;file name&gt;").
        /// </summary>
        public Dictionary<string, byte[]> Documents { get; } = new Dictionary<string, byte[]>();

        /// <summary>
        /// Mail the service would have sent: support messages and evaluation, spark and report
        /// emails, as "to: subject".
        /// </summary>
        public List<string> Outbox { get; } = new List<string>();

        int _lastId = 1000;

        public Store(Seed seed)
        {
            Seed = seed;
            KeyLifetime = TimeSpan.FromSeconds(seed.KeyLifetimeSeconds);
            Sparks = seed.Sparks ?? new List<SparkData>();
            foreach (var spark in Sparks)
            {
                SparkGroups[spark.SparkId] = spark.SparkId;
            }
        }

        public int NextId()
        {
            return ++_lastId;
        }

        public static string NewKey()
        {
            return Guid.NewGuid().ToString("N");
        }

        #region Employees

        public SeedEmployee Employee(int empId)
        {
            return Seed.Employees.FirstOrDefault(e => e.EmpId == empId);
        }

        public SeedEmployee User(int userId)
        {
            return Seed.Employees.FirstOrDefault(e => e.UserId == userId);
        }

        public static string Name(SeedEmployee employee)
        {
            return employee.FirstName + " " + employee.LastName;
        }

        public string ItemName(List<SeedItem> items, int id)
        {
            return items.FirstOrDefault(i => i.Id == id)?.Name;
        }

        public static bool IsAdmin(SeedEmployee employee)
        {
            return employee.RoleId == Role.TriggerAdmin || employee.RoleId == Role.Admin;
        }

        public bool IsManager(SeedEmployee employee)
        {
            return Seed.Employees.Any(e => e.ManagerId == employee.EmpId) || Seed.Teams.Any(t => t.ManagerId == employee.EmpId);
        }

        /// <summary>
        /// Everyone below the employee in the reporting line.
        /// </summary>
        public List<SeedEmployee> Below(SeedEmployee manager)
        {
            var below = new List<SeedEmployee>();
            foreach (var report in Seed.Employees.Where(e => e.ManagerId == manager.EmpId))
            {
                below.Add(report);
                below.AddRange(Below(report));
            }
            return below;
        }

        /// <summary>
        /// The employees a viewer works with: an admin sees the whole company, anyone else the
        /// people below them and the members of the teams they manage.
        /// </summary>
        public List<SeedEmployee> Organization(SeedEmployee viewer)
        {
            var people = IsAdmin(viewer)
                ? Seed.Employees.ToList()
                : Below(viewer).Concat(Seed.Teams.Where(t => t.ManagerId == viewer.EmpId).SelectMany(t => t.Members).Select(Employee)).ToList();
            return people.Where(e => e != null && e != viewer).Distinct().OrderBy(e => e.FirstName).ThenBy(e => e.LastName).ToList();
        }

        /// <summary>
        /// 1 direct report, 2 further down the reporting line, 3 otherwise (EmployeeRelation).
        /// </summary>
        public int Relation(SeedEmployee viewer, SeedEmployee employee)
        {
            if (employee.ManagerId == viewer.EmpId)
            {
                return (int)EmployeeRelation.Direct;
            }
            return Below(viewer).Contains(employee) ? (int)EmployeeRelation.Hierarchal : (int)EmployeeRelation.Indirect;
        }

        public int TeamType(SeedEmployee viewer, SeedEmployee employee)
        {
            var team = Seed.Teams.FirstOrDefault(t => t.ManagerId == viewer.EmpId && t.Members.Contains(employee.EmpId));
            return team?.TeamType ?? (int)Trigger.TeamType.None;
        }

        /// <summary>
        /// The managers an employee can ask for a spark or an evaluation: up the reporting line and
        /// the managers of the teams they belong to.
        /// </summary>
        public List<SeedEmployee> Managers(SeedEmployee employee)
        {
            var managers = new List<SeedEmployee>();
            for (var manager = Employee(employee.ManagerId); manager != null; manager = Employee(manager.ManagerId))
            {
                managers.Add(manager);
            }
            managers.AddRange(Seed.Teams.Where(t => t.Members.Contains(employee.EmpId)).Select(t => Employee(t.ManagerId)));
            return managers.Where(m => m != null && m.Active).Distinct().ToList();
        }

        #endregion

        #region Permissions

        /// <summary>
        /// The role's rows for one action, with the action and the dimension names filled in.
        /// </summary>
        public List<ActionPermission> PermissionRows(int roleId, Trigger.Action action)
        {
            var permission = Seed.Permissions.FirstOrDefault(p => p.RoleId == roleId);
            if (permission == null || !permission.ActionIds.Contains((int)action))
            {
                return new List<ActionPermission>();
            }
            return permission.Rows.Select(row =>
            {
                var copy = JObject.FromObject(row).ToObject<ActionPermission>();
                copy.Id = (int)action * 100 + permission.Rows.IndexOf(row) + 1;
                copy.ActionId = (int)action;
                copy.Actions = action.ToString();
                copy.DimensionType = ((Dimension)row.DimensionId).ToString();
                copy.DimensionValues = DimensionValueName(row.DimensionId, row.DimensionValueId);
                return copy;
            }).ToList();
        }

        string DimensionValueName(int dimensionId, int valueId)
        {
            switch ((Dimension)dimensionId)
            {
                case Dimension.Role:
                    return ItemName(Seed.Roles, valueId);
                case Dimension.Relation:
                    return ((EmployeeRelation)valueId).ToString();
                case Dimension.Department:
                    return ((EmployeeDepartment)valueId).ToString();
                case Dimension.Team:
                    return ((TeamType)valueId).ToString();
                default:
                    return ((Protection)valueId).ToString();
            }
        }

        public List<PermissionData> Permissions(SeedEmployee employee)
        {
            return Enum.GetValues(typeof(Trigger.Action)).Cast<Trigger.Action>()
                .Select(action => new PermissionData { ActionId = (int)action, Actions = action.ToString(), ActionPermissions = PermissionRows(employee.RoleId, action) })
                .Where(p => p.ActionPermissions.Count > 0)
                .ToList();
        }

        /// <summary>
        /// The rule ActionPermissionOperation applies on the device: a protection level row must
        /// grant, then a relation, department or team row; with none of those configured, direct
        /// reports only.
        /// </summary>
        public bool Allows(SeedEmployee viewer, Trigger.Action action, Func<ActionPermission, bool> grant, SeedEmployee employee)
        {
            var rows = PermissionRows(viewer.RoleId, action);
            if (!rows.Any(r => r.DimensionId == (int)Dimension.Protection && r.DimensionValueId == employee.ProtectionLevel && grant(r)))
            {
                return false;
            }
            int relation = Relation(viewer, employee);
            var scoped = rows.Where(r => r.DimensionId >= (int)Dimension.Relation && r.DimensionId <= (int)Dimension.Team).ToList();
            if (scoped.Count == 0)
            {
                return relation == (int)EmployeeRelation.Direct;
            }
            int department = employee.DepartmentId == viewer.DepartmentId ? (int)EmployeeDepartment.Inside : (int)EmployeeDepartment.Outside;
            return scoped.Any(r => grant(r) && r.DimensionValueId ==
                (r.DimensionId == (int)Dimension.Relation ? relation : r.DimensionId == (int)Dimension.Department ? department : TeamType(viewer, employee)));
        }

        public bool CanEvaluate(SeedEmployee viewer, SeedEmployee employee)
        {
            return Allows(viewer, Trigger.Action.TriggerEmployee, r => r.CanAdd, employee);
        }

        public bool CanSpark(SeedEmployee viewer, SeedEmployee employee)
        {
            return Allows(viewer, Trigger.Action.SparkAnEmployee, r => r.CanAdd, employee);
        }

        #endregion

        #region Scores

        public SeedGrade Grade(int score)
        {
            return Seed.Grades.OrderByDescending(g => g.MinScore).FirstOrDefault(g => score >= g.MinScore) ?? Seed.Grades.OrderBy(g => g.MinScore).First();
        }

        public string Rank(int? score)
        {
            return score == null ? null : Grade(score.Value).Rank;
        }

        /// <summary>
        /// The letter of a rank without its + or -, as the "to date" charts group them.
        /// </summary>
        public static string Letter(string rank)
        {
            return rank?.TrimEnd('+', '-');
        }

        public static int? Average(IEnumerable<Evaluation> evaluations)
        {
            var list = evaluations.ToList();
            return list.Count == 0 ? (int?)null : (int)Math.Round(list.Average(e => e.Score));
        }

        /// <summary>
        /// Submitted (not drafted) evaluations of one employee, oldest first.
        /// </summary>
        public List<Evaluation> Evaluated(SeedEmployee employee)
        {
            return Evaluations.Where(e => !e.Draft && e.Employee == employee).OrderBy(e => e.Date).ToList();
        }

        /// <summary>
        /// Year 0 is the last 12 months; any other year runs from January to December.
        /// </summary>
        public static (DateTime From, DateTime To) Period(int year)
        {
            return year <= 0 ? (DateTime.Now.AddMonths(-12), DateTime.Now.AddDays(1)) : (new DateTime(year, 1, 1), new DateTime(year + 1, 1, 1));
        }

        public static List<Evaluation> Within(IEnumerable<Evaluation> evaluations, (DateTime From, DateTime To) period)
        {
            return evaluations.Where(e => e.Date >= period.From && e.Date < period.To).ToList();
        }

        public List<string> AssessmentYears()
        {
            var years = new List<string> { AppConstant.LastTwelveMonths };
            for (int year = DateTime.Now.Year; year >= Seed.AssessmentStartYear; year--)
            {
                years.Add(year.ToString());
            }
            return years;
        }

        /// <summary>
        /// Trending value: the last three months' average against the three before them; 0 when
        /// either is missing.
        /// </summary>
        public int Trend(SeedEmployee employee)
        {
            var evaluated = Evaluated(employee);
            var recent = Average(Within(evaluated, (DateTime.Now.AddMonths(-3), DateTime.Now.AddDays(1))));
            var before = Average(Within(evaluated, (DateTime.Now.AddMonths(-6), DateTime.Now.AddMonths(-3))));
            if (recent == null || before == null)
            {
                return 0;
            }
            return (int)(recent > before ? Trending.IncreasedPerformance : recent < before ? Trending.DecreasedPerformance : Trending.SteadyPerformance);
        }

        #endregion

        #region Dates

        public static string Iso(DateTime date)
        {
            return date.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public static string Us(DateTime date)
        {
            return date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
        }

        static readonly string[] DateFormats =
        {
            "MM-dd-yyyy HH:mm:ss", "MM/dd/yyyy HH:mm:ss", "MM-dd-yyyy", "MM/dd/yyyy", "yyyy-MM-dd",
            "yyyy-MM-dd'T'HH:mm:ss", "yyyy-MM-dd HH:mm:ss"
        };

        /// <summary>
        /// Reads the date forms the app sends; anything else gives the fallback.
        /// </summary>
        public static DateTime ParseDate(string text, DateTime fallback)
        {
            return DateTime.TryParseExact(text, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date) ? date : fallback;
        }

        #endregion

        public void Notify(SeedEmployee employee, NotificationType type, string message, SeedEmployee from, int actionId = 0, int requestId = 0, int transactionId = 0)
        {
            Notifications.Add(new Notification
            {
                ID = NextId(),
                EmpId = employee.EmpId,
                Message = message,
                ManagerId = from?.EmpId ?? 0,
                Action = type.ToString(),
                IsSent = true,
                CreatedBy = from?.UserId ?? 0,
                CreatedDtStamp = DateTime.UtcNow,
                Type = (int)type,
                ActionId = actionId,
                RequestId = requestId,
                TransactionId = transactionId
            });
        }
    }
}
