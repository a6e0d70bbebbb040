// Written for this build: the first commit uses this saved shape of a bounded area but no part
// holds it. Only the members that its callers use.
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    /// <summary>
    /// The saved settings of one shape of a bounded area: its id and title, its fill and border
    /// styles and the font of its text.
    /// </summary>
    public class ShapeModel : AnalysisProperty<ShapeModel>
    {
        public ShapeModel()
        {
            IsDefaultStyle = true;
            ShapeColor = new OfmCompoundColor();
            BorderColor = new OfmCompoundColor();
            BorderType = new OfmCompoundValue<string> { DefaultValue = "Solid", CustomValue = "Solid", IsDefaultValue = true };
            BorderThickness = new OfmCompoundValue<int> { DefaultValue = 1, CustomValue = 1, IsDefaultValue = true };
            Font = new Velroren.Production.Ofm.Common.Models.OfmFont();
        }

        public string Id
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string Title
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public bool IsDefaultStyle
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        public OfmCompoundColor ShapeColor
        {
            get => GetPropertyValue<OfmCompoundColor>();
            set => SetPropertyValue(value);
        }

        public OfmCompoundColor BorderColor
        {
            get => GetPropertyValue<OfmCompoundColor>();
            set => SetPropertyValue(value);
        }

        public OfmCompoundValue<string> BorderType
        {
            get => GetPropertyValue<OfmCompoundValue<string>>();
            set => SetPropertyValue(value);
        }

        public OfmCompoundValue<int> BorderThickness
        {
            get => GetPropertyValue<OfmCompoundValue<int>>();
            set => SetPropertyValue(value);
        }

        public Velroren.Production.Ofm.Common.Models.OfmFont Font
        {
            get => GetPropertyValue<Velroren.Production.Ofm.Common.Models.OfmFont>();
            set => SetPropertyValue(value);
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.Id, nameof(Id)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Title, nameof(Title)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsDefaultStyle, nameof(IsDefaultStyle)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShapeColor, nameof(ShapeColor)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.BorderColor, nameof(BorderColor)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.BorderType, nameof(BorderType)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.BorderThickness, nameof(BorderThickness)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Font, nameof(Font)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
