/*
 * Holds one bound of a criterion as text, a number and a date, or as a reference to another grid
 * field. ValueString and ValueDouble share two private backing values. Setting the text also
 * updates the number when the text parses, and setting the number rewrites the text. Selecting a
 * compare field writes the field's name into the text and marks the value as a comparison with
 * that field.
 */
namespace Velroren.Production.Ofm.Charts.Report.Model
{
    using System;
    using System.Globalization;

    using Infragistics.Windows.DataPresenter;
    using Velroren.Production.Ofm.Api.PlugIn;

    public class ValueData : AnalysisProperty<ValueData>
    {
        /// <summary>
        /// A new value starts with empty text and today's date.
        /// </summary>
        public ValueData()
        {
            if (null == this.ValueString)
            {
                this.ValueString = string.Empty;
            }

            this.ValueDateTime = DateTime.Today;
        }

        /// <summary>
        /// menuType is not used, and the date is not set to today here. A null name becomes empty
        /// text.
        /// </summary>
        public ValueData(string name, int menuType)
        {
            this.ValueString = name ?? string.Empty;
        }

        /// <summary>
        /// Copies only the text, and the number follows through the ValueString setter when the
        /// text parses. The date, the compare flag and the compare field are not copied.
        /// </summary>
        public ValueData(ValueData data)
        {
            this.ValueString = data.ValueString;
        }

        public double ValueDouble
        {
            get
            {
                return this.BaseValueDouble;
            }

            set
            {
                // Setting a number clears IsCompareTo, which turns a field comparison back into a
                // fixed value. The text is written in invariant form, so 2.5 becomes "2.5" in any
                // culture.
                this.BaseValueDouble = value;
                this.BaseValueString = this.ValueDouble.ToString(CultureInfo.InvariantCulture);
                this.IsCompareTo = false;
                this.OnPropertyChanged("ValueDouble");
            }
        }

        private double BaseValueDouble
        {
            get { return this.GetPropertyValue<double>("BaseValueDouble"); }
            set { this.SetPropertyValue(value, "BaseValueDouble"); }
        }

        public string ValueString
        {
            get
            {
                return this.BaseValueString;
            }

            set
            {
                // value must not be null, which is why the constructors substitute empty text.
                // Quotes are stripped before parsing, so "'12'" stores 12 as both text and number.
                // Text that does not parse leaves the previous number in place.
                var tempString = value.Replace("\"", string.Empty).Replace("'", string.Empty);
                this.BaseValueString = tempString;
                double tempValue;
                if (double.TryParse(tempString, out tempValue))
                {
                    this.BaseValueDouble = tempValue;
                }

                this.OnPropertyChanged("ValueString");
            }
        }

        private string BaseValueString
        {
            get { return this.GetPropertyValue<string>("BaseValueString"); }
            set { this.SetPropertyValue(value, "BaseValueString"); }
        }

        public DateTime ValueDateTime
        {
            get { return this.GetPropertyValue<DateTime>("ValueDateTime"); }
            set { this.SetPropertyValue(value, "ValueDateTime"); }
        }

        public bool IsSubmenuOpen
        {
            get { return this.GetPropertyValue<bool>("IsSubmenuOpen"); }
            set { this.SetPropertyValue(value, "IsSubmenuOpen"); }
        }

        public bool IsCompareTo
        {
            get { return this.GetPropertyValue<bool>("IsCompareTo"); }
            set { this.SetPropertyValue(value, "IsCompareTo"); }
        }

        public Field ValueCompareField
        {
            get { return this.GetPropertyValue<Field>("ValueCompareField"); }
            set
            {
                // A null field is ignored and the previous selection stays. A field name that
                // parses as a number also overwrites the number's backing value.
                if (value != null)
                {
                    // Set value string to value compare field name.
                    this.ValueString = value.Name;                    
                    // Set is CompareTo true                    
                    this.IsCompareTo = true;
                    this.SetPropertyValue(value, "ValueCompareField");
                }
            }
        }

        public int? CompareToFieldIndex
        {
            get 
            {
                // Returns null when no compare field is set or when the field's Tag is not a grid
                // column view model.
                var column = this.ValueCompareField?.Tag as ViewModel.GridColumnBaseViewModel;
                return column?.Index;
            }
        }

        /// <summary>
        /// The private backing properties are registered instead of ValueDouble and ValueString,
        /// which only wrap them.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            // Dont show these property on RibbonContextualContent(s)
            typeBuilder.AddProperty(this, x => x.BaseValueDouble, "BaseValueDouble").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.BaseValueString, "BaseValueString").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsSubmenuOpen, "IsSubmenuOpen").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsCompareTo, "IsCompareTo").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ValueCompareField, "ValueCompareField").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ValueDateTime, "ValueDateTime").SetShowInPropertiesPane(false).SetShowInRibbon(false);          
        }
    }
}
