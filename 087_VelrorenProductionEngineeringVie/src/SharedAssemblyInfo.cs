using System;
using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyCompany("Fennovik")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCopyright("Copyright ©  2011")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyDefaultAlias("Core.Extensions")]
[assembly: AssemblyDelaySign(false)]
[assembly: AssemblyDescription("")]
[assembly: AssemblyFileVersion("2026.2.443.4")]
[assembly: AssemblyInformationalVersion("2026.2.443.4")]
[assembly: AssemblyKeyName("")]
[assembly: AssemblyProduct("Velroren.Production.Engineering")]
[assembly: AssemblyTitle("Core.Extensions Shared Assembly")]
[assembly: AssemblyTrademark("")]
[assembly: CLSCompliant(true)]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("2026.2.443.4")]
