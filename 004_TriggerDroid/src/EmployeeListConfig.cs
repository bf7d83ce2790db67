/*
 * Holds plain settable values for configuring an employee list: page number, search text, month,
 * year, grade, employee id and two flags.
 */
namespace Trigger.Droid
{
    public class EmployeeListConfig
    {
        public bool IsProgress { get; set; }
        public int EmployeeId { get; set; }
        public string Month { get; set; }
        public string Grade { get; set; }
        public bool IsAllEmployee { get; set; }
        public int PageNumber { get; set; }
        public string SearchText { get; set; }
        public string Year { get; set; }
    }
}
