/*
 * Builds and reads meter report tables, where each row holds one meter variable with its units and
 * its raw, override, corrected, reconciled, default and min/max value columns. A lazily built
 * metadata table maps each MeterValueType to a display column name, a database column name, a
 * named item, a data type and a delta flag. The lookup, screening and unit-conversion helpers all
 * read that table. GetScreenedValue applies a fixed precedence (override, reconciled, corrected or
 * raw within min/max, then default) through GetCellValue. The density helpers and IsSameVariable
 * compare variable names with any trailing linked-variable decorator ignored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using NORVOTOR.Data.Display;
using NORVOTOR.Data.PSEntities;
using NORVOTOR.Utilities;

namespace NORVOTOR.Data.Reporting
{
    public static partial class MeterData
    {
        #region Meter Value Types

        /// <summary>
        /// Stays null until ValueTypeMetaData is first read, and is filled only through
        /// AddMetaData.
        /// </summary>
        private static Dictionary<MeterValueType, MeterValueMetaData> _valueTypeMetaData;

        /// <summary>
        /// Defaults to display units and every value type by chaining through the next overload.
        /// </summary>
        public static DataTable GetMeterReport(this PSEntities.PSEntities ctx, long collId)
        {
            return GetMeterReport(ctx, collId, true);
        }

        /// <summary>
        /// Casts MeterValueType.All into a BitMask so every value type column is requested.
        /// </summary>
        public static DataTable GetMeterReport(this PSEntities.PSEntities ctx, long collId, bool inDisplayUnits)
        {
            return GetMeterReport(ctx, collId, inDisplayUnits, (BitMask<MeterValueType>)MeterValueType.All);
        }

        /// <summary>
        /// For each row whose "Units" cell differs from the units held in the column named by
        /// unitsAttribute, it converts every numeric value column into those target units and
        /// writes the target units into "Units". Rows whose two units are equal are skipped. Rows
        /// for which no PropertyType knows both units are also skipped and keep their values.
        /// </summary>
        private static void ApplyUnitsFromColumn(DataTable results, string unitsAttribute)
        {
            bool needToAcceptChanges = false;
            try {
                var unitsCol = results.Columns["Units"];
                // A missing column gives -1, and either -1 skips all conversion work.
                int sourceOrdinal = unitsCol != null ? unitsCol.Ordinal : -1;

                unitsCol = results.Columns[unitsAttribute];
                int targetOrdinal = unitsCol != null ? unitsCol.Ordinal : -1;
                // The variable is reused only to find the two ordinals, and later code uses the
                // ordinals alone.
                unitsCol = null;

                if (sourceOrdinal >= 0 && targetOrdinal >= 0) {
                    // Maps each numeric value type's database column name to its delta flag; of
                    // the numeric types, only StdDeviation is flagged as a delta.
                    var attrsToUpdate = ValueTypeMetaData.Values
                        .Where(md => md.ValueType.IsNumeric())
                        .ToDictionary(md => md.DbAttribute, md => md.ValueType.IsDelta());
                    // Keeps only the columns actually present in this table, keyed by ordinal so
                    // each row reads its cells by position.
                    var valuesToUpdate = results.Columns.Cast<DataColumn>()
                        .Where(dc => attrsToUpdate.ContainsKey(dc.ColumnName))
                        .ToDictionary(dc => dc.Ordinal, dc => attrsToUpdate[dc.ColumnName]);

                    foreach (DataRow row in results.Rows) {
                        var sourceUnits = row.GetStringValue(sourceOrdinal);
                        var targetUnits = row.GetStringValue(targetOrdinal);
                        if (sourceUnits == targetUnits)
                            continue;

                        var propType = PropertyType.FindTypeByUnits(new string[] { sourceUnits, targetUnits }, false);
                        if (propType == null)
                            continue;

                        // modify the units and column values
                        if (!needToAcceptChanges) {
                            // Load mode is entered once, on the first row that really changes, and
                            // the flag remembers it for the finally block.
                            results.BeginLoadData();
                            needToAcceptChanges = true;
                        }

                        row.BeginEdit();
                        // The units cell is rewritten before the values are converted, but the
                        // conversion uses the sourceUnits string read earlier, so the order is
                        // harmless.
                        row[sourceOrdinal] = targetUnits;
                        foreach (var meterVarCol in valuesToUpdate) {
                            var ordinal = meterVarCol.Key;
                            var isDelta = meterVarCol.Value;
                            // A null or non-numeric cell comes back as -32767, and the next check
                            // then leaves that cell unchanged.
                            var value = row.GetDoubleValueOrDefault(ordinal, -32767d);
                            if (value == -32767d)
                                continue;   // skip null values

                            // A delta quantity such as a standard deviation converts by scale
                            // only, so it goes through the delta property type and its delta
                            // units. If there is no delta type, the value is written back
                            // unchanged.
                            if (isDelta) {
                                var dTyp = propType.GetDeltaType();
                                if (dTyp != null) {
                                    var sourceUnitsD = propType.GetDeltaUnits(sourceUnits);
                                    var targetUnitsD = propType.GetDeltaUnits(targetUnits);
                                    value = dTyp.FromUnitsToUnits(value, sourceUnitsD, targetUnitsD);
                                }
                            }
                            else {
                                value = propType.FromUnitsToUnits(value, sourceUnits, targetUnits);
                            }

                            row[ordinal] = value;
                        }

                        // Commits each row right after editing, which also ends the BeginEdit
                        // above.
                        row.AcceptChanges();
                    }
                }
            }
            finally {
                // Always runs, even after an exception. The table is committed if any row changed
                // and rolled back otherwise.
                results.EndLoadData();
                if (needToAcceptChanges)
                    results.AcceptChanges();
                else
                    results.RejectChanges();
            }
        }

        /// <summary>
        /// Built once on first access, with fourteen entries. Dictionary.Add throws on a repeated
        /// key, so each MeterValueType can be registered only once. TimeStamp and Quality share the
        /// display name "Timestamp/Status", and Quality has no named item.
        /// </summary>
        private static Dictionary<MeterValueType, MeterValueMetaData> ValueTypeMetaData
        {
            get {
                if (_valueTypeMetaData == null) {
                    _valueTypeMetaData = new Dictionary<MeterValueType, MeterValueMetaData>();
                    AddMetaData(MeterValueType.Raw, "Raw", "InputValue", "Input Value", typeof(double), false);
                    AddMetaData(MeterValueType.Model, "Model", "ModelValue", "Calc Value", typeof(double), false);
                    AddMetaData(MeterValueType.Screened, "Screened", "ScreenedValue", "Screened Value", typeof(double), false);
                    AddMetaData(MeterValueType.Override, "Override", "OvRideValue", "Override Value", typeof(double), false);
                    AddMetaData(MeterValueType.Corrected, "Corrected", "CorrValue", "Corrected Value", typeof(double), false);
                    AddMetaData(MeterValueType.Reconciled, "Reconciled", "ReconciledValue", "Reconciled Value", typeof(double), false);
                    AddMetaData(MeterValueType.Default, "Default", "DefaultValue", "Default Value", typeof(double), false);
                    AddMetaData(MeterValueType.Minimum, "Min", "MinValue", "Min Value", typeof(double), false);
                    AddMetaData(MeterValueType.Maximum, "Max", "MaxValue", "Max Value", typeof(double), false);
                    AddMetaData(MeterValueType.Tag, "Tag", "Tag", "Automation Tag Name", typeof(string), false);
                    AddMetaData(MeterValueType.TagType, "Type", "TagType", "Automation Tag Type", typeof(string), false);
                    AddMetaData(MeterValueType.TimeStamp, "Timestamp/Status", "TimeStamp", "Invariant Tag Status", typeof(string), false);
                    AddMetaData(MeterValueType.Quality, "Timestamp/Status", "Quality", null, typeof(string), false);
                    AddMetaData(MeterValueType.StdDeviation, "Std. Dev.", "StdDeviation", "Std. Deviation", typeof(double), true);
                }

                return _valueTypeMetaData;
            }
        }

        /// <summary>
        /// An immutable record of one value type's column names, named item, CLR data type and
        /// delta flag.
        /// </summary>
        private class MeterValueMetaData
        {
            public MeterValueMetaData(MeterValueType valueType, string displayName, string dbAttribute, string namedItem, Type dataType, bool isDelta)
            {
                ValueType = valueType;
                DisplayName = displayName;
                DbAttribute = dbAttribute;
                NamedItem = namedItem;
                DataType = dataType;
                IsDelta = isDelta;
            }

            public MeterValueType ValueType { get; private set; }
            public string DisplayName { get; private set; }
            public string DbAttribute { get; private set; }
            public string NamedItem { get; private set; }
            public Type DataType { get; private set; }
            public bool IsDelta { get; private set; }
        }

        /// <summary>
        /// Writes straight into the backing field, so it may only be called from inside the
        /// ValueTypeMetaData initializer, after the dictionary is created.
        /// </summary>
        private static void AddMetaData(MeterValueType valueType, string displayName, string dbAttribute, string namedItem, Type dataType, bool isDelta)
        {
            var md = new MeterValueMetaData(valueType, displayName, dbAttribute, namedItem, dataType, isDelta);
            _valueTypeMetaData.Add(valueType, md);
        }

        #region GetXXX(MeterValueType)

        /// <summary>
        /// Returns an empty string for any type without metadata, for example MeterValueType.All or
        /// Unknown.
        /// </summary>
        public static string GetDbAttribute(this MeterValueType meterValueType)
        {
            return GetMetaData(meterValueType, md => md.DbAttribute, string.Empty);
        }

        public static string GetDisplayName(this MeterValueType meterValueType)
        {
            return GetMetaData(meterValueType, md => md.DisplayName, string.Empty);
        }

        /// <summary>
        /// For Quality this returns null rather than the empty default, because the selector
        /// returns the stored null.
        /// </summary>
        public static string GetNamedItem(this MeterValueType meterValueType)
        {
            return GetMetaData(meterValueType, md => md.NamedItem, string.Empty);
        }

        /// <summary>
        /// Unregistered types report typeof(object), which IsNumeric then treats according to
        /// whatever object's numeric test returns.
        /// </summary>
        public static Type GetDataType(this MeterValueType meterValueType)
        {
            return GetMetaData(meterValueType, md => md.DataType, typeof(object));
        }

        public static bool IsNumeric(this MeterValueType meterValueType)
        {
            return GetMetaData(meterValueType, md => md.DataType, typeof(object)).IsNumeric();
        }

        public static bool IsDelta(this MeterValueType meterValueType)
        {
            return GetMetaData(meterValueType, md => md.IsDelta, false);
        }

        /// <summary>
        /// Lists the inputs that GetScreenedValue can return or check against. Model, Screened, the
        /// tag columns and StdDeviation are not among them.
        /// </summary>
        public static bool ContributesToScreened(this MeterValueType meterValueType)
        {
            switch (meterValueType) {
                case MeterValueType.Raw:
                case MeterValueType.Override:
                case MeterValueType.Default:
                case MeterValueType.Minimum:
                case MeterValueType.Maximum:
                case MeterValueType.Corrected:
                case MeterValueType.Reconciled:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Reading ValueTypeMetaData here forces the lazy table to be built before any lookup.
        /// </summary>
        private static T GetMetaData<T>(this MeterValueType meterValueType, Func<MeterValueMetaData, T> selector, T defaultValue)
        {
            MeterValueMetaData md;
            if (ValueTypeMetaData.TryGetValue(meterValueType, out md)) {
                return selector.Invoke(md);
            }

            return defaultValue;
        }

        #endregion

        #region Utility Methods for Getting MeterValueType Enum

        /// <summary>
        /// Compares column names by exact, case-sensitive equality and returns Unknown when nothing
        /// matches.
        /// </summary>
        public static MeterValueType GetMeterValueTypeFromAttribute(string attribute)
        {
            var match = ValueTypeMetaData.Values.FirstOrDefault(md => md.DbAttribute == attribute);
            return (match != null) ? match.ValueType : MeterValueType.Unknown;
        }

        /// <summary>
        /// Passing null matches Quality, the only entry whose named item is null.
        /// </summary>
        public static MeterValueType GetMeterValueTypeFromNamedItem(string namedItem)
        {
            var match = ValueTypeMetaData.Values.FirstOrDefault(md => md.NamedItem == namedItem);
            return (match != null) ? match.ValueType : MeterValueType.Unknown;
        }

        #endregion

        #endregion

        #region Access Values From the PSSim Meter Report

        /// <summary>
        /// Picks the first row whose "Meter" equals meterName exactly and whose "Variable" matches
        /// variableName, ignoring a linked-variable decorator. If no row matches, the result is
        /// Empty.
        /// </summary>
        public static PropertyValue GetScreenedValue(EnumerableRowCollection<DataRow> meterReport, string meterName, string variableName, MeterValueType valueType = MeterValueType.All)
        {
            var meterVarRow = (from r in meterReport.Where(r => r.Field<string>("Meter") == meterName)
                               where IsSameVariable(r.Field<string>("Variable"), variableName)
                               select r).FirstOrDefault();

            if (meterVarRow != null)
                return GetScreenedValue(meterVarRow, valueType);

            return PropertyValue.Empty;
        }

        /// <summary>
        /// Resolves one value in this order: override, then reconciled, then corrected or raw
        /// checked against min/max, then default. A type left out of valueType is never read. For
        /// example, with corrected empty, raw 120 and maximum 100, the raw value fails screening
        /// and the default is returned. If Default is not in the mask, the result is Empty.
        /// </summary>
        public static PropertyValue GetScreenedValue(DataRow meterVarRow, MeterValueType valueType = MeterValueType.All)
        {
            var mvt = (BitMask<MeterValueType>)valueType;

            // 1. Override
            if (mvt.Has(MeterValueType.Override)) {
                var overrideValue = GetCellValue(meterVarRow, MeterValueType.Override);
                if (!PropertyValue.IsNullOrEmpty(overrideValue))
                    return overrideValue;
            }

            // 1.25. Reconciled
            if (mvt.Has(MeterValueType.Reconciled)) {
                var reconValue = GetCellValue(meterVarRow, MeterValueType.Reconciled);
                if (!PropertyValue.IsNullOrEmpty(reconValue))
                    return reconValue;
            }

            // 1.5. Corrected or Raw
            PropertyValue valueToScreen = PropertyValue.Empty;
            if (mvt.Has(MeterValueType.Corrected))
                valueToScreen = GetCellValue(meterVarRow, MeterValueType.Corrected);

            // Raw is used only when corrected is missing or not requested.
            if (PropertyValue.IsNullOrEmpty(valueToScreen) && mvt.Has(MeterValueType.Raw))
                valueToScreen = GetCellValue(meterVarRow, MeterValueType.Raw);

            // 2. Default (if min/max are in effect do they fail?)
            PropertyValue screenedValue = PropertyValue.Empty;
            // With nothing to screen, the default stands in. If Default is not requested either,
            // the result stays Empty.
            if (PropertyValue.IsNullOrEmpty(valueToScreen)) {
                if (mvt.Has(MeterValueType.Default))
                    screenedValue = GetCellValue(meterVarRow, MeterValueType.Default);
            }
            else {
                PropertyValue minValue = mvt.Has(MeterValueType.Minimum) ? GetCellValue(meterVarRow, MeterValueType.Minimum) : PropertyValue.Empty;
                PropertyValue maxValue = mvt.Has(MeterValueType.Maximum) ? GetCellValue(meterVarRow, MeterValueType.Maximum) : PropertyValue.Empty;
                // Min and max bound the value only when present, so a missing limit never rejects
                // it.
                if ((!PropertyValue.IsNullOrEmpty(minValue) && valueToScreen < minValue) ||
                    (!PropertyValue.IsNullOrEmpty(maxValue) && valueToScreen > maxValue)) {

                    if (mvt.Has(MeterValueType.Default))
                        screenedValue = GetCellValue(meterVarRow, MeterValueType.Default);
                }
                else {
                    screenedValue = valueToScreen;
                }
            }

            return screenedValue;
        }

        /// <summary>
        /// Looks for the display-name column first and falls back to the database column name. With
        /// the default MeterValueType.All, both names are empty, so the result is Empty.
        /// </summary>
        public static PropertyValue GetCellValue(DataRow meterVarRow, MeterValueType valueType = MeterValueType.All)
        {
            string columnName = GetDisplayName(valueType);
            if (string.IsNullOrEmpty(columnName) || !meterVarRow.Table.Columns.Contains(columnName)) {
                columnName = GetDbAttribute(valueType);
                if (string.IsNullOrEmpty(columnName) || !meterVarRow.Table.Columns.Contains(columnName))
                    return PropertyValue.Empty;
            }

            if (!meterVarRow.IsNull(columnName)) {
                var value = meterVarRow.Field<double>(columnName);
                // The units come from the same row's "Units" column and become both the value's
                // units and its preferred units.
                var units = meterVarRow.Field<string>("Units");
                var type = PropertyType.FindTypeByUnits(units, false);
                var var = meterVarRow.Field<string>("Variable");
                if (IsSameVariable(var, MeterVarNames.API)) {
                    // An API variable with blank units is treated as API. Only API units switch
                    // the type to MassDensity, so SG units keep the type found from the units.
                    if (string.IsNullOrEmpty(units))
                        units = "API";
                    if (units == "API")         // careful not to do anything if (units == "SG"), as it is default
                        type = PropertyTypes.MassDensity;
                }
                else if (IsSameVariable(var, MeterVarNames.SG)) {
                    // An SG variable always uses the SG type, whatever its units string says.
                    type = PropertyTypes.SG;
                }

                return new PropertyValue(value, units, type) {
                    PreferredUnits = units
                };
            }

            return PropertyValue.Empty;
        }

        /// <summary>
        /// Collects the distinct units of every row for the variable and prefers the first
        /// non-empty one. If none is non-empty, it returns null or empty, and with no matching rows
        /// it returns null.
        /// </summary>
        public static string GetUnits(EnumerableRowCollection<DataRow> meterReport, string variable)
        {
            var unitsAll = (from r in meterReport.Where(r => IsSameVariable(r.Field<string>("Variable"), variable))
                            select r.Field<string>("Units")).Distinct();

            if (unitsAll.Any(u => !string.IsNullOrEmpty(u)))
                return unitsAll.First(u => !string.IsNullOrEmpty(u));

            return unitsAll.FirstOrDefault();
        }

        private static string GetDensityVariable(this EnumerableRowCollection<DataRow> meterReport)
        {
            return GetDensityVariable(meterReport, string.Empty);
        }

        /// <summary>
        /// Gathers the density-like variable names, meaning any containing "Density", "Gravity",
        /// "API" or "SG", with decorators stripped and duplicates removed. An empty meterName
        /// searches all meters. The preference order is Density, API, SG, and otherwise the first
        /// name found. No match gives an empty string.
        /// </summary>
        private static string GetDensityVariable(this EnumerableRowCollection<DataRow> meterReport, string meterName)
        {
            string[] densityOrGravity = null;

            if (string.IsNullOrEmpty(meterName)) {
                densityOrGravity = (from r in meterReport.Where(r => {
                    var v = r.Field<string>("Variable");
                    return v.Contains("Density") || v.Contains("Gravity") || v.Contains("API") || v.Contains("SG");
                })
                                    select GetTrueVariableName(r)).Distinct().ToArray();
            }
            else {
                densityOrGravity = (from r in meterReport.Where(r => {
                    var m = r.Field<string>("Meter");
                    var v = r.Field<string>("Variable");
                    return (m == meterName) && (v.Contains("Density") || v.Contains("Gravity") || v.Contains("API") || v.Contains("SG"));
                })
                                    select GetTrueVariableName(r)).Distinct().ToArray();
            }

            if (densityOrGravity.Length > 0) {
                // normalize variable (Density/Gravity)
                if (densityOrGravity.Contains(MeterVarNames.Density))
                    return MeterVarNames.Density;
                if (densityOrGravity.Contains(MeterVarNames.API))
                    return MeterVarNames.API;
                if (densityOrGravity.Contains(MeterVarNames.SG))
                    return MeterVarNames.SG;

                return densityOrGravity[0];
            }

            return string.Empty;
        }

        public static string GetDensityUnits(EnumerableRowCollection<DataRow> meterReport)
        {
            // Use columns that include a value and there will be units
            var densVar = GetDensityVariable(meterReport);
            // Takes units only from a row of the density variable that resolves to a screened
            // value, so rows with no data cannot supply units.
            var units = (from r in meterReport.Where(r => IsSameVariable(r.Field<string>("Variable"), densVar) && !PropertyValue.IsNullOrEmpty(GetScreenedValue(r, MeterValueType.All)))
                         select r.Field<string>("Units")).FirstOrDefault();

            if (units != null) {
                // Normalize units to only return one of two values: "API" => "API", "SG"
                if (units.Contains("API"))      // translates API Gravity, deg API => API
                    units = "API";
                else if (units.Contains("SG"))  // translates Sp. Gravity, REL DENS => SG
                    units = "SG";
            }

            // Give us any density units, with API winning over SG
            if (string.IsNullOrEmpty(units)) {
                // Reached when no row gave units. A variable name containing "API" yields "API",
                // and anything else, including an empty name, yields "SG".
                units = densVar.Contains("API") ? "API" : "SG";
            }

            return units;
        }

        /// <summary>
        /// Combines the report-wide density units with this meter's density variable. It returns
        /// the screened value with preferred units that fit it, or Empty when neither the units nor
        /// a conversion fit.
        /// </summary>
        public static PropertyValue GetScreenedDensityValue(EnumerableRowCollection<DataRow> meterReport, string meterName, MeterValueType valueType = MeterValueType.All)
        {
            var densUnits = MeterData.GetDensityUnits(meterReport);
            var densVar = MeterData.GetDensityVariable(meterReport, meterName);
            var densScreened = MeterData.GetScreenedValue(meterReport, meterName, densVar, valueType);
            if (densScreened.ValidateUnits(densUnits)) {
                densScreened.PreferredUnits = densUnits;
                return densScreened;
            }
            else {
                // see is we can find units that match APIGravity or SG (deg API vs. Density vs. Sp. Gravity, etc.)
                var mappedUnits = densScreened.Type.Conversions.Where(u => u.Units.IndexOf(densUnits, StringComparison.InvariantCultureIgnoreCase) >= 0).FirstOrDefault();
                if (mappedUnits != null) {
                    densScreened.PreferredUnits = mappedUnits.Units;
                    return densScreened;
                }

                return PropertyValue.Empty;
            }
        }

        #endregion

        #region Linked Variable Support

        /// <summary>
        /// Suffix marking a linked variable name. The matching and stripping helpers below treat a
        /// name with this suffix as equal to the bare name.
        /// </summary>
        public static string LinkedVariableDecorator
        {
            get {
                return "†";
            }
        }

        /// <summary>
        /// When exactly one side carries the decorator, only as many characters as the undecorated
        /// side has are compared, so "Density†" matches "Density". Otherwise the whole strings are
        /// compared. All comparisons are case-sensitive under the invariant culture.
        /// </summary>
        public static bool IsSameVariable(string lhs, string rhs)
        {
            if (lhs.EndsWith(LinkedVariableDecorator) && !rhs.EndsWith(LinkedVariableDecorator)) {
                return string.Compare(lhs, 0, rhs, 0, rhs.Length, false, System.Globalization.CultureInfo.InvariantCulture) == 0;
            }
            else if (!lhs.EndsWith(LinkedVariableDecorator) && rhs.EndsWith(LinkedVariableDecorator)) {
                return string.Compare(lhs, 0, rhs, 0, lhs.Length, false, System.Globalization.CultureInfo.InvariantCulture) == 0;
            }
            else {
                return string.Compare(lhs, rhs, false, System.Globalization.CultureInfo.InvariantCulture) == 0;
            }
        }

        public static bool IsLinkedVariable(string varName)
        {
            return varName.EndsWith(LinkedVariableDecorator);
        }

        /// <summary>
        /// Strips one trailing decorator, so "Density†" becomes "Density". Names without the
        /// decorator are returned unchanged.
        /// </summary>
        public static string GetTrueVariableName(string varName)
        {
            string var = varName;
            if (varName.EndsWith(LinkedVariableDecorator))
                var = varName.Substring(0, varName.Length - LinkedVariableDecorator.Length);
            return var;
        }

        /// <summary>
        /// Reads the row's "Variable" cell and removes any linked-variable decorator.
        /// </summary>
        private static string GetTrueVariableName(DataRow row)
        {
            return GetTrueVariableName(row.Field<string>("Variable"));
        }

        #endregion
    }
}
