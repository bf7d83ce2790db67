// Stands in for the Trigger web API, its sign-in token endpoint, the public country list and the Play
// Store's app page, none of which this machine can reach. Point TRIGGER_ENDPOINT_URL at it and
// ApiCallHelper talks to it.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

using Newtonsoft.Json;

using Trigger;

namespace TriggerServer
{
    public static class Program
    {
        /// <summary>
        /// Serves until stopped, on the address given by --urls (http://127.0.0.1:5080 by default),
        /// with the seed file given by --seed (seed.json beside the program by default).
        /// </summary>
        public static void Main(string[] args)
        {
            string url = Argument(args, "--urls") ?? "http://127.0.0.1:5080";
            var app = Server.Start(url, Argument(args, "--seed"));
            Console.WriteLine("Trigger server listening on " + string.Join(", ", app.Urls));
            app.WaitForShutdownAsync().Wait();
        }

        static string Argument(string[] args, string name)
        {
            int index = Array.IndexOf(args, name);
            return index >= 0 && index + 1 < args.Length ? args[index + 1] : null;
        }
    }

    public static class Server
    {
        /// <summary>
        /// Starts the server on the given URL ("http://127.0.0.1:0" picks a free port; app.Urls
        /// then holds the address) with data loaded from the seed file.
        /// </summary>
        public static WebApplication Start(string url, string seedPath = null)
        {
            seedPath = seedPath ?? Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "seed.json");
            var store = new Store(JsonConvert.DeserializeObject<Seed>(File.ReadAllText(seedPath)));

            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls(url);
            // The store is a service too, so a test can read what the app's calls stored.
            builder.Services.AddSingleton(store);
            var app = builder.Build();

            // One request at a time, so handlers read and change the store without locks.
            var gate = new SemaphoreSlim(1, 1);
            app.Use(async (context, next) =>
            {
                await gate.WaitAsync();
                try
                {
                    var denial = Authorize(context, store);
                    if (denial == null)
                    {
                        await next();
                    }
                    else
                    {
                        await denial.ExecuteAsync(context);
                    }
                }
                finally
                {
                    gate.Release();
                }
            });

            AccountRoutes.Map(app, store);
            EmployeeRoutes.Map(app, store);
            EvaluationRoutes.Map(app, store);
            SparkRoutes.Map(app, store);
            SurveyRoutes.Map(app, store);

            app.StartAsync().Wait();
            return app;
        }

        /// <summary>
        /// Routes under /api need a live access key, except sign-in. An unknown or expired key gets
        /// status 401 and a disabled employee 402, in the JSON envelope; null lets the request
        /// through.
        /// </summary>
        static IResult Authorize(HttpContext context, Store store)
        {
            string path = context.Request.Path.Value ?? string.Empty;
            if (!path.StartsWith("/api/", StringComparison.OrdinalIgnoreCase)
                || path.Equals("/api/login", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            string header = context.Request.Headers.Authorization.ToString();
            string key = header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? header.Substring(7).Trim() : null;
            var session = store.Sessions.FirstOrDefault(s => s.Key == key);
            if (session == null || session.Expires <= DateTime.UtcNow)
            {
                return Reply.Status(401, "Authorization has been denied for this request.");
            }
            if (!session.Employee.Active)
            {
                return Reply.Status(402, "Your account has been disabled. Please contact your administrator.");
            }
            context.Items["session"] = session;
            return null;
        }
    }

    /// <summary>
    /// Every answer is HTTP 200 with the message/status/data envelope that the 003 response models
    /// read; the app looks at the status inside it.
    /// </summary>
    public static class Reply
    {
        public static IResult Json(object value)
        {
            return Results.Content(JsonConvert.SerializeObject(value), "application/json");
        }

        public static IResult Ok(object data, string message = "Success")
        {
            return Json(new { message, status = 200, data });
        }

        public static IResult Status(int status, string message)
        {
            return Json(new ModelCommonResponse { Status = status, Message = message });
        }

        /// <summary>
        /// 204 is the service's "no record" answer.
        /// </summary>
        public static IResult NoRecord(string message = "No record found.")
        {
            return Status(204, message);
        }

        public static IResult NotAllowed(string message = "You are not allowed to perform this action.")
        {
            return Status(404, message);
        }

        public static Session Session(HttpContext context)
        {
            return (Session)context.Items["session"];
        }

        public static async Task<T> Body<T>(HttpContext context)
        {
            using (var reader = new StreamReader(context.Request.Body))
            {
                return JsonConvert.DeserializeObject<T>(await reader.ReadToEndAsync());
            }
        }

        public static string Query(HttpContext context, string key)
        {
            string value = context.Request.Query[key].ToString();
            return string.IsNullOrEmpty(value) ? null : value;
        }

        public static int QueryInt(HttpContext context, string key, int fallback = 0)
        {
            return int.TryParse(Query(context, key), out int value) ? value : fallback;
        }

        /// <summary>
        /// The path's segments after the given number of leading ones, empty segments kept, since
        /// some routes end with an empty search or department list.
        /// </summary>
        public static string[] Segments(HttpContext context, int skip)
        {
            return context.Request.Path.Value.Split('/').Skip(skip + 1).ToArray();
        }
    }
}
