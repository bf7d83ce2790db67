/*
 * Returns a message for an empty or non-integer salary, otherwise null.
 */
namespace Trigger
{
    public static class ValidationSalary
    {
        public static string Validate(string salary)
        {
            string message = null;
            if (salary.Length == 0)
            {
                message = "Please enter salary";
            } else
            {
                int salaryValue;
                // int.TryParse accepts surrounding spaces and a sign, so "-5" passes, while "12.5"
                // and values above int.MaxValue fail.
                bool result = int.TryParse(salary, out salaryValue);
                if (!result)
                {
                    message = "Please enter valid salary";
                }
            }
            return message;
        }
    }
}
