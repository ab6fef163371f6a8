// Stand-in for Android.Webkit: a WebView that renders nothing but keeps what it was given to show (url, html,
// base url), the scripts run in it, and its JavaScript bridge objects. file:///android_asset/... reads the app's
// Assets folder; other urls are not fetched. After a page load the WebViewClient's OnPageFinished runs from the UI
// queue, as Android calls it after loading. The Device calls bridge methods by name, as page script would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidStandIn;

namespace Android.Webkit
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute { }


    public abstract class WebSettings : Java.Lang.Object
    {
        internal sealed class Plain : WebSettings { public override bool JavaScriptEnabled { get; set; } }
        public abstract bool JavaScriptEnabled { get; set; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageFinished(WebView view, string url) { }
    }

    public partial class WebView : ViewGroup
    {
        const string AssetPrefix = "file:///android_asset/";
        WebViewClient client;

        protected WebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public WebView(Context context) : base(context) { }
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public virtual WebSettings Settings { get; } = new WebSettings.Plain();
        /// <summary>The page shown: the url loaded, or the base url of loaded data.</summary>
        public virtual string Url { get; private set; }
        /// <summary>Stand-in: the html of the page shown (the asset file's text, or the loaded data); null if not read.</summary>
        public string Html { get; private set; }
        /// <summary>Stand-in: scripts run in the page, from LoadUrl("javascript:..."), in order.</summary>
        public List<string> Scripts { get; } = new List<string>();
        /// <summary>Stand-in: the objects given to AddJavascriptInterface, by their script name.</summary>
        public IDictionary<string, Java.Lang.Object> JavascriptInterfaces { get; } = new Dictionary<string, Java.Lang.Object>();

        public virtual void SetWebViewClient(WebViewClient client) { this.client = client; }
        public virtual void AddJavascriptInterface(Java.Lang.Object @object, string name) { JavascriptInterfaces[name] = @object; }

        public virtual void LoadUrl(string url)
        {
            if (url.StartsWith("javascript:")) { Scripts.Add(url.Substring("javascript:".Length)); return; }
            string html = null;
            if (url.StartsWith(AssetPrefix))
            {
                var path = Path.Combine(Phone.AppDir, "Assets", url.Substring(AssetPrefix.Length).Split('?', '#')[0]);
                if (File.Exists(path)) html = File.ReadAllText(path);
            }
            Show(url, html);
        }

        public virtual void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl) { Show(baseUrl ?? "about:blank", data); }

        void Show(string url, string html)
        {
            Url = url;
            Html = html;
            Scripts.Clear();
            Phone.Post(() => { if (Url == url) client?.OnPageFinished(this, url); });
        }

        /// <summary>Stand-in, for the Device: calls method <paramref name="method"/> of bridge object <paramref name="name"/>
        /// (a [JavascriptInterface] method, by its [Export] name or its own name) with string arguments, as page
        /// script calling name.method(args...) would. Returns the method's result.</summary>
        public object CallJavascriptInterface(string name, string method, params string[] args)
        {
            if (!JavascriptInterfaces.TryGetValue(name, out var target)) throw new ArgumentException("no JavaScript interface " + name);
            var m = target.GetType().GetMethods().FirstOrDefault(mi =>
                mi.GetCustomAttribute<JavascriptInterfaceAttribute>() != null && mi.GetParameters().Length == args.Length &&
                (mi.GetCustomAttribute<Java.Interop.ExportAttribute>()?.Name ?? mi.Name) == method);
            if (m == null) throw new ArgumentException($"{name} has no JavaScript method {method}({args.Length} args)");
            try { return m.Invoke(target, args.Cast<object>().ToArray()); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(e.InnerException); throw; }
        }
    }
}
