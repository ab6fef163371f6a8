// Stand-in for Android.OS: Bundle, Build, Environment, IParcelable (plain values; storage under the app's data folder).
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidStandIn;

namespace Android.OS
{
    public interface IParcelable { }

    public sealed class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> map = new Dictionary<string, object>();
        public Bundle() { }
        internal void Put(string key, object value) { map[key] = value; }
        public object Get(string key) => map.TryGetValue(key, out var v) ? v : null;
        public bool ContainsKey(string key) => map.ContainsKey(key);
        public void PutString(string key, string value) { map[key] = value; }
        /// <summary>
        /// A stored ICharSequence comes back as its text here, whereas Android's getString gives
        /// null for a value that is not a String.
        /// </summary>
        public string GetString(string key) => Get(key) as string ?? (Get(key) as Java.Lang.ICharSequence)?.ToString();
        public override string ToString() => "{" + string.Join(", ", map.Select(kv => kv.Key + "=" + (kv.Value is string[] a ? "[" + string.Join(", ", a) + "]" : kv.Value))) + "}";
    }

    public enum BuildVersionCodes { Lollipop = 21 }

    public class Build : Java.Lang.Object
    {
        public static string Model => "StandIn";
        public class VERSION : Java.Lang.Object
        {
            public static string Release => "5.0";
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Lollipop;
        }
    }

    public class Environment : Java.Lang.Object
    {
        public static string DirectoryPictures => "Pictures";
        /// <summary>Shared storage lives in the data folder's "sdcard" subfolder.</summary>
        public static Java.IO.File GetExternalStoragePublicDirectory(string type) =>
            new Java.IO.File(System.IO.Path.Combine(Phone.DataDir, "sdcard", type));
    }
}
