/*
 * Describes one search criterion: an operator, a lower value, an upper value used only by Between,
 * a color and a variable name, each kept in the base class's named property store. Matches decides
 * whether one value passes in two steps. It first compares the value with the bounds according to
 * the value's runtime type, then turns the signs of those comparisons into a yes or no for the
 * operator. ConditionalData builds its "click to add" placeholder through the two-argument
 * constructor with a null variable name.
 */
namespace Velroren.Production.Ofm.Charts.Report.Model
{
    using System;
    using System.ComponentModel;

    using Velroren.Production.Ofm.Api.PlugIn;
    using Velroren.Production.Ofm.Common.Extensions;

    public class CriteriaData : AnalysisProperty<CriteriaData>
    {
        /// <summary>
        /// Each new criterion gets its own Operator and two ValueData instances, so Matches can
        /// read Value and Value2 without null checks.
        /// </summary>
        public CriteriaData()
        {
            Operator = new OperatorData();
            Value = new ValueData();
            Value2 = new ValueData();
            Color = new OfmColor(255, 170, 60, 60);
        }

        /// <summary>
        /// A null variableName returns before AddOperatorMenuType, so the operator's menu type is
        /// left untouched. Any other name, even an empty one, sets it to 0.
        /// </summary>
        public CriteriaData(string variableName, string name)
        {
            Name = name;
            Operator = new OperatorData();
            Value = new ValueData();
            Value2 = new ValueData();
            Color = new OfmColor(255, 170, 60, 60);

            VariableName = variableName;
            if (null == VariableName)
            {
                return;
            }

            AddOperatorMenuType(this);
        }

        public string Name
        {
            get { return this.GetPropertyValue<string>("Name"); }
            set { this.SetPropertyValue(value, "Name"); }
        }

        public OperatorData Operator
        {
            get { return this.GetPropertyValue<OperatorData>("Operator"); }
            set { this.SetPropertyValue(value, "Operator"); }
        }

        public ValueData Value
        {
            get { return this.GetPropertyValue<ValueData>("Value"); }
            set { this.SetPropertyValue(value, "Value"); }
        }

        public ValueData Value2
        {
            get { return this.GetPropertyValue<ValueData>("Value2"); }
            set { this.SetPropertyValue(value, "Value2"); }
        }

        public OfmColor Color
        {
            get { return this.GetPropertyValue<OfmColor>("Color"); }
            set { this.SetPropertyValue(value, "Color"); }
        }

        [Browsable(false)]
        public string VariableName
        {
            get { return this.GetPropertyValue<string>("VariableName"); }
            set { this.SetPropertyValue(value, "VariableName"); }
        }

        [Browsable(false)]
        public string ValueType
        {
            get { return this.GetPropertyValue<string>("ValueType"); }
            set { this.SetPropertyValue(value, "ValueType"); }
        }

        public static void AddOperatorMenuType(CriteriaData criteria)
        {
            criteria.Operator.OperatorMenuType = 0;
        }

        /// <summary>
        /// True when the value meets the operator: against compareTo when the criterion compares
        /// with another column, else against Value (and Value2 for Between, inclusive). Numbers,
        /// dates and text (ignoring case) are compared; a missing or NaN value never matches.
        /// </summary>
        internal bool Matches(object value, object compareTo)
        {
            // A null Operator, or a null or empty OperatorType, gives SearchTypes.None, which
            // reaches the final default and never matches.
            var searchType = string.IsNullOrEmpty(Operator?.OperatorType) ? SearchTypes.None : Operator.OperatorType.ParseEnum(SearchTypes.None);
            int first;
            int second;
            switch (value)
            {
                // compareTo replaces only the lower bound: a boxed double is used, and anything
                // else, including null, falls back to Value. The upper bound is always Value2.
                // Example: value 5 with Value 3 and Value2 8 gives first > 0 and second < 0, so
                // Between is true.
                case double number when !double.IsNaN(number):
                    first = number.CompareTo(compareTo as double? ?? Value.ValueDouble);
                    second = number.CompareTo(Value2.ValueDouble);
                    break;
                case DateTime date:
                    first = date.CompareTo(compareTo as DateTime? ?? Value.ValueDateTime);
                    second = date.CompareTo(Value2.ValueDateTime);
                    break;
                // Empty text, null, NaN and every other type, such as a boxed int, reach the
                // default and return false.
                case string text when text.Length > 0:
                    first = string.Compare(text, compareTo as string ?? Value.ValueString, StringComparison.OrdinalIgnoreCase);
                    second = string.Compare(text, Value2.ValueString, StringComparison.OrdinalIgnoreCase);
                    break;
                default:
                    return false;
            }

            // Only the sign of first and second matters, so each operator is a sign test. Between
            // is inclusive at both ends because it accepts zero on either side.
            switch (searchType)
            {
                case SearchTypes.Greater:
                    return first > 0;
                case SearchTypes.GreaterEqual:
                    return first >= 0;
                case SearchTypes.Equal:
                    return first == 0;
                case SearchTypes.LessEqual:
                    return first <= 0;
                case SearchTypes.Less:
                    return first < 0;
                case SearchTypes.NotEqual:
                    return first != 0;
                case SearchTypes.Between:
                    return first >= 0 && second <= 0;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Registers every stored property, including VariableName and ValueType, with display in
        /// both the properties pane and the ribbon turned off.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.Name, "Name").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Operator, "Operator").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.VariableName, "VariableName").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Value, "Value").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Value2, "Value2").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Color, "Color").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ValueType, "ValueType").SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
