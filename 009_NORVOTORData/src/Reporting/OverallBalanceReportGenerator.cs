using System;
using System.Linq;
using System.Data;
using NORVOTOR.Data.Display;
using NORVOTOR.Data.SQLite;
using NORVOTOR.Utilities;

namespace NORVOTOR.Data.Reporting
{
    /// <summary>
    /// Describes a key of a balance record.
    /// </summary>
    public struct BalanceKey
    {
        /// <summary>
        /// The chained this() is needed so every auto-property is assigned before this struct
        /// constructor sets them.
        /// </summary>
        public BalanceKey(BalanceSource source, BalanceType type, BalanceBasis basis, string name = null)
            : this()
        {
            Source = source;
            Type = type;
            Basis = basis;

            // If a name is given as part of this, possibly remove suffixes...
            if (!String.IsNullOrEmpty(name))
            {
                // Determine the text to remove
                string remove = Type == BalanceType.Yield ? " Yield" : " Balance";

                // Remove whitespace-prefixed suffixes: " Balance Mass", for ex.
                Name = name.RemoveSuffix(remove).RemoveSuffix(Basis.ToString()).Trim().RemoveSuffix(remove).Trim();
            }
        }

        /// <summary>
        /// Gives keys such as "Source/Type/Basis/Name". The name is left out when it is empty, or
        /// when it equals the Overall value for a Flows or Yield balance.
        /// </summary>
        public override string ToString()
        {
            return Source.ToString() + "/" + Type.ToString() + "/" + Basis.ToString() + 
                ((!String.IsNullOrEmpty(Name) && 
                    !((Type == BalanceType.Flows || Type == BalanceType.Yield) && Name == BalanceType.Overall.ToString())) 
                        ? ("/" + Name) : null);
        }

        /// <summary>
        /// Gets or sets the balance source.
        /// </summary>
        public BalanceSource Source { get; set; }

        /// <summary>
        /// Gets or sets the balancy category.
        /// </summary>
        public BalanceType Type { get; set; }

        /// <summary>
        /// Gets or sets the balance basis.
        /// </summary>
        public BalanceBasis Basis { get; set; }

        /// <summary>
        /// Gets or sets the name of the balance subgroup.
        /// </summary>
        public string Name { get; set; }
    }

    // -------------------------------------------------------------------------------

    /// <summary>
    /// Describes an object in a balance record.
    /// </summary>
    public class BalanceRecord
    {
        /// <summary>
        /// The variable type name is tried first, and the units are used only when that name gives
        /// no known type.
        /// </summary>
        public BalanceRecord(string name, bool included, double value, string units, string varType)
        {
            Name = name;
            Included = included;

            // Determine the value...
            PropertyType type = PropertyType.FindTypeByName(varType);
            if (type == null)
                type = PropertyType.FindTypeByUnits(units, false);
            // The value is kept in the units it was supplied in, and PreferredUnits is set to
            // those same units.
            Value = new PropertyValue(value, units, type);

            // Set the preferred units
            Value.PreferredUnits = units;
        }

        public override string ToString()
        {
            return Name + " (" + Value + ")";
        }

        /// <summary>
        /// Gets the name of the feed, product, or operation represented.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets whether this record counts towards the balance total.
        /// </summary>
        public bool Included { get; private set; }

        /// <summary>
        /// Gets the value associated with this record.
        /// </summary>
        public PropertyValue Value { get; private set; }
    }

    // -------------------------------------------------------------------------------

    /// <summary>
    /// Describes a list of records represented in a balance report.
    /// </summary>
    public class BalanceRecordList
    {
        /// <summary>
        /// Records must not be null. An empty array gives a list with no types, an empty table and
        /// a zero total.
        /// </summary>
        public BalanceRecordList(BalanceKey key, BalanceRecord[] records, 
            PropertyType propType = null, string units = null)
        {
            Records = records;

            // Determine the distinct value types
            PropertyType[] types = records.Select((r) => r.Value.Type).Distinct().ToArray();
            // HasMixedTypes is true when the records carry more than one distinct property type;
            // the total is then left empty.
            HasMixedTypes = types.Length > 1;

            // Determine the type of the results...
            Type = PropertyTypes.Unknown;
            // The supplied type is used only when all records share one type and that type is
            // known.
            if (!HasMixedTypes && !PropertyType.IsNullOrUnknown(propType))
            {
                // Use the supplied type...
                Type = propType;
            }

            // Figure the units of measure to use by default
            if (!HasMixedTypes && units == null)
            {
                // When no units are given, the first record supplies both the units and, if still
                // unknown, the type.
                BalanceRecord record = Records.FirstOrDefault();
                if (record != null)
                {
                    if (PropertyType.IsNullOrUnknown(Type))
                        Type = Records.First().Value.Type;
                    units = record.Value.PreferredUnits;
                }
            }

            // Figure the variable name
            string varName = PropertyTypes.CostPerTime == Type ? "Cost" : "Flow";

            // Create the table...
            Table = (from r in records
                     select new { r.Name, r.Included, varName, v = r.Value.PreferredValue, u = r.Value.PreferredUnits })
                     .ToDataTable().PivotVariableRowsToColumns();

            // Do the remove Included column if this is a yield report
            if (key.Type == BalanceType.Yield)
            {
                // Yield tables drop the Included column.
                Table.DeleteColumns((col) => col.ColumnName == "Included");
            }

            // Determine the total
            if (HasMixedTypes)
            {
                // Values of mixed types cannot be added, so the total is left empty.
                Total = PropertyValue.Empty;
            }
            else
            {
                // Starts at zero of the list type, so a list whose included records are all empty
                // totals zero, not empty.
                Total = new PropertyValue(0.0, Type);

                // Set the units...
                if (units != null)
                    Total.PreferredUnits = units;

                // Sum all included columns (which don't have be type-consistent...)...
                foreach (BalanceRecord r in Records.Where((a) => a.Included))
                {
                    // Empty values are skipped so they do not spoil the sum.
                    if (!r.Value.IsEmpty)
                    {
                        Total += r.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Indicates whether the records contained herein have mixed types (units...)
        /// </summary>
        public bool HasMixedTypes { get; private set; }

        /// <summary>
        /// Gets the type of the value represented in this summary...
        /// </summary>
        public PropertyType Type { get; private set; }

        /// <summary>
        /// Gets the array of records in this list.
        /// </summary>
        public BalanceRecord[] Records { get; private set; }

        /// <summary>
        /// Gets the number of records in this list.
        /// </summary>
        public int Count { get { return Records.Length; } }

        /// <summary>
        /// Gets the table of values associated with this list.
        /// </summary>
        public DataTable Table { get; private set; }

        /// <summary>
        /// Gets the sum of values (if included)
        /// </summary>
        public PropertyValue Total { get; private set; }
    }

    // -------------------------------------------------------------------------------

    /// <summary>
    /// Encapsulates an balance report.
    /// </summary>
    /// <remarks>
    /// The way the API generates these Balance Reports is a bit idiosyncratic.  For one thing,
    /// the left hand side (Mass Flow or Cost) is identified by the values of the BASIS key --
    /// for some reason, Feed Mass Flow is 'SMBalOSMass' and Feed Cost is 'SMMaterialCosts'.
    /// Then the VarName is really the BASIS: the values are all '++SMBalOSMass... for Mass but
    /// are '++SMMaterialCosts++USDPerUnitTime' for Cost.  This Report Generator guys all of this
    /// up.
    /// </remarks>
    public class BalanceReport
    {
        /// <summary>
        /// Key is stored as given. The name suffixes were already removed when the key was built.
        /// </summary>
        public BalanceReport(BalanceKey key, BalanceRecord[] feedRecords, 
            BalanceRecord[] productRecords, BalanceRecord[] unitOpRecords)
        {
            Key = key;

            // Figure out the value type: it is the value type that is showing up here...
            BalanceRecord random = feedRecords.Union(productRecords).Union(unitOpRecords).FirstOrDefault();
            // The type and units come from the first record of feeds, then products, then unit
            // ops, and are passed to all three lists so their totals are comparable.
            Type = random != null ? random.Value.Type : PropertyTypes.Unknown;
            string units = random != null ? random.Value.PreferredUnits : null;

            // Create a value for each type...
            Feeds = new BalanceRecordList(key, feedRecords, Type, units);
            Products = new BalanceRecordList(key, productRecords, Type, units);
            UnitOps = new BalanceRecordList(key, unitOpRecords, Type, units);

            // See if we can figure figures...
            if (Feeds.HasMixedTypes || Products.HasMixedTypes || UnitOps.HasMixedTypes || 
                Feeds.Total.IsEmpty || Products.Total.IsEmpty || UnitOps.Total.IsEmpty)
            {
                // When any list has mixed types or an empty total, both differences are left empty
                // and no balance is worked out.
                AbsoluteDiff = PropertyValue.Empty;
                RelativeDiff = PropertyValue.Empty;
                return;
            }

            // Caclulate difference
            PropertyValue ff = Feeds.Total + UnitOps.Total;
            // Products minus (feeds plus unit ops). For example, feeds 100, unit ops 5 and
            // products 104 give an absolute difference of -1 and a relative difference of about
            // -0.952%.
            AbsoluteDiff = Products.Total - ff;
            // Differences below 1E-12 are snapped to exactly zero, so rounding noise does not show
            // up as a tiny imbalance.
            if (Math.Abs(AbsoluteDiff.Value) < 1E-12)
            {
                AbsoluteDiff.Value = 0.0;
                RelativeDiff = new PropertyValue(0.0, PropertyTypes.Percent);
            }
            else if (Math.Abs(ff.Value) > 1E-12)
            {
                // The relative difference is a percentage of the input side, feeds plus unit ops.
                RelativeDiff = new PropertyValue(AbsoluteDiff.Value / ff.Value * 100.0, PropertyTypes.Percent);
            }
            else
            {
                // A non-zero difference on an input side of about zero would divide by zero, so it
                // is reported as 0%.
                RelativeDiff = new PropertyValue(0.0, PropertyTypes.Percent);
            }
        }

        /// <summary>
        /// Gets the key of this record.
        /// </summary>
        public BalanceKey Key { get; private set; }

        /// <summary>
        /// Gets the value type that represents this report.
        /// </summary>
        public PropertyType Type { get; private set; }

        /// <summary>
        /// Gets the list of feeds.
        /// </summary>
        public BalanceRecordList Feeds { get; private set; }

        /// <summary>
        /// Gets the list of products.
        /// </summary>
        public BalanceRecordList Products { get; private set; }

        /// <summary>
        /// Gets the list of unit ops.
        /// </summary>
        public BalanceRecordList UnitOps { get; private set; }

        /// <summary>
        /// Gets the absolute balance difference in specific percentage terms...
        /// </summary>
        public PropertyValue AbsoluteDiff { get; private set; }

        /// <summary>
        /// Gets the relative balance difference in specific percentage terms...
        /// </summary>
        public PropertyValue RelativeDiff { get; private set; }

        /// <summary>
        /// Create a friendly summary...
        /// </summary>
        public override string ToString()
        {
            // Uses the key's text, for example "Source/Type/Basis/Name".
            return Key.ToString();
        }
    }
}
