// Stands in for the Trigger web API's spark (recognition) routes and the recognition wall:
// sending, editing and approving sparks, replies, wall posts, reactions and comments.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

using Newtonsoft.Json.Linq;

using Trigger;

namespace TriggerServer
{
    public static class SparkRoutes
    {
        public static void Map(WebApplication app, Store store)
        {
            app.MapGet("/api/Questionnaries/category/{companyId:int}", () => Reply.Ok(store.Seed.SparkCategories));

            app.MapGet("/api/Classification/{companyId:int}", () => Reply.Ok(store.Seed.SparkClassifications));

            app.MapGet("/api/EmployeeSpark/SparkFilters/{companyId:int}", () =>
            {
                var dimensions = EmployeeRoutes.Dimensions(store);
                Func<GroupSparkFilter, List<GroupSparkFilterData>> elements = id => dimensions.First(d => d.DimensionId == (int)id).DimensionElementList
                    .Select(e => new GroupSparkFilterData { Id = e.ElementId, Name = e.ElementName, FilterType = (int)id }).ToList();
                return Reply.Ok(new GroupSparkFilterDataResponse
                {
                    Roles = elements(GroupSparkFilter.Role),
                    Positions = elements(GroupSparkFilter.Position),
                    Departments = elements(GroupSparkFilter.Department),
                    Teams = elements(GroupSparkFilter.Team)
                });
            });

            // The people a manager may spark, narrowed to the chosen roles, positions (by name),
            // departments or teams.
            app.MapGet("/api/employees/reportToUser", (HttpContext context) =>
            {
                var viewer = store.Employee(Reply.QueryInt(context, Trigger.QueryString.ManagerId)) ?? Reply.Session(context).Employee;
                int dimension = Reply.QueryInt(context, Trigger.QueryString.DimensionId);
                var values = (Reply.Query(context, Trigger.QueryString.DimensionValues) ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(v => v.Trim()).ToList();
                var people = store.Organization(viewer).Where(e => e.Active && store.CanSpark(viewer, e)).Where(e =>
                {
                    switch ((GroupSparkFilter)dimension)
                    {
                        case GroupSparkFilter.Role:
                            return values.Contains(e.RoleId.ToString());
                        case GroupSparkFilter.Position:
                            return values.Contains(store.ItemName(store.Seed.Positions, e.PositionId));
                        case GroupSparkFilter.Department:
                            return values.Contains(e.DepartmentId.ToString());
                        case GroupSparkFilter.Team:
                            return store.Seed.Teams.Any(t => values.Contains(t.TeamId.ToString()) && t.Members.Contains(e.EmpId));
                        default:
                            return true;
                    }
                }).Select(e => new SparkTeamMember { EmpId = e.EmpId, EmployeeId = e.EmployeeId, CompanyId = store.Seed.CompanyId, FirstName = e.FirstName, LastName = e.LastName, Email = e.Email }).ToList();
                return people.Count == 0 ? Reply.NoRecord(Messages.NoMatchingTeammate) : Reply.Ok(people);
            });

            app.MapPost("/api/EmployeeSpark", async (HttpContext context) =>
            {
                var request = await Reply.Body<AddNewSparkRequestModel>(context);
                string error = Add(store, Reply.Session(context).Employee, request, out SparkData spark);
                return error != null ? Reply.NotAllowed(error) : Reply.Ok(spark, "Spark sent successfully.");
            });

            // Offline sync reports a refused spark inside the data, as isError and errorMsg.
            app.MapPost("/api/OfflineSync/Spark", async (HttpContext context) =>
            {
                var request = await Reply.Body<AddNewSparkRequestModel>(context);
                string error = Add(store, Reply.Session(context).Employee, request, out SparkData spark);
                return Reply.Ok(spark ?? new SparkData { IsOfflineSync = 1, IsError = true, ErrorMsg = error, DeviceType = request.DeviceType }, error ?? "Spark sent successfully.");
            });

            app.MapPut("/api/EmployeeSpark", async (HttpContext context) =>
            {
                var request = await Reply.Body<EditSparkRequestModel>(context);
                var spark = Own(store, context, request.SparkId);
                var classification = store.Seed.SparkClassifications.FirstOrDefault(c => c.ClassificationId == request.ClassificationId);
                var category = store.Seed.SparkCategories.FirstOrDefault(c => c.CategoryId == request.CategoryId);
                if (spark == null || category == null || string.IsNullOrWhiteSpace(request.Remarks))
                {
                    return Reply.NotAllowed();
                }
                spark.CategoryId = category.CategoryId;
                spark.Category = category.Category;
                spark.ClassificationId = classification?.ClassificationId ?? 0;
                spark.Classification = classification?.Classification;
                spark.Remarks = request.Remarks;
                spark.DocumentName = request.DocumentName ?? spark.DocumentName;
                spark.CloudFilePath = request.CloudFilePath ?? spark.CloudFilePath;
                spark.UpdatedBy = Reply.Session(context).Employee.UserId;
                return Reply.Ok(WithReplies(store, spark), "Spark updated successfully.");
            });

            app.MapDelete("/api/EmployeeSpark/{empId:int}/{sparkId:int}/{userId:int}", (HttpContext context, int sparkId) =>
            {
                var spark = Own(store, context, sparkId);
                if (spark == null)
                {
                    return Reply.NotAllowed();
                }
                spark.IsDeleted = true;
                spark.Active = false;
                return Reply.Status(200, "Spark deleted successfully.");
            });

            app.MapPut("/api/EmployeeSpark/Attachment", async (HttpContext context) =>
            {
                var request = await Reply.Body<ModelSparkDeleteAttachmentRequest>(context);
                var spark = Own(store, context, request.SparkId);
                if (spark == null)
                {
                    return Reply.NoRecord();
                }
                spark.DocumentName = null;
                spark.CloudFilePath = null;
                return Reply.Ok(WithReplies(store, spark), "Attachment deleted successfully.");
            });

            app.MapGet("/api/UnApprovedSpark", (HttpContext context) =>
            {
                var sparks = Unapproved(store, Reply.Session(context).Employee);
                return sparks.Count == 0 ? Reply.NoRecord("No spark is waiting for approval.") : Reply.Ok(sparks.Select(s =>
                {
                    var employee = store.Employee(s.EmpId);
                    return new UnapprovedSparkData
                    {
                        EmpId = s.EmpId, FirstName = employee?.FirstName, LastName = employee?.LastName, SparkId = s.SparkId, SparkBy = s.SparkBy,
                        SparkByFirstName = s.SparkByFirstName, SparkByLastName = s.SparkByLastName, Remarks = s.Remarks, ApprovalStatus = s.ApprovalStatus,
                        CreatedBy = s.CreatedBy, UpdatedBy = s.UpdatedBy
                    };
                }).ToList());
            });

            app.MapPut("/api/SmsSparkApproval", async (HttpContext context) =>
            {
                var request = await Reply.Body<UnapprovedSparkData>(context);
                var viewer = Reply.Session(context).Employee;
                var spark = Unapproved(store, viewer).FirstOrDefault(s => s.SparkId == request.SparkId);
                if (spark == null || (request.ApprovalStatus != (int)SparkApproval.Approve && request.ApprovalStatus != (int)SparkApproval.Reject))
                {
                    return Reply.NoRecord();
                }
                spark.ApprovalStatus = request.ApprovalStatus;
                spark.ApprovalBy = viewer.UserId;
                spark.ApprovalDate = Store.Iso(DateTime.UtcNow);
                spark.RejectionRemark = request.RejectionRemark;
                if (spark.ApprovalStatus == (int)SparkApproval.Approve)
                {
                    store.Notify(store.Employee(spark.EmpId), NotificationType.Spark, spark.SparkByFirstName + " " + spark.SparkByLastName + " sent you a spark.", viewer, (int)Trigger.Action.SparkAnEmployee, 0, spark.SparkId);
                    return Reply.Status(200, "Spark approved.");
                }
                return Reply.Status(200, "Spark rejected.");
            });

            // Sparks an employee received, with their replies: Empid (the caller by default),
            // SpardById (the sender's user id) and SparkListBy (1 last week, 2 last month, 3 all).
            app.MapGet("/api/EmployeeSpark/Reply", (HttpContext context) =>
            {
                int empId = Reply.QueryInt(context, Trigger.QueryString.Empid, Reply.Session(context).Employee.EmpId);
                int sparkBy = Reply.QueryInt(context, Trigger.QueryString.SpardById);
                int listBy = Reply.QueryInt(context, Trigger.QueryString.SparkListBy, (int)SparkList.History);
                var since = listBy == (int)SparkList.Weekly ? DateTime.UtcNow.AddDays(-7) : listBy == (int)SparkList.Monthly ? DateTime.UtcNow.AddMonths(-1) : DateTime.MinValue;
                var sparks = store.Sparks.Where(s => s.EmpId == empId && !s.IsDeleted && s.ApprovalStatus == (int)SparkApproval.Approve
                        && (sparkBy == 0 || s.SparkBy == sparkBy) && Store.ParseDate(s.SparkDate, DateTime.MinValue) >= since)
                    .OrderByDescending(s => s.SparkDate).Select(s => WithReplies(store, s)).ToList();
                return sparks.Count == 0 ? Reply.NoRecord("No spark found.") : Reply.Ok(sparks);
            });

            app.MapPost("/api/EmployeeSpark/Reply", async (HttpContext context) =>
            {
                var request = await Reply.Body<AddSparkReplyRequestModel>(context);
                var viewer = Reply.Session(context).Employee;
                var spark = store.Sparks.FirstOrDefault(s => s.SparkId == request.SparkId && !s.IsDeleted);
                if (spark == null || string.IsNullOrWhiteSpace(request.Reply))
                {
                    return Reply.NotAllowed();
                }
                var reply = new SparkReplyData
                {
                    Id = store.NextId(), ReplyBy = viewer.UserId, SparkId = spark.SparkId, Reply = request.Reply, ReplyDate = Store.Iso(DateTime.UtcNow),
                    ReplyByFirstName = viewer.FirstName, ReplyByLastName = viewer.LastName, ReplyByImgPath = viewer.EmpImgPath,
                    DocumentName = request.DocumentName, CloudFilePath = request.CloudFilePath
                };
                store.Replies.Add(reply);
                return Reply.Ok(reply, "Reply sent successfully.");
            });

            MapWall(app, store);
        }

        static void MapWall(WebApplication app, Store store)
        {
            app.MapGet("/api/MyWall/ReactType", () => Reply.Ok(store.Seed.ReactTypes));

            app.MapGet("/api/MyWall/Notification", (HttpContext context) =>
            {
                var since = Store.ParseDate(Reply.Query(context, Trigger.QueryString.LastNotificationTime), DateTime.MinValue);
                var viewer = Reply.Session(context).Employee;
                return Reply.Ok(Wall(store).Count(g => g.First().SparkBy != viewer.UserId && Store.ParseDate(g.First().SparkDate, DateTime.MinValue) > since));
            });

            app.MapGet("/api/MyWall/{page:int}/{size:int}", (HttpContext context, int page, int size) =>
            {
                var viewer = Reply.Session(context).Employee;
                var groups = Wall(store).Skip((Math.Max(page, 1) - 1) * size).Take(size).Select(g => new MyWallGroupData
                {
                    GroupId = g.Key,
                    SparkIds = g.Select(s => s.SparkId).ToList(),
                    MyWallDatas = g.Select(s => WallPost(store, viewer, g.Key, s, g.Count(), page, size)).ToList()
                }).ToList();
                return groups.Count == 0 ? Reply.NoRecord("No more posts.") : Reply.Ok(groups);
            });

            app.MapGet("/api/MyWall/{page:int}/{size:int}/{groupId:int}", (int page, int size, int groupId) =>
            {
                var receivers = Wall(store).Where(g => g.Key == groupId).SelectMany(g => g).Skip((Math.Max(page, 1) - 1) * size).Take(size)
                    .Select(s => store.Employee(s.EmpId)).Where(e => e != null)
                    .Select(e => new SparkReceiver(e.FirstName, e.LastName) { SparkByImgPath = e.EmpImgPath }).ToList();
                return receivers.Count == 0 ? Reply.NoRecord() : Reply.Ok(receivers);
            });

            // A person has one reaction per post or comment; reacting again replaces it. The wall
            // names a post by its spark ids only (LstSparkId), a comment also by its spark id.
            app.MapPost("/api/MyWall/React", async (HttpContext context) =>
            {
                var request = await Reply.Body<AddReactRequestModel>(context);
                var viewer = Reply.Session(context).Employee;
                int sparkId = request.SparkId != 0 ? request.SparkId : request.SparkIds?.FirstOrDefault() ?? 0;
                if (!store.SparkGroups.TryGetValue(sparkId, out int group) || !store.Seed.ReactTypes.Any(r => r.ReactTypeId == request.ReactType))
                {
                    return Reply.NoRecord();
                }
                store.Reacts.RemoveAll(r => r.GroupId == group && r.CommentId == request.CommentId && r.By == viewer);
                store.Reacts.Add(new WallReact { GroupId = group, CommentId = request.CommentId, ReactType = request.ReactType, By = viewer, Date = DateTime.UtcNow });
                return Reply.Status(200, "Reaction saved.");
            });

            app.MapDelete("/api/MyWall/React/{sparkId:int}/{commentId:int}/{empId:int}", (HttpContext context, int sparkId, int commentId) =>
            {
                var viewer = Reply.Session(context).Employee;
                int removed = store.SparkGroups.TryGetValue(sparkId, out int group) ? store.Reacts.RemoveAll(r => r.GroupId == group && r.CommentId == commentId && r.By == viewer) : 0;
                return removed == 0 ? Reply.NoRecord() : Reply.Status(200, "Reaction removed.");
            });

            app.MapGet("/api/MyWall/React/{sparkId:int}/{commentId:int}", (int sparkId, int commentId) =>
            {
                var reacts = store.SparkGroups.TryGetValue(sparkId, out int group) ? Reacts(store, group, commentId) : new List<LstReactModel>();
                return reacts.Count == 0 ? Reply.NoRecord() : Reply.Ok(reacts);
            });

            // Comments newest first, size per page, each with its replies oldest first.
            app.MapGet("/api/MyWall/Comment/{sparkId:int}/{page:int}/{size:int}", (HttpContext context, int sparkId, int page, int size) =>
            {
                var viewer = Reply.Session(context).Employee;
                if (!store.SparkGroups.TryGetValue(sparkId, out int group))
                {
                    return Reply.NoRecord();
                }
                var comments = store.Comments.Where(c => c.GroupId == group && c.ParentCommentId == 0).OrderByDescending(c => c.Date)
                    .Skip((Math.Max(page, 1) - 1) * size).Take(size).Select(c =>
                    {
                        var comment = Comment(store, viewer, c, page, size);
                        comment.LstChildComments = store.Comments.Where(r => r.ParentCommentId == c.CommentId).OrderBy(r => r.Date)
                            .Select(r => JObject.FromObject(Comment(store, viewer, r, page, size)).ToObject<LstChildComment>()).ToList();
                        return comment;
                    }).ToList();
                return comments.Count == 0 ? Reply.NoRecord("No comments.") : Reply.Ok(comments);
            });

            app.MapPost("/api/MyWall/Comment", async (HttpContext context) =>
            {
                var request = await Reply.Body<AddMyWallCommentRequestModel>(context);
                var viewer = Reply.Session(context).Employee;
                var parent = store.Comments.FirstOrDefault(c => c.CommentId == request.ParentCommentId);
                if (!store.SparkGroups.TryGetValue(request.SparkId, out int group) || string.IsNullOrWhiteSpace(request.Comment) || (request.ParentCommentId != 0 && parent == null))
                {
                    return Reply.NotAllowed();
                }
                var comment = new WallComment
                {
                    CommentId = store.NextId(), GroupId = group, ParentCommentId = parent == null ? 0 : parent.ParentCommentId == 0 ? parent.CommentId : parent.ParentCommentId,
                    Comment = request.Comment.Trim(), By = viewer, Date = DateTime.UtcNow
                };
                store.Comments.Add(comment);
                return Reply.Ok(Comment(store, viewer, comment, 1, AppConstant.CommentPageSize), "Comment added successfully.");
            });
        }

        /// <summary>
        /// A spark its author may change, or any spark for an admin.
        /// </summary>
        static SparkData Own(Store store, HttpContext context, int sparkId)
        {
            var viewer = Reply.Session(context).Employee;
            return store.Sparks.FirstOrDefault(s => s.SparkId == sparkId && !s.IsDeleted && (s.SparkBy == viewer.UserId || Store.IsAdmin(viewer)));
        }

        /// <summary>
        /// Sends one spark to each chosen employee; together they are one wall post. Returns the
        /// refusal, or null and the first spark with every recipient in EmployeeSparkDetails.
        /// </summary>
        static string Add(Store store, SeedEmployee viewer, AddNewSparkRequestModel request, out SparkData added)
        {
            added = null;
            var ids = request.EmpIds ?? (request.EmpIdList ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(id => int.TryParse(id, out int value) ? value : 0).ToList();
            var recipients = ids.Distinct().Select(store.Employee).ToList();
            var category = store.Seed.SparkCategories.FirstOrDefault(c => c.CategoryId == request.CategoryId);
            var classification = store.Seed.SparkClassifications.FirstOrDefault(c => c.ClassificationId == request.ClassificationId);
            if (recipients.Count == 0 || recipients.Any(e => e == null || !e.Active || !store.CanSpark(viewer, e)))
            {
                return "You are not allowed to spark this team member.";
            }
            if (category == null || string.IsNullOrWhiteSpace(request.Remarks))
            {
                return "Please select a category and enter remarks.";
            }
            int group = store.NextId();
            var sparks = recipients.Select(e => new SparkData
            {
                EmpId = e.EmpId, SparkId = store.NextId(), CategoryId = category.CategoryId, Category = category.Category, SparkDate = Store.Iso(DateTime.UtcNow),
                SparkBy = viewer.UserId, SparkByFirstName = viewer.FirstName, SparkByLastName = viewer.LastName, SparkByImgPath = viewer.EmpImgPath,
                Remarks = request.Remarks.Trim(), Active = true, CreatedBy = viewer.UserId, Result = 1,
                ClassificationId = classification?.ClassificationId ?? 0, Classification = classification?.Classification,
                DocumentName = request.DocumentName, CloudFilePath = request.CloudFilePath, CompanyId = store.Seed.CompanyId, EmployeeEmail = e.Email,
                ApprovalStatus = (int)SparkApproval.Approve, ApprovalBy = viewer.UserId, ApprovalDate = Store.Iso(DateTime.UtcNow),
                DeviceType = request.DeviceType, IsOfflineSync = request.IsOfflineSync,
                SparkPrivacy = request.SparkPrivacy == 0 ? (int)SparkPrivacy.Public : request.SparkPrivacy
            }).ToList();
            foreach (var spark in sparks)
            {
                store.Sparks.Add(spark);
                store.SparkGroups[spark.SparkId] = group;
                store.Notify(store.Employee(spark.EmpId), NotificationType.Spark, Store.Name(viewer) + " sent you a spark.", viewer, (int)Trigger.Action.SparkAnEmployee, request.RequestId, spark.SparkId);
            }
            foreach (var actionRequest in store.Requests.Where(r => r.Id == request.RequestId && r.ActionId == (int)Trigger.Action.SparkAnEmployee))
            {
                actionRequest.Completed = true;
            }
            added = JObject.FromObject(sparks[0]).ToObject<SparkData>();
            added.EmployeeSparkDetails = sparks.Select(s => new EmployeeSparkDetail { EmpId = s.EmpId, SparkId = s.SparkId, EmployeeEmail = s.EmployeeEmail }).ToList();
            added.EmailContent = "<html><body><p>" + WebUtility.HtmlEncode(Store.Name(viewer)) + " recognized you for " + WebUtility.HtmlEncode(category.Category)
                + ".</p><p>" + WebUtility.HtmlEncode(added.Remarks) + "</p></body></html>";
            return null;
        }

        public static SparkData WithReplies(Store store, SparkData spark)
        {
            spark.SparkReplys = store.Replies.Where(r => r.SparkId == spark.SparkId).OrderBy(r => r.ReplyDate).ToList();
            return spark;
        }

        /// <summary>
        /// SMS sparks waiting for approval by the receiver's manager (or any admin).
        /// </summary>
        public static List<SparkData> Unapproved(Store store, SeedEmployee viewer)
        {
            return store.Sparks.Where(s => s.ApprovalStatus == 0 && !s.IsDeleted && (Store.IsAdmin(viewer) || store.Employee(s.EmpId)?.ManagerId == viewer.EmpId)).ToList();
        }

        /// <summary>
        /// The wall: public, approved, undeleted sparks grouped by post, newest post first.
        /// </summary>
        static List<IGrouping<int, SparkData>> Wall(Store store)
        {
            return store.Sparks.Where(s => s.SparkPrivacy == (int)SparkPrivacy.Public && s.ApprovalStatus == (int)SparkApproval.Approve && !s.IsDeleted)
                .GroupBy(s => store.SparkGroups[s.SparkId]).OrderByDescending(g => g.First().SparkDate).ThenByDescending(g => g.Key).ToList();
        }

        static List<LstReactModel> Reacts(Store store, int group, int commentId)
        {
            var sparkIds = store.SparkGroups.Where(p => p.Value == group).Select(p => p.Key).ToList();
            return store.Reacts.Where(r => r.GroupId == group && r.CommentId == commentId).Select(r => new LstReactModel
            {
                SparkId = sparkIds.First(), CommentId = commentId, ReactType = r.ReactType, ReactedBy = r.By.EmpId, ReactDate = Store.Iso(r.Date),
                ReactImg = store.Seed.ReactTypes.FirstOrDefault(t => t.ReactTypeId == r.ReactType)?.ReactTypeImgPath,
                FirstName = r.By.FirstName, LastName = r.By.LastName, ReactByImgPath = r.By.EmpImgPath, SparkIds = sparkIds
            }).ToList();
        }

        static MyWallData WallPost(Store store, SeedEmployee viewer, int group, SparkData spark, int count, int page, int size)
        {
            var employee = store.Employee(spark.EmpId);
            var reacts = Reacts(store, group, 0);
            var comments = store.Comments.Where(c => c.GroupId == group).OrderBy(c => c.Date).ToList();
            return new MyWallData
            {
                SparkId = spark.SparkId, EmpId = spark.EmpId, ReactCount = reacts.Count, CommentCount = comments.Count,
                ParentCommentCount = comments.Count(c => c.ParentCommentId == 0), LastComment = comments.LastOrDefault()?.Comment,
                LastCommentId = comments.LastOrDefault()?.CommentId ?? 0, MyReactId = reacts.FirstOrDefault(r => r.ReactedBy == viewer.EmpId)?.ReactType ?? 0,
                SparkDate = spark.SparkDate, Remarks = spark.Remarks, SparkByImgPath = spark.SparkByImgPath, SparkByFirstName = spark.SparkByFirstName,
                SparkByLastName = spark.SparkByLastName, FirstName = employee?.FirstName, LastName = employee?.LastName, LstReactModel = reacts,
                LstCommentModel = comments.Select(c => new LstCommentModel { CommentId = c.CommentId, SparkId = spark.SparkId, CommentDate = c.Date, CommentByFirstName = c.By.FirstName, CommentByLastName = c.By.LastName }).ToList(),
                PageNumber = page, PageSize = size, GroupSpark = count > 1, GroupSparkRandomNumber = group, Count = count
            };
        }

        static MyWallcommentData Comment(Store store, SeedEmployee viewer, WallComment comment, int page, int size)
        {
            var reacts = Reacts(store, comment.GroupId, comment.CommentId);
            return new MyWallcommentData
            {
                CommentId = comment.CommentId, SparkId = reacts.Count > 0 ? reacts[0].SparkId : store.SparkGroups.First(p => p.Value == comment.GroupId).Key,
                EmpId = comment.By.EmpId, ParentCommentId = comment.ParentCommentId, SparkIds = store.SparkGroups.Where(p => p.Value == comment.GroupId).Select(p => p.Key).ToList(),
                Comment = comment.Comment, CommentBy = comment.By.EmpId, MyReactId = reacts.FirstOrDefault(r => r.ReactedBy == viewer.EmpId)?.ReactType ?? 0,
                CommentDate = Store.Iso(comment.Date), FirstName = comment.By.FirstName, LastName = comment.By.LastName, ReactCount = reacts.Count,
                LstReactModel = reacts, CreatedBy = comment.By.UserId, Result = 1, LstChildComments = new List<LstChildComment>(),
                CommentByImgPath = comment.By.EmpImgPath, PageNumber = page, PageSize = size
            };
        }
    }
}
