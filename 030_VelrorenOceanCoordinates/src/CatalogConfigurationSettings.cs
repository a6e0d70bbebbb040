using System;
using System.IO;

namespace Velroren.Ocean.Coordinates
{
    /// <summary>
    /// The class is used for initializing a <see cref="CatalogConfiguration" /> with a catalog configuration file.
    /// </summary>
    public sealed class CatalogConfigurationSettings
    {
        /// <summary>
        /// Stays null until a load succeeds, so a failed Initialize can be retried.
        /// </summary>
        private string _configurationFilePath;

        /// <summary>
        /// Initializes a new instance of the <see cref="CatalogConfigurationSettings"/> class.
        /// </summary>
        public CatalogConfigurationSettings()
        {
            this.CatalogConfiguration = new CatalogConfiguration();
        }

        /// <summary>
        /// Initializes the instance of the <see cref="CatalogConfiguration"/> class for the Coordinates Service
        /// using the given configuration file.
        /// </summary>
        /// <param name="configurationFilePath">The configuration file path.</param>
        /// <returns>An initialized instance of <see cref="CatalogConfiguration"/> class.</returns>
        public CatalogConfiguration Initialize(string configurationFilePath)
        {
            if (this._configurationFilePath != null)
            {
                throw new InvalidOperationException("ConfigurationFilePath is already set!");
            }

            using (var configurationFileStream = new FileStream(
                configurationFilePath, FileMode.Open, FileAccess.Read))
            {
                this.CatalogConfiguration.LoadConfiguration(configurationFileStream);
            }

            // Set only after LoadConfiguration returns, so ConfigurationFilePath is non-null only
            // after a successful load.
            this._configurationFilePath = configurationFilePath;
            return this.CatalogConfiguration;
        }

        /// <summary>
        /// The catalog configuration file which defines the Catalogs the Coordinates service uses.
        /// </summary>
        public string ConfigurationFilePath
        {
            get { return this._configurationFilePath; }
        }

        internal CatalogConfiguration CatalogConfiguration { get; private set; }
    }
}
