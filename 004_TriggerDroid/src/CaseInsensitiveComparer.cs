/*
 * Orders strings ordinally and ignores case, so "apple" and "APPLE" compare as equal (0).
 */
using System;
using System.Collections.Generic;

namespace Trigger.Droid
{
    public class CaseInsensitiveComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            return string.Compare(x, y, StringComparison.OrdinalIgnoreCase);
        }
    }
}
