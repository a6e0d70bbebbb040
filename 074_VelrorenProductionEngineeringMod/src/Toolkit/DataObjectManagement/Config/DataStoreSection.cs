/*
 * Reads the DataStores configuration section and returns one data store element from it, either
 * the configured default or one named by the caller. Both lookups first ask ConfigurationManager
 * for the section, then fall back to the local section that ConfigurationAccessor supplies. If
 * neither source has the section, they throw ConfigurationErrorsException. The default store's
 * name comes from the DefaultDataStore attribute.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Config {
    using global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using global::System;
    using global::System.Configuration;

    /// <summary>
    /// Represents a named collection of data stores.
    /// </summary>
    /// <remarks>
    /// This element represents the &lt;DataStores&gt; element in the config file.
    /// </remarks>
    public class DataStoreSection : ConfigurationSection {
        /// <summary>
        /// The empty name together with IsDefaultCollection means the store elements sit directly
        /// inside the section element, with no wrapping child element.
        /// </summary>
        [ConfigurationProperty("", IsDefaultCollection = true)]
        public DataStoreCollection DataStores {
            get { return (DataStoreCollection)base[""]; }
        }

        [ConfigurationProperty("DefaultDataStore", DefaultValue = "")]
        public string DefaultDataStoreName {
            get { return (string)base["DefaultDataStore"]; }
            set { base["DefaultDataStore"] = value; }
        }

        public static DataStoreElement GetDataStoreConfigurationElement() {
            DataStoreSection dataStoreSection = (DataStoreSection)ConfigurationManager.GetSection("DataStores");

            if (dataStoreSection == null) {
                dataStoreSection = ConfigurationAccessor.GetService().GetLocalDataStoreSection();
            }

            if (dataStoreSection == null) {
                throw new ConfigurationErrorsException(ResourceHelper.Exception_MissingConfigurationSection("DataStores"));
            } else {
                string defaultDataStore = dataStoreSection.DefaultDataStoreName;

                // An empty DefaultDataStore attribute, which is its default value, is not an error
                // here: the method skips the lookup and returns null.
                if (defaultDataStore != string.Empty) {
                    if (dataStoreSection.DataStores.ContainsKey(defaultDataStore)) {
                        return (dataStoreSection.DataStores[defaultDataStore]);
                    } else {
                        throw new ConfigurationErrorsException(ResourceHelper.Exception_UndefinedDataSource(defaultDataStore));
                    }
                }
            }

            return null;
        }

        public static DataStoreElement GetDataStoreConfigurationElement(string name) {
            DataStoreSection dataStoreSection = (DataStoreSection)ConfigurationManager.GetSection("DataStores");

            if (dataStoreSection == null) {
                dataStoreSection = ConfigurationAccessor.GetService().GetLocalDataStoreSection();
            }

            if (dataStoreSection == null) {
                throw new ConfigurationErrorsException(ResourceHelper.Exception_MissingConfigurationSection("DataStores"));
            } else {
                // A null or empty name falls back to the default store. If the default is also
                // empty, the lookup below fails and this overload throws rather than returning
                // null.
                if (string.IsNullOrEmpty(name)) {
                    name = dataStoreSection.DefaultDataStoreName;
                }

                if (dataStoreSection.DataStores.ContainsKey(name)) {

                    return (dataStoreSection.DataStores[name]);
                } else {
                    throw new ConfigurationErrorsException(ResourceHelper.Exception_UndefinedDataStore(name));
                }
            }
        }
    }
}
