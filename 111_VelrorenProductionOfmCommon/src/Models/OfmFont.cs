// Written for this build: the first commit uses this model of the Ofm common assembly but no part
// holds it (the API's OfmFont is the Windows font record). Only the members that its callers use.
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Common.Models
{
    /// <summary>
    /// The stored font of a chart text: family name, size in points, bold, italic and colour.
    /// </summary>
    public class OfmFont : AnalysisProperty<OfmFont>
    {
        public string Name
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public double Size
        {
            get { return GetPropertyValue<double>(); }
            set { SetPropertyValue(value); }
        }

        public bool IsBold
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        public bool IsItalic
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        public OfmColor Color
        {
            get { return GetPropertyValue<OfmColor>(); }
            set { SetPropertyValue(value); }
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.Name, "Name");
            typeBuilder.AddProperty(this, x => x.Size, "Size");
            typeBuilder.AddProperty(this, x => x.IsBold, "Bold");
            typeBuilder.AddProperty(this, x => x.IsItalic, "Italic");
            typeBuilder.AddProperty(this, x => x.Color, "Color");
        }
    }
}
