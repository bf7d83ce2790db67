/*
 * Fills the shared request-list screen with the requests the signed-in user created. The
 * constructor hands the base activity its layout, title, list and the two Current and History
 * labels. The three overrides tell it how to fetch the rows, how to read each row's status and
 * which adapter lists them.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;

namespace Trigger.Droid
{
    /// <summary>
    /// Spark and trigger requests the signed-in user made: Current lists the pending ones,
    /// History the completed ones.
    /// </summary>
    [Activity(Label = "MyRequestActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MyRequestActivity : ActionRequestListActivity<CreateRequestData>
    {
        public MyRequestActivity() : base(Resource.Layout.activity_my_request, "My Requests", Resource.Id.recyclerviewCreateRequest, Resource.Id.textviewCreateRequestCurrent, Resource.Id.textviewCreateRequestHistory)
        {
        }

        /// <summary>
        /// Unpacks the API response into the tuple the base expects; the status and message pass on
        /// unchecked, so nothing here handles a failed or unauthorized reply.
        /// </summary>
        protected override async Task<(int Status, string Message, List<CreateRequestData> Requests)> GetRequests(string authorizationKey)
        {
            var response = await App.ApiCallHelper.GetCreatedActionRequestApiCall(authorizationKey);
            return (response.Status, response.Message, response.CreateRequestDataList);
        }

        /// <summary>
        /// The value by which a request counts as pending (Current) or completed (History).
        /// </summary>
        protected override int RequestStatus(CreateRequestData request) => request.RequestStatus;

        protected override ActionRequestAdapter CreateAdapter(List<CreateRequestData> requests) => new ActionRequestAdapter(requests);
    }
}
