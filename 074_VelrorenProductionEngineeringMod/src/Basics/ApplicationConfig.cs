/*
 * Looks up an appSettings entry by key and returns the supplied default when the entry is missing,
 * empty or whitespace.
 */
using System.Configuration;

namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
    public class ApplicationConfig
    {
        public static string GetConfig(string key, string defaultValue = "")
        {
            string value = ConfigurationManager.AppSettings[key];
            return !string.IsNullOrWhiteSpace(value) ? value : defaultValue;
        }
    }
}
