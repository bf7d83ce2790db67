/*
 * Checks ActionPermissionOperation queries against ActionPermission rows written into a
 * TempDatabase built for each test. In these calls the first int is matched against Relation rows,
 * the department against Department rows, the next int against Team rows, and the last against
 * Protection rows. The tests fix the order: a Protection row for the level must match before
 * Relation, Department or Team rows can grant anything. Relation 1 falls back to the Protection
 * row only when no other dimension rows exist. Report checks treat managers and non-managers
 * differently, and the checks without arguments need a row that allows add.
 */
using System.Threading.Tasks;
using Trigger;
using Xunit;
using Action = Trigger.Action;

namespace Tests.Trigger
{
    /// <summary>
    /// The permission checks read ActionPermission rows from a real database file.
    /// </summary>
    public class ActionPermissionOperationTests
    {
        /// <summary>
        /// Every flag defaults to false, so a row grants only the operations named in the call.
        /// </summary>
        static ActionPermission Row(Action action, Dimension dimension, int value, bool view = false, bool add = false, bool edit = false, bool delete = false) =>
            new ActionPermission { ActionId = (int)action, DimensionId = (int)dimension, DimensionValueId = value, CanView = view, CanAdd = add, CanEdit = edit, CanDelete = delete };

        /// <summary>
        /// Each call builds its own TempDatabase holding just the given rows. Callers own the
        /// result and dispose it with using.
        /// </summary>
        static async Task<TempDatabase> With(params ActionPermission[] rows)
        {
            var temp = new TempDatabase();
            await temp.Database.InsertAllAsync(rows);
            return temp;
        }

        [Fact]
        public async Task ProtectionLevelRowMustMatchFirst()
        {
            using var temp = await With(Row(Action.Comment, Dimension.Protection, 1, edit: true), Row(Action.Comment, Dimension.Relation, 3, edit: true));
            // Relation 3 has an edit row, but level 2 has no Protection row, so the check is
            // refused. At level 1 both rows match.
            Assert.False(await ActionPermissionOperation.IsEditComment(temp.Database, 3, EmployeeDepartment.Inside, 0, 2));
            Assert.True(await ActionPermissionOperation.IsEditComment(temp.Database, 3, EmployeeDepartment.Inside, 0, 1));
        }

        [Fact]
        public async Task RelationDepartmentOrTeamRowGrants()
        {
            using var temp = await With(Row(Action.SparkAnEmployee, Dimension.Protection, 1, view: true, add: true),
                Row(Action.SparkAnEmployee, Dimension.Department, (int)EmployeeDepartment.Outside, view: true),
                Row(Action.SparkAnEmployee, Dimension.Team, 7, view: true),
                Row(Action.SparkAnEmployee, Dimension.Relation, 4, add: true));
            // Relation 5 has no Relation row, but the Outside department row grants view.
            Assert.True(await ActionPermissionOperation.IsViewSpark(temp.Database, 5, EmployeeDepartment.Outside, 0, 1));
            // With department Inside, the Team 7 row grants view instead.
            Assert.True(await ActionPermissionOperation.IsViewSpark(temp.Database, 5, EmployeeDepartment.Inside, 7, 1));
            Assert.True(await ActionPermissionOperation.IsAddSpark(temp.Database, 4, EmployeeDepartment.Inside, 0, 1));
            // The Relation 4 row allows add but not view, so view is refused.
            Assert.False(await ActionPermissionOperation.IsViewSpark(temp.Database, 4, EmployeeDepartment.Inside, 0, 1));
            // Rows on dimensions 2-4 exist, so relation 1 gets no fallback.
            Assert.False(await ActionPermissionOperation.IsAddSpark(temp.Database, 1, EmployeeDepartment.Inside, 0, 1));
        }

        [Fact]
        public async Task RelationOneFallsBackWhenNoDimensionRows()
        {
            using var temp = await With(Row(Action.Comment, Dimension.Protection, 1, delete: true));
            // Only a Protection row exists, so relation 1 falls back to it and may delete, while
            // relation 2 gets nothing.
            Assert.True(await ActionPermissionOperation.IsDeleteComment(temp.Database, 1, EmployeeDepartment.Inside, 0, 1));
            Assert.False(await ActionPermissionOperation.IsDeleteComment(temp.Database, 2, EmployeeDepartment.Inside, 0, 1));
        }

        [Fact]
        public async Task ReportsTreatManagersApart()
        {
            using var temp = await With(Row(Action.DetailReporting, Dimension.Protection, 1, view: true));
            // With only the Protection row, a manager passes as relation 1 but not as relation 2,
            // while a non-manager passes as relation 2.
            Assert.True(await ActionPermissionOperation.CanViewDetailReport(temp.Database, 1, EmployeeDepartment.Inside, 0, true, 1));
            Assert.False(await ActionPermissionOperation.CanViewDetailReport(temp.Database, 2, EmployeeDepartment.Inside, 0, true, 1));
            Assert.True(await ActionPermissionOperation.CanViewDetailReport(temp.Database, 2, EmployeeDepartment.Inside, 0, false, 1));

            await temp.Database.InsertAsync(Row(Action.DetailReporting, Dimension.Relation, 4, view: true));
            // Once any Relation row exists, the non-manager with relation 2 is refused, and a
            // manager passes through the matching Relation 4 row.
            Assert.False(await ActionPermissionOperation.CanViewDetailReport(temp.Database, 2, EmployeeDepartment.Inside, 0, false, 1));
            Assert.True(await ActionPermissionOperation.CanViewDetailReport(temp.Database, 4, EmployeeDepartment.Inside, 0, true, 1));
        }

        [Fact]
        public async Task TriggerEmployeeDraftAndGroupSparkNeedAnAddRow()
        {
            // The rows allow only view, and the SparkAnEmployee row is on Team, so all three
            // checks fail.
            using var temp = await With(Row(Action.TriggerEmployee, Dimension.Protection, 3, view: true), Row(Action.SparkAnEmployee, Dimension.Team, 2, view: true));
            Assert.False(await ActionPermissionOperation.IsTriggerEmployee(temp.Database));
            Assert.False(await ActionPermissionOperation.IsEvaluationsInDraft(temp.Database));
            Assert.False(await ActionPermissionOperation.IsAddSparkForGroup(temp.Database));

            await temp.Database.InsertAllAsync(new[] { Row(Action.TriggerEmployee, Dimension.Protection, 3, add: true),
                Row(Action.EvaluationsInDraft, Dimension.Team, 2, add: true), Row(Action.SparkAnEmployee, Dimension.Role, 1, add: true) });
            // After the add rows for TriggerEmployee, EvaluationsInDraft and SparkAnEmployee go
            // in, all three checks pass.
            Assert.True(await ActionPermissionOperation.IsTriggerEmployee(temp.Database));
            Assert.True(await ActionPermissionOperation.IsEvaluationsInDraft(temp.Database));
            Assert.True(await ActionPermissionOperation.IsAddSparkForGroup(temp.Database));
        }

        [Fact]
        public async Task RoleRowFirstLimitsAddEvaluateToRelationOne()
        {
            using var temp = await With(Row(Action.TriggerEmployee, Dimension.Role, 2, add: true), Row(Action.TriggerEmployee, Dimension.Protection, 1, add: true),
                Row(Action.TriggerEmployee, Dimension.Relation, 2, add: true));
            // With a Role row present, relation 1 is granted add. Relation 2 is refused even
            // though it has its own Relation add row.
            Assert.True(await ActionPermissionOperation.IsAddEvaluate(temp.Database, 1, EmployeeDepartment.Inside, 0, 1));
            Assert.False(await ActionPermissionOperation.IsAddEvaluate(temp.Database, 2, EmployeeDepartment.Inside, 0, 1));
        }
    }
}
