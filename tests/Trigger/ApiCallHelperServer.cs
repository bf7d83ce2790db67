using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Trigger;
using TriggerServer;
using Xunit;

namespace Tests.Trigger
{
    /// <summary>
    /// stubs/TriggerServer on a free loopback port, with TRIGGER_ENDPOINT_URL pointing at it while
    /// it runs. Tests that talk to it join the "TriggerServer" collection, which runs alone since
    /// the setting is process-wide.
    /// </summary>
    public class ApiCallHelperServer : IDisposable
    {
        readonly WebApplication _app;
        readonly string _previous = Environment.GetEnvironmentVariable("TRIGGER_ENDPOINT_URL");

        public ApiCallHelperServer()
        {
            _app = Server.Start("http://127.0.0.1:0");
            Environment.SetEnvironmentVariable("TRIGGER_ENDPOINT_URL", _app.Urls.First());
            EnvConfig.Configure();
        }

        public ApiCallHelper Api { get; } = new ApiCallHelper();

        /// <summary>
        /// The server's data, for checking what the calls stored.
        /// </summary>
        public Store Store => _app.Services.GetRequiredService<Store>();

        public async Task<string> SignIn(string userName, string password)
        {
            var response = await Api.LoginApiCall(string.Empty, new ModelLoginRequest { UserName = userName, Password = password, DeviceType = "Android", DeviceID = "test-device" });
            return response.LoginData[0].Key;
        }

        public void Dispose()
        {
            _app.StopAsync().Wait();
            Environment.SetEnvironmentVariable("TRIGGER_ENDPOINT_URL", _previous);
            EnvConfig.Configure();
        }
    }

    [CollectionDefinition("TriggerServer", DisableParallelization = true)]
    public class TriggerServerCollection : ICollectionFixture<ApiCallHelperServer>
    {
    }
}
