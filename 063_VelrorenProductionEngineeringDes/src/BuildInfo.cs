using System;
using System.Reflection;
using Velroren.Production.Engineering.Desktop.Utility;

namespace Velroren.Production.Engineering.Desktop
{
    /// <summary>
    /// What the about box tells of this build: the version of the desktop's assembly, and the
    /// build date and number its build attributes hold (none when the build set none).
    /// </summary>
    internal static class BuildInfo
    {
        private static readonly Assembly Assembly = typeof(BuildInfo).Assembly;

        /// <summary>The product's version: its major and minor numbers.</summary>
        public static string ProductionVersion => Assembly.GetName().Version.ToString(2);

        /// <summary>The product's full version.</summary>
        public static string ProductFullVersion => Assembly.GetName().Version.ToString();

        /// <summary>The local time of the build, when the build recorded it.</summary>
        public static DateTime? BuildDateLocal => Assembly.GetCustomAttribute<BuildDateAttribute>()?.BuildDate.ToLocalTime();

        public static string BuildNumber => Assembly.GetCustomAttribute<BuildNumberAttribute>()?.BuildNumber;
    }
}
