/*
 * Runs ApiCallHelper calls against the shared ApiCallHelperServer fixture, which the TriggerServer
 * collection hands to the constructor. Each test signs in for a key first.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Trigger;
using Xunit;

namespace Tests.Trigger
{
    /// <summary>
    /// ApiCallHelper against stubs/TriggerServer, signed in as the seed's manager Daniel, who
    /// manages Maya (emp 3).
    /// </summary>
    [Collection("TriggerServer")]
    public class ApiCallHelperTests
    {
        readonly ApiCallHelperServer _server;

        public ApiCallHelperTests(ApiCallHelperServer server)
        {
            _server = server;
        }

        [Fact]
        public async Task SparkIsStoredAndListedOnTheWall()
        {
            // SignIn returns the key from the first login entry, and both calls below pass it.
            string key = await _server.SignIn("daniel.park@northwind.example", "Daniel@2025");
            var spark = new AddNewSparkRequestModel { EmpIds = new List<int> { 3 }, CategoryId = 1, ClassificationId = 1, Remarks = "Great teamwork on the release", SparkPrivacy = (int)SparkPrivacy.Public };

            Assert.Equal(200, (await _server.Api.AddNewSparkApiCall(key, spark)).Status);
            // The wall list is grouped, and only the first entry of each group is compared with
            // the spark's remarks.
            Assert.Contains((await _server.Api.GetMyWallSparkListApiCall(key, 1)).MyWallGroupDatas, p => p.MyWallDatas[0].Remarks == spark.Remarks);
        }
    }
}
