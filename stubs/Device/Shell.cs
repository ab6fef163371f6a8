// The start (stand-in for the phone itself): boots the app on the Android stand-in and plays the user's part, one typed
// command at a time, printing what the screen shows and what changed. Used by Program (stdin) and by the tests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidStandIn;

namespace Device
{
    public class Shell
    {
        public const string Help = "commands: screen | click <id> [n] | link <id> [n] | longclick <id> [n|position] | drag <list id> <from> <to> | type <id> <text> | pick <id> <value> | " +
            "item <id> <position> | menu <id|title|home> | back | dialog <button N|positive|negative|neutral|item N|date Y-M-D|time H:M> | " +
            "js <Interface[.Method]> [arg] | alarms | fire <n> | notifications | open <n> | push key=value... | wait <seconds> | quit";

        public bool Quit { get; private set; }

        /// <summary>Boots the app (manifest, [Application] class, launcher activity); returns the first screen.</summary>
        public string Boot(string appDir, string dataDir)
        {
            Phone.Boot(appDir, dataDir);
            Changes(new Snapshot());
            return Screen.Describe();
        }

        /// <summary>Runs one command line, then the UI queue; returns what it printed (changes, or the screen for "screen").</summary>
        public string Execute(string commandLine)
        {
            var line = commandLine.Trim();
            if (line.Length == 0 || line.StartsWith("#")) return "";
            var parts = line.Split(' ', 2);
            var cmd = parts[0];
            var rest = parts.Length > 1 ? parts[1].Trim() : "";
            var args = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var before = new Snapshot();
            var output = new StringBuilder();
            try
            {
                output.Append(Run(cmd, rest, args));
                Phone.RunPending();
            }
            catch (Exception e)
            {
                var inner = e is System.Reflection.TargetInvocationException t && t.InnerException != null ? t.InnerException : e;
                bool byShell = ByShell(inner);
                output.AppendLine((byShell ? "error: " : "crash: ") + inner.GetType().Name + ": " + inner.Message);
                if (!byShell) Phone.Crash(inner);
                Console.Error.WriteLine(inner);
            }
            output.Append(Changes(before));
            return output.ToString();
        }

        string Run(string cmd, string rest, string[] args)
        {
            switch (cmd)
            {
                case "screen": return Screen.Describe();
                case "help": return Help + "\n";
                case "quit": case "exit": Quit = true; return "";
                case "click":
                    // a tap goes to the view, or to the nearest parent that takes clicks
                    for (var v = Screen.Find(args[0], Index(args, 1)); v != null && !v.PerformClick(); v = v.Parent as View) { }
                    return "";
                case "link":
                    {
                        // a finger on link n (a clickable span) of a text view's text
                        var t = Screen.Find(args[0]) as TextView ?? throw new ArgumentException(args[0] + " is not a text view");
                        var s = t.TextFormatted as Android.Text.ISpanned ?? throw new ArgumentException(args[0] + " has no links");
                        var link = s.GetSpans(0, t.Text.Length, Java.Lang.Class.FromType(typeof(Android.Text.Style.ClickableSpan))).ElementAt(Index(args, 1));
                        t.TouchText(s.GetSpanStart(link));
                        return "";
                    }
                case "longclick":
                case "drag":
                    {
                        var list = Screen.Visible(Screen.Find(args[0])).OfType<AdapterView>().FirstOrDefault();
                        if (list == null || args.Length < 2) { Screen.Find(args[0], Index(args, 1)).PerformLongClick(); return ""; }
                        // a finger on row <from>, held (a long press), for a drag moved a row at a time to row <to>, then lifted
                        int from = int.Parse(args[1]), to = cmd == "drag" ? int.Parse(args[2]) : from, step = Math.Sign(to - from);
                        float Y(int position, int past) { var row = list.GetChildAt(position - list.FirstVisiblePosition); return row == null ? 0 : row.Top + row.Height / 2 + past; }
                        list.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 0, Y(from, 0), 0));
                        list.PerformItemLongClick(from);
                        for (int p = from; p != to; Phone.RunPending())
                            list.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Move, 0, Y(p += step, step), 0));
                        list.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, 0, Y(to, step), 0));
                        return "";
                    }
                case "type":
                    {
                        var id = args[0];
                        var text = rest.Length > id.Length ? rest.Substring(id.Length).Trim() : "";
                        var v = Screen.Find(id) as TextView ?? throw new ArgumentException(id + " is not a text view");
                        v.RequestFocus();
                        v.Text = text;
                        return "";
                    }
                case "pick": return Pick(Screen.Find(args[0]), rest.Substring(args[0].Length).Trim());
                case "item": return Item(Screen.Find(args[0]), int.Parse(args[1]));
                case "menu":
                    {
                        var items = Phone.MenuItems();
                        var item = items.FirstOrDefault(i => Phone.GetName("id", i.ItemId) == rest || i.ItemId.ToString() == rest
                                                             || string.Equals(i.TitleFormatted?.ToString(), rest, StringComparison.OrdinalIgnoreCase))
                                   ?? throw new ArgumentException("no menu item " + rest);
                        Phone.SelectMenuItem(item);
                        return "";
                    }
                case "back": Phone.Back(); return "";
                case "dialog": return Dialog(args);
                case "js":
                    {
                        var target = (args[0].Contains('.') ? args[0] : args[0] + ".Run").Split('.', 2);
                        var arg = rest.Substring(args[0].Length).Trim();
                        var web = Screen.Visible(Screen.Window).OfType<WebView>().FirstOrDefault(w => w.JavascriptInterfaces.ContainsKey(target[0]))
                                  ?? throw new ArgumentException("no web view with JavaScript interface " + target[0]);
                        var result = web.CallJavascriptInterface(target[0], target[1], arg.Length > 0 ? new[] { arg } : new string[0]);
                        return result == null ? "" : "js result: " + result + "\n";
                    }
                case "alarms":
                    return Phone.Alarms.Count == 0 ? "no alarms\n" : string.Concat(Phone.Alarms.Select((a, i) => $"alarm {i}: {a}\n"));
                case "fire": Phone.Fire(Phone.Alarms[int.Parse(args[0])]); return "";
                case "notifications":
                    return Phone.Notifications.Count == 0 ? "no notifications\n" : string.Concat(Phone.Notifications.Select((n, i) => $"notification {i}: {n}\n"));
                case "open": Phone.Open(Phone.Notifications[int.Parse(args[0])]); return "";
                case "push":
                    {
                        var extras = args.Select(a => a.Split('=', 2)).ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : "");
                        PushServer.Deliver(Phone.Application, extras);
                        return "";
                    }
                case "wait":
                    {
                        var until = DateTime.UtcNow.AddSeconds(double.Parse(args[0], CultureInfo.InvariantCulture));
                        do { Phone.RunPending(); Thread.Sleep(50); } while (DateTime.UtcNow < until);
                        return "";
                    }
                default: throw new ArgumentException("unknown command " + cmd + " (" + Help + ")");
            }
        }

        /// <summary>True when the command itself was wrong (thrown by the shell or the stand-in's lookups), not the app.</summary>
        static bool ByShell(Exception e)
        {
            if (e is IndexOutOfRangeException || e is ArgumentOutOfRangeException) return true;
            var frame = new System.Diagnostics.StackTrace(e).GetFrames().Select(f => f.GetMethod()?.DeclaringType)
                .FirstOrDefault(t => t != null && !(t.Namespace ?? "").StartsWith("System"));
            return frame == null || frame.Namespace == "Device" || frame.Namespace == "AndroidStandIn";
        }

        static int Index(string[] args, int at) => args.Length > at ? int.Parse(args[at]) : 0;

        static string Pick(View v, string value)
        {
            switch (v)
            {
                case CompoundButton c:
                    // a tap toggles it, as the user would
                    if (c.Checked != (value == "true" || value == "on" || value == "1")) c.PerformClick();
                    break;
                case Spinner s:
                    {
                        int pos = Enumerable.Range(0, s.Count).FirstOrDefault(i => s.GetItemAtPosition(i)?.ToString() == value, -1);
                        if (pos < 0 && !int.TryParse(value, out pos)) throw new ArgumentException($"no item {value} in spinner");
                        s.SetSelection(pos);
                        break;
                    }
                case NumberPicker p:
                    {
                        int i = Array.FindIndex(p.GetDisplayedValues() ?? new string[0], x => string.Equals(x, value, StringComparison.OrdinalIgnoreCase));
                        p.Value = i >= 0 ? p.MinValue + i : int.Parse(value);
                        break;
                    }
                case DatePicker d:
                    {
                        var t = DateTime.ParseExact(value, "yyyy-M-d", CultureInfo.InvariantCulture);
                        d.UpdateDate(t.Year, t.Month - 1, t.Day);
                        break;
                    }
                case TextView t: t.Text = value; break;
                default: throw new ArgumentException("cannot pick a value on " + v.GetType().Name);
            }
            return "";
        }

        /// <summary>Item <paramref name="position"/> of a list, spinner, pager or tab bar (or the first such view inside <paramref name="v"/>).</summary>
        static string Item(View v, int position)
        {
            v = Screen.Visible(v).FirstOrDefault(x => x is AdapterView || x is ViewPager || x is TabLayout) ?? v;
            switch (v)
            {
                case ViewPager p: p.SetCurrentItem(position, true); break;
                case TabLayout t: (t.GetTabAt(position) ?? throw new ArgumentException("no tab " + position)).Select(); break;
                case AdapterView a:
                    if (position < 0 || position >= a.Count) throw new ArgumentException($"no position {position} ({a.Count} items)");
                    a.PerformItemClick(position);
                    break;
                default: throw new ArgumentException(v.GetType().Name + " has no items");
            }
            return "";
        }

        static string Dialog(string[] args)
        {
            switch (args[0])
            {
                case "positive": Phone.PressDialogButton(-1); break;
                case "negative": Phone.PressDialogButton(-2); break;
                case "neutral": Phone.PressDialogButton(-3); break;
                case "button":
                    {
                        int which = args[1] switch { "positive" => -1, "negative" => -2, "neutral" => -3, _ => int.Parse(args[1]) };
                        // button 1/2/3 = positive/negative/neutral, as Android's BUTTON1..3
                        Phone.PressDialogButton(which > 0 ? -which : which);
                        break;
                    }
                case "item": Phone.ChooseDialogItem(int.Parse(args[1])); break;
                case "date":
                    {
                        var d = DateTime.ParseExact(args[1], "yyyy-M-d", CultureInfo.InvariantCulture);
                        Phone.SetDialogDate(d.Year, d.Month, d.Day);
                        break;
                    }
                case "time":
                    {
                        var t = args[1].Split(':');
                        Phone.SetDialogTime(int.Parse(t[0]), int.Parse(t[1]));
                        break;
                    }
                default: throw new ArgumentException("dialog <button N|positive|negative|neutral|item N|date Y-M-D|time H:M>");
            }
            return "";
        }

        /// <summary>The state that "what changed" compares against.</summary>
        class Snapshot
        {
            public readonly int Toasts = Phone.Toasts.Count, HandedOn = Phone.HandedOn.Count;
            public readonly Android.App.Activity Activity = Phone.Current;
            public readonly Android.App.Dialog Dialog = Phone.Dialog;
            public readonly PostedNotification[] Notifications = Phone.Notifications.ToArray();
            public readonly Alarm[] Alarms = Phone.Alarms.ToArray();
        }

        static string Changes(Snapshot before)
        {
            var sb = new StringBuilder();
            foreach (var t in Phone.Toasts.Skip(before.Toasts)) sb.Append("toast: ").AppendLine(t);
            foreach (var i in Phone.HandedOn.Skip(before.HandedOn)) sb.Append("handed on: ").AppendLine(i.ToString());
            if (Phone.Current != before.Activity) sb.Append("activity: ").AppendLine(Phone.Current?.GetType().Name ?? "(none)");
            if (Phone.Dialog != before.Dialog)
                sb.Append(Phone.Dialog == null ? "dialog closed\n" : Screen.DescribeDialog(Phone.Dialog));
            foreach (var n in Phone.Notifications.Except(before.Notifications)) sb.Append("notification: ").AppendLine(n.ToString());
            foreach (var a in Phone.Alarms.Except(before.Alarms)) sb.Append("alarm set: ").AppendLine(a.ToString());
            return sb.ToString();
        }
    }
}
