using System;
using Microsoft.Win32;

namespace NORVOTOR.Utilities
{
    /// <summary>
    /// Reads and writes the application's settings under HKEY_CURRENT_USER; keyName is a sub key
    /// path such as Software\NORVOTOR\App.
    /// </summary>
    public static class RegistryFunctions
    {
        /// <summary>
        /// The value, or defaultValue when the key or value is absent or has another kind.
        /// </summary>
        public static T GetValue<T>(string keyName, string valueName, RegistryValueKind kind, T defaultValue = default(T))
        {
            using (var key = Registry.CurrentUser.OpenSubKey(keyName))
            {
                if (key == null || Array.IndexOf(key.GetValueNames(), valueName) < 0 || key.GetValueKind(valueName) != kind)
                    return defaultValue;
                object value = key.GetValue(valueName);
                return value is T ? (T)value : defaultValue;
            }
        }

        public static void SetValue(string keyName, string valueName, object value, RegistryValueKind kind)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(keyName))
                key.SetValue(valueName, value, kind);
        }

        /// <summary>
        /// True when the value existed and was deleted.
        /// </summary>
        public static bool DeleteValue(string keyName, string valueName)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(keyName, true))
            {
                if (key == null || Array.IndexOf(key.GetValueNames(), valueName) < 0)
                    return false;
                key.DeleteValue(valueName);
                return true;
            }
        }
    }
}
