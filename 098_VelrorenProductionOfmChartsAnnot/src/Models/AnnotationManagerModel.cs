// Written for this build: the first commit's annotation manager saves its state in this model but
// no part holds it. Only the members that its callers use.
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Models;

namespace Velroren.Production.Ofm.Charts.AnnotationManager.Models
{
    /// <summary>
    /// What an annotation manager saves: the filter of its annotations and the assets and groups
    /// whose annotations it lists.
    /// </summary>
    public class AnnotationManagerModel : AnalysisProperty<AnnotationManagerModel>
    {
        public AnnotationManagerModel()
        {
            FilterModel = new AnnotationFilterModel();
            EntityIdentifiers = new OfmList<EntityIdentifier>();
        }

        public AnnotationFilterModel FilterModel
        {
            get => GetPropertyValue<AnnotationFilterModel>();
            set => SetPropertyValue(value);
        }

        public OfmList<EntityIdentifier> EntityIdentifiers
        {
            get => GetPropertyValue<OfmList<EntityIdentifier>>();
            set => SetPropertyValue(value);
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.FilterModel).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.EntityIdentifiers).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
