/*
 * Turns two kinds of request records into one read-only list of rows. Each constructor maps its
 * record type into the same five-field tuple, so the binding code needs no branching. The
 * RecyclerView asks ItemCount for the row count, OnCreateViewHolder inflates a row and looks up
 * its text views once, and OnBindViewHolder copies one tuple's fields into those views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Trigger.Droid
{
    /// <summary>
    /// Rows of spark and trigger requests: who asked (requests made to the signed-in user) or who
    /// was asked (requests the user made), the kind of request, its remark, date and status.
    /// </summary>
    public class ActionRequestAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// A new list built by the constructor's Select and ToList, so later changes to the
        /// caller's list do not show in the rows.
        /// </summary>
        readonly List<(string Name, string Action, string Remarks, DateTime CreatedDate, string Status)> _requestList;

        public ActionRequestAdapter(List<MyRequestData> myRequestList)
        {
            // string.Join treats a null part as empty, so a missing last name gives the first name
            // followed by one space.
            _requestList = myRequestList.Select(r => (string.Join(" ", r.FirstName, r.LastName), r.Action, r.Remarks, r.CreatedDate, r.RequestStatusName)).ToList();
        }

        public ActionRequestAdapter(List<CreateRequestData> createRequestList)
        {
            // Requests the user made show the manager's name instead of the requester's.
            _requestList = createRequestList.Select(r => (string.Join(" ", r.ManagerFirstName, r.ManagerLastName), r.Action, r.Remarks, r.CreatedDate, r.RequestStatusName)).ToList();
        }

        public override int ItemCount => _requestList.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Inflated with attachToRoot false because the RecyclerView attaches the row itself.
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_action_request, parent, false);
            return new ActionRequestViewHolder(itemView);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var request = _requestList[position];
            // The holder always comes from OnCreateViewHolder above, so the cast holds.
            var requestHolder = (ActionRequestViewHolder)holder;
            requestHolder.NameTextView.Text = request.Name;
            requestHolder.RequestTypeTextView.Text = request.Action;
            requestHolder.RemarkTextView.Text = request.Remarks;
            // In the format, "/" is the culture's date separator, so the output uses dots or
            // dashes where the current culture does.
            requestHolder.DateTextView.Text = request.CreatedDate.ToString("MM/dd/yyyy");
            requestHolder.StatusTextView.Text = request.Status;
        }

        public class ActionRequestViewHolder : RecyclerView.ViewHolder
        {
            public TextView NameTextView { get; set; }
            public TextView RequestTypeTextView { get; set; }
            public TextView RemarkTextView { get; set; }
            public TextView DateTextView { get; set; }
            public TextView StatusTextView { get; set; }

            public ActionRequestViewHolder(View itemView) : base(itemView)
            {
                NameTextView = itemView.FindViewById<TextView>(Resource.Id.textViewEmpName);
                RequestTypeTextView = itemView.FindViewById<TextView>(Resource.Id.textViewRequestType);
                RemarkTextView = itemView.FindViewById<TextView>(Resource.Id.textViewRemark);
                DateTextView = itemView.FindViewById<TextView>(Resource.Id.dateTextView);
                StatusTextView = itemView.FindViewById<TextView>(Resource.Id.statusTextView);
            }
        }
    }
}
