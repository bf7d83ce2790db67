// Stands in for the Trigger web API's account routes (sign-in, tokens, password, profile and
// settings), for the public country list the profile screen reads and for the Play Store's app page.
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

using Newtonsoft.Json;

using Trigger;

namespace TriggerServer
{
    public static class AccountRoutes
    {
        public static void Map(WebApplication app, Store store)
        {
            app.MapPost("/api/login", async (HttpContext context) =>
            {
                var request = await Reply.Body<ModelLoginRequest>(context);
                var employee = store.Seed.Employees.FirstOrDefault(e =>
                    (string.Equals(e.UserName, request?.UserName, StringComparison.OrdinalIgnoreCase) || string.Equals(e.Email, request?.UserName, StringComparison.OrdinalIgnoreCase))
                    && e.Password == request.Password);
                if (employee == null)
                {
                    return Reply.Status(401, Messages.InvalidUsernamePassword);
                }
                if (!employee.Active)
                {
                    return Reply.Status(402, "Your account has been disabled. Please contact your administrator.");
                }
                var session = new Session { Key = Store.NewKey(), Expires = DateTime.UtcNow + store.KeyLifetime, DeviceId = request.DeviceID, Employee = employee };
                store.Sessions.Add(session);
                return Reply.Ok(new List<LoginData> { Login(store, employee, session.Key) }, "Login successful.");
            });

            // OAuth refresh-token grant under the sign-in base URL. The refresh token is the
            // session's key; the new key replaces it as access key and refresh token.
            app.MapPost("/connect/token", async (HttpContext context) =>
            {
                var form = await context.Request.ReadFormAsync();
                if (form["grant_type"] != "refresh_token")
                {
                    return Results.Json(new { error = "unsupported_grant_type" }, statusCode: 400);
                }
                var session = store.Sessions.FirstOrDefault(s => s.Key == form["refresh_token"]);
                if (session == null)
                {
                    return Results.Json(new { error = "invalid_grant" }, statusCode: 400);
                }
                session.Key = Store.NewKey();
                session.Expires = DateTime.UtcNow + store.KeyLifetime;
                return Results.Json(new { access_token = session.Key, refresh_token = session.Key, token_type = "Bearer", expires_in = (int)store.KeyLifetime.TotalSeconds });
            });

            app.MapDelete("/api/logout/{deviceId}", (HttpContext context, string deviceId) =>
            {
                var session = Reply.Session(context);
                store.Sessions.RemoveAll(s => s == session || (s.Employee == session.Employee && s.DeviceId == deviceId));
                return Reply.Status(200, "Logged out successfully.");
            });

            app.MapPost("/api/changepassword", async (HttpContext context) =>
            {
                var request = await Reply.Body<ModelChangePassword>(context);
                var employee = Reply.Session(context).Employee;
                if (request.UserId != employee.UserId || request.OldPassword != employee.Password)
                {
                    return Reply.NotAllowed("The old password is incorrect.");
                }
                employee.Password = request.NewPassword;
                return Reply.Status(200, Messages.PasswordChanged);
            });

            app.MapGet("/api/employee/editProfile/{empId:int}", (int empId) =>
            {
                var employee = store.Employee(empId);
                return employee == null ? Reply.NoRecord() : Reply.Ok(Profile(employee));
            });

            app.MapPut("/api/employee/editProfile/{userId:int}", async (HttpContext context, int userId) =>
            {
                var profile = await Reply.Body<ProfileData>(context);
                var employee = store.Employee(profile.empId) ?? store.User(userId);
                if (employee == null)
                {
                    return Reply.NoRecord();
                }
                if (employee.PhoneNumber != profile.phoneNumber)
                {
                    employee.PhoneNumber = profile.phoneNumber;
                    employee.PhoneConfirmed = false;
                    employee.OptForSms = false;
                }
                employee.FirstName = profile.firstName ?? employee.FirstName;
                employee.LastName = profile.lastName ?? employee.LastName;
                employee.WorkCity = profile.workCity;
                employee.WorkState = profile.workState;
                employee.WorkZipcode = profile.workZipcode;
                employee.InTime = profile.InTime;
                employee.OutTime = profile.OutTime;
                return Reply.Ok(Profile(employee), "Profile updated successfully.");
            });

            app.MapPut("/api/changeprofile/{userId:int}", async (HttpContext context, int userId) =>
            {
                var request = await Reply.Body<ModelChangeProfilePicture>(context);
                var employee = store.Employee(request.Empid);
                if (employee == null || string.IsNullOrEmpty(request.EmpImage))
                {
                    return Reply.NotAllowed("Please choose a picture.");
                }
                string file = employee.EmpId + "-" + store.NextId() + ".jpg";
                employee.EmpImgPath = context.Request.Scheme + "://" + context.Request.Host + "/images/" + file;
                return Reply.Ok(new ModelChangeProfilePictureData { EmpId = employee.EmpId, CompanyId = store.Seed.CompanyId, EmpImgPath = employee.EmpImgPath, EmpFolderPath = "/images/", UpdatedBy = userId }, "Profile picture updated successfully.");
            });

            app.MapPut("/api/changeempsalary/{userId:int}", async (HttpContext context, int userId) =>
            {
                var request = await Reply.Body<ModelChangeSalaryRequest>(context);
                var employee = store.Organization(Reply.Session(context).Employee).FirstOrDefault(e => e.EmpId == request.EmpId);
                if (employee == null)
                {
                    return Reply.NotAllowed();
                }
                employee.CurrentSalary = request.CurrentSalary;
                return Reply.Status(200, "Salary updated successfully.");
            });

            app.MapPut("/api/employee/allowSms/{userId:int}", async (HttpContext context, int userId) =>
            {
                var request = await Reply.Body<ModelSmsNotificationRequest>(context);
                var employee = store.Employee(request.EmpId) ?? Reply.Session(context).Employee;
                if (request.OptForSms && !employee.PhoneConfirmed)
                {
                    return Reply.NotAllowed("Please verify your phone number first.");
                }
                employee.OptForSms = request.OptForSms;
                return Reply.Status(200, "SMS notification setting updated.");
            });

            app.MapPost("/api/SmsService", async (HttpContext context) =>
            {
                var request = await Reply.Body<ModelGetSmsVerificationRequest>(context);
                var employee = store.Employee(request.EmpId) ?? Reply.Session(context).Employee;
                employee.SmsCode = new Random().Next(100000, 1000000).ToString();
                employee.PhoneConfirmed = false;
                // No text message is sent here, unlike a real SMS service: the code only goes into
                // store.Outbox and onto the console, so it is read from there to finish the PUT
                // below.
                store.Outbox.Add(request.PhoneNumber + ": Your verification code is " + employee.SmsCode);
                Console.WriteLine("SMS to " + request.PhoneNumber + ": verification code " + employee.SmsCode);
                return Reply.Status(200, "A verification code has been sent to your phone.");
            });

            app.MapPut("/api/SmsService", async (HttpContext context) =>
            {
                var request = await Reply.Body<ModelGetSmsVerificationRequest>(context);
                var employee = store.Employee(request.EmpId) ?? Reply.Session(context).Employee;
                if (employee.SmsCode == null || employee.SmsCode != request.Code)
                {
                    return Reply.NotAllowed("The verification code is not valid.");
                }
                employee.SmsCode = null;
                employee.PhoneConfirmed = true;
                return Reply.Status(200, "Your phone number has been verified.");
            });

            app.MapPost("/api/ContactUs", async (HttpContext context) =>
            {
                var request = await Reply.Body<ModelContactSupportRequest>(context);
                // Nothing reaches a support desk: the request only adds a line to store.Outbox.
                store.Outbox.Add("support: " + request.Subject + " (from " + request.Email + ")");
                return Reply.Status(200, "Thank you for contacting us. Our support team will get back to you soon.");
            });

            app.MapPut("/api/employee/editProfile/Theme/{empId:int}", async (HttpContext context, int empId) =>
            {
                var request = await Reply.Body<UpdateThemeModel>(context);
                var employee = store.Employee(empId) ?? Reply.Session(context).Employee;
                employee.MobileThemeMode = request.MobileThemeMode;
                return Reply.Status(200, "Theme updated successfully.");
            });

            // The public country list (restcountries.com), arriving here by path.
            app.MapGet("/v3.1/all", () => Results.Content(store.Seed.Countries.ToString(Formatting.None), "application/json"));

            // The Play Store's app page, arriving here by path: the published version is the text
            // of the eighth ".htlgb" element, where ForceApplicationUpdate reads it.
            app.MapGet("/store/apps/details", (string id) => store.Seed.StoreVersions.TryGetValue(id, out string version)
                ? Results.Content(string.Concat(Enumerable.Repeat("<span class=\"htlgb\"></span>", 7)) + "<span class=\"htlgb\">" + version + "</span>", "text/html")
                : Results.NotFound());
        }

        static LoginData Login(Store store, SeedEmployee employee, string key)
        {
            return new LoginData
            {
                UserId = employee.UserId,
                EmpId = employee.EmpId,
                RoleId = employee.RoleId,
                Companyid = store.Seed.CompanyId,
                UserName = employee.UserName,
                Companyname = store.Seed.CompanyName,
                Role = store.ItemName(store.Seed.Roles, employee.RoleId),
                EmpEmailId = employee.Email,
                Employee = new Employee
                {
                    EmpId = employee.EmpId,
                    FirstName = employee.FirstName,
                    LastName = employee.LastName,
                    Email = employee.Email,
                    JobTitle = store.ItemName(store.Seed.Positions, employee.PositionId),
                    Department = store.ItemName(store.Seed.Departments, employee.DepartmentId),
                    DepartmentId = employee.DepartmentId,
                    JobCode = employee.EmployeeId,
                    EmpImgPath = employee.EmpImgPath
                },
                Permissions = store.Permissions(employee),
                Key = key,
                MyDashboardEnabled = employee.MyDashboardEnabled,
                MobileThemeMode = employee.MobileThemeMode,
                IsManagerAccess = store.IsManager(employee)
            };
        }

        public static ProfileData Profile(SeedEmployee employee)
        {
            return new ProfileData
            {
                empId = employee.EmpId,
                employeeId = employee.EmployeeId,
                workCity = employee.WorkCity,
                workState = employee.WorkState,
                workZipcode = employee.WorkZipcode,
                empImgPath = employee.EmpImgPath,
                phoneNumber = employee.PhoneNumber,
                phoneConfirmed = employee.PhoneConfirmed,
                optForSms = employee.OptForSms,
                firstName = employee.FirstName,
                lastName = employee.LastName,
                email = employee.Email,
                InTime = employee.InTime,
                OutTime = employee.OutTime,
                result = 1
            };
        }
    }
}
