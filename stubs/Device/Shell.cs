// The start (stand-in for the phone itself): boots the app on the Android stand-in and plays the user's part, one typed
// command at a time, printing what the screen shows and what changed. Used by Program (stdin) and by the tests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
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

        /// <summary>Runs one command line, then the UI queue; returns what it printed (changes, or the screen for "screen").
        /// A command the Device cannot read (unknown, bad argument, no such view, item or dialog) is an error and runs
        /// nothing; whatever is thrown while it runs is the app's crash.</summary>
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
            Func<string> action;
            try
            {
                action = Parse(cmd, rest, args);
            }
            catch (Exception e)
            {
                return "error: " + e.GetType().Name + ": " + e.Message + "\n";
            }
            try
            {
                output.Append(action());
                Phone.RunPending();
            }
            catch (Exception e)
            {
                var inner = e is System.Reflection.TargetInvocationException t && t.InnerException != null ? t.InnerException : e;
                output.AppendLine("crash: " + inner.GetType().Name + ": " + inner.Message);
                Phone.Crash(inner);
                Console.Error.WriteLine(inner);
            }
            output.Append(Changes(before));
            return output.ToString();
        }

        /// <summary>Reads a command: checks its arguments and finds what it names (views, items, dialog, alarm...), then
        /// returns the user's action, which returns what it prints.</summary>
        Func<string> Parse(string cmd, string rest, string[] args)
        {
            switch (cmd)
            {
                case "screen": return () => Screen.Describe();
                case "help": return () => Help + "\n";
                case "quit": case "exit": return Act(() => Quit = true);
                case "click":
                    {
                        // a tap goes to the view, or to the nearest parent that takes clicks
                        var target = Screen.Find(args[0], Index(args, 1));
                        return Act(() => { for (var v = target; v != null && !v.PerformClick(); v = v.Parent as View) { } });
                    }
                case "link":
                    {
                        // a finger on link n (a clickable span) of a text view's text
                        var t = Screen.Find(args[0]) as TextView ?? throw new ArgumentException(args[0] + " is not a text view");
                        var s = t.TextFormatted as Android.Text.ISpanned ?? throw new ArgumentException(args[0] + " has no links");
                        var link = s.GetSpans(0, t.Text.Length, Java.Lang.Class.FromType(typeof(Android.Text.Style.ClickableSpan))).ElementAt(Index(args, 1));
                        return Act(() => t.TouchText(s.GetSpanStart(link)));
                    }
                case "longclick":
                case "drag":
                    {
                        var list = Screen.Visible(Screen.Find(args[0])).OfType<AdapterView>().FirstOrDefault();
                        if (list == null || args.Length < 2) { var v = Screen.Find(args[0], Index(args, 1)); return Act(() => v.PerformLongClick()); }
                        // a finger on row <from>, held (a long press), for a drag moved a row at a time to row <to>, then lifted
                        int from = int.Parse(args[1]), to = cmd == "drag" ? int.Parse(args[2]) : from, step = Math.Sign(to - from);
                        float Y(int position, int past) { var row = list.GetChildAt(position - list.FirstVisiblePosition); return row == null ? 0 : row.Top + row.Height / 2 + past; }
                        return Act(() =>
                        {
                            list.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 0, Y(from, 0), 0));
                            // The long press is raised by calling PerformItemLongClick straight
                            // after the Down event, with no time held; on a phone the list raises
                            // it itself only after the finger has stayed down for the long-press
                            // timeout without moving away, so code that relies on that delay or on
                            // a cancelled press is not exercised here.
                            list.PerformItemLongClick(from);
                            for (int p = from; p != to; Phone.RunPending())
                                list.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Move, 0, Y(p += step, step), 0));
                            list.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, 0, Y(to, step), 0));
                        });
                    }
                case "type":
                    {
                        var id = args[0];
                        var text = rest.Length > id.Length ? rest.Substring(id.Length).Trim() : "";
                        var v = Screen.Find(id) as TextView ?? throw new ArgumentException(id + " is not a text view");
                        // The whole text replaces the view's text in one assignment after focus is
                        // taken; on a phone a keyboard edits the text through its input
                        // connection, so listeners here see a single change where a phone may
                        // report several.
                        return Act(() => { v.RequestFocus(); v.Text = text; });
                    }
                case "pick": return Pick(Screen.Find(args[0]), rest.Substring(args[0].Length).Trim());
                case "item": return Item(Screen.Find(args[0]), int.Parse(args[1]));
                case "menu":
                    {
                        var items = Phone.MenuItems();
                        var item = items.FirstOrDefault(i => Phone.GetName("id", i.ItemId) == rest || i.ItemId.ToString() == rest
                                                             || string.Equals(i.TitleFormatted?.ToString(), rest, StringComparison.OrdinalIgnoreCase))
                                   ?? throw new ArgumentException("no menu item " + rest);
                        return Act(() => Phone.SelectMenuItem(item));
                    }
                case "back": return Act(() => Phone.Back());
                case "dialog": return Dialog(args);
                case "js":
                    {
                        var target = (args[0].Contains('.') ? args[0] : args[0] + ".Run").Split('.', 2);
                        var arg = rest.Substring(args[0].Length).Trim();
                        var jsArgs = arg.Length > 0 ? new[] { arg } : new string[0];
                        var web = Screen.Visible(Screen.Window).OfType<WebView>().FirstOrDefault(w => w.JavascriptInterfaces.ContainsKey(target[0]))
                                  ?? throw new ArgumentException("no web view with JavaScript interface " + target[0]);
                        // the page's script can call only the bridge's [JavascriptInterface] methods
                        if (!web.JavascriptInterfaces[target[0]].GetType().GetMethods().Any(m => m.GetCustomAttribute<JavascriptInterfaceAttribute>() != null
                                && m.GetParameters().Length == jsArgs.Length && (m.GetCustomAttribute<Java.Interop.ExportAttribute>()?.Name ?? m.Name) == target[1]))
                            throw new ArgumentException($"{target[0]} has no JavaScript method {target[1]}({jsArgs.Length} args)");
                        return () =>
                        {
                            var result = web.CallJavascriptInterface(target[0], target[1], jsArgs);
                            return result == null ? "" : "js result: " + result + "\n";
                        };
                    }
                case "alarms":
                    return () => Phone.Alarms.Count == 0 ? "no alarms\n" : string.Concat(Phone.Alarms.Select((a, i) => $"alarm {i}: {a}\n"));
                case "fire": { var alarm = Phone.Alarms[int.Parse(args[0])]; return Act(() => Phone.Fire(alarm)); }
                case "notifications":
                    return () => Phone.Notifications.Count == 0 ? "no notifications\n" : string.Concat(Phone.Notifications.Select((n, i) => $"notification {i}: {n}\n"));
                case "open": { var notification = Phone.Notifications[int.Parse(args[0])]; return Act(() => Phone.Open(notification)); }
                case "push":
                    {
                        var extras = args.Select(a => a.Split('=', 2)).ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : "");
                        return Act(() => PushServer.Deliver(Phone.Application, extras));
                    }
                case "wait":
                    {
                        var seconds = double.Parse(args[0], CultureInfo.InvariantCulture);
                        return Act(() =>
                        {
                            var until = DateTime.UtcNow.AddSeconds(seconds);
                            do { Phone.RunPending(); Thread.Sleep(50); } while (DateTime.UtcNow < until);
                        });
                    }
                default: throw new ArgumentException("unknown command " + cmd + " (" + Help + ")");
            }
        }

        /// <summary>An action that prints nothing itself.</summary>
        static Func<string> Act(Action action) => () => { action(); return ""; };

        static int Index(string[] args, int at) => args.Length > at ? int.Parse(args[at]) : 0;

        static Func<string> Pick(View v, string value)
        {
            switch (v)
            {
                case CompoundButton c:
                    // a tap toggles it, as the user would
                    return Act(() => { if (c.Checked != (value == "true" || value == "on" || value == "1")) c.PerformClick(); });
                case Spinner s:
                    {
                        int pos = Enumerable.Range(0, s.Count).FirstOrDefault(i => s.GetItemAtPosition(i)?.ToString() == value, -1);
                        if (pos < 0 && !int.TryParse(value, out pos)) throw new ArgumentException($"no item {value} in spinner");
                        return Act(() => s.SetSelection(pos));
                    }
                case NumberPicker p:
                    {
                        int i = Array.FindIndex(p.GetDisplayedValues() ?? new string[0], x => string.Equals(x, value, StringComparison.OrdinalIgnoreCase));
                        int to = i >= 0 ? p.MinValue + i : int.Parse(value);
                        return Act(() => p.Value = to);
                    }
                case DatePicker d:
                    {
                        var t = DateTime.ParseExact(value, "yyyy-M-d", CultureInfo.InvariantCulture);
                        return Act(() => d.UpdateDate(t.Year, t.Month - 1, t.Day));
                    }
                case TextView t: return Act(() => t.Text = value);
                default: throw new ArgumentException("cannot pick a value on " + v.GetType().Name);
            }
        }

        /// <summary>Item <paramref name="position"/> of a list, spinner, pager or tab bar (or the first such view inside <paramref name="v"/>).</summary>
        static Func<string> Item(View v, int position)
        {
            v = Screen.Visible(v).FirstOrDefault(x => x is AdapterView || x is ViewPager || x is TabLayout) ?? v;
            switch (v)
            {
                case ViewPager p: return Act(() => p.SetCurrentItem(position, true));
                case TabLayout t: { var tab = t.GetTabAt(position) ?? throw new ArgumentException("no tab " + position); return Act(() => tab.Select()); }
                case AdapterView a:
                    if (position < 0 || position >= a.Count) throw new ArgumentException($"no position {position} ({a.Count} items)");
                    return Act(() => a.PerformItemClick(position));
                default: throw new ArgumentException(v.GetType().Name + " has no items");
            }
        }

        static Func<string> Dialog(string[] args)
        {
            var dialog = Phone.Dialog ?? throw new ArgumentException("no dialog");
            switch (args[0])
            {
                case "positive": return Act(() => Phone.PressDialogButton(-1));
                case "negative": return Act(() => Phone.PressDialogButton(-2));
                case "neutral": return Act(() => Phone.PressDialogButton(-3));
                case "button":
                    {
                        int which = args[1] switch { "positive" => -1, "negative" => -2, "neutral" => -3, _ => int.Parse(args[1]) };
                        // button 1/2/3 = positive/negative/neutral, as Android's BUTTON1..3
                        return Act(() => Phone.PressDialogButton(which > 0 ? -which : which));
                    }
                case "item": { int index = int.Parse(args[1]); return Act(() => Phone.ChooseDialogItem(index)); }
                case "date":
                    {
                        if (!(dialog is Android.App.DatePickerDialog)) throw new ArgumentException("no date picker dialog");
                        var d = DateTime.ParseExact(args[1], "yyyy-M-d", CultureInfo.InvariantCulture);
                        return Act(() => Phone.SetDialogDate(d.Year, d.Month, d.Day));
                    }
                case "time":
                    {
                        if (!(dialog is Android.App.TimePickerDialog)) throw new ArgumentException("no time picker dialog");
                        var t = args[1].Split(':');
                        int hour = int.Parse(t[0]), minute = int.Parse(t[1]);
                        return Act(() => Phone.SetDialogTime(hour, minute));
                    }
                default: throw new ArgumentException("dialog <button N|positive|negative|neutral|item N|date Y-M-D|time H:M>");
            }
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
