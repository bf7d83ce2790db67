/*
 * Holds the header and detail records for each survey row and adapts them to an
 * ExpandableListView. Both record types derive from Java.Lang.Object because GetGroup and GetChild
 * must return Java objects, which the view methods cast back. Children are found by using the
 * group object at a position as the dictionary key, and ids are plain positions. Tapping a child's
 * participate button reports its group position to the listener.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.Views;
using Android.Widget;
using Google.Android.Material.Button;

namespace Trigger.Droid
{
    public class ChildSurveyList : Java.Lang.Object
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public int SurveyType { get; set; }
    }

    public class GroupSurveyList : Java.Lang.Object
    {
        public string SurveyName { get; set; }
        public string CreatedByName { get; set; }
    }

    public class SurveyListAdapter : BaseExpandableListAdapter, View.IOnClickListener
    {
        private readonly Context _context;
        private List<GroupSurveyList> _groupList;
        /// <summary>
        /// Every group in _groupList needs an entry here, since GetChild and GetChildrenCount index
        /// it with no fallback.
        /// </summary>
        private Dictionary<GroupSurveyList, List<ChildSurveyList>> _childList;
        private readonly IOnParticipateClickListener _onParticipateClickListener;

        public SurveyListAdapter(Context context, List<GroupSurveyList> headerlist, Dictionary<GroupSurveyList, List<ChildSurveyList>> childlist, IOnParticipateClickListener onParticipateClickListener)
        {
            _context = context;
            _groupList = headerlist;
            _childList = childlist;
            _onParticipateClickListener = onParticipateClickListener;
        }

        public override int GroupCount => _groupList.Count;

        /// <summary>
        /// Ids are positions, which change when UpdateList swaps the data, so they are not declared
        /// stable.
        /// </summary>
        public override bool HasStableIds => false;

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return _childList[_groupList[groupPosition]][childPosition];
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        public override int GetChildrenCount(int groupPosition)
        {
            return _childList[_groupList[groupPosition]].Count;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            // A recycled row is reused; only a missing one is inflated, so every field below is
            // reset on each call.
            if (convertView == null)
            {
                var inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
                convertView = inflater.Inflate(Resource.Layout.adapter_survey_list_child, null);
            }

            var fromDateTextView = convertView.FindViewById<TextView>(Resource.Id.fromDateTextView);
            var toDateTextView = convertView.FindViewById<TextView>(Resource.Id.toDateTextView);
            var surveyTypeTextView = convertView.FindViewById<TextView>(Resource.Id.surveyTypeTextView);
            var participateButton = convertView.FindViewById<MaterialButton>(Resource.Id.participateButton);
            // The adapter is the click listener for every button; the button's tag carries which
            // survey it belongs to.
            participateButton.Tag = groupPosition;
            // Set on every call rather than only after inflating, because a recycled row may have
            // belonged to another group.
            participateButton.SetOnClickListener(this);

            var childData = (ChildSurveyList)GetChild(groupPosition, childPosition);
            // Dates show a two-digit month first, then a two-digit day and a four-digit year.
            fromDateTextView.Text = childData.FromDate.ToString("MM/dd/yyyy");
            toDateTextView.Text = childData.ToDate.ToString("MM/dd/yyyy");
            surveyTypeTextView.Text = SurveyUtility.GetSurveyType(childData.SurveyType);

            return convertView;
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return _groupList[groupPosition];
        }

        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            if (convertView == null)
            {
                var inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
                convertView = inflater.Inflate(Resource.Layout.adapter_survey_list_group, null);
            }

            var surveyNameTextView = convertView.FindViewById<TextView>(Resource.Id.surveyNameTextView);
            var createdByNameTextView = convertView.FindViewById<TextView>(Resource.Id.createdByNameTextView);
            var iv_arrow_image = convertView.FindViewById<ImageView>(Resource.Id.iv_arrow_image);
            // 180 degrees flips the arrow for an open group; 360 draws the same as 0, the
            // unrotated arrow.
            iv_arrow_image.Rotation = isExpanded ? 180 : 360;

            var groupData = (GroupSurveyList)GetGroup(groupPosition);
            surveyNameTextView.Text = groupData.SurveyName;
            createdByNameTextView.Text = groupData.CreatedByName;

            return convertView;
        }

        public void UpdateList(List<GroupSurveyList> groupDataList,
            Dictionary<GroupSurveyList, List<ChildSurveyList>> childDataList)
        {
            _groupList = groupDataList;
            _childList = childDataList;
            // Both collections are replaced together because child lookups key on the new group
            // objects.
            NotifyDataSetChanged();
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        public void OnClick(View v)
        {
            // The int stored as the tag in GetChildView is read back as the group position.
            _onParticipateClickListener?.OnParticipateClick((int)v.Tag);
        }
    }
}
