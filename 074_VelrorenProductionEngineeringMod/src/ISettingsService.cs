using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Model.Infrastructure
{
    /// <summary>
    /// This interface defines methods for application settings service.
    /// </summary>
    public interface ISettingsService
    {
        /// <summary>
        /// The globals settings has changed.
        /// </summary>
        event EventHandler<ValueChangedEventArgs> SettingsChanged;

        /// <summary>
        /// Gets a value of a key in for the application.
        /// </summary>
        /// <typeparam name="T">The type of value returned and defaultValue</typeparam>
        /// <param name="key">The key of value</param>
        /// <param name="defaultValue">When no value found for "key", return defaultValue</param>
        /// <returns>The val of key or defaultValue when not found</returns>
        T GetValueOrDefault<T>(string key, T defaultValue = default(T));

        /// <summary>
        /// Gets an application setting value for a key
        /// </summary>
        /// <param name="section">The name of section where key belongs to, if it is empty, 
        /// Globals section will be searched for the key.</param>
        /// <param name="key">The key belongs to the value</param>
        /// <returns>The value of key or null if no valve found.</returns>
        string GetValue(string section, string key);

        /// <summary>
        /// Gets the application setting value for a key that belongs to the Globals section.
        /// </summary>
        /// <param name="key">The key for the value to be retrieved.</param>
        /// <returns>The value of the key or null</returns>
        string GetValue(string key);


        /// <summary>
        /// Gets all the key-value pairs of a group by section name.
        /// </summary>
        /// <param name="section">The name of group.</param>
        /// <returns>A dictionary containing all key/value pairs of the group.</returns>
        IReadOnlyDictionary<string, string> GetAllKeyValues(string section);

        /// <summary>
        /// Sets the value for a key for a specified section
        /// </summary>
        /// <param name="section">THe name of the section to which they key/value pair should belong to</param>
        /// <param name="key">THe key of the value</param>
        /// <param name="value">The value for the key.</param>
        void SetValue(string section, string key, object value);

        /// <summary>
        /// Sets the value for a key for Globals section (the default one). 
        /// If the key doesn't exist, a new key will be created.
        /// </summary>
        /// <param name="key">The key of setting</param>
        /// <param name="value">The value for the key</param>
        void SetValue(string key, object value);

        /// <summary>
        /// Deletes the value and key for the key.
        /// </summary>
        /// <param name="key">The name of the key.</param>
        void DeleteValue(string key);

        /// <summary>
        /// Deletes the value and key for the key in the specified section
        /// </summary>
        /// <param name="section">The section containing the key.</param>
        /// <param name="key">The key to be deleted.</param>
        void DeleteValue(string section, string key);

        /// <summary>
        /// Saves any user or model profile changes back to disk
        /// </summary>
        void Save();
    }
}
