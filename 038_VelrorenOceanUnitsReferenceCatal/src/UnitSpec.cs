namespace Velroren.Ocean.Units.ReferenceCatalog
{
    using System.Collections.Generic;

    /// <summary>
    /// A unit of measurement
    /// </summary>
    internal class UnitSpec
    {
        private string _symbol;
        private double _scale;
        private double _offset;
        private string[] _aliases;
        private bool _isobsolete;
        private UnitMeasurementSpec _parent;

        /// <summary>
        /// Initializes a new instance of the UnitSpec class.
        /// </summary>
        /// <param name="symbol">unit symbol</param>
        /// <param name="scale">unit scale</param>
        /// <param name="offset">unit offset</param>
        /// <param name="aliases">an array with zero or more aliases</param>
        /// <param name="active_flag">true if the uom is active</param>
        /// <param name="parent">parent</param>
        public UnitSpec(string symbol, double scale, double offset, string[] aliases, bool active_flag, UnitMeasurementSpec parent)
        {
            _symbol = symbol;
            // The value passed as active_flag is stored unchanged and exposed as IsObsolete.
            _isobsolete = active_flag;
            _offset = offset;
            _scale = scale;
            // The array is stored by reference, not copied; null is stored as given and is then
            // returned by Aliases.
            _aliases = aliases;
            _parent = parent;
        }

        #region Properties

        /// <summary>
        /// Gets the symbol
        /// </summary>
        public string Symbol
        {
            get
            {
                return _symbol;
            }
        }

        /// <summary>
        /// Gets the unit's scale
        /// </summary>
        public double Scale
        {
            get
            {
                // Scale and Offset are stored exactly as given; this class does not define or
                // apply any conversion formula.
                return _scale;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this unit is obsolete
        /// </summary>
        public bool IsObsolete
        {
            get
            {
                return _isobsolete;
            }
        }

        /// <summary>
        /// Gets the offset
        /// </summary>
        public double Offset
        {
            get
            {
                return _offset;
            }
        }

        /// <summary>
        /// Gets the aliases
        /// </summary>
        public ICollection<string> Aliases
        {
            get
            {
                // The array is returned as an ICollection, so Add and Remove throw
                // NotSupportedException, but elements can still be replaced through the array.
                return _aliases;
            }
        }

        /// <summary>
        /// Gets the spec parent
        /// </summary>
        public UnitMeasurementSpec Parent
        {
            get
            {
                return _parent;
            }
        }
        #endregion
    }
}
