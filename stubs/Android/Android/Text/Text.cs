// Stand-in for Mono.Android's Android.Text: spanned/editable text (kept as its plain characters,
// since spans only style drawing), input filters, text watcher event args, Html.FromHtml and
// the input type flags.
using System;
using System.Net;
using System.Text.RegularExpressions;
using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
    public interface ISpanned : ICharSequence
    {
    }

    public interface ISpannable : ISpanned
    {
    }

    public interface IEditable : ISpannable
    {
    }

    public interface IInputFilter : IJavaObject
    {
        ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    public class SpannableString : Java.Lang.Object, ISpannable
    {
        readonly string text;

        public SpannableString(string source)
        {
            text = source ?? "";
        }

        public char CharAt(int index) => text[index];

        public int Length() => text.Length;

        public override string ToString() => text;
    }

    public class SpannableStringBuilder : Java.Lang.Object, IEditable
    {
        string text;

        public SpannableStringBuilder(string text)
        {
            this.text = text ?? "";
        }

        public char CharAt(int index) => text[index];

        public int Length() => text.Length;

        public override string ToString() => text;
    }

    /// <summary>
    /// Limits the length of the text a user enters.
    /// </summary>
    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        public InputFilterLengthFilter(int max)
        {
            Max = max;
        }

        public int Max { get; }

        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            int keep = Max - (dest.Length() - (dend - dstart));
            if (keep <= 0)
                return new SpannableString("");
            if (keep >= end - start)
                return null;
            // The cut is not moved back off a split surrogate pair as Android's LengthFilter does,
            // so a pair can be cut in half.
            return new SpannableString(source.ToString().Substring(start, keep));
        }
    }

    public class TextChangedEventArgs : EventArgs
    {
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable)
        {
            Editable = editable;
        }

        public IEditable Editable { get; }
    }

    /// <summary>
    /// Text layout results; lines are the text's own lines (nothing wraps, there is no width).
    /// </summary>
    public class Layout : Java.Lang.Object
    {
        readonly string text;

        internal Layout(string text)
        {
            this.text = text ?? "";
        }

        public int LineCount => text.Length == 0 ? 0 : text.Split('\n').Length;
    }

    public static class Html
    {
        /// <summary>
        /// The text an HTML fragment shows: tags dropped (line and paragraph breaks kept as
        /// newlines), entities decoded.
        /// </summary>
        public static ISpanned FromHtml(string source)
        {
            return FromHtml(source, FromHtmlOptions.ModeLegacy);
        }

        public static ISpanned FromHtml(string source, FromHtmlOptions flags)
        {
            string s = source ?? "";
            s = Regex.Replace(s, @"\s+", " ");
            s = Regex.Replace(s, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"</?(p|div|h[1-6])(\s[^>]*)?>", "\n\n", RegexOptions.IgnoreCase);
            // List items get a literal bullet character; Android marks them with a BulletSpan, so
            // its text has no such character.
            s = Regex.Replace(s, @"<li(\s[^>]*)?>", "\n• ", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            s = Regex.Replace(s, @"<[^>]*>", "");
            s = WebUtility.HtmlDecode(s);
            s = Regex.Replace(s, @" *\n *", "\n");
            s = Regex.Replace(s, @"\n{3,}", "\n\n");
            // Newlines are trimmed from both ends, while Android keeps the ones a closing
            // paragraph or break adds at the end.
            return new SpannableString(s.Trim('\n', ' '));
        }
    }

    [Flags]
    public enum FromHtmlOptions
    {
        ModeLegacy = 0,
    }

    [Flags]
    public enum InputTypes
    {
        ClassPhone = 3,
        TextFlagMultiLine = 131072,
    }
}
