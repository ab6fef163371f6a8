// Stand-in for the Java.Lang, Java.IO, Java.Util and Java.Interop parts of Mono.Android: plain .NET objects, no JVM.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public interface ICharSequence { }
    public interface IRunnable { void Run(); }

    public partial class Object : IJavaObject, IDisposable
    {
        public Object() { }
        public Object(IntPtr handle, JniHandleOwnership transfer) { }
        /// <summary>
        /// Always IntPtr.Zero, since no Java peer exists, unlike Mono.Android, where Handle is the
        /// object's JNI reference.
        /// </summary>
        public IntPtr Handle => IntPtr.Zero;
        public void Dispose() { Dispose(true); }
        /// <summary>
        /// Does nothing here, whereas Mono.Android releases the JNI reference to the Java peer at
        /// this point.
        /// </summary>
        protected virtual void Dispose(bool disposing) { }

        public static implicit operator Object(string value) => value == null ? null : new String(value);
        public static implicit operator Object(bool value) => new Boolean(value);
        public static implicit operator Object(int value) => new Integer(value);
        public static implicit operator Object(float value) => new Float(value);
        public static implicit operator Object(long value) => new Long(value);
        public static explicit operator string(Object value) => value?.ToString();
        public static explicit operator float(Object value) => Convert.ToSingle(Boxed.Unbox(value));
        public static explicit operator int(Object value) => Convert.ToInt32(Boxed.Unbox(value));
        public static explicit operator bool(Object value) => Convert.ToBoolean(Boxed.Unbox(value));
    }

    /// <summary>A .NET value held by a Java object (Integer, Float, String ...).</summary>
    public abstract class Boxed : Object
    {
        public abstract object Value { get; }
        public override string ToString() => Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture);
        public override bool Equals(object obj) => obj is Boxed b && Equals(Value, b.Value);
        public override int GetHashCode() => Value?.GetHashCode() ?? 0;
        public static object Unbox(Object o) => o is Boxed b ? b.Value : o;
    }
    public sealed class String : Boxed, ICharSequence
    {
        readonly string value;
        public String(string value) { this.value = value; }
        public override object Value => value;
    }
    public sealed class Integer : Boxed { readonly int v; public Integer(int v) { this.v = v; } public override object Value => v; }
    public sealed class Boolean : Boxed { readonly bool v; public Boolean(bool v) { this.v = v; } public override object Value => v; }
    public sealed class Float : Boxed { readonly float v; public Float(float v) { this.v = v; } public override object Value => v; }
    public sealed class Long : Boxed { readonly long v; public Long(long v) { this.v = v; } public override object Value => v; }

    public class Throwable : System.Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public virtual void PrintStackTrace() { Console.Error.WriteLine(this); }
    }
    public class IllegalStateException : Throwable { public IllegalStateException(string message = null) : base(message) { } }
    public class InterruptedException : Throwable { }
    public class OutOfMemoryError : Throwable { }

    public sealed class Class : Object
    {
        public System.Type Type { get; private set; }
        public static Class FromType(System.Type type) => new Class { Type = type };
    }

    public sealed class JavaSystem : Object
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    public class Thread : Object
    {
        readonly IRunnable runnable;
        System.Threading.Thread thread;
        public Thread(IRunnable runnable) { this.runnable = runnable; }
        public virtual void Start()
        {
            // The runnable runs on a .NET background thread, so the process may exit while it
            // still runs, unlike Java's non-daemon default. A second Start makes another thread
            // where Java throws IllegalThreadStateException.
            thread = new System.Threading.Thread(() => runnable.Run()) { IsBackground = true };
            thread.Start();
        }
        public void Join() { thread?.Join(); }
        public void Join(long millis)
        {
            if (thread == System.Threading.Thread.CurrentThread) System.Threading.Thread.Sleep((int)millis);
            else thread?.Join((int)millis);
        }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        readonly string path;
        public File(string pathname) { path = pathname; }
        public File(File parent, string child) { path = System.IO.Path.Combine(parent.path, child); }
        public virtual bool Exists() => System.IO.File.Exists(path) || System.IO.Directory.Exists(path);
        public virtual bool Mkdirs()
        {
            if (Exists()) return false;
            // A folder that cannot be made throws from CreateDirectory here, where Java's mkdirs
            // returns false.
            System.IO.Directory.CreateDirectory(path);
            return true;
        }
        public string AbsolutePath => System.IO.Path.GetFullPath(path);
        public override string ToString() => path;
    }
}

namespace Java.Util
{
    public enum CalendarField { Year = 1, Month = 2, DayOfMonth = 5, HourOfDay = 11, Minute = 12, Second = 13, Millisecond = 14 }

    public abstract class TimeZone : Java.Lang.Object
    {
        sealed class Zone : TimeZone { }
        public static TimeZone Default { get; set; } = new Zone { ID = TimeZoneInfo.Local.Id };
        public virtual string ID { get; set; }
        internal TimeZoneInfo Info => ID == TimeZoneInfo.Local.Id ? TimeZoneInfo.Local : TimeZoneInfo.FindSystemTimeZoneById(ID);
    }

    /// <summary>Gregorian calendar fields in a time zone; out-of-range values roll over (Java's lenient calendar).</summary>
    public abstract class Calendar : Java.Lang.Object
    {
        sealed class Gregorian : Calendar { }
        readonly int[] fields = new int[15];
        TimeZone zone;
        public static Calendar GetInstance(TimeZone zone)
        {
            var c = new Gregorian { zone = zone };
            c.TimeInMillis = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            return c;
        }
        public void Set(CalendarField field, int value) { fields[(int)field] = value; }
        public virtual long TimeInMillis
        {
            get
            {
                // A year outside 1 to 9999 makes the DateTime constructor throw, and a wall time
                // skipped by a daylight-saving gap makes ConvertTimeToUtc throw, where Java's
                // lenient calendar accepts or shifts them.
                var local = new DateTime(fields[1], 1, 1).AddMonths(fields[2]).AddDays(fields[5] - 1).AddHours(fields[11])
                    .AddMinutes(fields[12]).AddSeconds(fields[13]).AddMilliseconds(fields[14]);
                return new DateTimeOffset(TimeZoneInfo.ConvertTimeToUtc(local, zone.Info)).ToUnixTimeMilliseconds();
            }
            set
            {
                var d = TimeZoneInfo.ConvertTime(DateTimeOffset.FromUnixTimeMilliseconds(value).UtcDateTime, zone.Info);
                fields[1] = d.Year; fields[2] = d.Month - 1; fields[5] = d.Day;
                fields[11] = d.Hour; fields[12] = d.Minute; fields[13] = d.Second; fields[14] = d.Millisecond;
            }
        }
    }
}

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute() { }
        public ExportAttribute(string name) { Name = name; }
        public string Name { get; }
    }
}
