using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Android.App;
using Android.OS;

[assembly: AssemblyTitle("PreparingForBirth.Android")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("")]
[assembly: AssemblyCopyright("Copyright ©  2018")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyVersion("1.5.0.0")]

[assembly: ComVisible(false)]

[assembly: UsesPermission(Android.Manifest.Permission.Internet)]
