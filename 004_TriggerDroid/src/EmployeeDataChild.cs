/*
 * Holds the fields of a child row in the employee data list and implements DataType. GetItemType
 * returns 1, while EmployeeDataGroup returns 0, so code working through DataType can tell the two
 * row kinds apart.
 */
using System.Collections.Generic;

namespace Trigger.Droid
{
    public class EmployeeDataChild : DataType
    {
        public string LastAssessedDate { get; set; }
        public string RatingCompleted { get; set; }
        public string AvgScoreRank { get; set; }
        public string LastScoreRank { get; set; }
        public decimal CurrentSalary { get; set; }
        public int EmpStatus { get; set; }
        public int EmpRelation { get; set; }
        public int DepartmentId { get; set; }
        public int TeamType { get; set; }
        public int ProtectionLevel { get; set; }
        /// <summary>
        /// Keyed string pairs with no fixed schema here.
        /// </summary>
        public Dictionary<string, string> Columns { get; set; }
        public int DataType { get; set; }
        public int IsTriggerSent { get; set; }
        public int Trending { get; set; }
       

        public int GetItemType()
        {
            // A constant 1, unlike the group type's 0.
            return 1;
        }
    }
}
