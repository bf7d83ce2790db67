/*
 * Decides whether the current user may add, view, edit or delete triggers, reports, comments,
 * sparks and draft evaluations, using permission rows loaded per Action from the SQLite store.
 * Most checks follow one path. First, a Protection-dimension row must grant the operation for the
 * exact protectionLevel. Then the Relation, Department and Team dimensions are each asked through
 * PermissionOperation.Instance, and a fallback decides what happens when none of them grants.
 * IsConfiguredAnyDefaultPermission drives that fallback by reporting whether any Relation,
 * Department or Team row exists for the action. PermissionCheckerModel carries one such dimension
 * query, and the Add, Delete, Edit and View permission classes each answer it by looking for a
 * matching row with their own flag set.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Trigger
{
    /// <summary>
    /// Static entry points with no fields. Callers pass the database and the target employee's
    /// relation, department, team type and protection level, and get back a single yes or no.
    /// </summary>
    public static class ActionPermissionOperation
    {
        /// <summary>
        /// True when any Protection-dimension row for TriggerEmployee has CanAdd, whatever
        /// protection level it names. It takes no target employee and ignores the other dimensions.
        /// An empty list gives false.
        /// </summary>
        public static async Task<bool> IsTriggerEmployee(DbSqliteAsync database)
        {
            var actionPermissionList = await database.GetActionPermissionListAsync(Action.TriggerEmployee);
            return actionPermissionList.Any(x => x.CanAdd && x.DimensionId == (int)Dimension.Protection);
        }
        /// <summary>
        /// Grants view only if a Protection row with CanView matches protectionLevel exactly;
        /// without one, the result is false and no dimension queries run. After that gate, a
        /// Relation, Department or Team grant keeps the result true. If none grants, the manager
        /// fallback below decides.
        /// </summary>
        public static async Task<bool> CanViewContextualReport(DbSqliteAsync database, int empRelation, EmployeeDepartment employeeDepartment, int teamType, bool isManager, int protectionLevel)
        {
            // The full list for the action, across all dimensions, is kept because the fallback
            // below inspects its non-Protection rows as well.
            var actionPermissionList = await database.GetActionPermissionListAsync(Action.ContextualReporting);
            var protectionLevelList = actionPermissionList.Where(x => x.DimensionId == (int)Dimension.Protection).ToList();
            var canViewContextualReport = protectionLevelList.Any(x => x.CanView && x.DimensionValueId == protectionLevel);
            if (canViewContextualReport)
            {
                // Each dimension is checked by its own awaited call, one after another, and all
                // three run even when an earlier one already grants.
                var canViewContextualReportByRelation =
                     await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.View,
                     new PermissionCheckerModel(database, Action.ContextualReporting, Dimension.Relation, empRelation));

                // The department enum is cast to int, so its numeric value must equal the
                // DimensionValueId stored on Department rows.
                var canViewContextualReportByDepartment =
                     await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.View,
                     new PermissionCheckerModel(database, Action.ContextualReporting, Dimension.Department, (int)employeeDepartment));

                var canViewContextualReportByTeamType =
                     await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.View,
                     new PermissionCheckerModel(database, Action.ContextualReporting, Dimension.Team, teamType));

                // Example with no dimension grant: a manager with a Direct relation and no
                // Relation, Department or Team rows gets true; the same manager with any other
                // relation gets false; a non-manager with no such rows keeps the gate's true.
                if (!(canViewContextualReportByRelation || canViewContextualReportByDepartment || canViewContextualReportByTeamType))
                {
                    if (!IsConfiguredAnyDefaultPermission(actionPermissionList) && (isManager && empRelation == (int)EmployeeRelation.Direct))
                    {
                        canViewContextualReport = true;
                    }
                    else if (isManager || IsConfiguredAnyDefaultPermission(actionPermissionList))
                    {
                        canViewContextualReport = false;
                    }
                    else
                    {
                        // Only non-managers with no Relation, Department or Team rows get here,
                        // and the flag still holds true from the protection gate.
                        return canViewContextualReport;
                    }
                }
            }

            return canViewContextualReport;
        }

        /// <summary>
        /// Same gate, dimension checks and manager fallback as CanViewContextualReport, applied to
        /// DetailReporting rows. The logic is repeated, so a change to one report check does not
        /// carry over to the others.
        /// </summary>
        public static async Task<bool> CanViewDetailReport(DbSqliteAsync database, int empRelation, EmployeeDepartment employeeDepartment, int teamType, bool isManager, int protectionLevel)
        {
            var actionPermissionList = await database.GetActionPermissionListAsync(Action.DetailReporting);
            var protectionLevelList = actionPermissionList.Where(x => x.DimensionId == (int)Dimension.Protection).ToList();
            var canViewDetailReport = protectionLevelList.Any(x=>x.CanView && x.DimensionValueId == protectionLevel);
            if(canViewDetailReport)
            {
                var canViewDetailReportByRelation =
                     await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.View,
                     new PermissionCheckerModel(database, Action.DetailReporting, Dimension.Relation, empRelation));

                var canViewDetailReportByDepartment =
                     await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.View,
                     new PermissionCheckerModel(database, Action.DetailReporting, Dimension.Department, (int)employeeDepartment));

                var canViewDetailReportByTeamType =
                     await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.View,
                     new PermissionCheckerModel(database, Action.DetailReporting, Dimension.Team, teamType));

                 // With no dimension grant, a manager is allowed only for a Direct relation when
                 // no default rows exist, while a non-manager is allowed only when no default rows
                 // exist.
                 if (!(canViewDetailReportByRelation || canViewDetailReportByDepartment || canViewDetailReportByTeamType))
                {
                    if (!IsConfiguredAnyDefaultPermission(actionPermissionList) && (isManager && empRelation == (int)EmployeeRelation.Direct))
                    {
                        canViewDetailReport = true;
                    }
                    else if (isManager || IsConfiguredAnyDefaultPermission(actionPermissionList))
                    {
                        canViewDetailReport = false;
                    }
                    else
                    {
                        return canViewDetailReport;
                    }
                }
            }
           

            return canViewDetailReport;
        }

        /// <summary>
        /// Same decision as the other report checks, over ScoreReporting rows, with the protection
        /// gate on CanView.
        /// </summary>
        public static async Task<bool> CanViewScoreReport(DbSqliteAsync database, int empRelation, EmployeeDepartment employeeDepartment, int teamType, bool isManager, int protectionLevel)
        {
            var actionPermissions = await database.GetActionPermissionListAsync(Action.ScoreReporting);
            var protectionLevelList = actionPermissions.Where(x => x.DimensionId == (int)Dimension.Protection).ToList();
            var canViewScoreReporting = protectionLevelList.Any(s=>s.CanView && s.DimensionValueId == protectionLevel);
            if(canViewScoreReporting)
            {
                var canViewScoreReportingbyRelation = await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.View,
                  new PermissionCheckerModel(database, Action.ScoreReporting, Dimension.Relation, empRelation));

                var canViewScoreReportingbyDepartment = await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.View,
                      new PermissionCheckerModel(database, Action.ScoreReporting, Dimension.Department, (int)employeeDepartment));

                var canViewScoreReportingbyTeamType = await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.View,
                      new PermissionCheckerModel(database, Action.ScoreReporting, Dimension.Team, teamType));

                // When all three dimension queries refuse, the isManager flag and the presence of
                // default rows decide, as in CanViewContextualReport.
                if (!(canViewScoreReportingbyRelation || canViewScoreReportingbyDepartment || canViewScoreReportingbyTeamType))
                {
                    if (!IsConfiguredAnyDefaultPermission(actionPermissions) && (isManager && empRelation == (int)EmployeeRelation.Direct))
                    {
                        canViewScoreReporting = true;
                    }
                    else if (isManager || IsConfiguredAnyDefaultPermission(actionPermissions))
                    {
                        canViewScoreReporting = false;
                    }
                    else
                    {
                        return canViewScoreReporting;
                    }
                }
            }
            

            return canViewScoreReporting;
        }

        /// <summary>
        /// Same decision as the other report checks, over SummeryReporting rows.
        /// </summary>
        public static async Task<bool> CanViewSummeryReport(DbSqliteAsync database, int empRelation, EmployeeDepartment employeeDepartment, int teamType, bool isManager, int protectionLevel)
        {
            var actionPermissions = await database.GetActionPermissionListAsync(Action.SummeryReporting);
            var protectionLevelList = actionPermissions.Where(x => x.DimensionId == (int)Dimension.Protection).ToList();
            var canViewSummeryReporting = protectionLevelList.Any(s=>s.CanView && s.DimensionValueId == protectionLevel);
            if(canViewSummeryReporting)
            {
                var canViewSummeryReportingbyRelation = await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.View,
                  new PermissionCheckerModel(database, Action.SummeryReporting, Dimension.Relation, empRelation));

                var canViewSummeryReportingbyDepartment = await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.View,
                     new PermissionCheckerModel(database, Action.SummeryReporting, Dimension.Department, (int)employeeDepartment));

                var canViewSummeryReportingbyTeamType = await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.View,
                     new PermissionCheckerModel(database, Action.SummeryReporting, Dimension.Team, teamType));

                if (!(canViewSummeryReportingbyRelation || canViewSummeryReportingbyDepartment || canViewSummeryReportingbyTeamType))
                {
                    if (!IsConfiguredAnyDefaultPermission(actionPermissions) && (isManager && empRelation == (int)EmployeeRelation.Direct))
                    {
                        canViewSummeryReporting = true;
                    }
                    else if (isManager || IsConfiguredAnyDefaultPermission(actionPermissions))
                    {
                        canViewSummeryReporting = false;
                    }
                    else
                    {
                        return canViewSummeryReporting;
                    }
                }
            }
            

            return canViewSummeryReporting;
        }

        /// <summary>
        /// Edit check on Comment rows, with a simpler fallback than the report checks because there
        /// is no manager flag. After the gate, with no dimension grant, the result is true only for
        /// a Direct relation when no Relation, Department or Team rows are configured. Example: the
        /// protection row allows edit, no default rows exist and empRelation is Direct, so the
        /// result is true; any other relation gives false.
        /// </summary>
        public static async Task<bool> IsEditComment(DbSqliteAsync database, int empRelation, EmployeeDepartment employeeDepartment, int teamType, int protectionLevel)
        {
            var actionPermissionList = await database.GetActionPermissionListAsync(Action.Comment);
            var protectionLevelList = actionPermissionList.Where(x => x.DimensionId == (int)Dimension.Protection).ToList();
            var canEditComment = protectionLevelList.Any(x=>x.CanEdit && x.DimensionValueId == protectionLevel);
            if(canEditComment)
            {
                var isEditCommentByRelation =
                     await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.Edit,
                     new PermissionCheckerModel(database, Action.Comment, Dimension.Relation, empRelation));

                var isEditCommentByDepartment =
                     await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.Edit,
                     new PermissionCheckerModel(database, Action.Comment, Dimension.Department, (int)employeeDepartment));

                var isEditCommentByTeamType =
                     await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.Edit,
                     new PermissionCheckerModel(database, Action.Comment, Dimension.Team, teamType));
                // The OR result replaces the gate value, so passing the protection gate alone is
                // not enough here, unlike the non-manager case in the report checks.
                canEditComment = isEditCommentByRelation || isEditCommentByDepartment || isEditCommentByTeamType;

                // Once any Relation, Department or Team row is configured for Comment, a missing
                // grant stays a refusal even for a Direct relation.
                if (!canEditComment && !IsConfiguredAnyDefaultPermission(actionPermissionList) && empRelation == (int)EmployeeRelation.Direct)
                {
                    canEditComment = true;
                }
            }
            

            return canEditComment;
        }

        /// <summary>
        /// Same flow as IsEditComment, using the CanDelete flag in the gate and
        /// ActionOperation.Delete for the dimension queries on Comment rows.
        /// </summary>
        public static async Task<bool> IsDeleteComment(DbSqliteAsync database, int empRelation, EmployeeDepartment employeeDepartment, int teamType, int protectionLevel)
        {
            var actionPermissionList = await database.GetActionPermissionListAsync(Action.Comment);
            var protectionLevelList = actionPermissionList.Where(x => x.DimensionId == (int)Dimension.Protection).ToList();
            var canDeleteComment = protectionLevelList.Any(x =>x.CanDelete && x.DimensionValueId == protectionLevel);
            if(canDeleteComment)
            {
                var isDeleteCommentByRelation =
                     await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.Delete,
                     new PermissionCheckerModel(database, Action.Comment, Dimension.Relation, empRelation));

                var isDeleteCommentByDepartment =
                     await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.Delete,
                     new PermissionCheckerModel(database, Action.Comment, Dimension.Department, (int)employeeDepartment));

                var isDeleteCommentByTeamType =
                     await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.Delete,
                     new PermissionCheckerModel(database, Action.Comment, Dimension.Team, teamType));
                // Any one of the three dimensions granting delete is enough.
                canDeleteComment = isDeleteCommentByRelation || isDeleteCommentByDepartment || isDeleteCommentByTeamType;

                if (!canDeleteComment && !IsConfiguredAnyDefaultPermission(actionPermissionList) && empRelation == (int)EmployeeRelation.Direct)
                {
                    canDeleteComment = true;
                }
            }
            

            return canDeleteComment;
        }

        /// <summary>
        /// True when any SparkAnEmployee row, on any dimension and value, has CanAdd. No protection
        /// level or employee is considered, and an empty list gives false.
        /// </summary>
        public static async Task<bool> IsAddSparkForGroup(DbSqliteAsync database)
        {
            var actionPermissionList = await database.GetActionPermissionListAsync(Action.SparkAnEmployee);
            return actionPermissionList.Any(x => x.CanAdd);
        }

        /// <summary>
        /// Same protection gate, three dimension checks and direct-relation fallback as the comment
        /// checks, using CanView on SparkAnEmployee rows.
        /// </summary>
        public static async Task<bool> IsViewSpark(DbSqliteAsync database, int empRelation, EmployeeDepartment employeeDepartment, int teamType, int protectionLevel)
        {
            var actionPermissionList = await database.GetActionPermissionListAsync(Action.SparkAnEmployee);
            var protectionLevelList = actionPermissionList.Where(x => x.DimensionId == (int)Dimension.Protection).ToList();
            var canViewSpark = protectionLevelList.Any(x => x.CanView && x.DimensionValueId == protectionLevel);
            if (canViewSpark)
            {
                var isViewSparkByRelation =
                     await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.View,
                     new PermissionCheckerModel(database, Action.SparkAnEmployee, Dimension.Relation, empRelation));

                var isViewSparkByDepartment =
                     await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.View,
                     new PermissionCheckerModel(database, Action.SparkAnEmployee, Dimension.Department, (int)employeeDepartment));

                var isViewSparkByTeamType =
                     await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.View,
                     new PermissionCheckerModel(database, Action.SparkAnEmployee, Dimension.Team, teamType));
                // The gate value is overwritten, so view then depends on a dimension grant or on
                // the fallback below.
                canViewSpark = isViewSparkByRelation || isViewSparkByDepartment || isViewSparkByTeamType;

                if (!canViewSpark && !IsConfiguredAnyDefaultPermission(actionPermissionList) && empRelation == (int)EmployeeRelation.Direct)
                {
                    canViewSpark = true;
                }
            }

             return canViewSpark;
        }

        /// <summary>
        /// Add variant of the spark checks. The gate looks for CanAdd at the given protection
        /// level, and the dimension queries use ActionOperation.Add.
        /// </summary>
        public static async Task<bool> IsAddSpark(DbSqliteAsync database, int empRelation, EmployeeDepartment employeeDepartment, int teamType, int protectionLevel)
        {
            var actionPermissionList = await database.GetActionPermissionListAsync(Action.SparkAnEmployee);
            var protectionLevelList = actionPermissionList.Where(x => x.DimensionId == (int)Dimension.Protection).ToList();
            var canAddSpark = protectionLevelList.Any(x => x.CanAdd && x.DimensionValueId == protectionLevel);
            if (canAddSpark)
            {
                var isAddSparkByRelation =
                     await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.Add,
                     new PermissionCheckerModel(database, Action.SparkAnEmployee, Dimension.Relation, empRelation));

                var isAddSparkByDepartment =
                     await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.Add,
                     new PermissionCheckerModel(database, Action.SparkAnEmployee, Dimension.Department, (int)employeeDepartment));

                var isAddSparkByTeamType =
                     await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.Add,
                     new PermissionCheckerModel(database, Action.SparkAnEmployee, Dimension.Team, teamType));
                // Example: the protection gate passes, the Relation rows lack this relation, no
                // Department row matches, and a Team row with CanAdd matches teamType, so the
                // result is true.
                canAddSpark = isAddSparkByRelation || isAddSparkByDepartment || isAddSparkByTeamType;

                if (!canAddSpark && !IsConfiguredAnyDefaultPermission(actionPermissionList) && empRelation == (int)EmployeeRelation.Direct)
                {
                    canAddSpark = true;
                }
            }

            return canAddSpark;
        }

        /// <summary>
        /// Edit variant over SparkAnEmployee rows, with the same shape as IsEditComment.
        /// </summary>
        public static async Task<bool> IsEditSpark(DbSqliteAsync database, int empRelation, EmployeeDepartment employeeDepartment, int teamType, int protectionLevel)
        {
            var actionPermissionList = await database.GetActionPermissionListAsync(Action.SparkAnEmployee);
            var protectionLevelList = actionPermissionList.Where(x => x.DimensionId == (int)Dimension.Protection).ToList();
            var canEditSpark = protectionLevelList.Any(x => x.CanEdit && x.DimensionValueId == protectionLevel);
            if(canEditSpark)
            {
                var isEditSparkByRelation =
                     await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.Edit,
                     new PermissionCheckerModel(database, Action.SparkAnEmployee, Dimension.Relation, empRelation));

                var isEditSparkByDepartment =
                     await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.Edit,
                     new PermissionCheckerModel(database, Action.SparkAnEmployee, Dimension.Department, (int)employeeDepartment));

                var isEditSparkByTeamType =
                     await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.Edit,
                     new PermissionCheckerModel(database, Action.SparkAnEmployee, Dimension.Team, teamType));
                canEditSpark = isEditSparkByRelation || isEditSparkByDepartment || isEditSparkByTeamType;

                if (!canEditSpark && !IsConfiguredAnyDefaultPermission(actionPermissionList) && empRelation == (int)EmployeeRelation.Direct)
                {
                    canEditSpark = true;
                }
            }
            

            return canEditSpark;
        }

        /// <summary>
        /// Delete variant over SparkAnEmployee rows. The gate and the dimension queries both test
        /// the delete flag.
        /// </summary>
        public static async Task<bool> IsDeleteSpark(DbSqliteAsync database, int empRelation, EmployeeDepartment employeeDepartment, int teamType, int protectionLevel)
        {
            var actionPermissionList = await database.GetActionPermissionListAsync(Action.SparkAnEmployee);
            var protectionLevelList = actionPermissionList.Where(x => x.DimensionId == (int)Dimension.Protection).ToList();
            var deleteSpark = protectionLevelList.Any(x => x.CanDelete && x.DimensionValueId == protectionLevel);
            if(deleteSpark)
            {
                var isDeleteSparkByRelation =
                     await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.Delete,
                     new PermissionCheckerModel(database, Action.SparkAnEmployee, Dimension.Relation, empRelation));

                var isDeleteSparkByDepartment =
                     await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.Delete,
                     new PermissionCheckerModel(database, Action.SparkAnEmployee, Dimension.Department, (int)employeeDepartment));

                var isDeleteSparkByTeamType =
                     await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.Delete,
                     new PermissionCheckerModel(database, Action.SparkAnEmployee, Dimension.Team, teamType));
                // If no dimension grants delete, the fallback below still allows a Direct
                // relation, but only while no default rows exist.
                deleteSpark = isDeleteSparkByRelation || isDeleteSparkByDepartment || isDeleteSparkByTeamType;

                if (!deleteSpark && !IsConfiguredAnyDefaultPermission(actionPermissionList) && empRelation == (int)EmployeeRelation.Direct)
                {
                    deleteSpark = true;
                }
            }
           

            return deleteSpark;
        }

        /// <summary>
        /// Decides whether an evaluation may be added, from TriggerEmployee rows. After the
        /// protection gate, the first row of the list picks one of two paths. If it is a Role row
        /// with CanAdd, only a Direct relation is allowed and no dimension queries run. Otherwise
        /// the Relation, Department and Team checks and the direct-relation fallback apply, as in
        /// the spark checks.
        /// </summary>
        public static async Task<bool> IsAddEvaluate(DbSqliteAsync database, int empRelation, EmployeeDepartment employeeDepartment, int teamType, int protectionLevel)
        {
            var actionPermissionList = await database.GetActionPermissionListAsync(Action.TriggerEmployee);
            var protectionLevelList = actionPermissionList.Where(x => x.DimensionId == (int)Dimension.Protection).ToList();
            var canAddEvaluate = protectionLevelList.Any(x => x.CanAdd && x.DimensionValueId == protectionLevel);
            if(canAddEvaluate)
            {
                // Reading [0] cannot fail here, because the gate passes only when the list holds a
                // matching row. Which row comes first depends on the order
                // GetActionPermissionListAsync returns, so a Role row later in the list sends the
                // check down the dimension path.
                if (actionPermissionList[0].DimensionId == (int)Dimension.Role && actionPermissionList[0].CanAdd)
                {
                    // Example: the first row is Role with CanAdd and empRelation is not Direct, so
                    // the result is false; with Direct it stays true from the gate.
                    if (empRelation != (int)EmployeeRelation.Direct)
                    {
                        canAddEvaluate = false;
                    }
                }
                else
                {
                    var isAddEvaluateByRelation =
                         await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.Add,
                         new PermissionCheckerModel(database, Action.TriggerEmployee, Dimension.Relation, empRelation));

                    var isAddEvaluateByDepartment =
                         await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.Add,
                         new PermissionCheckerModel(database, Action.TriggerEmployee, Dimension.Department, (int)employeeDepartment));

                    var isAddEvaluateByTeamType =
                         await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.Add,
                         new PermissionCheckerModel(database, Action.TriggerEmployee, Dimension.Team, teamType));
                    // On this path the gate result is discarded and replaced by the dimension
                    // grants.
                    canAddEvaluate = (isAddEvaluateByRelation || isAddEvaluateByDepartment || isAddEvaluateByTeamType);

                    // Same direct-relation fallback as the spark checks, allowed only while no
                    // Relation, Department or Team rows exist for TriggerEmployee.
                    if (!canAddEvaluate && !IsConfiguredAnyDefaultPermission(actionPermissionList) && empRelation == (int)EmployeeRelation.Direct)
                    {
                        canAddEvaluate = true;
                    }
                }
            }
            

            return canAddEvaluate;
        }

        /// <summary>
        /// Treats Relation, Department and Team rows as the configured defaults; Protection and
        /// Role rows do not count. An empty list returns false, which is what lets the
        /// direct-relation fallbacks above grant access.
        /// </summary>
        private static bool IsConfiguredAnyDefaultPermission(List<ActionPermission> actionPermissionList)
        {
            return actionPermissionList.Any(x => x.DimensionId == (int)Dimension.Relation || x.DimensionId == (int)Dimension.Department || x.DimensionId == (int)Dimension.Team);
        }

        #region Draft

        /// <summary>
        /// True when any EvaluationsInDraft row, on any dimension, has CanAdd. Like
        /// IsAddSparkForGroup, it ignores the protection level and the target employee.
        /// </summary>
        public static async Task<bool> IsEvaluationsInDraft(DbSqliteAsync database)
        {
            var actionPermissionList = await database.GetActionPermissionListAsync(Action.EvaluationsInDraft);
            return actionPermissionList.Any(x => x.CanAdd);
        }


        /// <summary>
        /// Same two-path logic as IsAddEvaluate, including its dependence on the first row's
        /// dimension, applied to EvaluationsInDraft rows.
        /// </summary>
        public static async Task<bool> IsAddEvaluationsInDraft(DbSqliteAsync database, int empRelation, EmployeeDepartment employeeDepartment, int teamType, int protectionLevel)
        {
            var actionPermissionList = await database.GetActionPermissionListAsync(Action.EvaluationsInDraft);
            var protectionLevelList = actionPermissionList.Where(x => x.DimensionId == (int)Dimension.Protection).ToList();
            var canAddEvaluate = protectionLevelList.Any(x => x.CanAdd && x.DimensionValueId == protectionLevel);
            if(canAddEvaluate)
            {
                // As in IsAddEvaluate, the passed gate means the list is non-empty before [0] is
                // read.
                if (actionPermissionList[0].DimensionId == (int)Dimension.Role && actionPermissionList[0].CanAdd)
                {
                    if (empRelation != (int)EmployeeRelation.Direct)
                    {
                        canAddEvaluate = false;
                    }
                }
                else
                {
                    var isAddEvaluateByRelation =
                         await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.Add,
                         new PermissionCheckerModel(database, Action.EvaluationsInDraft, Dimension.Relation, empRelation));

                    var isAddEvaluateByDepartment =
                         await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.Add,
                         new PermissionCheckerModel(database, Action.EvaluationsInDraft, Dimension.Department, (int)employeeDepartment));

                    var isAddEvaluateByTeamType =
                         await PermissionOperation.Instance.IsPermissionGranted(ActionOperation.Add,
                         new PermissionCheckerModel(database, Action.EvaluationsInDraft, Dimension.Team, teamType));
                    // Any one of relation, department or team granting add is enough on this path.
                    canAddEvaluate = (isAddEvaluateByRelation || isAddEvaluateByDepartment || isAddEvaluateByTeamType);

                    if (!canAddEvaluate && !IsConfiguredAnyDefaultPermission(actionPermissionList) && empRelation == (int)EmployeeRelation.Direct)
                    {
                        canAddEvaluate = true;
                    }
                }
            }
            
            return canAddEvaluate;
        }
        #endregion
    }


    /// <summary>
    /// Answers one dimension query. It loads the rows for the model's action, filtered to its
    /// dimension, and grants when one of them has the requested DimensionValueId with CanAdd set.
    /// No matching row gives false.
    /// </summary>
    public class AddPermission : IPermissionOperation
    {
        public async Task<bool> IsPermissionGranted(PermissionCheckerModel permissionCheckerModel)
        {
            var actionPermissionList = await permissionCheckerModel.Database.GetActionPermissionListAsync(permissionCheckerModel.Action, permissionCheckerModel.Dimension);
            return actionPermissionList.Any(x => x.DimensionValueId == permissionCheckerModel.DimensionValueId && x.CanAdd);
        }
    }
    /// <summary>
    /// Same lookup as AddPermission, but tests CanDelete.
    /// </summary>
    public class DeletePermission : IPermissionOperation
    {
        public async Task<bool> IsPermissionGranted(PermissionCheckerModel permissionCheckerModel)
        {
            var actionPermissionList = await permissionCheckerModel.Database.GetActionPermissionListAsync(permissionCheckerModel.Action, permissionCheckerModel.Dimension);
            return actionPermissionList.Any(x => x.DimensionValueId == permissionCheckerModel.DimensionValueId && x.CanDelete);
        }
    }
    /// <summary>
    /// Same lookup as AddPermission, but tests CanEdit.
    /// </summary>
    public class EditPermission : IPermissionOperation
    {
        public async Task<bool> IsPermissionGranted(PermissionCheckerModel permissionCheckerModel)
        {
            var actionPermissionList = await permissionCheckerModel.Database.GetActionPermissionListAsync(permissionCheckerModel.Action, permissionCheckerModel.Dimension);
            return actionPermissionList.Any(x => x.DimensionValueId == permissionCheckerModel.DimensionValueId && x.CanEdit);
        }
    }
    /// <summary>
    /// Carries one dimension query: which database to read, which action and dimension to filter
    /// by, and which value to match against DimensionValueId. The checks above build a new instance
    /// for every query and set all four members through the constructor.
    /// </summary>
    public class PermissionCheckerModel
    {
        public DbSqliteAsync Database { get; set; }
        public Action Action { get; set; }
        public Dimension Dimension { get; set; }
        /// <summary>
        /// Relation, department and team values all travel as ints, the same numbers the callers
        /// cast from their enums.
        /// </summary>
        public int DimensionValueId { get; set; }

        public PermissionCheckerModel(DbSqliteAsync database, Action action, Dimension dimension, int dimensionValueId)
        {
            Database = database;
            Action = action;
            Dimension = dimension;
            DimensionValueId = dimensionValueId;
        }
    }
    /// <summary>
    /// Same lookup as AddPermission, but tests CanView. Rows for the other dimensions of the action
    /// are not read.
    /// </summary>
    public class ViewPermission : IPermissionOperation
    {
        public async Task<bool> IsPermissionGranted(PermissionCheckerModel permissionCheckerModel)
        {
            var actionPermissionList = await permissionCheckerModel.Database.GetActionPermissionListAsync(permissionCheckerModel.Action, permissionCheckerModel.Dimension);
            return actionPermissionList.Any(x => x.DimensionValueId == permissionCheckerModel.DimensionValueId && x.CanView);
        }
    }
}
