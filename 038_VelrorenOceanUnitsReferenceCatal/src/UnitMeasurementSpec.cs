namespace Velroren.Ocean.Units.ReferenceCatalog
{
    using System.Collections.Generic;

    /// <summary>
    /// Unit of measurement
    /// </summary>
    internal class UnitMeasurementSpec
    {
        private string _name;
        private IList<UnitSpec> _units;
        private IList<UnitMeasurementSpec> _children;
        private UnitMeasurementSpec _parent;
        private bool _isobsolete;

        /// <summary>
        /// Initializes a new instance of the UnitMeasurementSpec class.
        /// Constructor populates this class.
        /// </summary>
        /// <param name="name">uom name</param>
        /// <param name="active_flag">true if the uom is active</param>
        /// <param name="parent">parent uom</param>
        public UnitMeasurementSpec(string name, bool active_flag, UnitMeasurementSpec parent)
        {
            _name = name;
            // The flag passed as active_flag is stored unchanged and returned as IsObsolete;
            // callers must pass the value they want IsObsolete to report.
            _isobsolete = active_flag;
            _units = new List<UnitSpec>();
            _children = new List<UnitMeasurementSpec>();
            // Parent is null for root measurements; the constructor does not add this instance to
            // the parent's Children, so that link is made separately through Add.
            _parent = parent;
        }

        #region Properties

        /// <summary>
        /// Gets the uom name
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this UoM is obsolete
        /// </summary>
        public bool IsObsolete
        {
            get
            {
                return _isobsolete;
            }
        }

        /// <summary>
        /// Gets the uom parent
        /// </summary>
        public UnitMeasurementSpec Parent
        {
            get
            {
                return _parent;
            }
        }

        /// <summary>
        /// Gets units for this uom
        /// </summary>
        public ICollection<UnitSpec> Units
        {
            get
            {
                // The live list is returned, so callers can add units directly, just as AddUnit
                // does; nothing checks for duplicates here.
                return _units;
            }
        }

        /// <summary>
        /// Gets child uoms
        /// </summary>
        public ICollection<UnitMeasurementSpec> Children
        {
            get
            {
                // The live list is returned; children added after the catalog has been loaded are
                // not put into the provider's dictionaries.
                return _children;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Adds a unit to this uom
        /// </summary>
        /// <param name="unit">unit to add</param>
        public void AddUnit(UnitSpec unit)
        {
            _units.Add(unit);
        }

        /// <summary>
        /// Adds a child uom
        /// </summary>
        /// <param name="child">child uom</param>
        public void Add(UnitMeasurementSpec child)
        {
            _children.Add(child);
        }
        #endregion
    }
}
