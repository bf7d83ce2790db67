// Stand-in for Mono.Android's Java.Lang.Character: the character test the apps call, with Java's rule.
namespace Java.Lang
{
    public sealed class Character : Object
    {
        /// <summary>
        /// Java's Character.isWhitespace: a Unicode space, line or paragraph separator other than the
        /// no-break spaces, or one of \t \n \u000B \f \r \u001C-\u001F.
        /// </summary>
        public static bool IsWhitespace(char ch)
        {
            if (ch == '\u00A0' || ch == '\u2007' || ch == '\u202F')
                return false;
            if ((ch >= '\t' && ch <= '\r') || (ch >= '\u001C' && ch <= '\u001F'))
                return true;
            var category = char.GetUnicodeCategory(ch);
            return category == System.Globalization.UnicodeCategory.SpaceSeparator
                    || category == System.Globalization.UnicodeCategory.LineSeparator
                    || category == System.Globalization.UnicodeCategory.ParagraphSeparator;
        }
    }
}
