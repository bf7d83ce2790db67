/*
 * Backs a two-level Android expandable list in which each group is an annual report and each child
 * is one employee's entry in it. Group rows show the report title and its creation date, and child
 * rows show name, status and remark. The adapter finds a group's children by using the group
 * object from the ordered group list as the key into the dictionary, so both collections must hold
 * the same instances. Every child row's export button routes its click through this adapter, which
 * passes the group position on to the supplied export listener.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using static Android.Views.View;

namespace Trigger.Droid
{
    public class ReportsHistoryAdapter : BaseExpandableListAdapter, IOnClickListener
    {
        private readonly Context _context;
        /// <summary>
        /// Group order here sets group positions, and each entry must also be a key in the child
        /// dictionary.
        /// </summary>
        private readonly List<AnnualReportsHistoryGroup> _groupList;
        private readonly Dictionary<AnnualReportsHistoryGroup, List<AnnualReportsHistoryChild>> _childList;
        /// <summary>
        /// May be null; export clicks are then ignored.
        /// </summary>
        private readonly IOnExportClickListener _onExportClickListener;

        public ReportsHistoryAdapter(Context context, List<AnnualReportsHistoryGroup> headerlist, Dictionary<AnnualReportsHistoryGroup, List<AnnualReportsHistoryChild>> childlist, IOnExportClickListener onExportClickListener)
        {
            _context = context;
            _groupList = headerlist;
            _childList = childlist;
            _onExportClickListener = onExportClickListener;
        }
        public override int GroupCount
        {
            get
            {
                return _groupList.Count;
            }
        }
        public override bool HasStableIds
        {
            get
            {
                // IDs are bare positions, which shift whenever the lists change, so they cannot be
                // reported as stable.
                return false;
            }
        }
        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            // A group with no dictionary entry makes the lookup throw KeyNotFoundException instead
            // of returning nothing.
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
            // Recycled rows skip inflation, so every field below is rebound on each call to clear
            // values left over from the row's earlier use.
            if (convertView == null)
            {
                LayoutInflater inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
                convertView = inflater.Inflate(Resource.Layout.report_history_childview, null);
            }
            TextView childName = convertView.FindViewById<TextView>(Resource.Id.ChildName);
            TextView status = convertView.FindViewById<TextView>(Resource.Id.Status);
            TextView remark = convertView.FindViewById<TextView>(Resource.Id.Remark);
            var export_report = convertView.FindViewById<Google.Android.Material.Button.MaterialButton>(Resource.Id.btn_export_report);
            // Every child row shares this adapter as its click listener; the tag tells OnClick
            // which group the button sits in.
            export_report.Tag = groupPosition;
            export_report.SetOnClickListener(this);
            AnnualReportsHistoryChild child = (AnnualReportsHistoryChild)GetChild(groupPosition, childPosition);
            childName.Text = child.EmployeeName;
            status.Text = AnnualReportUtility.GetStatus(child.Status);
            remark.Text = child.Remark;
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
                LayoutInflater inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
                convertView = inflater.Inflate(Resource.Layout.report_history_groupview, null);
            }
            TextView reportName = convertView.FindViewById<TextView>(Resource.Id.ReportName);
            TextView DateTimeSentToEmployee = convertView.FindViewById<TextView>(Resource.Id.DateTimeSentToEmployee);
            ImageView expand = convertView.FindViewById<ImageView>(Resource.Id.Image);
            // A rotation of 360 looks the same as 0, so a collapsed group shows the icon unrotated
            // and an expanded one shows it flipped.
            expand.Rotation = isExpanded ? 180 : 360;

            AnnualReportsHistoryGroup headerInfo = (AnnualReportsHistoryGroup)GetGroup(groupPosition);

            reportName.Text = headerInfo.ReportTitle;
            // In a custom format, the "/" is replaced by the current culture's date separator.
            DateTimeSentToEmployee.Text = headerInfo.CreatedDateTime.ToString("MM/dd/yyyy");
            return convertView;
        }
        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }
        public void OnClick(View v)
        {
            if (_onExportClickListener != null)
            {
                // The tag holds the int set in GetChildView, and the cast turns it back into the
                // group position.
                _onExportClickListener.OnExportClick((int)v.Tag);
            }
        }
    }
}
