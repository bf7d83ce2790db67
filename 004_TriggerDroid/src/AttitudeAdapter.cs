/*
 * Adds no behaviour to AssessmentAdapter; it gives attitude clicks their own event-args type,
 * which is empty and inherits everything from AssessmentClickEventArgs.
 */
using System.Collections.Generic;

namespace Trigger.Droid
{
    /// <summary>
    /// Review list of the attitude questions.
    /// </summary>
    public class AttitudeAdapter : AssessmentAdapter<AttitudeAdapter.AdapterAttitudeClickEventArgs>
    {
        public AttitudeAdapter(List<ListItem> assessmentListItemList) : base(assessmentListItemList)
        {
        }

        public class AdapterAttitudeClickEventArgs : AssessmentClickEventArgs
        {
        }
    }
}
