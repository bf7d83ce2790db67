// Stand-in for Mono.Android's Android.Resource (android.R): the platform's own ids and the
// simple list/spinner item layouts (a single TextView with id text1).
using System.Collections.Generic;
using System.Xml.Linq;

namespace Android
{
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Content = 16908290;
            public const int Empty = 16908292;
            public const int Home = 16908332;
            public const int List = 16908298;
            public const int Message = 16908299;
            public const int Text1 = 16908308;
            public const int Text2 = 16908309;
            public const int Title = 16908310;
        }

        public sealed class Layout
        {
            public const int SimpleListItem1 = 17367043;
            public const int SimpleSpinnerDropDownItem = 17367049;
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleDropDownItem1Line = 17367050;
        }

        static readonly Dictionary<string, int> ids = new Dictionary<string, int>
        {
            ["content"] = Id.Content,
            ["empty"] = Id.Empty,
            ["home"] = Id.Home,
            ["list"] = Id.List,
            ["message"] = Id.Message,
            ["text1"] = Id.Text1,
            ["text2"] = Id.Text2,
            ["title"] = Id.Title,
        };

        internal static int PlatformId(string name)
        {
            return ids.TryGetValue(name, out int id) ? id : Android.Content.Res.ResourceTable.Id("id", "android:" + name);
        }

        internal static string PlatformIdName(int id)
        {
            foreach (var pair in ids)
            {
                if (pair.Value == id)
                    return "android:" + pair.Key;
            }
            return null;
        }

        /// <summary>
        /// The element of a platform layout, or null if the id is not one.
        /// </summary>
        internal static XElement PlatformLayout(int id)
        {
            switch (id)
            {
                case Layout.SimpleListItem1:
                case Layout.SimpleSpinnerDropDownItem:
                case Layout.SimpleSpinnerItem:
                case Layout.SimpleDropDownItem1Line:
                    // All four give a bare TextView; Android's simple_spinner_dropdown_item is a
                    // CheckedTextView, and the real layouts also set text appearance and padding.
                    return TextView("TextView");
                default:
                    return null;
            }
        }

        static XElement TextView(string name)
        {
            XNamespace android = "http://schemas.android.com/apk/res/android";
            return new XElement(name, new XAttribute(XNamespace.Xmlns + "android", android), new XAttribute(android + "id", "@android:id/text1"));
        }
    }
}
