// Stand-in for Android.Content (Context, Intent, receivers, shared preferences), Android.Content.PM, Android.Content.Res
// and Android.Preferences: plain objects over the app's output folder (Resources/, Assets/, manifest) and data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using AndroidStandIn;

namespace Android.Content
{
    public enum FileCreationMode { Private = 0 }
    [Flags] public enum ActivityFlags { NewTask = 268435456, SingleTop = 536870912 }

    public abstract partial class Context : Java.Lang.Object
    {
        public const string AlarmService = "alarm";
        public const string ConnectivityService = "connectivity";
        public const string LayoutInflaterService = "layout_inflater";
        public const string NotificationService = "notification";

        public virtual Context ApplicationContext => Phone.Application;
        public virtual Resources Resources => Resources.Instance;
        public virtual AssetManager Assets => AssetManager.Instance;
        public virtual string PackageName => Phone.Manifest.DocumentElement.GetAttribute("package");
        public virtual PackageManager PackageManager => PackageManager.Instance;
        public string GetString(int resId) => Resources.GetString(resId);
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Get(name);
        public virtual Java.Lang.Object GetSystemService(string name) => Phone.GetSystemService(this, name);
        public virtual void StartActivity(Intent intent) { Phone.StartActivity(this, intent); }
        public void StartActivity(Type type) { StartActivity(new Intent(this, type)); }
        public virtual void SendBroadcast(Intent intent) { Phone.SendBroadcast(this, intent); }
        public virtual ContentResolver ContentResolver => ContentResolver.Instance;
    }

    public partial class ContextWrapper : Context
    {
        public ContextWrapper() { }
        protected ContextWrapper(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { }
        public virtual Context BaseContext => this;
    }

    public class ActivityNotFoundException : Java.Lang.Throwable
    {
        public ActivityNotFoundException(string message) : base(message) { }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        protected BroadcastReceiver() { }
        public abstract void OnReceive(Context context, Intent intent);
    }

    public interface IDialogInterface { void Dismiss(); void Cancel(); }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    public partial class Intent : Java.Lang.Object
    {
        public const string ActionCall = "android.intent.action.CALL";
        public const string ActionMediaScannerScanFile = "android.intent.action.MEDIA_SCANNER_SCAN_FILE";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";

        Bundle extras;
        public Intent() { }
        public Intent(Context packageContext, Type type) { Component = type; }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }

        public Android.Net.Uri Data { get; set; }
        public string DataString => Data?.ToString();
        public ICollection<string> Categories { get; private set; }
        public virtual Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public virtual Intent AddCategory(string category) { (Categories ??= new List<string>()).Add(category); return this; }
        /// <summary>Same action, data, type, component and categories (extras are not compared), as Android matches pending intents.</summary>
        internal static bool FilterEquals(Intent a, Intent b) =>
            a.Action == b.Action && a.DataString == b.DataString && a.Type == b.Type && a.Component == b.Component
            && (a.Categories ?? new string[0]).SequenceEqual(b.Categories ?? new string[0]);

        public string Action { get; set; }
        /// <summary>The class this intent names (explicit intent), or null.</summary>
        public Type Component { get; set; }
        public ActivityFlags Flags { get; set; }
        public string Type { get; private set; }
        public virtual Bundle Extras => extras;
        Bundle Put(string name, object value) { (extras ??= new Bundle()).Put(name, value); return extras; }

        public virtual Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public virtual Intent SetType(string type) { Type = type; return this; }
        public virtual Intent PutExtra(string name, string value) { Put(name, value); return this; }
        public virtual Intent PutExtra(string name, string[] value) { Put(name, value); return this; }
        public virtual Intent PutExtra(string name, int value) { Put(name, value); return this; }
        public virtual Intent PutExtra(string name, bool value) { Put(name, value); return this; }
        public virtual Intent PutExtra(string name, Java.Lang.ICharSequence value) { Put(name, value); return this; }
        public virtual Intent PutExtra(string name, IParcelable value) { Put(name, value); return this; }
        public virtual bool HasExtra(string name) => extras != null && extras.ContainsKey(name);
        public virtual string GetStringExtra(string name) => extras?.GetString(name);
        public virtual int GetIntExtra(string name, int defaultValue) => extras?.Get(name) is int i ? i : defaultValue;
        public virtual bool GetBooleanExtra(string name, bool defaultValue) => extras?.Get(name) is bool b ? b : defaultValue;

        public override string ToString()
        {
            var parts = new List<string>();
            if (Action != null) parts.Add("act=" + Action);
            if (DataString != null) parts.Add("dat=" + DataString);
            if (Type != null) parts.Add("typ=" + Type);
            if (Component != null) parts.Add("cmp=" + Component.Name);
            if (extras != null) parts.Add("extras=" + extras);
            return "Intent { " + string.Join(" ", parts) + " }";
        }
    }

    public interface ISharedPreferences
    {
        ISharedPreferencesEditor Edit();
        bool GetBoolean(string key, bool defValue);
    }

    public interface ISharedPreferencesEditor
    {
        bool Commit();
        ISharedPreferencesEditor PutBoolean(string key, bool value);
    }

    /// <summary>Shared preferences kept as an XML map file in DataDir/shared_prefs, as Android keeps them.</summary>
    class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences>();
        readonly string file;
        readonly Dictionary<string, bool> values = new Dictionary<string, bool>();

        internal static SharedPreferences Get(string name)
        {
            lock (open)
            {
                var file = Path.Combine(Phone.DataDir, "shared_prefs", name + ".xml");
                if (!open.TryGetValue(file, out var p)) open[file] = p = new SharedPreferences(file);
                return p;
            }
        }
        internal static void Forget() { lock (open) open.Clear(); }

        SharedPreferences(string file)
        {
            this.file = file;
            if (!File.Exists(file)) return;
            var doc = new XmlDocument();
            doc.Load(file);
            foreach (XmlElement e in doc.GetElementsByTagName("boolean")) values[e.GetAttribute("name")] = e.GetAttribute("value") == "true";
        }

        public ISharedPreferencesEditor Edit() => new Editor(this);
        public bool GetBoolean(string key, bool defValue) { lock (values) return values.TryGetValue(key, out var v) ? v : defValue; }

        class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences prefs;
            readonly Dictionary<string, bool> changes = new Dictionary<string, bool>();
            public Editor(SharedPreferences prefs) { this.prefs = prefs; }
            public ISharedPreferencesEditor PutBoolean(string key, bool value) { changes[key] = value; return this; }
            public bool Commit()
            {
                lock (prefs.values)
                {
                    foreach (var kv in changes) prefs.values[kv.Key] = kv.Value;
                    var doc = new XmlDocument();
                    var map = doc.AppendChild(doc.CreateElement("map"));
                    foreach (var kv in prefs.values)
                    {
                        var e = doc.CreateElement("boolean");
                        e.SetAttribute("name", kv.Key);
                        e.SetAttribute("value", kv.Value ? "true" : "false");
                        map.AppendChild(e);
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(prefs.file));
                    doc.Save(prefs.file);
                }
                return true;
            }
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }
    [Flags] public enum PackageInfoFlags { Activities = 1 }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public int VersionCode { get; set; }
        public string VersionName { get; set; }
    }

    public abstract class PackageManager : Java.Lang.Object
    {
        public class NameNotFoundException : Java.Lang.Throwable { public NameNotFoundException(string name) : base(name) { } }
        sealed class Manager : PackageManager { }
        internal static readonly PackageManager Instance = new Manager();

        /// <summary>Package name, versionCode and versionName from Properties/AndroidManifest.xml.</summary>
        public virtual PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            var m = Phone.Manifest.DocumentElement;
            if (packageName != m.GetAttribute("package")) throw new NameNotFoundException(packageName);
            int.TryParse(m.GetAttribute("android:versionCode"), out var code);
            return new PackageInfo { PackageName = packageName, VersionCode = code, VersionName = m.GetAttribute("android:versionName") };
        }
    }
}

namespace Android.Content.Res
{
    public sealed class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new AssetManager();
        static string Root => Path.Combine(Phone.AppDir, "Assets");
        public Stream Open(string fileName) => File.OpenRead(Path.Combine(Root, fileName));
        public string[] List(string path)
        {
            var dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir)) return new string[0];
            return Directory.GetFileSystemEntries(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }
    }

    public partial class Resources : Java.Lang.Object
    {
        public class NotFoundException : Java.Lang.Throwable { public NotFoundException(string message) : base(message) { } }
        internal static readonly Resources Instance = new Resources();

        Dictionary<string, XmlElement> values;
        internal void Forget() { values = null; }
        /// <summary>The &lt;string&gt;, &lt;string-array&gt;, &lt;color&gt; ... elements of Resources/values/*.xml by "kind/name".</summary>
        internal XmlElement Value(string kind, string name)
        {
            if (values == null)
            {
                var v = new Dictionary<string, XmlElement>();
                var dir = Path.Combine(Phone.AppDir, "Resources", "values");
                if (Directory.Exists(dir))
                    foreach (var file in Directory.GetFiles(dir, "*.xml").OrderBy(f => f, StringComparer.Ordinal))
                    {
                        var doc = new XmlDocument();
                        doc.Load(file);
                        foreach (var e in doc.DocumentElement.ChildNodes.OfType<XmlElement>())
                        {
                            var k = e.Name == "item" ? e.GetAttribute("type") : e.Name;
                            v[k + "/" + e.GetAttribute("name")] = e;
                        }
                    }
                values = v;
            }
            return values.TryGetValue(kind + "/" + name, out var el) ? el : null;
        }
        XmlElement Value(string kind, string xmlKind, int id)
        {
            var name = Phone.GetName(kind, id);
            var e = name == null ? null : Value(xmlKind, name);
            if (e == null) throw new NotFoundException($"Resource ID #0x{id:x} ({kind} {name})");
            return e;
        }

        /// <summary>Android's string unescaping: surrounding quotes, \n, \', \".</summary>
        internal static string Text(XmlElement e)
        {
            var s = e.InnerText.Trim();
            if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"') s = s.Substring(1, s.Length - 2);
            return s.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\@", "@").Replace("\\?", "?");
        }
        internal string Reference(string value)
        {
            if (value.StartsWith("@string/")) return Text(Value("string", value.Substring(8)));
            return value;
        }

        public virtual string GetString(int id) => Reference(Text(Value("String", "string", id)));
        public virtual string[] GetStringArray(int id)
        {
            return Value("Array", "string-array", id).ChildNodes.OfType<XmlElement>().Select(i => Reference(Text(i))).ToArray();
        }
        public virtual Android.Graphics.Color GetColor(int id) => new Android.Graphics.Color(ColorValue(id));
        public virtual Android.Graphics.Drawables.Drawable GetDrawable(int id) => DrawableLoader.Load(id);
        public virtual Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
        public virtual int GetIdentifier(string name, string defType, string defPackage)
        {
            if (defPackage == "android") return defType == "id" ? Phone.AndroidId(name) : 0;
            return Phone.GetId(defType, name);
        }
        /// <summary>The colour's "#AARRGGBB"/"#RRGGBB" value as an ARGB int.</summary>
        internal int ColorValue(int id)
        {
            var s = Text(Value("Color", "color", id));
            while (s.StartsWith("@color/")) s = Text(Value("color", s.Substring(7)));
            var hex = s.TrimStart('#');
            if (hex.Length == 3 || hex.Length == 4) hex = string.Concat(hex.Select(c => new string(c, 2)));
            if (hex.Length == 6) hex = "ff" + hex;
            return unchecked((int)Convert.ToUInt32(hex, 16));
        }
    }
}
