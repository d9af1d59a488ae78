// Stand-in for Android.Text: Html.FromHtml turns HTML into styled text; here the text keeps the
// characters with the tags stripped (line breaks for <br> and paragraphs, entities decoded).
using System;
using System.Net;
using System.Text.RegularExpressions;
using Java.Lang;

namespace Android.Text
{
    public interface ISpanned : ICharSequence { }

    public static partial class Html
    {
        public static ISpanned FromHtml(string source)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            string text = Regex.Replace(source, @"\s+", " ");
            text = Regex.Replace(text, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"</?p(\s[^>]*)?>", "\n\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<[^>]*>", "");
            text = Regex.Replace(text, @" *\n *", "\n");
            text = Regex.Replace(text, @"\n{3,}", "\n\n").Trim();
            return new Spanned(WebUtility.HtmlDecode(text));
        }

        partial class Spanned : ISpanned
        {
            readonly string text;
            public Spanned(string text) { this.text = text; }
            public int Length() => text.Length;
            public char CharAt(int index) => text[index];
            public override string ToString() => text;
        }
    }
}
