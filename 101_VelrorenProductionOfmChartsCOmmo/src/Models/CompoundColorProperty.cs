/*
 * Holds a color choice made of a default color, a user color and two flags, and works out which
 * color applies through Value. All four stored values are read and written through the
 * AnalysisProperty base accessors. CreateOfmType registers each of them as an entry hidden from
 * the properties pane and the ribbon.
 */
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    public class CompoundColorProperty : AnalysisProperty<CompoundColorProperty>
    {
        public CompoundColorProperty()
        {
            IsDefault = true;
            IsUserValueSet = false;
            DefaultValue = new OfmColor();
            UserValue = new OfmColor();
        }

        public bool IsDefault
        {
            get
            {
                return GetPropertyValue<bool>();
            }
            set
            {
                SetPropertyValue(value);
            }
        }

        public OfmColor Value
        {
            // IsDefault true returns DefaultValue. Otherwise UserValue is returned only when
            // IsUserValueSet is true, and DefaultValue is returned when it is false. Example:
            // IsDefault false with IsUserValueSet false gives DefaultValue.
            get { return IsDefault ? DefaultValue : (IsUserValueSet ? UserValue : DefaultValue); }
        }

        public OfmColor DefaultValue
        {
            get
            {
                return GetPropertyValue<OfmColor>();
            }
            set
            {
                SetPropertyValue(value);
            }
        }

        public OfmColor UserValue
        {
            get
            {
                return GetPropertyValue<OfmColor>();
            }
            set
            {
                SetPropertyValue(value);
                // Any assignment marks the user color as set, which Value requires before it will
                // return UserValue.
                IsUserValueSet = true;
            }
        }

        public bool IsUserValueSet
        {
            get
            {
                return GetPropertyValue<bool>();
            }
            set
            {
                SetPropertyValue(value);
            }
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            // The registration covers each of the four stored values.
            typeBuilder.AddProperty(this, x => x.DefaultValue, nameof(DefaultValue)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.UserValue, nameof(UserValue)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsDefault, nameof(IsDefault)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsUserValueSet, nameof(IsUserValueSet)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
