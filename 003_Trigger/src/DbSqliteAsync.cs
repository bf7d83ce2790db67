/*
 * Keeps the app's local data in one SQLite file through sqlite-net's SQLiteAsyncConnection. The
 * constructor creates a table for every model in TableTypes and blocks until that is done, so the
 * instance is usable once built. The generic methods pass items straight to the connection. The
 * rest query or change one model each, mostly with LINQ filters that sqlite-net turns into SQL and
 * a few with raw UPDATE statements. Single-row lookups return the first match or null, and some
 * methods read a row first to decide whether to insert or update it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using SQLite;

namespace Trigger
{
    /// <summary>
    /// The app's local store: one sqlite-net async connection on the database file, with a table
    /// for each [Table] model.
    /// </summary>
    public class DbSqliteAsync
    {
        /// <summary>
        /// Lists every model the connection manages, and ClearTable searches it by [Table] name, so
        /// a model missing here gets no table and cannot be cleared.
        /// </summary>
        static readonly Type[] TableTypes =
        {
            typeof(ActionPermission), typeof(AddNewSparkRequestModel), typeof(Answer), typeof(ModelAssessmentRequest),
            typeof(AssessmentDetail), typeof(ReactTypeData), typeof(AssessmentYear), typeof(Remark),
            typeof(ModelCountryCodeResponse), typeof(ConfigColumnData), typeof(Department), typeof(DimensionData),
            typeof(DimensionElementsModel), typeof(LstGraphTodayDirectRpt), typeof(DimensionElement), typeof(Employee),
            typeof(EmployeeData), typeof(EvaluationEmployeeData), typeof(GroupSparkFilterData), typeof(GroupSparkTeamMember),
            typeof(ManagerAction), typeof(ManagerData), typeof(MyRequestData), typeof(LstGraphTodayOrgRpt),
            typeof(ProfileData), typeof(Questionnery), typeof(ScoreCardData), typeof(ScoreSummary),
            typeof(SparkCategoryData), typeof(SparkClassificationData), typeof(SparkData), typeof(SparkReplyData),
            typeof(SparkTeamMember), typeof(TeamAssessmentYear), typeof(TeamData), typeof(TeamMemberStatusFilter),
            typeof(TrendingFilter), typeof(UnapprovedSparkData)
        };

        readonly SQLiteAsyncConnection _database;

        /// <summary>
        /// Opens (or creates) the database file and creates any missing table or column.
        /// </summary>
        public DbSqliteAsync(string dbPath)
        {
            _database = new SQLiteAsyncConnection(dbPath);
            // Wait blocks the calling thread until creation finishes, and a failure surfaces from
            // the constructor wrapped in an AggregateException.
            _database.CreateTablesAsync(CreateFlags.None, TableTypes).Wait();
        }

        #region Generic

        /// <summary>
        /// Loads the whole table into memory with no filter.
        /// </summary>
        public Task<List<T>> GetAllRecord<T>() where T : new()
        {
            return _database.Table<T>().ToListAsync();
        }

        /// <summary>
        /// Deletes every row of the table with this [Table] name.
        /// </summary>
        public async Task ClearTable(string tableName)
        {
            // First throws InvalidOperationException when no listed type has this name; the types
            // ahead of the match are read too, so each must carry [Table] for the lambda to get a
            // Name.
            var tableType = TableTypes.First(t => t.GetCustomAttribute<TableAttribute>().Name == tableName);
            // Here DeleteAllAsync takes a table mapping rather than a type argument, so the
            // mapping is fetched first for the type found.
            await _database.DeleteAllAsync(await _database.GetMappingAsync(tableType));
        }

        public Task<int> InsertAsync<T>(T item)
        {
            return _database.InsertAsync(item);
        }

        public Task<int> InsertAllAsync(IEnumerable items)
        {
            return _database.InsertAllAsync(items);
        }

        public Task<int> UpdateAsync(object item)
        {
            // UpdateAsync finds the row by the item's primary key and returns how many rows
            // changed.
            return _database.UpdateAsync(item);
        }

        public Task<int> UpdateAllAsync(IEnumerable items)
        {
            return _database.UpdateAllAsync(items);
        }

        public Task<int> DeleteAsync(object item)
        {
            return _database.DeleteAsync(item);
        }

        #endregion

        #region Permission

        public Task<List<ActionPermission>> GetActionPermissionListAsync(Action action)
        {
            // The enum is cast to int before the query, so the filter compares the stored integer
            // column with a plain value; an Action whose value is 2 matches rows with ActionId 2.
            int actionId = (int)action;
            return _database.Table<ActionPermission>().Where(x => x.ActionId == actionId).ToListAsync();
        }

        public Task<List<ActionPermission>> GetActionPermissionListAsync(Action action, Dimension dimension)
        {
            int actionId = (int)action;
            int dimensionId = (int)dimension;
            // Both values must match, so a row with the right action but another dimension is left
            // out.
            return _database.Table<ActionPermission>().Where(x => x.ActionId == actionId && x.DimensionId == dimensionId).ToListAsync();
        }

        #endregion

        #region Question and answer

        public Task<Questionnery> GetQuestionAsync(int id)
        {
            // FirstOrDefaultAsync yields null when no question has this Id.
            return _database.Table<Questionnery>().Where(x => x.Id == id).FirstOrDefaultAsync();
        }

        public Task<List<Questionnery>> GetAllQuestionAsync(int categoryId)
        {
            return _database.Table<Questionnery>().Where(x => x.CategoryId == categoryId).ToListAsync();
        }

        public Task<List<Answer>> GetAllAnswersAsync(int questionId)
        {
            return _database.Table<Answer>().Where(x => x.QuestionId == questionId).ToListAsync();
        }

        /// <summary>
        /// Writes the answer over the stored row with this id.
        /// </summary>
        public Task<int> UpdateAnswerAsync(int id, Answer answer)
        {
            // The caller's Answer object is changed in place; UpdateAsync then writes it by
            // primary key and returns the count of rows changed.
            answer.Id = id;
            return _database.UpdateAsync(answer);
        }

        #endregion

        #region Profile, comment and react

        public Task<ProfileData> GetProfileDataAsync(int empId)
        {
            return _database.Table<ProfileData>().Where(x => x.empId == empId).FirstOrDefaultAsync();
        }

        /// <summary>
        /// remarkId is the local row id of the comment.
        /// </summary>
        public Task<Remark> GetCommentAsync(int remarkId)
        {
            return _database.Table<Remark>().Where(x => x.Id == remarkId).FirstOrDefaultAsync();
        }

        public Task<ReactTypeData> GetReactTypeAsync(int reactTypeId)
        {
            return _database.Table<ReactTypeData>().Where(x => x.ReactTypeId == reactTypeId).FirstOrDefaultAsync();
        }

        #endregion

        #region Spark

        public Task<SparkData> GetSparkAsync(int sparkId)
        {
            return _database.Table<SparkData>().Where(x => x.SparkId == sparkId).FirstOrDefaultAsync();
        }

        /// <summary>
        /// The dashboard stores its sparks on every load, so a spark already stored is replaced.
        /// </summary>
        public Task<int> InsertSparkData(SparkData sparkData)
        {
            // INSERT OR REPLACE replaces any row with the same primary key in one statement, so
            // storing the same spark again does not raise a constraint error.
            return _database.InsertOrReplaceAsync(sparkData);
        }

        public Task<SparkCategoryData> GetSparkCategory(int categoryId)
        {
            return _database.Table<SparkCategoryData>().Where(x => x.CategoryId == categoryId).FirstOrDefaultAsync();
        }

        public Task<SparkClassificationData> GetSparkClassification(int classificationId)
        {
            return _database.Table<SparkClassificationData>().Where(x => x.ClassificationId == classificationId).FirstOrDefaultAsync();
        }

        #endregion

        #region Dimension element

        /// <summary>
        /// The selected element, or null when none is selected.
        /// </summary>
        public Task<DimensionElement> GetDimensionDataAsync()
        {
            // When several rows are selected only the first one is returned; calling
            // UpdateAllElementStatus before UpdateDimensionElementStatusAsync leaves only the
            // chosen element selected.
            return _database.Table<DimensionElement>().Where(x => x.IsSelected).FirstOrDefaultAsync();
        }

        public Task<List<DimensionElement>> GetDimensionElementAsync(int dimensionId)
        {
            return _database.Table<DimensionElement>().Where(x => x.DimensionId == dimensionId).ToListAsync();
        }

        public Task<int> UpdateAllElementStatus()
        {
            // Clears the selection on every row of the table; the single ? is bound to false.
            return _database.ExecuteAsync("UPDATE " + DataBaseConstant.ElementDetails.TableElementDetails +
                " SET " + DataBaseConstant.ElementDetails.IsSelected + " = ?", false);
        }

        public Task<int> UpdateDimensionElementStatusAsync(int dimensionId, int elementId)
        {
            // The three ? marks are bound in order to true, dimensionId and elementId, so (4, 17)
            // selects the row with DimensionId 4 and ElementId 17 and keeps any selection already
            // set.
            return _database.ExecuteAsync("UPDATE " + DataBaseConstant.ElementDetails.TableElementDetails +
                " SET " + DataBaseConstant.ElementDetails.IsSelected + " = ? WHERE " + DataBaseConstant.ElementDetails.DimensionId +
                " = ? AND " + DataBaseConstant.ElementDetails.ElementId + " = ?", true, dimensionId, elementId);
        }

        #endregion

        #region Year and department

        /// <summary>
        /// Stores the year only when it is not stored yet, so its local selection is kept.
        /// </summary>
        public async Task InsertYearAsync(string assessedYear, AssessmentYear assessmentYear)
        {
            // The lookup and the insert are separate awaits. The row stored is whatever
            // assessmentYear holds, so its AssessedYear must equal assessedYear for this check to
            // find it next time.
            if (await GetAssessmentYearAsync(assessedYear) == null)
            {
                await _database.InsertAsync(assessmentYear);
            }
        }

        public Task<AssessmentYear> GetAssessmentYearAsync(string assessedYear)
        {
            return _database.Table<AssessmentYear>().Where(x => x.AssessedYear == assessedYear).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Inserts a new department; a stored one takes the server's name and isSelected and keeps
        /// its local isChecked.
        /// </summary>
        public async Task UpdateDepartmentAsync(int mstDepartmentId, Department department)
        {
            // The lookup is by mstDepartmentId, and only department and isSelected are copied, so
            // isChecked and any other stored field keep their local values.
            var storedDepartment = await GetDepartmentAsync(mstDepartmentId);
            if (storedDepartment == null)
            {
                await _database.InsertAsync(department);
            }
            else
            {
                storedDepartment.department = department.department;
                storedDepartment.isSelected = department.isSelected;
                // The stored object, which was read from the table with its own key, is the one
                // updated rather than the incoming one.
                await _database.UpdateAsync(storedDepartment);
            }
        }

        public Task<Department> GetDepartmentAsync(int mstDepartmentId)
        {
            return _database.Table<Department>().Where(x => x.mstDepartmentId == mstDepartmentId).FirstOrDefaultAsync();
        }

        #endregion

        #region Group spark

        /// <summary>
        /// Keeps the member as a group spark recipient; a member already kept is replaced.
        /// </summary>
        public Task<int> InsertGroupSparkTeamMember(SparkTeamMember sparkTeamMember)
        {
            // A new GroupSparkTeamMember is built from EmpId, FirstName and LastName only; the
            // replace overwrites any row with the same primary key.
            return _database.InsertOrReplaceAsync(new GroupSparkTeamMember
            {
                EmpId = sparkTeamMember.EmpId,
                FirstName = sparkTeamMember.FirstName,
                LastName = sparkTeamMember.LastName
            });
        }

        public Task<int> DeleteGroupSparkTeamMember(SparkTeamMember sparkTeamMember)
        {
            // Deletes the GroupSparkTeamMember row whose primary key equals the member's EmpId and
            // returns 0 when none is stored.
            return _database.DeleteAsync<GroupSparkTeamMember>(sparkTeamMember.EmpId);
        }

        public Task<List<GroupSparkFilterData>> GetAllGroupSparkFilterData(int filterType)
        {
            // Returns an empty list, not null, when no row has this filter type.
            return _database.Table<GroupSparkFilterData>().Where(x => x.FilterType == filterType).ToListAsync();
        }

        #endregion
    }
}
