/*
 * Defines a Child-type list row (Type 2) holding a list of SurveyWiseQuestionAnswer items.
 */
using System;
using System.Collections.Generic;

namespace Trigger.Droid
{
    public class SurveyAnswer: ListItem
    {
        public List<SurveyWiseQuestionAnswer> Answer { get; set; }

        public override int Type
        {
            get { return Child; }
        }
    }
}
