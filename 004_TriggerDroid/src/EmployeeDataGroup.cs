/*
 * Holds the fields of a group row in the employee data list: identity, names, job, image path,
 * rank and score values, status, and spark/trigger flags. It implements DataType, and GetItemType
 * returns 0 to set it apart from EmployeeDataChild's 1. Some fields overlap with the child type,
 * such as ranks, salary, status, relation, department and Columns. The items property holds a
 * single nested DataType rather than a collection. IsExpand is a settable flag alongside
 * PageNumber and TotalRowCount.
 */
using System.Collections.Generic;

namespace Trigger.Droid
{
    public class EmployeeDataGroup : DataType
    {
        /// <summary>
        /// A single DataType, not a list, so at most one nested item per group.
        /// </summary>
        public DataType items { get; set; }

        public int EmpId { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string JobTitle { get; set; }
        public string EmpImgPath { get; set; }
        public string LastAssessedDate { get; set; }
        public string ManagerLastAssessedDate { get; set; }
        public int AvgTriggerScore { get; set; }
        public string AvgScoreRank { get; set; }
        public string LastScoreRank { get; set; }
        public string RatingCompleted { get; set; }
        public int DepartmentId { get; set; }
        public int TotalRowCount { get; set; }
        public decimal CurrentSalary { get; set; }
        public int CompanyId { get; set; }
        public int EmpStatus { get; set; }
        public int RoleId { get; set; }
        public int EmpRelation { get; set; }
        public int TeamType { get; set; }
        public bool SendSpark { get; set; }
        public bool SendTrigger { get; set; }
        public int NoOfSpark { get; set; }
        public string LastSparkDate { get; set; }
        public int ProtectionLevel { get; set; }
        public string JoiningDate { get; set; }
        public int PageNumber { get; set; }
        /// <summary>
        /// Plain settable flag; nothing in this type reads it.
        /// </summary>
        public bool IsExpand { get; set; }
        public Dictionary<string, string> Columns { get; set; }
        public int IsTriggerSent { get; set; }
        public string Email { get; set; }
        public int Trending { get; set; }

        public int GetItemType()
        {
            // A constant 0, unlike the child type's 1.
            return 0;
        }

    }
}
