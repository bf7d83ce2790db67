/*
 * Exercises DbSqliteAsync on a new TempDatabase for each test: generic insert, update, delete and
 * read, clearing a table by name, lookups by id, and filtered lists. Several writes replace by a
 * key instead of adding rows, namely InsertSparkData by SparkId, InsertYearAsync by year,
 * UpdateDepartmentAsync by department id and InsertGroupSparkTeamMember by EmpId. Some of them
 * keep local flags such as IsSelectedYear and isChecked. Dimension elements are tracked so that a
 * single one reads as selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Trigger;
using Xunit;

namespace Tests.Trigger
{
    public class DbSqliteAsyncTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own database, released
        /// by Dispose below.
        /// </summary>
        readonly TempDatabase _temp = new TempDatabase();

        DbSqliteAsync Db => _temp.Database;

        public void Dispose() => _temp.Dispose();

        [Fact]
        public async Task InsertGetUpdateDeleteAndClear()
        {
            var remark = new Remark { EmpId = 7, Performance = "Good" };
            await Db.InsertAsync(remark);
            remark.Performance = "Better";
            await Db.UpdateAsync(remark);
            // remark.Id is never set here, so the update and the read rely on InsertAsync having
            // filled it.
            Assert.Equal("Better", (await Db.GetCommentAsync(remark.Id)).Performance);

            await Db.InsertAllAsync(new List<TeamData> { new TeamData { TeamId = 1, Team = "Core" }, new TeamData { TeamId = 2, Team = "Ops" } });
            var teams = await Db.GetAllRecord<TeamData>();
            teams.ForEach(t => t.IsSelected = true);
            await Db.UpdateAllAsync(teams);
            await Db.DeleteAsync(teams[0]);
            // Deleting Core leaves only Ops, which still carries the IsSelected value written by
            // UpdateAllAsync.
            Assert.True((await Db.GetAllRecord<TeamData>()).Single().IsSelected);

            await Db.InsertAsync(new ProfileData { empId = 7, workCity = "Pune" });
            Assert.Equal("Pune", (await Db.GetProfileDataAsync(7)).workCity);
            // An empId with no row gives null instead of throwing.
            Assert.Null(await Db.GetProfileDataAsync(8));

            // ClearTable takes the table name, TeamDetail for TeamData, and leaves the profile
            // table untouched.
            await Db.ClearTable("TeamDetail");
            Assert.Empty(await Db.GetAllRecord<TeamData>());
            Assert.NotNull(await Db.GetProfileDataAsync(7));
        }

        [Fact]
        public async Task ClearingReactTypesKeepsAssessmentAnswers()
        {
            await Db.InsertAllAsync(new List<ReactTypeData> { new ReactTypeData { ReactTypeId = 1, ReactName = "Like" }, new ReactTypeData { ReactTypeId = 2, ReactName = "Love" } });
            await Db.InsertAsync(new AssessmentDetail { AssessmentId = 3, QuestionId = 4, Remarks = "ok" });
            Assert.Equal("Love", (await Db.GetReactTypeAsync(2)).ReactName);

            await Db.ClearTable("ReactTypeDetail");
            Assert.Null(await Db.GetReactTypeAsync(2));
            // Clearing ReactTypeDetail leaves AssessmentDetail rows, and clearing AssessmentDetail
            // below leaves react types.
            Assert.Contains(await Db.GetAllRecord<AssessmentDetail>(), d => d.Remarks == "ok");

            await Db.InsertAsync(new ReactTypeData { ReactTypeId = 3, ReactName = "Laugh" });
            await Db.ClearTable("AssessmentDetail");
            Assert.Empty(await Db.GetAllRecord<AssessmentDetail>());
            Assert.Equal("Laugh", (await Db.GetReactTypeAsync(3)).ReactName);
        }

        [Fact]
        public async Task QuestionsAndAnswers()
        {
            await Db.InsertAllAsync(new List<Questionnery> { new Questionnery { Id = 1, CategoryId = 5, Questions = "Quality?" }, new Questionnery { Id = 2, CategoryId = 6, Questions = "Speed?" } });
            await Db.InsertAllAsync(new List<Answer> { new Answer { Id = 10, QuestionId = 1, Answers = "Yes" }, new Answer { Id = 11, QuestionId = 1, Answers = "No" }, new Answer { Id = 12, QuestionId = 2, Answers = "Fast" } });

            Assert.Equal("Speed?", (await Db.GetQuestionAsync(2)).Questions);
            // Questions are filtered by CategoryId and answers by QuestionId. The order of answers
            // is not relied on, hence the sort.
            Assert.Equal(new[] { 1 }, (await Db.GetAllQuestionAsync(5)).Select(q => q.Id));
            Assert.Equal(new[] { 10, 11 }, (await Db.GetAllAnswersAsync(1)).Select(a => a.Id).OrderBy(i => i));

            // The Answer given has no Id, so row 11 is named by the first argument. Afterwards it
            // is the only selected answer.
            await Db.UpdateAnswerAsync(11, new Answer { QuestionId = 1, Answers = "No", IsSelected = true });
            Assert.Equal(new[] { 11 }, (await Db.GetAllRecord<Answer>()).Where(a => a.IsSelected).Select(a => a.Id));
        }

        [Fact]
        public async Task Sparks()
        {
            await Db.InsertSparkData(new SparkData { SparkId = 9, Remarks = "Thanks", CategoryId = 2, ClassificationId = 3 });
            // The same SparkId again replaces the first row, leaving one row with the later
            // remarks and sent flag.
            await Db.InsertSparkData(new SparkData { SparkId = 9, Remarks = "Thanks again", CategoryId = 2, ClassificationId = 3, IsSparkSent = 1 });
            var spark = await Db.GetSparkAsync(9);
            Assert.Equal(("Thanks again", 1), (spark.Remarks, spark.IsSparkSent));
            Assert.Single(await Db.GetAllRecord<SparkData>());

            await Db.InsertAsync(new SparkCategoryData { CategoryId = 2, Category = "Help" });
            await Db.InsertAsync(new SparkClassificationData { ClassificationId = 3, Classification = "Team", CategoryId = 2 });
            Assert.Equal("Help", (await Db.GetSparkCategory(spark.CategoryId)).Category);
            Assert.Equal("Team", (await Db.GetSparkClassification(spark.ClassificationId)).Classification);
        }

        [Fact]
        public async Task YearsAndDepartmentsKeepTheirLocalSelection()
        {
            await Db.InsertYearAsync("2023", new AssessmentYear { AssessedYear = "2023", IsSelectedYear = true });
            // The second call for 2023 does not overwrite IsSelectedYear, which stays true.
            await Db.InsertYearAsync("2023", new AssessmentYear { AssessedYear = "2023", IsSelectedYear = false });
            Assert.True((await Db.GetAssessmentYearAsync("2023")).IsSelectedYear);
            Assert.Null(await Db.GetAssessmentYearAsync("2022"));

            await Db.UpdateDepartmentAsync(4, new Department { mstDepartmentId = 4, department = "Sales", isSelected = 1, isChecked = true });
            var stored = await Db.GetDepartmentAsync(4);
            stored.isChecked = false;
            await Db.UpdateAsync(stored);
            // The second update takes the new name but keeps isChecked as cleared locally, and the
            // table still holds one row.
            await Db.UpdateDepartmentAsync(4, new Department { mstDepartmentId = 4, department = "Sales EU", isSelected = 1, isChecked = true });
            stored = await Db.GetDepartmentAsync(4);
            Assert.Equal(("Sales EU", false), (stored.department, stored.isChecked));
            Assert.Single(await Db.GetAllRecord<Department>());
        }

        [Fact]
        public async Task OneDimensionElementIsSelected()
        {
            await Db.InsertAllAsync(new List<DimensionElement> { new DimensionElement { RecordId = 1, DimensionId = 1, ElementId = 5 },
                new DimensionElement { RecordId = 2, DimensionId = 2, ElementId = 5 }, new DimensionElement { RecordId = 3, DimensionId = 2, ElementId = 6 } });
            // No element starts selected, so this gives null.
            Assert.Null(await Db.GetDimensionDataAsync());

            await Db.UpdateDimensionElementStatusAsync(2, 5);
            Assert.Equal(2, (await Db.GetDimensionDataAsync()).RecordId);
            // Selecting dimension 2, element 5 marks record 2. GetDimensionElementAsync still
            // lists every element of dimension 2.
            Assert.Equal(new[] { 2, 3 }, (await Db.GetDimensionElementAsync(2)).Select(e => e.RecordId).OrderBy(i => i));

            // Clears every selection, so nothing reads as selected again.
            await Db.UpdateAllElementStatus();
            Assert.Null(await Db.GetDimensionDataAsync());
        }

        [Fact]
        public async Task GroupSparkTeamMembersAndFilters()
        {
            var member = new SparkTeamMember { EmpId = 3, FirstName = "Mia", LastName = "Ray", IsChecked = true };
            await Db.InsertGroupSparkTeamMember(member);
            // The same EmpId inserted twice keeps one row, and the delete matches by EmpId alone.
            await Db.InsertGroupSparkTeamMember(member);
            await Db.InsertGroupSparkTeamMember(new SparkTeamMember { EmpId = 4, FirstName = "Bo" });
            await Db.DeleteGroupSparkTeamMember(new SparkTeamMember { EmpId = 4 });
            var kept = Assert.Single(await Db.GetAllRecord<GroupSparkTeamMember>());
            Assert.Equal(("Mia", "Ray"), (kept.FirstName, kept.LastName));

            // Both filters share Id 1 but differ in FilterType. Asking for type 4 returns only
            // Core.
            await Db.InsertAllAsync(new List<GroupSparkFilterData> { new GroupSparkFilterData { Id = 1, Name = "North", FilterType = 3 }, new GroupSparkFilterData { Id = 1, Name = "Core", FilterType = 4 } });
            Assert.Equal("Core", Assert.Single(await Db.GetAllGroupSparkFilterData(4)).Name);
        }
    }
}
