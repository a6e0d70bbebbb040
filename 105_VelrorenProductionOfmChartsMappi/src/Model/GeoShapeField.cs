using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    /// <summary>
    /// A text field of a shape file's records, as the shape layer lists it for its titles.
    /// </summary>
    public class GeoShapeField : AnalysisProperty<GeoShapeField>
    {
        public string FieldName
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public override string ToString()
        {
            return FieldName;
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.FieldName, "FieldName").SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
