/*
 * Reuses AssessmentAdapter as it is for the review list of maintenance questions; only the click
 * event-args type is its own.
 */
using System.Collections.Generic;

namespace Trigger.Droid
{
    /// <summary>
    /// Review list of the maintenance questions.
    /// </summary>
    public class MaintenanceAdapter : AssessmentAdapter<MaintenanceAdapter.AdapterMaintenanceClickEventArgs>
    {
        public MaintenanceAdapter(List<ListItem> assessmentListItemList) : base(assessmentListItemList)
        {
        }

        /// <summary>
        /// Adds nothing to AssessmentClickEventArgs.
        /// </summary>
        public class AdapterMaintenanceClickEventArgs : AssessmentClickEventArgs
        {
        }
    }
}
