/*
 * Reads a catalog configuration XML stream into a lowercase-keyed map from catalog name to path,
 * plus a separate list of upgrade catalog paths. Each catalog path is exposed by name, with
 * environment variables expanded on every read. LoadConfiguration is the entry point. After
 * parsing, it validates the paths and then seeds the enterprise and user-defined extension catalog
 * files from their copy-from sources when those files are missing or empty. Path properties read
 * before loading return null because the map starts empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Velroren.Ocean.Coordinates
{
    /// <summary>
    /// A class which read the catalog configuration file and provides
    /// the path of the catalogs listed in the configuration file.
    /// </summary>
    public sealed class CatalogConfiguration
    {
        private const string catalogElementName = "Catalog";
        private const string catalogNameAttribute = "name";
        private const string upgradeCatalogElementName = "UpgradeCatalogs";


        /// <summary>
        /// Keys are lowercased both at load and at lookup, so catalog names match
        /// case-insensitively. Values are stored trimmed but unexpanded.
        /// </summary>
        private Dictionary<string, string> catalogs;

        /// <summary>
        /// Creates a new instance of the <see cref="CatalogConfiguration"/> class.
        /// </summary>
        internal CatalogConfiguration()
        {
            EnterpriseCatalogHasBeenCopied = false;
            catalogs = new Dictionary<string, string>();
        }

        /// <summary>
        /// Returns null for a blank key or an absent name. Expansion happens on each call, so a
        /// change to an environment variable after load shows up in later reads.
        /// </summary>
        private string GetPath(string key)
        {
            string path = null;
            if (!string.IsNullOrWhiteSpace(key )
                && catalogs != null)
            {
                string nkey = key.ToLower();
                if (catalogs.ContainsKey(nkey))
                {
                    path = catalogs[nkey];
                }
            }
            if (path != null)
            {
                path = System.Environment.ExpandEnvironmentVariables(path);
            }
            return path;
        }

        /// <summary>
        /// Unlike GetPath, this returns an empty string for null or empty input. GetFileInfo relies
        /// on that to return null, since constructing a FileInfo from an empty path throws.
        /// </summary>
        private string ExpandPath(string path)
        {
            string value = string.Empty;
            if (!string.IsNullOrEmpty(path))
            {
                value = System.Environment.ExpandEnvironmentVariables(path);
            }
            return value;
        }

        private FileInfo GetFileInfo(string path)
        {
            string resolved = ExpandPath(path);
            return !string.IsNullOrWhiteSpace(resolved)
                ? new FileInfo(resolved)
                : null;
        }

        internal string CopyFromEnterpriseCatalogPath
        {
            get
            {
                return GetPath("CopyFromEnterpriseCatalog");
            }
        }

        internal string CopyFromUserDefinedExtensionCatalogPath
        {
            get
            {
                return GetPath("CopyFromUserDefinedExtensionCatalog");
            }
        }

        internal string AddOnCatalogPath
        {
            get
            {
                return GetPath("AddOnCatalog");
            }
        }

        /// <summary>
        /// Gets all upgrade catalog paths.
        /// </summary>
        /// <value>
        /// The upgrade catalog paths.
        /// </value>
        internal string[] UpgradeCatalogPaths
        {
            get;
            set;
        }

        /// <summary>
        /// CopyEnterpriseCatalogIfNotExists sets this true whenever the enterprise file was missing
        /// or empty at load, even when no source existed and nothing was copied.
        /// </summary>
        internal bool EnterpriseCatalogHasBeenCopied
        {
            get;
            private set;
        }

        public string EnterpriseCatalogPath
        {
            get
            {
                return GetPath(WellKnownCatalogNames.EnterpriseCatalog);
            }
        }

        public string UserDefinedExtensionCatalogPath
        {
            get
            {
                return GetPath(WellKnownCatalogNames.UserDefinedExtensionCatalog);
            }
        }

        public string FactoryCatalogPath
        {
            get
            {
                return GetPath(WellKnownCatalogNames.FactoryCatalog);
            }
        }

        public bool IsLoaded
        {
            // True once the map holds more than three entries. LoadConfiguration checks it to
            // refuse a repeated load.
            get { return catalogs.Count > 3; }
        }


        /// <summary>
        /// Gets the proposed CRS Replacement table path.
        /// </summary>
        /// <value>
        /// The proposed CRS Replacement table path.
        /// </value>
        /// <remarks>
        /// The used need this only for the developer purpose.
        /// </remarks>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string CRSReplacementTableProposedPath
        {
            get
            {
                return GetPath("CRSReplacementTableProposed");
            }
        }

        /// <summary>
        /// Gets the approved CRS Replacement table path.
        /// </summary>
        /// <value>
        /// The approved CRS Replacement table path.
        /// </value>
        /// <remarks>
        /// The used need this only for the developer purpose.
        /// </remarks>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string CRSReplacementTableApprovedPath
        {
            get
            {
                return GetPath("CRSReplacementTableApproved");
            }
        }

        /// <summary>
        /// Loads the specified configuration file and parses.
        /// </summary>
        /// <param name="configurationFileStream">The configuration file stream.</param>
        internal void LoadConfiguration(Stream configurationFileStream)
        {
            if (this.IsLoaded)
            {
                throw new InvalidOperationException("Catalog configuration already loaded.");
            }

            // With XmlResolver null, an inline DTD is parsed but nothing it references externally
            // is fetched. Whitespace is preserved, but map values are trimmed below.
            var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null };
            XDocument xml;
            using (var reader = XmlReader.Create(configurationFileStream, readerSettings))
            {
                xml = XDocument.Load(reader, LoadOptions.PreserveWhitespace);
            }

            // Matches Catalog elements at any depth. Each one needs a name attribute, or the
            // lambdas below throw NullReferenceException.
            var catalogElements = xml.Descendants(catalogElementName);

            // Two entries whose names match after lowercasing make ToDictionary throw
            // ArgumentException. An entry without a value child throws NullReferenceException.
            this.catalogs = catalogElements
                .Where(catalog => catalog.Attribute(catalogNameAttribute).Value != upgradeCatalogElementName)
                .ToDictionary(catalog => catalog.Attribute(catalogNameAttribute).Value.ToLower(), catalog => catalog.Element("value").Value.Trim());

            // Takes the untrimmed text of every child of every UpgradeCatalogs entry, flattened in
            // document order.
            this.UpgradeCatalogPaths = catalogElements
                .Where(catalog => catalog.Attribute(catalogNameAttribute).Value == upgradeCatalogElementName)
                .SelectMany(catalog => catalog.Elements().Select(element => element.Value)).ToArray();

            // Any empty path rejects the whole configuration. A whitespace-only map value becomes
            // empty after trimming and is rejected. The map and upgrade list stay assigned when
            // this check or the next one throws.
            if (this.catalogs.Values.Union(this.UpgradeCatalogPaths).Any(catalogPath => string.IsNullOrEmpty(catalogPath)))
            {
                throw new InvalidOperationException("Catalog paths cannot be empty!");
            }

            // The path is null only when no entry carries the enterprise catalog name, compared
            // case-insensitively.
            if (this.EnterpriseCatalogPath == null)
            {
                throw new InvalidOperationException("Enterprise catalog path has to set!");
            }

            // Both copies run only after validation has passed, so a rejected configuration never
            // touches the file system.
            this.CopyEnterpriseCatalogIfNotExists();
            this.CopyUserDefinedCatalogIfNotExists();
        }

        /// <summary>
        /// Does nothing when no user-defined path is configured. The target directory is created
        /// even when no copy source exists. An existing non-empty target is never overwritten, so
        /// user content survives every load.
        /// </summary>
        private void CopyUserDefinedCatalogIfNotExists()
        {
            if (this.UserDefinedExtensionCatalogPath != null)
            {
                FileInfo udec = this.GetFileInfo(this.UserDefinedExtensionCatalogPath);
                if (udec != null && !udec.Directory.Exists)
                {
                    udec.Directory.Create();
                }

                if (udec != null)
                {
                    if (!udec.Exists || udec.Length == 0)
                    {
                        if (!string.IsNullOrEmpty(this.CopyFromUserDefinedExtensionCatalogPath))
                        {
                            FileInfo userDefinedExtensionCatalog = this.GetFileInfo(this.CopyFromUserDefinedExtensionCatalogPath);
                            if (userDefinedExtensionCatalog.Exists && userDefinedExtensionCatalog.Length > 0)
                            {
                                string to = this.ExpandPath(this.UserDefinedExtensionCatalogPath);
                                userDefinedExtensionCatalog.CopyTo(to, true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fallback order: first the CopyFromEnterpriseCatalog file, if it exists and is non-empty;
        /// otherwise the factory catalog, if it exists, even at zero length. Example: the
        /// enterprise file is missing, no copy-from entry is configured and the factory file is
        /// absent. The directory is created, nothing is copied, and the flag is still set.
        /// </summary>
        private void CopyEnterpriseCatalogIfNotExists()
        {
            FileInfo ec = this.GetFileInfo(this.EnterpriseCatalogPath);
            if (ec != null && !ec.Directory.Exists)
            {
                ec.Directory.Create();
            }

            // A zero-length file is treated the same as a missing one.
            if (ec == null || !ec.Exists || ec.Length == 0)
            {
                string to = this.ExpandPath(this.EnterpriseCatalogPath);
                FileInfo factory = this.GetFileInfo(this.CopyFromEnterpriseCatalogPath);
                if (factory != null && factory.Exists && factory.Length > 0)
                {
                    // Overwrite is needed because the target may already exist with zero length.
                    factory.CopyTo(to, true);
                    this.EnterpriseCatalogHasBeenCopied = true;
                }
                else
                {
                    FileInfo factoryCatalog = this.GetFileInfo(this.FactoryCatalogPath);
                    if (factoryCatalog != null && factoryCatalog.Exists)
                    {
                        factoryCatalog.CopyTo(to, true);
                    }
                    //Edge case if no copy from catalog, no factory or corrupt 
                    //factory need to try other paths else we will try this every time
                    //the file is deleted causing a performance hit
                    //Edge case only supposed to occur once
                    this.EnterpriseCatalogHasBeenCopied = true;
                }
            }
        }
    }
}
