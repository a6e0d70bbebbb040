/*
 * Reads an app setting by key and converts it to T, returning default(T) when the key is missing
 * or conversion fails.
 */
using System;
using System.Configuration;
using System.Linq;

namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    internal static class AppSettingsReader
    {
        public static T ReadSettings<T>(string key)
        {
            try
            {
                var appSettings = ConfigurationManager.AppSettings.AllKeys;

                if (!appSettings.Contains(key))
                    return default(T);

                // An unparsable value throws here, and the catch below turns that into default(T).
                var value = (T)Convert.ChangeType(ConfigurationManager.AppSettings[key], typeof(T));
                return value;
            }
            catch (Exception)
            {
            }

            return default(T);
        }
    }
}
