// Written for this build: the first commit uses this model of the Ofm common assembly but no part
// holds it. Only the members that its callers use.
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Common.Models
{
    /// <summary>
    /// A stored colour setting with a default colour, a custom colour and a flag telling which
    /// applies. New values use the default, and both colours start black.
    /// </summary>
    public class OfmCompoundColor : AnalysisProperty<OfmCompoundColor>
    {
        public OfmCompoundColor()
        {
            DefaultColor = new OfmColor();
            CustomColor = new OfmColor();
            IsDefaultColor = true;
        }

        public OfmColor DefaultColor
        {
            get { return GetPropertyValue<OfmColor>(); }
            set { SetPropertyValue(value); }
        }

        public OfmColor CustomColor
        {
            get { return GetPropertyValue<OfmColor>(); }
            set { SetPropertyValue(value); }
        }

        public bool IsDefaultColor
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.DefaultColor, "Default Color");
            typeBuilder.AddProperty(this, x => x.CustomColor, "Custom Color");
            typeBuilder.AddProperty(this, x => x.IsDefaultColor, "Is Default Color");
        }
    }
}
