using System;
using System.Configuration;
using System.IO;
using System.Reflection;

using Velroren.Production.Engineering.Model.Infrastructure.System;


namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Config
{
    /// <summary>
    /// Class to read configuration files.  This reads settings from the local configuration file.
    /// </summary>
    public class ConfigurationAccessor : IConfigurationAccessor
    {
        /// <summary>
        /// Cached across calls; when the service lookup gives nothing, each call builds a fresh
        /// accessor that is not cached.
        /// </summary>
        private static ConfigurationAccessor m_Accessor;

        /// <summary>
        /// See if we were not overwritten.
        /// </summary>
        private bool m_OverWritten = false;

        private string m_LocalConfigFile;
        private Configuration m_LocalConfig;

		/// <summary>
		/// Get the <see cref="ConfigurationAccessor"/>.
		/// </summary>
        public static ConfigurationAccessor GetService()
        {
            if (m_Accessor == null)
            {
                m_Accessor = NuSystem.GetService<IConfigurationAccessor>() as ConfigurationAccessor;
            }

            if (m_Accessor == null)
            {
                // This fallback instance reads the default odt.config beside the assembly.
                return new ConfigurationAccessor();
            }

            return m_Accessor;
        }

        /// <summary>
        /// Default constructor that finds the standard configuration file.
        /// </summary>
        public ConfigurationAccessor()
        {
            // A relative name is resolved against the folder of this assembly, not the process
            // working directory.
            m_LocalConfigFile = FindAbsolutePath("odt.config");
        }

        /// <summary>
        /// Constructor that accepts a configuration file.
        /// </summary>
        public ConfigurationAccessor(string configfile)
        {
            m_LocalConfigFile = FindAbsolutePath(configfile); 
            // An explicit file wins over the ODTConfigFile environment variable in
            // LocalConfigurationFile.
            m_OverWritten = true;
        }

        /// <summary>
        /// Get or set the local configuration file; a default named "odt.config" is expected in the
        /// same folder as this DLL.
        /// </summary>
        /// <returns>The local configuration path.</returns>
        public string LocalConfigurationFile 
        {
            get
            {
                // If we explicitly specified a file, or if we did not have an environment variable
                // then just return the local configuration file.
                if (m_OverWritten)
                {
                    return m_LocalConfigFile;
                }
                
                // The environment variable is read again on every access, so changing it switches
                // the file for later reads.
                string envOverride = Environment.GetEnvironmentVariable("ODTConfigFile");
                if (string.IsNullOrEmpty(envOverride))
                {
                    return m_LocalConfigFile;
                }

                // We now want to reread the configuration, futher changes don't matter.
                m_LocalConfig = null;

                return FindAbsolutePath(envOverride);
            }

            set
            {
                // The settings need to be re-readable...
                m_LocalConfig = null;
                // The cache is cleared first so the next read opens the new file rather than the
                // previously loaded one.
                m_LocalConfigFile = FindAbsolutePath(value);
                m_OverWritten = true;
            }
        }

        private string FindAbsolutePath(string filePath)
        {
            if (Path.IsPathRooted(filePath))
            {
                return filePath;
            }
            // Only the file name is kept, so a relative path such as "sub\\a.config" resolves to
            // "a.config" in the assembly folder.
            return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), Path.GetFileName(filePath));
        }

        private Configuration GetConfigurationInfo()
        {
            if (m_LocalConfig != null)
            {
                return m_LocalConfig;
            }

            Configuration myconfig = null;
            try
            {
                var mapFile = new ExeConfigurationFileMap();
                mapFile.ExeConfigFilename = this.LocalConfigurationFile;
                myconfig = ConfigurationManager.OpenMappedExeConfiguration(mapFile, ConfigurationUserLevel.None);
            }
            catch (Exception)
            {
                // Any failure while opening is rethrown as ArgumentException naming the file, and
                // the inner exception is not kept.
                throw new ArgumentException("Exception encountered opening local configuration file " + LocalConfigurationFile);
            }

            if (myconfig == null)
            {
                throw new ConfigurationErrorsException("Problem opening local configuration file " + LocalConfigurationFile);
            }
            // Only a successfully opened configuration is cached; failures are retried on the next
            // call.
            m_LocalConfig = myconfig;

            return m_LocalConfig;
        }

		/// <summary>
		/// Get the local connection string configuration.
		/// </summary>
        public ConnectionStringsSection GetLocalConnectionStringConfiguration()
        {
            Configuration myconfig = this.GetConfigurationInfo();
            return myconfig.ConnectionStrings;
        }

		/// <summary>
		/// Get the local appSettings configuration.
		/// </summary>
        public AppSettingsSection GetAppSettingsConfiguration()
        {
            Configuration myconfig = this.GetConfigurationInfo();
            return myconfig.AppSettings;
        }

		/// <summary>
		/// Gets a <see cref="ConfigurationSection"/> for a particular named configuration section.
		/// </summary>
		/// <param name="sectionName">The name of the section.</param>
		/// <returns>A <see cref="ConfigurationSection"/> if the section exists, or <c>null</c> if it does not.</returns>
        public ConfigurationSection GetLocalConfiguration(string sectionName)
        {
            Configuration myconfig = this.GetConfigurationInfo();
            return myconfig.GetSection(sectionName);
        }

        public DataStoreSection GetLocalDataStoreSection()
        {
            DataStoreSection dataStoreSection = this.GetLocalConfiguration("DataStores") as DataStoreSection;
            if (dataStoreSection == null)
            {
                // The DataStores section is required; the data model and domain model sections
                // below return null when absent.
                throw new ConfigurationErrorsException(ResourceHelper.Exception_MissingConfigurationSection("DataStores"));
            }

            return dataStoreSection;
        }

        public DataModelSection GetLocalDataModelSection()
        {
            return GetLocalConfiguration("DataModels") as DataModelSection;
        }

        public DomainModelSection GetLocalDomainModelSection()
        {
            return GetLocalConfiguration("DomainModels") as DomainModelSection;
        }
    }
}
