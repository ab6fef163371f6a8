// Stand-in runtime (continued): what the phone's screen shows (for the Device and tests) and the user's actions on
// dialogs. Not part of Android's API.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace AndroidStandIn
{
    public static class Screen
    {
        /// <summary>The window the user can touch: the dialog's content if a dialog is up (dialogs are modal), else the current activity's.</summary>
        public static View Window => Phone.Dialog != null ? Phone.Dialog.content : Phone.Current?.content;

        /// <summary>Visible views under <paramref name="root"/> in order (a ViewPager shows only its current page).</summary>
        public static IEnumerable<View> Visible(View root)
        {
            if (root == null || root.Visibility != ViewStates.Visible) yield break;
            yield return root;
            if (root is ViewGroup g)
                for (int i = 0; i < g.ChildCount; i++)
                {
                    var c = g.GetChildAt(i);
                    if (g is ViewPager p && !p.IsCurrentPage(c)) continue;
                    foreach (var v in Visible(c)) yield return v;
                }
        }

        /// <summary>The <paramref name="index"/>-th visible view with the Resource.Id name (or number) given, in the window the user sees.</summary>
        public static View Find(string idName, int index = 0)
        {
            int id = int.TryParse(idName, out var n) ? n : Phone.GetId("id", idName);
            if (id == 0) throw new ArgumentException("no Resource.Id." + idName);
            return Visible(Window).Where(v => v.Id == id).Skip(index).FirstOrDefault()
                ?? throw new ArgumentException($"no visible view {idName}" + (index > 0 ? $" #{index}" : ""));
        }

        static string Quote(string s) => s == null ? null : "\"" + s.Replace("\n", "\\n") + "\"";

        /// <summary>One view in a line: id name, type, state and text.</summary>
        public static string Describe(View v)
        {
            var parts = new List<string>();
            var name = v.Id > 0 ? Phone.GetName("id", v.Id) : null;
            parts.Add((name ?? (v.Id > 0 ? v.Id.ToString() : "-")) + ":" + v.GetType().Name);
            if (!v.Enabled) parts.Add("[disabled]");
            switch (v)
            {
                case CompoundButton c: parts.Add(c.Checked ? "[x]" : "[ ]"); parts.Add(Quote(c.Text)); break;
                case EditText e: parts.Add(e.Text.Length > 0 ? Quote(e.Text) : "hint=" + Quote(e.Hint ?? "")); break;
                case TextView t: parts.Add(Quote(t.Text)); break;
                case Spinner s: parts.Add("selected=" + Quote(s.SelectedItem?.ToString())); break;
                case WebView w:
                    parts.Add("url=" + w.Url); if (w.JavascriptInterfaces.Count > 0) parts.Add("js=" + string.Join(",", w.JavascriptInterfaces.Keys));
                    if (w.Html != null) parts.Add("page=" + Quote(PageText(w.Html)));
                    if (w.Scripts.Count > 0) parts.Add("ran=" + Quote(string.Join("; ", w.Scripts))); break;
                case NumberPicker p:
                    var shown = p.GetDisplayedValues();
                    parts.Add("value=" + p.Value + (shown != null && p.Value - p.MinValue < shown.Length ? " " + Quote(shown[p.Value - p.MinValue]) : "")); break;
                case ViewPager p: parts.Add($"page {p.CurrentItem + 1}/{p.Adapter?.Count ?? 0}"); break;
                case TabLayout t: parts.Add(string.Join(" ", Enumerable.Range(0, t.TabCount).Select(i => (i == t.SelectedTabPosition ? "*" : "") + Quote(t.GetTabAt(i).Text)))); break;
            }
            if (v.Alpha < 1) parts.Add("alpha=" + v.Alpha.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
            return string.Join(" ", parts.Where(p => p != null));
        }

        /// <summary>A page's text as the user reads it (no head, scripts or tags), cut at 100 characters.</summary>
        static string PageText(string html)
        {
            var text = System.Text.RegularExpressions.Regex.Replace(html, "(?s)<head.*?</head>|<script.*?</script>", " ");
            text = System.Text.RegularExpressions.Regex.Replace(System.Text.RegularExpressions.Regex.Replace(text, "<[^>]*>", " "), @"\s+", " ").Trim();
            return text.Length > 100 ? text.Substring(0, 100) + "..." : text;
        }

        static bool Worth(View v) => v.Id > 0 || (v is TextView t && t.Text.Length > 0) || v is AdapterView || v is WebView || v is TabLayout;

        static void Views(StringBuilder sb, View root, string indent)
        {
            foreach (var v in VisibleTop(root))
            {
                if (Worth(v)) sb.Append(indent).AppendLine(Describe(v));
                if (v is AbsListView list)
                {
                    for (int i = 0; i < list.ChildCount; i++)
                    {
                        var row = list.GetChildAt(i);
                        var cells = Visible(row).Where(Worth).Select(Describe).ToList();
                        sb.Append(indent).Append("  [").Append(list.FirstVisiblePosition + i).Append("] ").AppendLine(string.Join("  ", cells));
                    }
                }
            }
        }
        /// <summary>Visible views, not descending into list rows (they are shown as rows).</summary>
        static IEnumerable<View> VisibleTop(View root)
        {
            if (root == null || root.Visibility != ViewStates.Visible) yield break;
            yield return root;
            if (root is ViewGroup g && !(root is AbsListView))
                for (int i = 0; i < g.ChildCount; i++)
                {
                    var c = g.GetChildAt(i);
                    if (g is ViewPager p && !p.IsCurrentPage(c)) continue;
                    foreach (var v in VisibleTop(c)) yield return v;
                }
        }

        /// <summary>The dialog in a few lines: title, message, items, buttons, content views.</summary>
        public static string DescribeDialog(Dialog d)
        {
            var sb = new StringBuilder();
            sb.Append("dialog: ").Append(d.GetType().Name);
            if (d.title != null) sb.Append(' ').Append(Quote(d.title));
            sb.AppendLine();
            if (d is DatePickerDialog dp) sb.AppendLine($"  date {dp.year:D4}-{dp.month + 1:D2}-{dp.day:D2}");
            if (d is TimePickerDialog tp) sb.AppendLine($"  time {tp.hour:D2}:{tp.minute:D2}");
            if (d.message != null) sb.Append("  ").AppendLine(Quote(d.message));
            if (d.items != null)
                for (int i = 0; i < d.items.Length; i++)
                    sb.Append("  item ").Append(i).Append(i == d.checkedItem ? " (*) " : " ").AppendLine(Quote(d.items[i]));
            foreach (var b in d.buttons.OrderByDescending(b => b.Key))
                sb.Append("  button ").Append(b.Key == -1 ? "positive" : b.Key == -2 ? "negative" : "neutral").Append(' ').AppendLine(Quote(b.Value.text));
            if (d.content != null) Views(sb, d.content, "  ");
            return sb.ToString();
        }

        /// <summary>What the screen shows: activity, title, fragments, menu, views, list rows, the open dialog, intents handed on.</summary>
        public static string Describe()
        {
            var sb = new StringBuilder();
            var a = Phone.Current;
            if (a == null) sb.AppendLine("activity: (none)");
            else
            {
                sb.Append("activity: ").Append(a.GetType().Name);
                var title = a.ActionBar.Title;
                if (!string.IsNullOrEmpty(title)) sb.Append(' ').Append(Quote(title));
                sb.AppendLine();
                if (a is FragmentActivity fa)
                {
                    var frags = fa.SupportFragmentManager.All().Where(f => f.IsVisible).Select(f => f.GetType().Name).ToList();
                    if (frags.Count > 0) sb.Append("fragments: ").AppendLine(string.Join(", ", frags));
                }
                if (a.actionMode != null) sb.Append("action mode: ").AppendLine(a.actionMode.TitleFormatted?.ToString());
                var menu = Phone.MenuItems();
                if (menu.Count > 0)
                    sb.Append("menu: ").AppendLine(string.Join("  ", menu.Select(i => i.ItemId == Phone.HomeId ? "home" : (Phone.GetName("id", i.ItemId) ?? i.ItemId.ToString()) + ":" + Quote(i.TitleFormatted?.ToString()))));
                Views(sb, a.content, "  ");
            }
            if (Phone.Dialog != null) sb.Append(DescribeDialog(Phone.Dialog));
            foreach (var i in Phone.HandedOn) sb.Append("handed on: ").AppendLine(i.ToString());
            return sb.ToString();
        }
    }

    public static partial class Phone
    {
        /// <summary>Presses a button of the top dialog: -1 positive, -2 negative, -3 neutral.</summary>
        public static void PressDialogButton(int which) { (Dialog ?? throw new InvalidOperationException("no dialog")).Press(which); }
        /// <summary>Taps item <paramref name="index"/> of the top dialog's list.</summary>
        public static void ChooseDialogItem(int index) { (Dialog ?? throw new InvalidOperationException("no dialog")).ChooseItem(index); }
        /// <summary>Sets the top date picker dialog (month 1-12) and presses its OK button.</summary>
        public static void SetDialogDate(int year, int month, int day)
        {
            var d = Dialog as DatePickerDialog ?? throw new InvalidOperationException("no date picker dialog");
            d.UpdateDate(year, month - 1, day);
            d.Press(DialogButtons.Positive);
        }
        /// <summary>Sets the top time picker dialog and presses its OK button.</summary>
        public static void SetDialogTime(int hour, int minute)
        {
            var d = Dialog as TimePickerDialog ?? throw new InvalidOperationException("no time picker dialog");
            d.UpdateTime(hour, minute);
            d.Press(DialogButtons.Positive);
        }
    }
}
