// Written for this build: the first commit uses this model of the chart common library but no
// part holds it. It stores a text the way CompoundDoubleProperty stores a number.
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    /// <summary>
    /// A stored text with a default and a user value: Value is the user value when one was set and
    /// IsDefault is off, else the default value.
    /// </summary>
    public class CompoundStringProperty : AnalysisProperty<CompoundStringProperty>
    {
        public CompoundStringProperty()
        {
            IsDefault = true;
            IsUserValueSet = false;
        }

        public CompoundStringProperty(CompoundStringProperty other) : this()
        {
            if (other == null)
            {
                return;
            }

            DefaultValue = other.DefaultValue;
            if (other.IsUserValueSet)
            {
                UserValue = other.UserValue;
            }

            IsDefault = other.IsDefault;
        }

        public bool IsDefault
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        public string Value => !IsDefault && IsUserValueSet ? UserValue : DefaultValue;

        public string DefaultValue
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Any assignment counts as the user's choice.
        /// </summary>
        public string UserValue
        {
            get => GetPropertyValue<string>();
            set
            {
                SetPropertyValue(value);
                IsUserValueSet = true;
            }
        }

        public bool IsUserValueSet
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.DefaultValue, nameof(DefaultValue)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.UserValue, nameof(UserValue)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsDefault, nameof(IsDefault)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsUserValueSet, nameof(IsUserValueSet)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
