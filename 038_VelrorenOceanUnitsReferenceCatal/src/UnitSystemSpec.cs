namespace Velroren.Ocean.Units.ReferenceCatalog
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Unit system
    /// </summary>
    internal class UnitSystemSpec : IEnumerable
    {
        private string _name;
        private IDictionary<string, string> _unitMeasurementToUnit;
        private bool _isobsolete;

        /// <summary>
        /// Initializes a new instance of the UnitSystemSpec class.
        /// </summary>
        /// <param name="name">Unit system name</param>
        /// <param name="activeFlag">true if the unit system is active</param>
        public UnitSystemSpec(string name, bool activeFlag)
        {
            _name = name;
            // The value passed as activeFlag is stored unchanged and returned as IsObsolete.
            _isobsolete = activeFlag;
            _unitMeasurementToUnit = new Dictionary<string, string>();
        }

        #region Properties

        /// <summary>
        /// Gets the name
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this unit system is obsolete.
        /// </summary>
        public bool IsObsolete
        {
            get
            {
                return _isobsolete;
            }
        }

        /// <summary>
        /// Gets the mapping
        /// </summary>
        public IDictionary<string, string> Mapping
        {
            get
            {
                // The live dictionary is returned, so changes made through Mapping bypass Add but
                // still hit the same duplicate-key rules.
                return _unitMeasurementToUnit;
            }
        }
        #endregion

        #region Methods
        
        /// <summary>
        /// Adds a unit to this unit system, for the indicated uom.
        /// </summary>
        /// <param name="unitMeasurementName">default unit of measurement name</param>
        /// <param name="unitSymbol">unit symbol</param>
        public void Add(string unitMeasurementName, string unitSymbol)
        {
            // Each measurement name may map to only one unit symbol; adding the same name again
            // throws ArgumentException.
            _unitMeasurementToUnit.Add(unitMeasurementName, unitSymbol);
        }

        /// <summary>
        /// Enumerates the mapping, so a system can be written with a collection initializer.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _unitMeasurementToUnit.GetEnumerator();
        }
        #endregion
    }
}
