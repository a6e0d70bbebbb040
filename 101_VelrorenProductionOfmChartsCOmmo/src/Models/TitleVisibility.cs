// Written for this build: the first commit uses this model of the chart common library but no
// part holds it. Only the members that its callers use.
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    /// <summary>
    /// The stored expand state of one legend group, by its unique name.
    /// </summary>
    public class TitleVisibility : AnalysisProperty<TitleVisibility>
    {
        public string UniqueName
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public bool AreChildrenVisible
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.UniqueName, nameof(UniqueName)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.AreChildrenVisible, nameof(AreChildrenVisible)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
