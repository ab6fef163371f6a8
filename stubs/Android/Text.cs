// Stand-in for Android.Text, Android.Text.Method, Android.Text.Style and Android.Util (IAttributeSet is in Views.cs).
// Html.FromHtml turns markup into plain text with URLSpans for links. Text layout is a plain grid: one pixel per
// character and per line, so a touch at (x, y) hits character x of line y.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace Android.Text
{
    /// <summary>
    /// Imitates Android text classes: spannable strings that hold spans by range, HTML parsing into
    /// such strings, link clicks through LinkMovementMethod and URLSpan, and dimension conversion.
    /// </summary>
    public class AfterTextChangedEventArgs : EventArgs { }

    public enum SpanTypes { ExclusiveExclusive = 33 }

    public interface ISpanned : ICharSequence
    {
        Java.Lang.Object[] GetSpans(int start, int end, Class type);
        int GetSpanStart(Java.Lang.Object tag);
    }
    public interface ISpannable : ISpanned { }

    public class SpannableString : Java.Lang.Object, ISpannable
    {
        readonly string text;
        readonly List<(Java.Lang.Object what, int start, int end)> spans = new List<(Java.Lang.Object, int, int)>();
        public SpannableString(string source) { text = source ?? ""; }
        public SpannableString(ICharSequence source) : this(source?.ToString())
        {
            if (source is SpannableString s) spans.AddRange(s.spans);
        }
        public int Length() => text.Length;
        /// <summary>
        /// The flags are ignored here, whereas Android uses them to decide whether a span grows
        /// when text is inserted at its ends.
        /// </summary>
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) { spans.Add((what, start, end)); }
        public Java.Lang.Object[] GetSpans(int queryStart, int queryEnd, Class kind) =>
            spans.Where(s => s.start <= queryEnd && s.end >= queryStart && (kind == null || kind.Type.IsInstanceOfType(s.what)))
                 .Select(s => s.what).ToArray();
        public int GetSpanStart(Java.Lang.Object tag) => spans.FirstOrDefault(s => s.what == tag) is var s && s.what != null ? s.start : -1;
        public override string ToString() => text;
    }

    public class Html : Java.Lang.Object
    {
        /// <summary>Tags are dropped (br -> newline, p/div -> blank line around), entities decoded, whitespace collapsed,
        /// and each &lt;a href&gt; becomes a URLSpan over its text.</summary>
        public static ISpanned FromHtml(string source)
        {
            var sb = new StringBuilder();
            var links = new List<(string href, int start, int end)>();
            string href = null; int linkStart = 0;
            foreach (Match m in Regex.Matches(source ?? "", @"<(/?)(\w+)([^>]*)>|([^<]+)"))
            {
                if (m.Groups[4].Success)
                {
                    var t = Regex.Replace(WebUtility.HtmlDecode(m.Groups[4].Value), @"\s+", " ");
                    if (sb.Length == 0 || sb[sb.Length - 1] == '\n') t = t.TrimStart();
                    sb.Append(t);
                    continue;
                }
                // Tags other than br, p, div and a are dropped without any span, while Android's
                // Html adds styling spans for tags such as b and i.
                var tag = m.Groups[2].Value.ToLowerInvariant();
                bool end = m.Groups[1].Value == "/";
                if (tag == "br") sb.Append('\n');
                else if (tag == "p" || tag == "div") { while (sb.Length > 0 && !sb.ToString().EndsWith("\n\n")) sb.Append('\n'); }
                else if (tag == "a" && !end)
                {
                    var h = Regex.Match(m.Groups[3].Value, "href\\s*=\\s*[\"']([^\"']*)[\"']");
                    href = h.Success ? WebUtility.HtmlDecode(h.Groups[1].Value) : null;
                    linkStart = sb.Length;
                }
                else if (tag == "a" && href != null) { links.Add((href, linkStart, sb.Length)); href = null; }
            }
            var result = new SpannableString(sb.ToString().TrimEnd());
            foreach (var l in links) result.SetSpan(new URLSpan(l.href), l.start, l.end, SpanTypes.ExclusiveExclusive);
            return result;
        }
    }

    public abstract class Layout : Java.Lang.Object
    {
        public abstract int GetLineForVertical(int vertical);
        public abstract int GetOffsetForHorizontal(int line, float horiz);
    }

    /// <summary>The stand-in's text layout: lines split at '\n', one pixel per character and per line.</summary>
    sealed class GridLayout : Layout
    {
        readonly string[] lines;
        public GridLayout(string text) { lines = (text ?? "").Split('\n'); }
        public override int GetLineForVertical(int vertical) => System.Math.Clamp(vertical, 0, lines.Length - 1);
        public override int GetOffsetForHorizontal(int line, float horiz)
        {
            int offset = 0;
            for (int i = 0; i < line; i++) offset += lines[i].Length + 1;
            return offset + System.Math.Clamp((int)horiz, 0, lines[line].Length);
        }
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod { bool OnTouchEvent(TextView widget, ISpannable buffer, MotionEvent e); }
    public interface ITransformationMethod { }

    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        /// <summary>A press or release over a ClickableSpan: the release clicks it.</summary>
        public virtual bool OnTouchEvent(TextView widget, ISpannable buffer, MotionEvent e)
        {
            if (e.Action != MotionEventActions.Up && e.Action != MotionEventActions.Down) return false;
            int x = (int)e.GetX() - widget.TotalPaddingLeft + widget.ScrollX;
            int y = (int)e.GetY() - widget.TotalPaddingTop + widget.ScrollY;
            var layout = widget.Layout;
            int off = layout.GetOffsetForHorizontal(layout.GetLineForVertical(y), x);
            var link = buffer.GetSpans(off, off, Class.FromType(typeof(ClickableSpan))).OfType<ClickableSpan>().FirstOrDefault();
            if (link == null) return false;
            if (e.Action == MotionEventActions.Up) link.OnClick(widget);
            return true;
        }
    }
}

namespace Android.Text.Style
{
    public abstract class ClickableSpan : Java.Lang.Object
    {
        public abstract void OnClick(View widget);
    }

    public class URLSpan : ClickableSpan
    {
        public URLSpan(string url) { URL = url; }
        public virtual string URL { get; }
        /// <summary>Opens the link as Android does: a VIEW intent for the url.</summary>
        public override void OnClick(View widget)
        {
            widget.Context.StartActivity(new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse(URL)));
        }
    }

    public class UnderlineSpan : Java.Lang.Object { }
}

namespace Android.Util
{
    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2 }

    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// Both densities default to 2 in this stub, whereas Android fills them from the device's
        /// screen and font scale.
        /// </summary>
        public float Density { get; set; } = 2f;
        public float ScaledDensity { get; set; } = 2f;
    }

    public class TypedValue : Java.Lang.Object
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                default: return value;
            }
        }
    }
}
