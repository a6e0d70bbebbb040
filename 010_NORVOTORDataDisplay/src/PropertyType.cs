using System;
using System.Collections.Generic;
using System.Linq;

namespace NORVOTOR.Data.Display
{
    /// <summary>
    /// A kind of quantity: its name, the units its values are held in (internal units), the
    /// units they may be shown in, and how values are formatted. PropertyTypes holds one of each.
    /// </summary>
    public class PropertyType
    {
        private readonly List<UnitOfMeasure> _conversions = new List<UnitOfMeasure>();

        internal PropertyType(VariableType variableType)
        {
            VariableType = variableType;
            Name = variableType.ToString();
            InternalUnits = string.Empty;
            CppFormat = "%.4g";
            CanPerformMathOperations = true;
            MinValue = -1.0e30;
            MaxValue = 1.0e30;
        }

        public string Name { get; private set; }

        /// <summary>
        /// The name in words: "MassFlow" gives "Mass Flow".
        /// </summary>
        public string DisplayName
        {
            get { return System.Text.RegularExpressions.Regex.Replace(Name, "(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", " "); }
        }

        /// <summary>
        /// The range of values of this type in internal units; ±1e30 stands for no bound.
        /// </summary>
        public double MinValue { get; internal set; }
        public double MaxValue { get; internal set; }
        public VariableType VariableType { get; private set; }
        public string InternalUnits { get; internal set; }
        /// <summary>
        /// The C-style format (as "%.2f") values of this type are shown with.
        /// </summary>
        public string CppFormat { get; internal set; }
        /// <summary>
        /// True when values of this type add up to a meaningful total, as flows do.
        /// </summary>
        public bool CanSumValues { get; internal set; }
        public bool CanPerformMathOperations { get; internal set; }
        /// <summary>
        /// The type that differences of these values have, such as DeltaTemp for Temperature.
        /// </summary>
        internal PropertyType DeltaType { get; set; }

        private string _preferredUnits;
        /// <summary>
        /// The units values are shown in, as the applied unit set gives them; the internal units
        /// until then.
        /// </summary>
        public string PreferredUnits
        {
            get { return _preferredUnits ?? InternalUnits; }
            internal set { _preferredUnits = value; }
        }

        public IEnumerable<UnitOfMeasure> Conversions
        {
            get { return _conversions; }
        }

        internal void AddUnits(string units, ConversionType conversionType, params double[] factors)
        {
            _conversions.Add(new UnitOfMeasure(this, units, conversionType, factors));
        }

        public PropertyType GetDeltaType()
        {
            return DeltaType ?? this;
        }

        private UnitOfMeasure FindUnits(string units)
        {
            return _conversions.FirstOrDefault(u => u.Units == units);
        }

        /// <summary>
        /// True when values of this type can be shown in units; empty units count only with
        /// allowEmpty, and stand for the internal units.
        /// </summary>
        public bool ValidateUnits(string units, bool allowEmpty = false)
        {
            if (string.IsNullOrWhiteSpace(units))
                return allowEmpty;
            return units == InternalUnits || FindUnits(units) != null;
        }

        /// <summary>
        /// True when values can be converted to and from units (empty units meaning the internal
        /// units); else false, or InvalidUnitsException with throwOnError.
        /// </summary>
        public bool CanResolveUnits(string units, bool throwOnError)
        {
            if (ValidateUnits(units, true))
                return true;
            if (throwOnError)
                throw new InvalidUnitsException("'" + units + "' are not units of " + Name + ".");
            return false;
        }

        public double DisplayToInternal(double value, string units)
        {
            var uom = Resolve(units);
            return uom == null ? value : uom.DisplayToInternal(value);
        }

        public double InternalToDisplay(double value, string units)
        {
            var uom = Resolve(units);
            return uom == null ? value : uom.InternalToDisplay(value);
        }

        /// <summary>
        /// The text a report shows for a value of this type: numbers in CppFormat, other values
        /// as they are, and nothing for a missing value (null, DBNull or -32767).
        /// </summary>
        public string FormatValue(object value)
        {
            if (value == null || value == DBNull.Value)
                return string.Empty;
            if (value is string || !(value is IConvertible) || !CanPerformMathOperations)
                return value.ToString();
            double number = Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
            return -32767.0 == number ? string.Empty : NORVOTOR.Utilities.CppFormat.sprintf(number, CppFormat);
        }

        /// <summary>
        /// The conversion for units; null for empty or internal units, which need none.
        /// </summary>
        private UnitOfMeasure Resolve(string units)
        {
            if (string.IsNullOrWhiteSpace(units) || units == InternalUnits)
                return null;
            CanResolveUnits(units, true);
            return FindUnits(units);
        }

        public override string ToString()
        {
            return Name;
        }

        #region Look-ups

        /// <summary>
        /// The type of that name (any case); null when there is none, or
        /// PropertyTypeNotFoundException with throwIfNotFound.
        /// </summary>
        public static PropertyType FindTypeByName(string name, bool throwIfNotFound = false)
        {
            PropertyType type = null;
            if (name != null)
                PropertyTypes.AllTypes.TryGetValue(name, out type);
            if (type == null && throwIfNotFound)
                throw new PropertyTypeNotFoundException("No property type is named '" + name + "'.");
            return type;
        }

        public static PropertyType FindTypeByVariableType(VariableType variableType, bool throwIfNotFound = false)
        {
            return FindTypeByName(variableType.ToString(), throwIfNotFound);
        }

        /// <summary>
        /// The type whose values can be shown in units, or null. Units that several types share
        /// give the first type that registered them, or AmbiguousUnitsException with
        /// throwOnAmbiguous.
        /// </summary>
        public static PropertyType FindTypeByUnits(string units, bool throwOnAmbiguous = false)
        {
            PropertyType type;
            if (string.IsNullOrWhiteSpace(units) || !PropertyTypes.UnitsToTypeMap.TryGetValue(units, out type))
                return null;
            if (throwOnAmbiguous)
            {
                var names = PropertyTypes.AllTypes.Values.Where(t => t.ValidateUnits(units, false)).Select(t => t.Name).ToArray();
                if (names.Length > 1)
                    throw new AmbiguousUnitsException("'" + units + "' are units of " + string.Join(", ", names) + ".");
            }
            return type;
        }

        /// <summary>
        /// The type that has all of units (the first one of them decides among several).
        /// </summary>
        public static PropertyType FindTypeByUnits(string[] units, bool throwOnAmbiguous = false)
        {
            var type = FindTypeByUnits(units.FirstOrDefault(), throwOnAmbiguous);
            if (type != null && units.All(u => type.ValidateUnits(u, true)))
                return type;
            return PropertyTypes.AllTypes.Values.FirstOrDefault(t => units.All(u => t.ValidateUnits(u, true)) && units.Any(u => t.ValidateUnits(u, false)));
        }

        public static bool IsNullOrUnknown(PropertyType type)
        {
            return type == null || ReferenceEquals(type, PropertyTypes.Unknown);
        }

        #endregion
    }
}
