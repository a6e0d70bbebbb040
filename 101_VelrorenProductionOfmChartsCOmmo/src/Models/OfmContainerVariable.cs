/*
 * Holds the settings of one container variable as named values kept by the AnalysisProperty base,
 * each property reading and writing them through GetPropertyValue and SetPropertyValue. The
 * default constructor seeds most settings, and the copy constructor and CopyFrom take all thirteen
 * values from another instance. CreateOfmType registers the same thirteen with the type builder,
 * each hidden from the properties pane and the ribbon. Equality compares those thirteen values,
 * the == and != operators route through it, and the hash code mixes twelve of them, leaving out
 * TypeWellIdentifier.
 */
using System;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    /// <summary>
    ///     Properties related to defining container variables
    /// </summary>
    public class OfmContainerVariable : AnalysisProperty<OfmContainerVariable>
    {
        /// <summary>
        ///     Default constructor
        /// </summary>
        public OfmContainerVariable()
        {
            // Equation, IsEquation and IsTypeWell are not set here, so they start with whatever
            // the base returns for a value never stored.
            Multiplier = new CompoundStringProperty();
            VariableName = "None";
            // Enum-based settings are kept as their member names; ResultTimePeriodLength.Day
            // becomes the string "Day", so later comparisons of these settings are plain string
            // comparisons.
            FrequencyString = ResultTimePeriodLength.Day.ToString();
            PhaseName = "None";
            FillType = CollectionFillType.Initialize.ToString();
            ReportDecimals = 2;
            Condition = string.Empty;
            TypeWellIdentifier = new TypeWellIdentifier();
            // StartRate and StartTime get NaN and DateTime.MinValue as their default values rather
            // than zero and a real date.
            StartRate = new CompoundDoubleProperty { DefaultValue = Double.NaN };
            StartTime = new CompoundDateProperty { DefaultDateValue = DateTime.MinValue};
        }

        /// <summary>
        ///     Constructor with existing ofmContainerVariable
        /// </summary>
        public OfmContainerVariable(OfmContainerVariable ofmContainerVariable)
        {
            // This constructor does not chain to the default constructor, so none of the defaults
            // above apply and every value comes from the source through CopyFrom; a null source
            // throws there when its Multiplier is read.
            CopyFrom(ofmContainerVariable);
        }

        /// <summary>
        ///     Copy the contents of a ofmContainerVariable to this
        /// </summary>
        public bool CopyFrom(OfmContainerVariable ofmContainerVariable)
        {
            // When the source equals this instance, or is this instance, nothing is touched and
            // false is returned, so the caller can tell whether a copy took place. A null source
            // gets past this check, because Equals gives false, and the next line throws
            // NullReferenceException.
            if (Equals(ofmContainerVariable))
            {
                return false;
            }

            // Multiplier is rebuilt through the CompoundStringProperty constructor from the
            // source's value, while the other twelve members are assigned as they stand.
            Multiplier = new CompoundStringProperty(ofmContainerVariable.Multiplier);
            VariableName = ofmContainerVariable.VariableName;
            FrequencyString = ofmContainerVariable.FrequencyString;
            PhaseName = ofmContainerVariable.PhaseName;
            FillType = ofmContainerVariable.FillType;
            IsEquation = ofmContainerVariable.IsEquation;
            Equation = ofmContainerVariable.Equation;
            TypeWellIdentifier = ofmContainerVariable.TypeWellIdentifier;
            IsTypeWell = ofmContainerVariable.IsTypeWell;
            ReportDecimals = ofmContainerVariable.ReportDecimals;
            Condition = ofmContainerVariable.Condition;
            StartRate = ofmContainerVariable.StartRate;
            StartTime = ofmContainerVariable.StartTime;

            // True tells the caller that the values were replaced.
            return true;
        }

        /// <summary>
        /// Every property below follows the same pattern: it reads the stored value, returns early
        /// when the new one is equal by ==, and otherwise stores it through SetPropertyValue. For
        /// strings, == compares contents, so assigning "None" over "None" stores nothing.
        /// </summary>
        public String VariableName
        {
            get { return GetPropertyValue<string>(); }
            set
            {
                if (GetPropertyValue<string>() == value)
                {
                    return;
                }

                SetPropertyValue(value);
            }
        }

        /// <summary>
        /// For the Compound types and TypeWellIdentifier, the early return uses that type's ==
        /// operator, which is a reference comparison unless the type overloads it.
        /// </summary>
        public CompoundStringProperty Multiplier
        {
            get { return GetPropertyValue<CompoundStringProperty>(); }
            set
            {
                if (GetPropertyValue<CompoundStringProperty>() == value)
                {
                    return;
                }

                SetPropertyValue(value);
            }
        }

        /// <summary>
        ///     Gets or sets the frequency string.
        /// </summary>
        public String FrequencyString
        {
            get { return GetPropertyValue<string>(); }
            set
            {
                if (GetPropertyValue<string>() == value)
                {
                    return;
                }

                SetPropertyValue(value);
            }
        }

        /// <summary>
        ///     Gets or sets the add criteria.
        /// </summary>
        public String Condition
        {
            get { return GetPropertyValue<string>(); }
            set
            {
                if (GetPropertyValue<string>() == value)
                {
                    return;
                }

                SetPropertyValue(value);
            }
        }

        /// <summary>
        ///     Gets or sets the phase name.
        /// </summary>
        public String PhaseName
        {
            get { return GetPropertyValue<string>(); }
            set
            {
                if (GetPropertyValue<string>() == value)
                {
                    return;
                }

                SetPropertyValue(value);
            }
        }
        /// <summary>
        ///     Gets or sets the fill type description
        /// </summary>
        public String FillType
        {
            get { return GetPropertyValue<string>(); }
            set
            {
                if (GetPropertyValue<string>() == value)
                {
                    return;
                }

                SetPropertyValue(value);
            }
        }

        /// <summary>
        ///     Gets or sets whether this container variable will add itself to the equation editor
        /// </summary>
        public bool IsEquation
        {
            get { return GetPropertyValue<bool>(); }
            set
            {
                if (GetPropertyValue<bool>() == value)
                {
                    return;
                }

                SetPropertyValue(value);
            }
        }
        /// <summary>
        /// This flag has no default in the constructor, and it is copied, compared and registered
        /// alongside TypeWellIdentifier.
        /// </summary>
        public bool IsTypeWell
        {
            get { return GetPropertyValue<bool>(); }
            set
            {
                if (GetPropertyValue<bool>() == value)
                {
                    return;
                }

                SetPropertyValue(value);
            }
        }

        /// <summary>
        /// The equation text has no default in the constructor, and copying and equality treat it
        /// as plain text.
        /// </summary>
        public String Equation
        {
            get { return GetPropertyValue<string>(); }
            set
            {
                if (GetPropertyValue<string>() == value)
                {
                    return;
                }

                SetPropertyValue(value);
            }
        }

        public TypeWellIdentifier TypeWellIdentifier
        {
            get { return GetPropertyValue<TypeWellIdentifier>(); }
            set
            {
                if (GetPropertyValue<TypeWellIdentifier>() == value)
                {
                    return;
                }

                SetPropertyValue(value);
            }
        }

        /// <summary>
        /// The default constructor sets this to 2, and the early return needs an exact int match.
        /// </summary>
        public int ReportDecimals
        {
            get
            {
                return GetPropertyValue<int>();
            }

            set
            {
                if (GetPropertyValue<int>() == value)
                {
                    return;
                }

                SetPropertyValue(value);
            }
        }

        /// <summary>
        /// StartRate and StartTime are compared with == both in their setters and in Equals, so two
        /// separate instances holding the same values match only if their types overload ==.
        /// </summary>
        public CompoundDoubleProperty StartRate
        {
            get { return GetPropertyValue<CompoundDoubleProperty>(); }
            set
            {
                if (GetPropertyValue<CompoundDoubleProperty>() == value)
                {
                    return;
                }

                SetPropertyValue(value);
            }
        }

        public CompoundDateProperty StartTime
        {
            get { return GetPropertyValue<CompoundDateProperty>(); }
            set
            {
                if (GetPropertyValue<CompoundDateProperty>() == value)
                {
                    return;
                }

                SetPropertyValue(value);
            }
        }

        #region incapsulation
        /// <summary>
        ///     Creates the ofm type.
        /// </summary>
        /// <param name="typeBuilder">
        ///     The type builder.
        /// </param>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            // Each property is registered with this instance, a selector for the property and a
            // name string equal to the property name, and all thirteen are hidden from the
            // properties pane and the ribbon. A property added to the class but not listed here is
            // not registered.
            typeBuilder.AddProperty(this, x => x.VariableName, "VariableName").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.FrequencyString, "FrequencyString").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Multiplier, "Multiplier").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.PhaseName, "PhaseName").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.FillType, "FillType").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsEquation, "IsEquation").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Equation, "Equation").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsTypeWell, "IsTypeWell").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.TypeWellIdentifier, "TypeWellIdentifier").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ReportDecimals, "ReportDecimals").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Condition, "Condition").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.StartRate, "StartRate").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.StartTime, "StartTime").SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
        #endregion incapsulation
        #region Equals overrides
        /// <summary>
        /// True when current instance equals to another.
        /// </summary>
        public bool Equals(OfmContainerVariable other)
        {
            // other == null goes through the overloaded operator, which calls object.Equals(other,
            // null); that returns without calling back into this method, so there is no recursion.
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;

            // All thirteen stored values must match. Strings compare by content, with null equal
            // only to null, and the static Equals call tolerates a null Multiplier on either side.
            return string.Equals(VariableName, other.VariableName) &&
                   Equals(Multiplier, other.Multiplier) &&
                   string.Equals(FrequencyString, other.FrequencyString) &&
                   string.Equals(PhaseName, other.PhaseName) &&
                   string.Equals(FillType, other.FillType) &&
                   IsEquation == other.IsEquation &&
                   string.Equals(Equation, other.Equation) &&
                   IsTypeWell == other.IsTypeWell &&
                   TypeWellIdentifier == other.TypeWellIdentifier &&
                   ReportDecimals == other.ReportDecimals &&
                   string.Equals(Condition, other.Condition) &&
                   StartRate == other.StartRate &&
                   StartTime == other.StartTime;
        }

        /// <summary>
        /// True when current instance equals to another.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact type check means an instance of a derived class never equals a plain
            // OfmContainerVariable, even with identical values.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((OfmContainerVariable)obj);
        }

        /// <summary>
        /// The object's hashcode.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets the multiplication by 397 wrap on overflow instead of throwing in a
            // checked build.
            unchecked
            {
                // Null members contribute 0. Each step multiplies the running value by 397 and
                // XORs in the next member, so the order of members affects the result, and
                // TypeWellIdentifier is not mixed in.
                var hashCode = (VariableName != null ? VariableName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Multiplier != null ? Multiplier.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (FrequencyString != null ? FrequencyString.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (PhaseName != null ? PhaseName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (FillType != null ? FillType.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ IsEquation.GetHashCode();
                hashCode = (hashCode * 397) ^ (Equation != null ? Equation.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ IsTypeWell.GetHashCode();
                // ReportDecimals is mixed in as the int itself; for example, with a running value
                // of 1 and 2 decimals, the step gives (1 * 397) ^ 2 = 399.
                hashCode = (hashCode * 397) ^ ReportDecimals;
                hashCode = (hashCode * 397) ^ (Condition != null ? Condition.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (StartTime.GetHashCode());
                hashCode = (hashCode * 397) ^ (double.IsNaN(StartRate.Value) ? StartRate.GetHashCode() : 0);
                return hashCode;
            }
        }

        /// <summary>
        /// Static == operator.
        /// </summary>
        public static bool operator ==(OfmContainerVariable left, OfmContainerVariable right)
        {
            // Static object.Equals returns true when both are null or the same reference, and
            // false when only one is null; otherwise it calls left.Equals(object), which reaches
            // the typed Equals.
            return Equals(left, right);
        }
        /// <summary>
        /// Static != operator.
        /// </summary>
        public static bool operator !=(OfmContainerVariable left, OfmContainerVariable right)
        {
            // This is the negation of ==, so null operands are handled the same way.
            return !Equals(left, right);
        }
        #endregion Equals overrides
    }
}
