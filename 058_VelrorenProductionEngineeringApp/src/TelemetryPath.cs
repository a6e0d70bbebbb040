/*
 * Finds the folder that contains the executing assembly's file, taken from its Location.
 */
namespace Velroren.Production.Engineering.AppMetricsCommon
{
    using System.IO;
    using System.Reflection;

    public static class TelemetryPath
    {
        public static string GetExecutingAssemblyFolder()
        {
            string assemblyLocation = Assembly.GetExecutingAssembly().Location;
            string assemblyFolder = Path.GetDirectoryName(assemblyLocation);

            // A null directory becomes an empty string, and Path.Combine with a single part
            // returns that part unchanged.
            return Path.Combine(assemblyFolder ?? string.Empty);
        }
    }
}
