/*
 * Supplies the assigned-to-me specifics to ActionRequestListActivity: its layout and view ids, the
 * API call that fetches the signed-in manager's requests, how to read a request's status, and the
 * adapter for the rows.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;

namespace Trigger.Droid
{
    /// <summary>
    /// Spark and trigger requests made to the signed-in manager: Current lists the pending ones,
    /// History the completed ones.
    /// </summary>
    [Activity(Label = "AssignedToMeActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class AssignedToMeActivity : ActionRequestListActivity<MyRequestData>
    {
        public AssignedToMeActivity() : base(Resource.Layout.activity_assigned_to_me, "Assigned To Me", Resource.Id.recyclerViewMyRequest, Resource.Id.textviewMyRequestCurrent, Resource.Id.textviewMyRequestHistory)
        {
        }

        /// <summary>
        /// Flattens the API response into the status, message and list the base class works with;
        /// the authorization key is passed through unchanged.
        /// </summary>
        protected override async Task<(int Status, string Message, List<MyRequestData> Requests)> GetRequests(string authorizationKey)
        {
            var response = await App.ApiCallHelper.GetMyActionRequestApiCall(authorizationKey);
            return (response.Status, response.Message, response.MyRequestDataList);
        }

        protected override int RequestStatus(MyRequestData request) => request.RequestStatus;

        protected override ActionRequestAdapter CreateAdapter(List<MyRequestData> requests) => new ActionRequestAdapter(requests);
    }
}
