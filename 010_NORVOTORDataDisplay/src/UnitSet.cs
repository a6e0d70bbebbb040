using System;
using System.Collections.Generic;
using System.Linq;

namespace NORVOTOR.Data.Display
{
    /// <summary>
    /// A named choice of units, one per property type. The sets known to the program are kept
    /// here; applying one makes its units the preferred units of each type.
    /// </summary>
    public class UnitSet
    {
        /// <summary>
        /// The name of the unit set that values are stored in within a database.
        /// </summary>
        public const string DatabaseUnitSetName = "Database";

        private static readonly Dictionary<string, UnitSet> _unitSets = new Dictionary<string, UnitSet>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Raised with the name of the unit set that ApplyUnitSet put in force.
        /// </summary>
        public static event EventHandler<string> UnitSetApplied;

        public UnitSet(string name, IDictionary<PropertyType, string> preferredUnits)
        {
            Name = name;
            PreferredUnits = new Dictionary<PropertyType, string>(preferredUnits);
        }

        public string Name { get; private set; }
        public IDictionary<PropertyType, string> PreferredUnits { get; private set; }

        public bool TryGetPreferredUnits(PropertyType type, out string units)
        {
            units = null;
            return type != null && PreferredUnits.TryGetValue(type, out units);
        }

        /// <summary>
        /// Makes a unit set known under name, in place of any set of that name.
        /// </summary>
        public static void AddUnitSet(string name, IDictionary<PropertyType, string> preferredUnits)
        {
            lock (_unitSets)
                _unitSets[name] = new UnitSet(name, preferredUnits);
        }

        /// <summary>
        /// The known unit set that gives the same units for the same types, or null.
        /// </summary>
        public static UnitSet GetUnitSetByPreferredUnits(IDictionary<PropertyType, string> preferredUnits)
        {
            lock (_unitSets)
                return _unitSets.Values.FirstOrDefault(s => s.PreferredUnits.Count == preferredUnits.Count &&
                    s.PreferredUnits.All(p => preferredUnits.TryGetValue(p.Key, out var u) && u == p.Value));
        }

        /// <summary>
        /// Gives each type the units that the known set of that name has for it; the types that
        /// set leaves out, and all types when no set has that name, go back to internal units.
        /// </summary>
        public static void ApplyUnitSet(string name)
        {
            UnitSet unitSet;
            lock (_unitSets)
                _unitSets.TryGetValue(name ?? string.Empty, out unitSet);
            foreach (var type in PropertyTypes.All)
            {
                string units = null;
                unitSet?.TryGetPreferredUnits(type, out units);
                type.PreferredUnits = units;
            }
            UnitSetApplied?.Invoke(unitSet, name);
        }
    }
}
