/*
 * Adds nothing to AssessmentAdapter beyond passing the item list to the base constructor and
 * giving the click events their own type.
 */
using System.Collections.Generic;

namespace Trigger.Droid
{
    /// <summary>
    /// Review list of the performance questions.
    /// </summary>
    public class PerformanceAdapter : AssessmentAdapter<PerformanceAdapter.AdapterPerformanceClickEventArgs>
    {
        public PerformanceAdapter(List<ListItem> assessmentListItemList) : base(assessmentListItemList)
        {
        }

        public class AdapterPerformanceClickEventArgs : AssessmentClickEventArgs
        {
        }
    }
}
