/*
 * Stateless checks that return true or false for form input: email, letters-only text, password
 * strength and length, matching passwords, code and phone length, URLs and blank entries.
 */
namespace Trigger
{
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    public static class FieldValidation
    {
        public static bool IsEmailValid(string param)
        {
            // After the domain it needs one or more dot suffixes, each of at least two word
            // characters, so a domain with no dot suffix fails.
            return Regex.IsMatch(param, @"^([\w\.\-]+)@([\w\-]+)((\.([\w]){2,})+)$", RegexOptions.IgnoreCase);
        }

        public static bool IsSpecialCharacter(string param)
        {
            // True only when every character is an ASCII letter; an empty string also matches.
            return Regex.IsMatch(param, @"^[a-zA-Z]*$", RegexOptions.IgnoreCase);
        }

        public static bool ISValidPassword(string param)
        {
            // Needs ten or more characters, with an uppercase letter, a lowercase letter, a digit
            // and a character that is not a letter, digit or underscore.
            return Regex.IsMatch(param, @"^(?=.*[A-Z])(?=.*[a-z])(?=.*\d)(?=.*\W).{10,}$");
        }

        public static bool IsAnyEmpty(IList<string> list)
        {
            // Returns false at the first null, empty or whitespace item, and true otherwise,
            // including for an empty list.
            foreach (var item in list)
            {
                if (string.IsNullOrWhiteSpace(item))
                {
                    return false;
                }
            }

            return true;
        }

        public static bool IsPasswordEquals(string param1, string param2)
        {
            // Ordinal, case-sensitive comparison; a null first argument throws.
            return param1.Equals(param2);
        }

        public static bool IsPasswordLengthValid(string param)
        {
            if (param == null || param.Length < 10)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Valid only for exactly one character; null fails.
        /// </summary>
        public static bool IsCodeLengthValid(string param)
        {
            if (param == null || param.Length != 1)
            {
                return false;
            }

            return true;
        }

        public static bool IsPhoneNumberValid(string number)
        {
            // A blank number counts as valid. Otherwise only the length, 7 to 15 characters, is
            // checked, not which characters are used.
            if (string.IsNullOrWhiteSpace(number))
            {
                return true;
            }

            int count = number.Length;

            if (count < 7 || count > 15)
            {
                return false;
            }

            return true;
        }

        public static bool IsUrlValid(string param)
        {
            return Regex.IsMatch(param, @"^(http:\/\/www\.|https:\/\/www\.|http:\/\/|https:\/\/|HTTP:\/\/WWW\.|HTTPS:\/\/WWW\.|HTTP:\/\/|HTTPS:\/\/)[A-Za-z0-9]+([\-\.]{1}[A-Za-z0-9]+)*\.[A-Za-z0-9]{2,}(:[0-9]{1,5})?(\/.*)?$", RegexOptions.IgnoreCase);
        }
    }
}
