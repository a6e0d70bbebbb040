/*
 * Holds a numeric physical quantity in the internal units of its PropertyType and converts it to
 * display units on request. Constructors pick a type from a name or a unit string and convert the
 * incoming number with DisplayToInternal; readers convert back with InternalToDisplay, using
 * PreferredUnits, which falls back to the type's own preferred units. The number -32767 marks an
 * empty quantity: defaults, comparison, formatting and data-table output all test for it.
 * Comparison and arithmetic work on the stored internal numbers. Average and StandardDeviation
 * skip null and empty entries and return sums and counts through out parameters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ComponentModel;
using NORVOTOR.Utilities;

namespace NORVOTOR.Data.Display
{
    /// <summary>
    /// Only the Value setter raises PropertyChanged; constructors write _value directly and stay
    /// silent.
    /// </summary>
    public class PropertyValue : IComparable<PropertyValue>, INotifyPropertyChanged
    {
        #region Construction
        /// <summary>
        /// Built by the parameterless constructor, so it is empty (-32767) and of the Dimensionless
        /// type.
        /// </summary>
        public static readonly PropertyValue Empty = new PropertyValue();
        /// <summary>
        /// Settable for the whole process; most text methods return it instead of a number when the
        /// instance is empty.
        /// </summary>
        public static string EmptyString { get; set; } = "<empty>";

        /// <summary>
        /// Conditional("DEBUG") removes calls to Test from non-DEBUG builds. Running it replaces
        /// StandardConditions.RefDensityOfH2O and StandardConditions.Temperature, which are shared
        /// static state, for the rest of the process.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Test()
        {
            PropertyValue pwateradensity = new PropertyValue(1000, "kg/m3", "StdLiqMassDen");

            StandardConditions.RefDensityOfH2O = new PropertyValue(997, "kg/m3", "MassDensity");
            // The same 1000 kg/m3 value is read twice, once under each reference density held in
            // StandardConditions, so the result of this conversion depends on that global.
            double pwaterSG = pwateradensity.GetValueInUnits("SG @Std. Cond.");

            StandardConditions.RefDensityOfH2O = new PropertyValue(1000, "kg/m3", PropertyTypes.MassDensity);
            pwaterSG = pwateradensity.GetValueInUnits("SG @Std. Cond.");
            PropertyValue pvStokes = null;

            try
            {
                // FindTypeByName is called with its throw flag set, so a type name it cannot find
                // ends up in the bare catch below.
                pvStokes = new PropertyValue(1, "cSt", "KinViscosit");
            }
            catch
            {
            }

            try
            {
                pvStokes = new PropertyValue(1, "cP", "KinViscosity");
            }
            catch (InvalidUnitsException)
            {
                // Falls back to the type's internal units, which the type can resolve without
                // throwing.
                pvStokes = new PropertyValue(1, PropertyTypes.KinViscosity.InternalUnits, PropertyTypes.KinViscosity);
            }
            try
            {
                // Catches NotImplementedException in case this conversion throws it.
                pvStokes = new PropertyValue(pvStokes.GetValueInUnits("SUS @100F"), "SUS @100F", "KinViscosity");
            }
            catch (NotImplementedException)
            {
            }

            try
            {
                PropertyValue pv = new PropertyValue(10, "MMSCFD", "MolarFlow");
                // Writing to StandardConditions.Temperature.Value changes the shared instance in
                // place, so every holder of that object sees 20.
                StandardConditions.Temperature.Value = 20;
                double bpd = pv.GetValueInUnits("MMSCFD");

                PropertyValue pvT = StandardConditions.Temperature;

                // Correct usage - change entire object.
                StandardConditions.Temperature = new PropertyValue(15, "C");
                // pvT still refers to the object that was replaced on the line above, so this
                // write no longer reaches StandardConditions.
                pvT.Value = 19;
            }
            catch
            {
            }

            try
            {
                PropertyValue powerWork = new PropertyValue(1000, "kW", "Work");
                double gigawatts = powerWork.GetValueInUnits("GW");
            }
            catch(Exception e)
            {
                string sV = e.Message;
            }
        }
        #endregion

        /// <summary>
        /// Leaves the value empty. PreferredUnits then falls back to the Dimensionless type's
        /// units.
        /// </summary>
        public PropertyValue()
        {
            _value = -32767;
            Type = PropertyTypes.Dimensionless;
        }

        /// <summary>
        /// The PreferredUnits getter falls back to the type's units, so the copy gets those units
        /// fixed (HasFixedUnits true) whenever the source type has any, even if the source had no
        /// override.
        /// </summary>
        public PropertyValue(PropertyValue value)
        {
            _value = value.Value;
            Type = value.Type;
            PreferredUnits = value.PreferredUnits;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyValue"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="units">The units.</param>
        public PropertyValue(double value, string units)
        {
            // The type is inferred from the unit string alone; passing true matches
            // throwOnAmbiguous in the next overload.
            Type = PropertyType.FindTypeByUnits(units, true);

            // Convert incoming value to the internal units of the Property.
            _value = Type.DisplayToInternal(value, units);
        }
        public PropertyValue(double value, string units, bool throwOnAmbiguous)
        {
            Type = PropertyType.FindTypeByUnits(units, throwOnAmbiguous);

            // Convert incoming value to the internal units of the Property.
            _value = Type.DisplayToInternal(value, units);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyValue"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="propType"></param>
        public PropertyValue(double value, string units, string propType)
        {
            // An unknown type name throws here because the throw flag is true.
            Type = PropertyType.FindTypeByName(propType, true);

            // The unit check is skipped for the empty marker, so an empty value with unresolvable
            // units does not throw at this step; DisplayToInternal still runs on it below.
            if (-32767 != value)
            {
                Type.CanResolveUnits(units, true);// from therein it throws an exception!
            }

            _value = Type.DisplayToInternal(value, units);
        }
        /// <summary>
        /// The number is taken as already in the type's internal units and stored without
        /// conversion; the arithmetic operators and Average rely on this.
        /// </summary>
        public PropertyValue(double value, PropertyType type)
        {
            _value = value;
            Type = type;
        }
        public PropertyValue(double value, string units, PropertyType type)
        {
            // A null type becomes Dimensionless. ExtraData and Unknown are treated as
            // placeholders: when units are given, the type is re-inferred from them without
            // throwing, and ExtraData is used when nothing matches.
            type = type ?? PropertyTypes.Dimensionless;
            if ((type == (PropertyTypes.ExtraData)) ||
                 (type == (PropertyTypes.Unknown)))
            {
                if (!string.IsNullOrEmpty(units))
                {
                    type = PropertyType.FindTypeByUnits(units, false) ?? PropertyTypes.ExtraData;
                }
            }

            // Same rule as the name-based constructor: units are checked, with throwing, only for
            // non-empty values.
            if (-32767 != value)
            {
                type.CanResolveUnits(units, true);
            }

            Type = type;
            _value = Type.DisplayToInternal(value, units);
        }
        /// <summary>
        /// A null input becomes the -32767 empty marker before the chained constructor converts it.
        /// </summary>
        public PropertyValue(double? value, string units) : this(value.GetValueOrDefault(-32767), units)
        {
        }
        public PropertyValue(double? value, string units, bool throwOnAmbiguous) : this(value.GetValueOrDefault(-32767), units, throwOnAmbiguous)
        {
        }
        /// <summary>
        /// this() first sets Dimensionless; the given type then replaces it, so the instance is
        /// empty but typed.
        /// </summary>
        public PropertyValue(PropertyType type) : this()
        {
            Type = type;
        }
        #region Properties

        /// <summary>
        /// Always held in the internal units of Type; conversion to display units happens only when
        /// the value is read.
        /// </summary>
        private double _value;

        public double Value
        {
            get { return _value; }
            set
            {
                _value = value;
                NotifyPropertyChanged("Value");
            }
        }
        /// <summary>
        /// Maps the empty marker to null so bindings and nullable columns see no value.
        /// </summary>
        public double? NullableValue
        {
            get
            {
                double? value = null;
                if (!IsEmpty)
                {
                    value = Value;
                }

                return value;
            }
        }


        /// <summary>
        /// A null Type makes IsInvalid true. The protected setter limits changes to constructors
        /// and subclasses.
        /// </summary>
        public PropertyType Type { get; protected set; }

        public string PreferredUnits {
            // Returns the explicit override when one is set, otherwise the type's default, or null
            // when Type is null.
            get {
                if(_preferredUnits != null)
                {
                    return (_preferredUnits);
                }

                return Type?.PreferredUnits;

            }
            // Null clears the override. A non-null unit is stored only when Type.ValidateUnits
            // accepts it (called with its throw flag set). This reads Type, so setting units
            // requires a type.
            set {
                if(value == null)
                {
                    _preferredUnits = null;
                    return;
                }

                if (this.Type.ValidateUnits(value, true))
                {
                    _preferredUnits = value;

                }
            }
        }

        /// <summary>
        /// True only for an explicit override, not when the units come from the type's default.
        /// </summary>
        public bool HasFixedUnits { get { return _preferredUnits !=null; } }

        private string _preferredUnits;


        public double PreferredValue
        {
            get
            {
                // If PreferredUnits cannot be resolved, GetValueInUnits returns -32767, so this
                // returns the empty marker too.
                return GetValueInUnits(PreferredUnits);
            }
        }
        public double? NullablePreferredValue
        {
            get
            {
                double? value = null;
                if (!IsEmpty)
                {
                    value = PreferredValue;
                }

                return value;
            }
        }

        public object DataTableValue
        {
            get
            {
                // Empty becomes DBNull; any other value is written as a number in the preferred
                // units.
                if (-32767 == Value)  // database error "SQL logic error or missing database" happens with "nan" string passed into DOUBLE column
                {
                    return DBNull.Value;
                }
                else
                {
                    return PreferredValue;
                }
            }
        }
        #endregion Properties

        #region Equality & Comparison Operators
        /// <summary>
        /// As in CompareTo, where a non-null instance ranks above null, null orders first in all
        /// four ordering operators.
        /// </summary>
        public static bool operator <(PropertyValue lhs, PropertyValue rhs)
        {
            bool xisnull = ReferenceEquals(lhs, null);
            bool yisnull = ReferenceEquals(rhs, null);

            // If x is null and y is null, they're equal.
            if (xisnull && (yisnull))
            {
                return false;
            }
            // If x is null and y is not null, y is greater. 
            if (xisnull)
            {
                return true;
            }

            // If x is not null and y is null, x is greater.
            if (yisnull)
            {
                return false;
            }

            // If x is not null and y is not null, use the CompareTo method to compare the two instances.
            return ((lhs.CompareTo(rhs) < 0));
        }

        public static bool operator <=(PropertyValue lhs, PropertyValue rhs)
        {
            bool xisnull = ReferenceEquals(lhs, null);
            bool yisnull = ReferenceEquals(rhs, null);

            // If x is null and y is null, they're equal.
            if (xisnull && (yisnull))
            {
                return true;
            }

            // If x is null and y is not null, y is greater. 
            if (xisnull)
            {
                return true;
            }

            // If x is not null and y is null, x is greater.
            if (yisnull)
            {
                return false;
            }

            // If x is not null and y is not null, use the CompareTo method to compare the two instances.
            return ((lhs.CompareTo(rhs) <= 0));
        }

        public static bool operator >(PropertyValue lhs, PropertyValue rhs)
        {
            bool xisnull = ReferenceEquals(lhs, null);
            bool yisnull = ReferenceEquals(rhs, null);

            // If x is null and y is null, they're equal.
            if (xisnull && (yisnull))
            {
                return false;
            }

            // If x is null and y is not null, y is greater. 
            if (xisnull)
            {
                return false;
            }

            // If x is not null and y is null, x is greater.
            if (yisnull)
            {
                return true;
            }

            // If x is not null and y is not null, use the CompareTo method to compare the two instances.
            return ((lhs.CompareTo(rhs) > 0));
        }

        public static bool operator >=(PropertyValue lhs, PropertyValue rhs)
        {
            bool xisnull = ReferenceEquals(lhs, null);
            bool yisnull = ReferenceEquals(rhs, null);

            // If x is null and y is null, they're equal.
            if (xisnull && (yisnull))
            {
                return true;
            }

            // If x is null and y is not null, y is greater. 
            if (xisnull)
            {
                return false;
            }

            // If x is not null and y is null, x is greater.
            if (yisnull)
            {
                return true;
            }

            // If x is not null and y is not null, use the CompareTo method to compare the two instances.
            return ((lhs.CompareTo(rhs) >= 0));
        }

        /// <summary>
        /// Equality is CompareTo returning 0. So two empty instances of any types are equal, and
        /// values of different types with the same internal-unit string and the same number are
        /// equal too.
        /// </summary>
        public static bool operator ==(PropertyValue lhs, PropertyValue rhs)
        {
            bool xisnull = ReferenceEquals(lhs, null);
            bool yisnull = ReferenceEquals(rhs, null);

            // If x is null and y is null, they're equal.
            if (xisnull && (yisnull))
            {
                return true;
            }

            // If x is null and y is not null, y is greater. 
            // If x is not null and y is null, x is greater.
            if (xisnull || (yisnull))
            {
                return false;
            }

            // If x is not null and y is not null, use the CompareTo method to compare the two instances.
            return ((lhs.CompareTo(rhs) == 0));
        }
        public override bool Equals(object obj)
        {
            // A non-PropertyValue argument becomes null through "as", and == then returns false
            // because this instance is non-null.
            return this == (obj as PropertyValue);
        }
        public static bool operator !=(PropertyValue lhs, PropertyValue rhs)
        {
            return !(lhs == rhs);
        }
        #endregion
        #region Query Methods
        /// <summary>
        /// Determines whether this instance [is empty].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance [is empty]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsEmpty { get { return (-32767 == Value); } }
        public bool IsInvalid { get { return (Type == null); } }
        /// <summary>
        /// Returns false instead of throwing, both for a missing type and, through the false flag,
        /// for invalid units.
        /// </summary>
        public bool ValidateUnits(string units)
        {
            if (IsInvalid)
            {
                return false;
            }

            return Type.ValidateUnits(units, false);
        }
        public bool CanResolveUnits(string units)
        {
            if (IsInvalid)
            {
                return false;
            }

            return Type.CanResolveUnits(units, false);
        }
        /// <summary>
        /// Unresolvable units produce the -32767 empty marker rather than an exception, so callers
        /// must check for it.
        /// </summary>
        public double GetValueInUnits(string units)
        {
            if (CanResolveUnits(units))
                return Type.InternalToDisplay(Value, units);
            else
                return -32767;
        }
        /// <summary>
        /// Returns the empty marker when there is no unit set or when the set has no preferred
        /// units for this Type.
        /// </summary>
        public double GetValueInUnits(UnitSet unitSet)
        {
            string units;
            if ((null != unitSet) && (unitSet.TryGetPreferredUnits(Type, out units)))
            {
                return GetValueInUnits(units);
            }
            else
            {
                return -32767;
            }
        }
        #endregion Query Methods

        #region IComparable<PropertyValue> Members

        /// <summary>
        /// Order of checks: null ranks below this; the same reference is equal; an empty value
        /// sorts before any non-empty one. Same Type object, or types sharing an InternalUnits
        /// string, compare by the stored number. Otherwise the display strings are compared
        /// ignoring case, so "10 m" sorts before "9 s" because '1' precedes '9'.
        /// </summary>
        public int CompareTo(PropertyValue otherValue)
        {
            if (null == ((Object)otherValue))
            {
                return 1;
            }
            if (ReferenceEquals(this, otherValue))
            {
                return 0;
            }
            if (IsEmpty)
            {
                return otherValue.IsEmpty ? 0 : -1;
            }
            else if (otherValue.IsEmpty)
            {
                return 1;
            }

            // If both PropertyValues are built from same type, we can compare them directly.
            if (!ReferenceEquals(otherValue.Type, Type))
            {
                // Compare result is zero if both InternalUnits are identical
                if (String.Compare(Type.InternalUnits, otherValue.Type.InternalUnits) == 0)
                {
                    return Value.CompareTo(otherValue.Value);
                }
                else
                { // Another way to compare in textual type
                    string sThis = this.ToString();
                    string sOter = otherValue.ToString();
                    return String.Compare(sThis, sOter, true);
                }
            }
            else
            {
                return Value.CompareTo(otherValue.Value);
            }
        }

        #endregion

        #region Math Operations
        /// <summary>
        /// Sums the specified lhs.
        /// </summary>
        /// <param name="lhs">The LHS.</param>
        /// <param name="rhs">The RHS.</param>
        /// <returns></returns>
        public static PropertyValue operator +(PropertyValue lhs, PropertyValue rhs)
        {
            // Both operands must share the same Type instance. Their numbers are already in the
            // same internal units, so they are added directly with no conversion.
            if (null == ((Object)lhs))
            {
                throw new ArgumentNullException("lhs");
            }
            if (null == ((Object)rhs))
            {
                throw new ArgumentNullException("rhs");
            }

            if (!ReferenceEquals(lhs.Type, rhs.Type))
            {
                throw new InvalidOperationException("Incompatible conversion types, unable to add '" +
                                                    lhs.ToString() + "' and '" + rhs.ToString() + "'.");
            }
            if (!lhs.Type.CanPerformMathOperations)
            {
                throw new InvalidOperationException("Cannot perform math operations with specified conversion type.");
            }

            // The result keeps the left operand's PreferredUnits. Through the getter fallback,
            // this can fix the type's default units on the result.
            return new PropertyValue(lhs.Value + rhs.Value, lhs.Type) { PreferredUnits = lhs.PreferredUnits };
        } // add operator

        /// <summary>
        /// Subtracts the specified lhs.
        /// </summary>
        /// <param name="lhs">The LHS.</param>
        /// <param name="rhs">The RHS.</param>
        /// <returns></returns>
        public static PropertyValue operator -(PropertyValue lhs, PropertyValue rhs)
        {
            if (null == ((Object)lhs))
            {
                throw new ArgumentNullException("lhs");
            }
            if (null == ((Object)rhs))
            {
                throw new ArgumentNullException("rhs");
            }

            if( !ReferenceEquals(lhs.Type, rhs.Type))
            {
                throw new InvalidOperationException("Incompatible conversion types, unable to subtract '" +
                    rhs.ToString() + "' from '" + lhs.ToString() + "'.");
            }
            if (!lhs.Type.CanPerformMathOperations)
            {
                throw new InvalidOperationException("Cannot perform math operations with specified conversion type.");
            }

            return new PropertyValue(lhs.Value - rhs.Value, lhs.Type) { PreferredUnits = lhs.PreferredUnits };
        } // subtract operator
        #endregion Math Operations

        #region Output
        /// <summary>
        /// With no units to show, the raw internal number is printed without a suffix. Otherwise
        /// the value is converted to the preferred units and formatted with the type's CppFormat
        /// pattern through sprintf. A null Type falls back to double.ToString.
        /// </summary>
        public override string ToString()
        {
            if (IsEmpty)
            {
                return EmptyString;
            }
            string sUnits = PreferredUnits;
            if (string.IsNullOrWhiteSpace(sUnits))
            {
                if (IsInvalid)
                {
                    return Value.ToString();
                }

                return CppFormat.sprintf(Value, Type.CppFormat);
            }
            
            if (IsInvalid)
            {
                return PreferredValue.ToString() + " " + sUnits;
            }

            return CppFormat.sprintf(PreferredValue, Type.CppFormat) + " " + sUnits;
        }
        /// <summary>
        /// Uses a .NET numeric format string instead of the type's CppFormat pattern.
        /// </summary>
        public string ToString(string format)
        {
            if (IsEmpty)
            {
                return EmptyString;
            }

            string sUnits = PreferredUnits;
            if (string.IsNullOrWhiteSpace(sUnits))
            {
                return Value.ToString(format);
            }
            else
            {
                return PreferredValue.ToString(format) + " " + sUnits;
            }
        }
        /// <summary>
        /// An empty format delegates to ToStringWithUnits, which uses the CppFormat path. Blank
        /// units fall back to PreferredUnits, and if those are blank too, the internal number is
        /// printed without a suffix.
        /// </summary>
        public string ToString(string format, string units)
        {
            if (string.IsNullOrEmpty(format))
            {
                return ToStringWithUnits(units);
            }

            if (IsEmpty)
            {
                return EmptyString;
            }

            if(string.IsNullOrWhiteSpace(units))
            {
                units = PreferredUnits;
            }

            if(string.IsNullOrWhiteSpace(units))
            {
                return Value.ToString(format);
            }

            // Units that cannot be resolved give -32767, which is still printed, followed by the
            // requested units.
            return GetValueInUnits(units).ToString(format) + " "+ units;
        }
        /// <summary>
        /// Mirrors ToString() but lets the caller choose the units, with PreferredUnits as the
        /// fallback for blank input.
        /// </summary>
        public string ToStringWithUnits(string units)
        {
            if (IsEmpty)
            {
                return EmptyString;
            }

            if (string.IsNullOrWhiteSpace(units))
            {
                units = PreferredUnits;
            }

            if (string.IsNullOrWhiteSpace(units))
            {
                if (IsInvalid)
                {
                    return Value.ToString();
                }

                return CppFormat.sprintf(Value, Type.CppFormat);
            }
            else if (IsInvalid)
            {
                return GetValueInUnits(units).ToString() + " " + units;
            }
            else
            {
                return CppFormat.sprintf(GetValueInUnits(units), Type.CppFormat) + " " + units;
            }
        }
        /// <summary>
        /// Always prints the value in the preferred units, with the suffix left off.
        /// </summary>
        public string ToStringNoUnits()
        {
            if (IsEmpty)
            {
                return EmptyString;
            }
            else if (IsInvalid)
            {
                return PreferredValue.ToString();
            }
            else
            {
                return CppFormat.sprintf(PreferredValue, Type.CppFormat);
            }
        }
        public string ToStringNoUnits(string format)
        {
            if (IsEmpty)
            {
                return EmptyString;
            }
            return PreferredValue.ToString(format);
        }
        /// <summary>
        /// The format check runs before the IsEmpty check. So with no format, an empty instance is
        /// converted and printed as a number rather than as EmptyString.
        /// </summary>
        public string ToStringNoUnits(string format, string units)
        {
            if (string.IsNullOrEmpty(format))
            {
                return GetValueInUnits(units).ToString();
            }

            if (IsEmpty)
            {
                return EmptyString;
            }

            if (string.IsNullOrWhiteSpace(units))
            {
                units = PreferredUnits;
            }

            if (string.IsNullOrWhiteSpace(units))
            {
                return Value.ToString(format);
            }

            return GetValueInUnits(units).ToString(format);
        }
        /// <summary>
        /// Same as passing true for units: text with preferred units and CppFormat.
        /// </summary>
        public object ToDataTableString() { return ToDataTableString(null, true); }
        /// <summary>
        /// The units argument selects the form. true means with preferred units, false means
        /// without them, and a string means those units. A null or empty format selects the
        /// CppFormat path; any other format is a .NET format string.
        /// </summary>
        public object ToDataTableString(string format = null, object units = null)
        {
            if (-32767 == Value)  // database error "SQL logic error or missing database" happens with "nan" string passed into DOUBLE column
            {
                return DBNull.Value;
            }

            bool fmtIsEmpty = string.IsNullOrEmpty(format);
            // A units value that is neither bool nor string falls through to the final ToString(),
            // and the format is ignored.
            if (null != units)
            {
                if (units is bool)
                {
                    if ((bool)units)
                    {
                        return fmtIsEmpty ? ToString() : ToString(format);
                    }
                    else
                    {
                        return fmtIsEmpty ? ToStringNoUnits() : ToStringNoUnits(format);
                    }
                }
                else if (units is string)
                {
                    string sUnits = (string)units;
                    return fmtIsEmpty ? ToStringWithUnits(sUnits) : ToString(format, sUnits);
                }
            }
            else if (!fmtIsEmpty)
            {
                return ToString(format);
            }

            return ToString();
        }
        #endregion

        /// <summary>
        /// Keeps the internal number unchanged and switches to the type's delta type (Dimensionless
        /// when Type is null), carrying PreferredUnits over.
        /// </summary>
        public PropertyValue ToDelta()
        {
            PropertyType uomType = Type?.GetDeltaType() ?? PropertyTypes.Dimensionless;
            return new PropertyValue(Value, uomType) {PreferredUnits = PreferredUnits};
        }

        #region Overrides
        /// <summary>
        /// Combines the internal number and the type with the 17/23 multiply-add pattern.
        /// </summary>
        public override int GetHashCode()
        {
            //http://msdn.microsoft.com/en-us/library/system.object.gethashcode.aspx

            return ((17 * 23) + Value.GetHashCode()) * 23 + Type.GetHashCode();
        }
        #endregion Overrides

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            // The null check keeps the event from being raised when no handler is attached.
            if (null != PropertyChanged)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Static methods
        public static bool IsNullOrEmpty(PropertyValue propValue)
        {
            return (null == ((Object)propValue)) || propValue.IsEmpty;
        }
        /// <summary>
        /// Returns the mean of the non-null, non-empty items, which must all share one Type
        /// instance. For example, 2, 4 and an empty item give count 2, a sum of 6 and an average of
        /// 3. The first such item fixes both the type and the units.
        /// </summary>
        public static PropertyValue Average(IEnumerable<PropertyValue> values, out PropertyValue sum, out int count)
        {
            sum = null;
            count = 0;
            try
            {
                PropertyType type = null;
                string units = null;
                double vSum = 0;
                foreach (PropertyValue p in values)
                {
                    if (!IsNullOrEmpty(p))
                    {
                        PropertyType t = p.Type;
                        if (type == null)
                            type = t;
                        else if (type != t)
                            return new PropertyValue();
                        if (units == null)
                            units = p.PreferredUnits;
                        vSum += p.Value;
                        count++;
                    }
                }
                if (count > 0)
                {
                    // Types that cannot be summed get an empty sum, but the average is still
                    // computed.
                    double s = type.CanSumValues ? vSum : -32767;
                    sum = new PropertyValue(s, type);
                    PropertyValue avg = new PropertyValue(vSum / count, type);
                    // Units are applied only when they differ from the type default. If the first
                    // item had no override, its units equal the default and nothing is fixed.
                    if (units != type.PreferredUnits)
                    {
                        sum.PreferredUnits = units;
                        avg.PreferredUnits = units;
                    }
                    return avg;
                }
                return new PropertyValue();
            }
            finally
            {
                if (null == sum)
                    sum = new PropertyValue();
            }
        }
        /// <summary>
        /// Computes the population standard deviation: squared differences are divided by count,
        /// not count - 1. For example, 1 and 3 average 2, the differences are -1 and 1, sum_sqr is
        /// 2, and the result is sqrt(2 / 2) = 1. values is enumerated several times, so the
        /// sequence must be re-enumerable.
        /// </summary>
        public static PropertyValue StandardDeviation(IEnumerable<PropertyValue> values, out PropertyValue average, out PropertyValue sum, out int count)
        {
            average = Average(values, out sum, out count);
            // Average returns empty when there are no usable items or when the types are mixed,
            // and this method then returns empty too.
            if (IsNullOrEmpty(average) || count == 0)
                return new PropertyValue();
            try
            {
                PropertyType type = average.Type;
                string[] vUnits = values.Where(v => !IsNullOrEmpty(v)).Select(v => v.PreferredUnits).Distinct().ToArray();
                // A single shared preferred unit is used; with mixed units, the type default is
                // used. Differences are taken in these display units, not in internal units.
                string preferredUnits = vUnits.Length == 1 ? vUnits[0] : type.PreferredUnits;
                double sum_sqr = 0;
                foreach (PropertyValue p in values)
                {
                    if (!IsNullOrEmpty(p))
                    {
                        double vDiff = p.GetValueInUnits(preferredUnits) - average.GetValueInUnits(preferredUnits);
                        sum_sqr += vDiff * vDiff;
                    }
                }
                double stdDev = Math.Sqrt(sum_sqr / count);
                PropertyType deltaType = type.GetDeltaType();
                // If the delta type rejects the units, a delta unit whose name is a prefix of
                // them, or starts with them, is used instead. If there is none, the original type
                // is kept.
                if (!deltaType.ValidateUnits(preferredUnits, false))
                {
                    UnitOfMeasure uom = deltaType.Conversions.Where(u => u.Units.StartsWith(preferredUnits) || preferredUnits.StartsWith(u.Units)).FirstOrDefault();
                    if (uom != null)
                        preferredUnits = uom.Units;
                    else
                        deltaType = type;
                }
                // stdDev is in preferredUnits, so this constructor converts it to internal units
                // and fixes those units for display.
                return new PropertyValue(stdDev, preferredUnits, deltaType) { PreferredUnits = preferredUnits };
            }
            finally
            {
                if (null == sum)
                    sum = new PropertyValue();
            }
        }
        #endregion Static methods
    }
}
