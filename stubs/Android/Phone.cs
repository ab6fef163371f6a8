// Stand-in runtime behind the Android stand-in: the phone's state (UI queue, activity stack, dialogs, toasts, alarms,
// notifications, resources) that Android itself would hold. Used by the stand-in types, stubs/Device and tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Android.App;
using Android.Content;
using Android.Util;

namespace AndroidStandIn
{
    /// <summary>The attributes of one layout XML element, handed to a view's (Context, IAttributeSet) constructor.</summary>
    public class XmlAttributes : Java.Lang.Object, IAttributeSet
    {
        public XmlAttributes(XmlElement element) { Element = element; }
        public XmlElement Element { get; }
        /// <summary>Attribute value by qualified name, e.g. "android:text"; null if absent.</summary>
        public string Get(string name) => Element.HasAttribute(name) ? Element.GetAttribute(name) : null;
    }

    public static partial class Phone
    {
        public static string AppDir;
        public static string DataDir;
        public static Application Application;
        public static Type ResourceClass;
        public static List<Activity> Activities = new List<Activity>();
        public static Activity Current => Activities.Count > 0 ? Activities[Activities.Count - 1] : null;
        public static List<string> Toasts = new List<string>();
        public static List<Intent> HandedOn = new List<Intent>();

        public static void Toast(string text) { lock (Toasts) Toasts.Add(text); }

        // ---- UI queue ----
        static readonly List<(DateTime due, Action action)> queue = new List<(DateTime, Action)>();
        public static void Post(Action action, long delayMillis = 0)
        {
            lock (queue) queue.Add((DateTime.UtcNow.AddMilliseconds(delayMillis), action));
        }
        public static int RunPending()
        {
            int count = 0;
            while (count < 10000)
            {
                Action next = null;
                lock (queue)
                {
                    var now = DateTime.UtcNow;
                    int i = queue.FindIndex(q => q.due <= now);
                    if (i < 0) break;
                    next = queue[i].action;
                    queue.RemoveAt(i);
                }
                next();
                count++;
            }
            return count;
        }

        // ---- resource names <-> ids ----
        static readonly Dictionary<string, Dictionary<string, int>> ids = new Dictionary<string, Dictionary<string, int>>();
        static readonly Dictionary<string, Dictionary<int, string>> names = new Dictionary<string, Dictionary<int, string>>();
        static void LoadKind(string kind)
        {
            if (ids.ContainsKey(kind)) return;
            var byName = new Dictionary<string, int>();
            var byId = new Dictionary<int, string>();
            var t = ResourceClass?.GetNestedType(kind);
            if (t != null)
                foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.Static))
                    if (f.FieldType == typeof(int))
                    {
                        int v = (int)f.GetValue(null);
                        byName[f.Name] = v;
                        byId.TryAdd(v, f.Name);
                    }
            ids[kind] = byName;
            names[kind] = byId;
        }
        static readonly Dictionary<string, string> kinds = new Dictionary<string, string>
        {
            ["id"] = "Id", ["string"] = "String", ["array"] = "Array", ["color"] = "Color", ["drawable"] = "Drawable",
            ["layout"] = "Layout", ["menu"] = "Menu", ["style"] = "Style", ["anim"] = "Animation", ["animator"] = "Animator",
            ["mipmap"] = "Mipmap", ["dimen"] = "Dimension", ["integer"] = "Integer", ["raw"] = "Raw", ["xml"] = "Xml",
        };
        /// <summary>Nested class name of Resource for an XML kind ("id" -> "Id").</summary>
        public static string KindClass(string kind) => kinds.TryGetValue(kind, out var k) ? k : kind;
        /// <summary>Id of a resource by kind ("id", "string", "layout", ...) and name; 0 if unknown.</summary>
        public static int GetId(string kind, string name)
        {
            kind = KindClass(kind);
            LoadKind(kind);
            return ids[kind].TryGetValue(name, out var v) ? v : 0;
        }
        /// <summary>Name of a resource by kind and id; null if unknown.</summary>
        public static string GetName(string kind, int id)
        {
            kind = KindClass(kind);
            LoadKind(kind);
            return names[kind].TryGetValue(id, out var v) ? v : null;
        }
        /// <summary>"@+id/x" or "@id/x" -> Resource.Id.x.</summary>
        public static int ResolveId(string idRef)
        {
            var name = idRef.Substring(idRef.IndexOf('/') + 1);
            if (idRef.StartsWith("@android:")) return AndroidId(name);
            return GetId("id", name);
        }
        /// <summary>The framework's own view id by name ("empty" -> Android.Resource.Id.Empty); 0 if unknown.</summary>
        public static int AndroidId(string name) =>
            (int?)typeof(Android.Resource.Id).GetField(string.Concat(name.Split('_').Select(p => char.ToUpperInvariant(p[0]) + p.Substring(1))),
                BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null) ?? 0;
        /// <summary>"@string/x" -> the string's text, else the value itself.</summary>
        public static string ResolveString(Context c, string value)
        {
            if (value != null && value.StartsWith("@string/"))
                return (c ?? Application)?.Resources.GetString(GetId("string", value.Substring(8))) ?? value;
            return value;
        }
    }
}
