// Stand-in for Android.Provider (CalendarContract), Android.Database (ICursor), Android.Content.ContentResolver and
// ContentValues, Android.Net (Uri, ConnectivityManager, NetworkInfo), Android.Media (RingtoneManager) and the
// Android.Locations namespace. The calendar provider is a small table store (AndroidStandIn.ContentStore) with one
// calendar row, kept in a file in the data folder (a phone's calendar outlives the app); the network always reports
// connected.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.Content;
using Android.Database;
using AndroidStandIn;

namespace Android.Net
{
    public abstract class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        sealed class StringUri : Uri { public StringUri(string text) : base(text) { } }

        readonly string text;
        Uri(string text)
        {
            this.text = text;
            int colon = text.IndexOf(':'), stop = text.IndexOfAny(new[] { '/', '?', '#' });
            if (colon > 0 && (stop < 0 || stop > colon)) Scheme = text.Substring(0, colon);
            var rest = Scheme == null ? text : text.Substring(colon + 1);
            int cut = rest.IndexOfAny(new[] { '?', '#' });
            if (cut >= 0) rest = rest.Substring(0, cut);
            if (rest.StartsWith("//"))
            {
                int slash = rest.IndexOf('/', 2);
                Host = slash < 0 ? rest.Substring(2) : rest.Substring(2, slash - 2);
                // Path and LastPathSegment keep percent-escapes as written, so a segment appended
                // through WithAppendedPath comes back still escaped; Android returns these
                // decoded.
                Path = slash < 0 ? "" : rest.Substring(slash);
            }
            else if (Scheme == null || rest.StartsWith("/")) Path = rest;
        }

        public static Uri Parse(string uriString) => new StringUri(uriString);
        public static Uri FromFile(Java.IO.File file) => Parse("file://" + file.AbsolutePath);
        public static Uri WithAppendedPath(Uri baseUri, string pathSegment) => Parse(baseUri.text.TrimEnd('/') + "/" + System.Uri.EscapeDataString(pathSegment));

        public string Scheme { get; }
        public string Host { get; }
        public string Path { get; }
        public virtual string LastPathSegment => Path?.Split('/', StringSplitOptions.RemoveEmptyEntries).LastOrDefault();
        public override string ToString() => text;
        public override bool Equals(object obj) => obj is Uri u && u.text == text;
        public override int GetHashCode() => text.GetHashCode();
    }

    public class NetworkInfo : Java.Lang.Object
    {
        public virtual bool IsConnected => true;
    }

    public class ConnectivityManager : Java.Lang.Object
    {
        public virtual NetworkInfo ActiveNetworkInfo => new NetworkInfo();
    }
}

namespace Android.Database
{
    public interface ICursor : IDisposable
    {
        int Count { get; }
        bool MoveToFirst();
        bool MoveToNext();
        bool MoveToPosition(int position);
        int GetColumnIndex(string columnName);
        int GetInt(int columnIndex);
        long GetLong(int columnIndex);
        string GetString(int columnIndex);
        void Close();
    }
}

namespace Android.Content
{
    public sealed class ContentValues : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        public void Put(string key, string value) { Values[key] = value; }
        public void Put(string key, int value) { Values[key] = value; }
        public void Put(string key, long value) { Values[key] = value; }
        public void Put(string key, double value) { Values[key] = value; }
    }

    /// <summary>Queries and changes rows of AndroidStandIn.ContentStore. A uri ending in a number addresses the row with that _id.</summary>
    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();

        /// <summary>
        /// Selection handles only equality terms joined by AND (see ContentStore.Match), unlike
        /// Android, where the provider takes any SQL WHERE clause.
        /// </summary>
        public ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            lock (ContentStore.Tables)
            {
                var rows = ContentStore.Match(uri, selection, selectionArgs).ToList();
                var columns = projection ?? rows.SelectMany(r => r.Keys).Distinct().ToArray();
                // Only the first word of sortOrder is used as a column, with an optional DESC, so
                // "dtstart ASC, title" sorts by dtstart alone; on Android the sort order is a full
                // SQL ORDER BY clause.
                if (!string.IsNullOrEmpty(sortOrder))
                {
                    var parts = sortOrder.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    rows = rows.OrderBy(r => r.TryGetValue(parts[0], out var v) ? v : null, Comparer<object>.Create(ContentStore.Compare)).ToList();
                    if (parts.Length > 1 && parts[1].Equals("DESC", StringComparison.OrdinalIgnoreCase)) rows.Reverse();
                }
                return new ListCursor(columns, rows.Select(r => columns.Select(c => r.TryGetValue(c, out var v) ? v : null).ToArray()).ToList());
            }
        }

        public Android.Net.Uri Insert(Android.Net.Uri url, ContentValues values)
        {
            lock (ContentStore.Tables)
            {
                var table = ContentStore.Table(url);
                long id = table.Count == 0 ? 1 : table.Max(r => Convert.ToInt64(r["_id"])) + 1;
                var row = new Dictionary<string, object>(values.Values) { ["_id"] = id };
                table.Add(row);
                ContentStore.Save();
                return Android.Net.Uri.WithAppendedPath(url, id.ToString(CultureInfo.InvariantCulture));
            }
        }

        public int Update(Android.Net.Uri uri, ContentValues values, string where, string[] selectionArgs)
        {
            lock (ContentStore.Tables)
            {
                var rows = ContentStore.Match(uri, where, selectionArgs).ToList();
                foreach (var r in rows) foreach (var kv in values.Values) r[kv.Key] = kv.Value;
                ContentStore.Save();
                return rows.Count;
            }
        }

        public int Delete(Android.Net.Uri url, string where, string[] selectionArgs)
        {
            lock (ContentStore.Tables)
            {
                var rows = ContentStore.Match(url, where, selectionArgs).ToList();
                ContentStore.Table(url).RemoveAll(rows.Contains);
                ContentStore.Save();
                return rows.Count;
            }
        }

        sealed class ListCursor : Java.Lang.Object, ICursor
        {
            readonly string[] columns;
            readonly List<object[]> rows;
            public ListCursor(string[] columns, List<object[]> rows) { this.columns = columns; this.rows = rows; position = -1; }
            public int Count => rows.Count;
            int position;
            public bool MoveToPosition(int position)
            {
                this.position = Math.Clamp(position, -1, rows.Count);
                return position >= 0 && position < rows.Count;
            }
            public bool MoveToFirst() => MoveToPosition(0);
            public bool MoveToNext() => MoveToPosition(position + 1);
            public int GetColumnIndex(string columnName) => Array.IndexOf(columns, columnName);
            object Value(int i) => rows[position][i];
            double GetDouble(int columnIndex) => Value(columnIndex) is string s ? (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : 0) : Convert.ToDouble(Value(columnIndex) ?? 0, CultureInfo.InvariantCulture);
            public long GetLong(int columnIndex) => (long)GetDouble(columnIndex);
            public int GetInt(int columnIndex) => (int)GetDouble(columnIndex);
            public string GetString(int columnIndex) => Value(columnIndex) is object v ? Convert.ToString(v, CultureInfo.InvariantCulture) : null;
            /// <summary>
            /// Close does nothing in this stub, so the cursor can still be read afterwards; a
            /// closed Android cursor can no longer be read.
            /// </summary>
            public void Close() { }
        }
    }
}

namespace Android.Provider
{
    public enum RemindersMethod { Default = 0, Alert = 1 }

    public sealed class CalendarContract : Java.Lang.Object
    {
        public const string Authority = "com.android.calendar";

        public sealed class Calendars : Java.Lang.Object
        {
            public static Android.Net.Uri ContentUri { get; } = Android.Net.Uri.Parse("content://" + Authority + "/calendars");
            public static class InterfaceConsts
            {
                public const string Id = "_id";
                public const string AccountName = "account_name";
                public const string CalendarDisplayName = "calendar_displayName";
            }
        }

        public sealed class Events : Java.Lang.Object
        {
            public static Android.Net.Uri ContentUri { get; } = Android.Net.Uri.Parse("content://" + Authority + "/events");
            public static class InterfaceConsts
            {
                public const string Id = "_id";
                public const string CalendarId = "calendar_id";
                public const string Title = "title";
                public const string Description = "description";
                public const string Dtstart = "dtstart";
                public const string Dtend = "dtend";
                public const string EventLocation = "eventLocation";
            }
        }

        public sealed class Reminders : Java.Lang.Object
        {
            public static Android.Net.Uri ContentUri { get; } = Android.Net.Uri.Parse("content://" + Authority + "/reminders");
            public static class InterfaceConsts
            {
                public const string Id = "_id";
                public const string EventId = "event_id";
                public const string Minutes = "minutes";
                public const string Method = "method";
            }
        }
    }
}

namespace Android.Media
{
    public enum RingtoneType { Ringtone = 1, Notification = 2, Alarm = 4 }

    public class RingtoneManager : Java.Lang.Object
    {
        public static Android.Net.Uri GetDefaultUri(RingtoneType type) =>
            Android.Net.Uri.Parse("content://settings/system/" + (type == RingtoneType.Notification ? "notification_sound" : type == RingtoneType.Alarm ? "alarm_alert" : "ringtone"));
    }
}

namespace Android.Locations
{
    /// <summary>The app imports Android.Locations but uses nothing from it.</summary>
    internal class Placeholder { }
}

namespace AndroidStandIn
{
    /// <summary>The content providers' tables (the calendar's "calendars", "events", "reminders"), keyed by the first
    /// path segment of the content uri. Each row is column -> value and has an "_id". The tables are kept in
    /// content-providers.json in the data folder: read at first use after a boot, written after each change.</summary>
    public static class ContentStore
    {
        public static readonly Dictionary<string, List<Dictionary<string, object>>> Tables = new Dictionary<string, List<Dictionary<string, object>>>();
        static string loadedFrom;

        static ContentStore() { Reset(); }

        static string FilePath => Phone.DataDir == null ? null : Path.Combine(Phone.DataDir, "content-providers.json");

        /// <summary>Empties every table; the calendar provider keeps its one local calendar.</summary>
        public static void Reset()
        {
            lock (Tables)
            {
                Tables.Clear();
                Tables["calendars"] = new List<Dictionary<string, object>>
                {
                    new Dictionary<string, object> { ["_id"] = 1L, ["calendar_displayName"] = "Calendar", ["account_name"] = "Phone" }
                };
                loadedFrom = null;
            }
        }

        /// <summary>Reads the data folder's tables once after a boot (values are strings or numbers, as ContentValues holds them;
        /// numbers come back as long, or double if they have a fraction).</summary>
        static void Load()
        {
            if (loadedFrom == FilePath) return;
            loadedFrom = FilePath;
            if (loadedFrom == null || !File.Exists(loadedFrom)) return;
            var tables = JsonSerializer.Deserialize<Dictionary<string, List<Dictionary<string, JsonElement>>>>(File.ReadAllText(loadedFrom));
            foreach (var t in tables) Tables[t.Key] = t.Value.Select(r => r.ToDictionary(c => c.Key, c => Value(c.Value))).ToList();
        }
        static object Value(JsonElement e) => e.ValueKind == JsonValueKind.String ? e.GetString() : e.TryGetInt64(out var l) ? l : (object)e.GetDouble();

        internal static void Save()
        {
            if (FilePath != null) File.WriteAllText(FilePath, JsonSerializer.Serialize(Tables));
        }

        internal static List<Dictionary<string, object>> Table(Android.Net.Uri uri)
        {
            Load();
            var name = uri.Path.Split('/', StringSplitOptions.RemoveEmptyEntries)[0];
            if (!Tables.TryGetValue(name, out var t)) Tables[name] = t = new List<Dictionary<string, object>>();
            return t;
        }

        /// <summary>Rows of the uri's table (only the row whose _id ends the uri, if it does) that meet the selection:
        /// "col = ?" / "col = value" terms joined by AND, '?' taken from selectionArgs in order.</summary>
        internal static IEnumerable<Dictionary<string, object>> Match(Android.Net.Uri uri, string selection, string[] selectionArgs)
        {
            var segments = uri.Path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            var terms = new List<(string column, string value)>();
            if (segments.Length > 1) terms.Add(("_id", segments[1]));
            int arg = 0;
            if (!string.IsNullOrWhiteSpace(selection))
                foreach (var term in System.Text.RegularExpressions.Regex.Split(selection, @"\s+AND\s+", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                {
                    var parts = term.Trim(' ', '(', ')').Split('=', 2);
                    var value = parts[1].Trim();
                    terms.Add((parts[0].Trim(), value == "?" ? selectionArgs[arg++] : value.Trim('\'')));
                }
            return Table(uri).Where(r => terms.All(t => r.TryGetValue(t.column, out var v) && Compare(v, t.value) == 0));
        }

        internal static int Compare(object a, object b)
        {
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            var sa = Convert.ToString(a, CultureInfo.InvariantCulture);
            var sb = Convert.ToString(b, CultureInfo.InvariantCulture);
            if (double.TryParse(sa, NumberStyles.Float, CultureInfo.InvariantCulture, out var da) && double.TryParse(sb, NumberStyles.Float, CultureInfo.InvariantCulture, out var db))
                return da.CompareTo(db);
            return string.CompareOrdinal(sa, sb);
        }
    }
}
