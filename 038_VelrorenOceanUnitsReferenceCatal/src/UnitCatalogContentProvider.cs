namespace Velroren.Ocean.Units.ReferenceCatalog
{
    using System.Collections.Generic;
    using System.Resources;

    /// <summary>
    /// Catalog content implementtion.
    /// </summary>
    internal sealed class UnitCatalogContentProvider
    {
        private readonly IList<UnitMeasurementSpec> unitMeasurementSpecRootCollection_;
        private readonly IDictionary<string, UnitMeasurementSpec> unitMeasurementSpecDictionary_;
        private readonly IDictionary<string, UnitSpec> unitCollection_;
        private readonly IDictionary<string, UnitSystemSpec> unitSystemCollection_;
        private readonly ResourceManager resourceManager_;

        /// <summary>
        /// Initializes a new instance of the UnitCatalogContentProvider class.
        /// </summary>
        public UnitCatalogContentProvider()
        {
            unitMeasurementSpecRootCollection_ = new List<UnitMeasurementSpec>();
            unitMeasurementSpecDictionary_ = new Dictionary<string, UnitMeasurementSpec>();
            unitCollection_ = new Dictionary<string, UnitSpec>();
            unitSystemCollection_ = new Dictionary<string, UnitSystemSpec>();
            // The resource manager is taken from the same catalog object that supplies the
            // measurements and systems, so names and descriptions match the loaded content.
            OSDDUnitCatalog provider = new OSDDUnitCatalog();
            resourceManager_ = provider.GetResourceManager();

            // Only top-level measurements go into the root list; PopulateMeasurement walks their
            // children, so every measurement in the tree ends up in the name dictionary.
            foreach (UnitMeasurementSpec unitMeasurement in provider.GetUnitMeasurements())
            {
                unitMeasurementSpecRootCollection_.Add(unitMeasurement);
                PopulateMeasurement(unitMeasurement);
            }

            // Systems are filled after measurements, but PopulateSystem does not check that mapped
            // measurement names or unit symbols exist in the catalog.
            foreach (UnitSystemSpec system in provider.GetUnitSystems())
            {
                PopulateSystem(system);
            }
        }

        #region Properties

        /// <summary>
        /// Gets the catalog name.
        /// </summary>
        public string CatalogName
        {
            get
            {
                // GetString returns null when the key is absent; this property passes that null on
                // rather than substituting an empty string.
                return resourceManager_.GetString("Catalog.Name");
            }
        }

        /// <summary>
        /// Gets the catalog description.
        /// </summary>
        public string CatalogDescription
        {
            get
            {
                // Like CatalogName, this may return null if the resource is missing.
                return resourceManager_.GetString("Catalog.Description");
            }
        }
        #endregion

        #region Units

        /// <summary>
        /// Gets all units defined in this catalog
        /// </summary>
        /// <returns>units</returns>
        public UnitSpec[] GetAllUnits()
        {
            // Returns a fresh array each call, so callers cannot alter the cache through it; order
            // follows the dictionary and is not guaranteed.
            return new List<UnitSpec>(unitCollection_.Values).ToArray();
        }

        /// <summary>
        /// Gets a unit by it's schema
        /// </summary>
        /// <param name="symbol">the unit symbol</param>
        /// <returns>unit spec</returns>
        public UnitSpec GetUnit(string symbol)
        {
            // Throws KeyNotFoundException for an unknown symbol; the lookup is case-sensitive.
            return unitCollection_[symbol];
        }

        /// <summary>
        /// Gets a unit name by it's symbol
        /// </summary>
        /// <param name="symbol">unit symbol</param>
        /// <returns>unit name resource</returns>
        public string GetUnitName(string symbol)
        {
            // May return null when no name resource exists, unlike the description getters, which
            // fall back to an empty string.
            return resourceManager_.GetString(
                UnitResources.EncodeSymbol(symbol, UnitResourceType.UnitName));
        }

        /// <summary>
        /// Gets the unit description by unit schema symbol
        /// </summary>
        /// <param name="symbol">unit symbol</param>
        /// <returns>unit description as specified by the catalog</returns>
        public string GetUnitDescription(string symbol)
        {
            string returnDescription = resourceManager_.GetString(
                UnitResources.EncodeSymbol(symbol, UnitResourceType.UnitDescription));
            // A missing description is treated as empty rather than as an error.
            if (returnDescription == null)
            {
                returnDescription = string.Empty;
            }
            
            return returnDescription;
        }

        #endregion

        #region UnitMeasurement

        /// <summary>
        /// Gets a UoM by it's full path name
        /// </summary>
        /// <param name="name">full UoM path</param>
        /// <returns>unit of measurement</returns>
        public UnitMeasurementSpec GetUnitMeasurement(string name)
        {
            // The key is the measurement's Name as stored in the spec; an unknown name throws
            // KeyNotFoundException.
            return unitMeasurementSpecDictionary_[name];
        }

        /// <summary>
        /// Gets all units of measurement defined in this catalog
        /// </summary>
        /// <returns>units of measurement</returns>
        public UnitMeasurementSpec[] GetMeasurements()
        {
            // Includes nested measurements as well as roots, since the dictionary holds the whole
            // tree.
            return new List<UnitMeasurementSpec>(unitMeasurementSpecDictionary_.Values).ToArray();
        }

        /// <summary>
        /// Gets the unit of measurement description
        /// </summary>
        /// <param name="name">full path name to uom</param>
        /// <returns>returns the uom description</returns>
        public string GetUnitMeasurementDescription(string name)
        {
            string returnDescription = resourceManager_.GetString(
                UnitResources.EncodeSymbol(name, UnitResourceType.UnitMeasurementDescription));
            if (returnDescription == null)
            {
                returnDescription = string.Empty;
            }

            return returnDescription;
        }
        #endregion

        #region UnitSystem

        /// <summary>
        /// Gets a system by it's full path name
        /// </summary>
        /// <param name="name">path  to system</param>
        /// <returns>system</returns>
        public UnitSystemSpec GetSystem(string name)
        {
            // Throws KeyNotFoundException for an unknown system name.
            return unitSystemCollection_[name];
        }

        /// <summary>
        /// Gets the system description as described by the catalog.
        /// </summary>
        /// <param name="name">full path to system</param>
        /// <returns>system description</returns>
        public string GetUnitSystemDescription(string name)
        {
            string returnDescription = resourceManager_.GetString(
            (UnitResources.EncodeSymbol(name, UnitResourceType.UnitSystemDescription)));
            if (returnDescription == null)
            {
                returnDescription = string.Empty;
            }

            return returnDescription;
        }

        /// <summary>
        /// Gets all unit systems defined this catalog
        /// </summary>
        /// <returns>unit systems</returns>
        public UnitSystemSpec[] GetAllSystems()
        {
            return new List<UnitSystemSpec>(unitSystemCollection_.Values).ToArray();
        }
        #endregion

        #region Cache
        
        /// <summary>
        /// Cache unit measurement
        /// </summary>
        /// <param name="unitMeasurement">unit measurement</param>
        private void PopulateMeasurement(UnitMeasurementSpec unitMeasurement)
        {
            // Dictionary.Add throws on a duplicate name, so two measurements with the same name
            // anywhere in the tree make construction fail.
            unitMeasurementSpecDictionary_.Add(unitMeasurement.Name, unitMeasurement);
            foreach (UnitMeasurementSpec child in unitMeasurement.Children)
            {
                PopulateMeasurement(child);
            }

            // Unit symbols must be unique across the whole catalog, not just within one
            // measurement; a repeated symbol throws ArgumentException and aborts construction.
            foreach (UnitSpec unit in unitMeasurement.Units)
            {
                unitCollection_.Add(unit.Symbol, unit);
            }
        }

        /// <summary>
        /// Caches the unit system
        /// </summary>
        /// <param name="system">unit system spec</param>
        private void PopulateSystem(UnitSystemSpec system)
        {
            // A repeated system name throws ArgumentException.
            unitSystemCollection_.Add(system.Name, system);
        }
        #endregion
    }
}
