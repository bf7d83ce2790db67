namespace Trigger
{
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// This class have method to generate query string.
    /// </summary>
    public static class QueryStringUtils
    {
        /// <summary>
        /// This method genrate the querystring.
        /// </summary>
        /// <param name="keyValues">key value pair</param>
        /// <returns>query string</returns>
        public static string GetQueryString(Dictionary<string, string> keyValues)
        {
            // Keys and values are joined as given, without URL encoding, so values must not
            // contain & or =. An empty dictionary gives an empty string.
            StringBuilder stringBuilder = new StringBuilder();
            foreach (KeyValuePair<string, string> keyValue in keyValues)
            {
                stringBuilder.Append(keyValue.Key + "=" + keyValue.Value + "&");
            }

            // Remove last & from string
            if (stringBuilder.Length > 0)
            {
                stringBuilder.Remove(stringBuilder.Length - 1, 1);
            }

            return stringBuilder.ToString();
        }
    }
}
