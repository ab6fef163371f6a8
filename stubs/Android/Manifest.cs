// Stand-in for Android.Manifest (permission names) and Android.Resource (the framework's own resource ids),
// with the real Android values for the names the app uses.
namespace Android
{
    public sealed class Manifest : Java.Lang.Object
    {
        public sealed class Permission : Java.Lang.Object
        {
            public const string Internet = "android.permission.INTERNET";
        }
    }

    public sealed class Resource : Java.Lang.Object
    {
        public sealed class Id : Java.Lang.Object
        {
            public const int Empty = 16908292;
            public const int Home = 16908332;
            /// <summary>The action bar's title view: not public, found by name (GetIdentifier) only.</summary>
            internal const int ActionBarTitle = 16909319;
        }

        public sealed class Layout : Java.Lang.Object
        {
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
        }
    }
}
