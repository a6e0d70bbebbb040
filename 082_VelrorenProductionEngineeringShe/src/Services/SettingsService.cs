namespace Velroren.Production.Engineering.Shell.Services
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Xml.Serialization;

    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

    using SettingsServiceRenovation;

    /// <summary>
    /// User-scoped key/value settings, persisted through the .NET Settings mechanism.
    /// Environment variables take priority over the stored values.
    /// </summary>
    public class SettingsService : ApplicationSettingsBase, ISettingsService
    {
        private const string GeneralSection = "General";
        private static readonly string ApplicationName = typeof(SettingsService).FullName;

        private readonly object @lock = new object();
        public event EventHandler<ValueChangedEventArgs> SettingsChanged;

        public SettingsService() : this(string.Empty)
        {
        }

        public SettingsService(string prefix) : base(prefix)
        {
            ApplicationSettings = new ApplicationSettings();
            SettingsKey = prefix;
        }

        [UserScopedSetting]
        public ApplicationSettings ApplicationSettings
        {
            get { return (ApplicationSettings)this[nameof(ApplicationSettings)]; }
            set { this[nameof(ApplicationSettings)] = value; }
        }

        public T GetValueOrDefault<T>(string key, T defaultValue = default(T))
        {
            CheckSettingsKey(GeneralSection);
            object value = GetValue(GeneralSection, key);
            Type settingsType = typeof(T);
            try
            {
                if (typeof(ISettingsProvider).IsAssignableFrom(settingsType))
                {
                    var res = Activator.CreateInstance<T>();
                    ((ISettingsProvider)res).FromString(value == null ? null : value.ToString());
                    return res;
                }
                if (value == null)
                    return defaultValue;

                if (typeof(IXmlSerializable).IsAssignableFrom(settingsType))
                {
                    using (var stringReader = new StringReader(value.ToString()))
                    {
                        var serializer = new XmlSerializer(settingsType);
                        return (T)serializer.Deserialize(stringReader);
                    }
                }

                if (settingsType.IsEnum)
                    value = Enum.Parse(settingsType, value.ToString());

                return (T)Convert.ChangeType(value, settingsType);
            }
            catch (Exception ex)
            {
                DeleteValue(key);
                NuLogger.Debug($"Key '{key}' SettingsType deserialization failed. Settings may be corrupted and have been reset. See:{ex}");
                return defaultValue;
            }
        }

        public string GetValue(string key)
        {
            return GetValue(GeneralSection, key);
        }

        public IReadOnlyDictionary<string, string> GetAllKeyValues(string section)
        {
            CheckSettingsKey(section);

            if (ApplicationSettings is null)
                return new Dictionary<string, string>();
            return ApplicationSettings.Dictionary.Keys.OfType<string>().ToDictionary(key => key, key => ApplicationSettings.Dictionary[key]).AsReadOnly();
        }

        /// <summary>
        /// Returns a string Value for key Section, Key.
        /// If the value was not found, null is returned, without an exception.
        /// If the environment variable for the General section and the key exists, its value has priority over the value from the config file.
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetValue(string section, string key)
        {
            var environmentalValue = FetchEnvironmentVariable(GeneralSection, key);
            if (!string.IsNullOrWhiteSpace(environmentalValue))
            {
                return environmentalValue;
            }

            CheckSettingsKey(section);
            if (ApplicationSettings is not null && ApplicationSettings.Dictionary.ContainsKey(key))
                return ApplicationSettings.Dictionary[key];
            return default;
        }

        public void SetValue(string key, object value)
        {
            SetValue(GeneralSection, key, value);
        }

        /// <summary>
        /// Sets a value for the Section + Key pair, adding/overriding it, in-memory, and in the persistent value of the
        /// application settings file.
        /// Setting it to null will call DeleteValue.
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetValue(string section, string key, object value)
        {
            // default to "General" section
            section = section ?? GeneralSection;

            CheckSettingsKey(section);

            if (ApplicationSettings is not null)
            {
                if (value is null)
                {
                    // default behavior, just call DeleteValue
                    DeleteValue(section, key);
                    return;
                }

                string strValue;
                if (value is ISettingsProvider)
                {
                    ISettingsProvider settingsProvider = value as ISettingsProvider;
                    strValue = settingsProvider.ToString();
                }
                else if (value is IXmlSerializable)
                {
                    using (var stringWriter = new StringWriter())
                    {
                        var serializer = new XmlSerializer(value.GetType());
                        serializer.Serialize(stringWriter, value);
                        stringWriter.Flush();
                        strValue = stringWriter.ToString();
                    }
                }
                else
                {
                    strValue = value.ToString();
                }

                if (!ApplicationSettings.Dictionary.ContainsKey(key) ||
                    (ApplicationSettings.Dictionary.ContainsKey(key) && ApplicationSettings.Dictionary[key] != strValue))
                {
                    ApplicationSettings.Dictionary[key] = strValue;
                    NotifyValueChanged(key, strValue);
                }
            }
        }

        public void DeleteValue(string key)
        {
            DeleteValue(GeneralSection, key);
        }

        /// <summary>
        /// If a value exists for the Section + Key pair, it is removed, in-memory, and in the persistent value of the
        /// application settings file.
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        public void DeleteValue(string section, string key)
        {
            // default to "General" section
            section = section ?? GeneralSection;

            CheckSettingsKey(section);

            if (ApplicationSettings is not null && ApplicationSettings.Dictionary.ContainsKey(key))
            {
                ApplicationSettings.Dictionary.Remove(key);
                NotifyValueChanged(key, null);
            }
        }

        // Check to see that the SettingsKey is the requested section; if not, switch to it and reload
        private void CheckSettingsKey(string settingsKey)
        {
            if (SettingsKey != settingsKey)
            {
                SettingsKey = settingsKey;
                // reload the user settings
                Reload();
            }

            if (ApplicationSettings is null)
            {
                // just in case
                ApplicationSettings = new ApplicationSettings();
            }
        }

        private void NotifyValueChanged(string key, object value)
        {
            SaveApplicationSettings();

            if (SettingsChanged is not null)
            {
                SettingsChanged(this, new ValueChangedEventArgs(key, value));
            }
        }

        /// <summary>
        /// Encapsulates persisting Application Settings while handling Locking.
        /// </summary>
        private void SaveApplicationSettings()
        {
            using (var mutex = new Mutex(false, $"Global\\{ApplicationName}"))
            {
                var hasHandle = false;
                try
                {
                    hasHandle = mutex.WaitOne(5000, false);
                    if(!hasHandle)
                    {
                        return;
                    }
                    lock (@lock)
                    {
                        Save();
                    }
                }
                catch (Exception ex)
                {
                    NuLogger.Error("An error occurred while saving application settings"
                        , ex);
                }
                finally
                {
                    if(hasHandle)
                    {
                            mutex.ReleaseMutex(); 
                    }
                }
            }
        }

        /// <summary>
        /// Return the value of the environment variable named by the settings prefix followed by "{Section}_{Key}".
        /// Upon exceptions, just returns null, disregarding the exception.
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        private string FetchEnvironmentVariable(string section, string key)
        {
            try
            {
                var variableName = $"{ApplicationSettingsKey.propertyNameRootGlobal}{section}_{key}";
                var value = FeatureAccessManager.GetEnvironmentVariable(variableName);

                if (!string.IsNullOrWhiteSpace(value))
                {
                    NuLogger.Info($"Fetched {section}/{key} name: {variableName} value: {value}.");
                }
                return value;
            }
            catch (Exception)
            {
                return null;
            }
        }

    }
}
