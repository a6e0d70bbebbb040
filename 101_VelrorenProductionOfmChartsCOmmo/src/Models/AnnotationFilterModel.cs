// Written for this build: the first commit uses this model of the chart common library but no
// part holds it. Only the members that its callers use.
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    /// <summary>
    /// The stored filter of an annotation list: the text filter, the categories whose entities'
    /// annotations are shown (a "|"-separated list), whether related entities count, and whether
    /// comments are shown. New filters take related entities and show comments.
    /// </summary>
    public class AnnotationFilterModel : AnalysisProperty<AnnotationFilterModel>
    {
        public AnnotationFilterModel()
        {
            IsFilteredByRelatedEntities = true;
            SelectedCategoryList = string.Empty;
            FilterString = string.Empty;
            ShowComment = true;
        }

        public bool IsFilteredByRelatedEntities
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        public string SelectedCategoryList
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string FilterString
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public bool ShowComment
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.IsFilteredByRelatedEntities, nameof(IsFilteredByRelatedEntities)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.SelectedCategoryList, nameof(SelectedCategoryList)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.FilterString, nameof(FilterString)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowComment, nameof(ShowComment)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
