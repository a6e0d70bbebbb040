// Written for this build: the first commit's type well manager saves its state in this model but no
// part holds it. Only the members that its callers use.
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Model;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.TypeWellManager.Models
{
    /// <summary>
    /// What a type well manager saves: the type wells selected in it, the meta data of new type
    /// wells, the filter of its rows and the filter of its columns.
    /// </summary>
    public class TypeWellManagerModel : AnalysisProperty<TypeWellManagerModel>
    {
        public TypeWellManagerModel()
        {
            TypeWellIdentifiers = new OfmList<TypeWellIdentifier>();
            MetaData = new TypeWellMetaData();
            FilterModel = new TypeWellFilterModel();
            FilterString = string.Empty;
        }

        public OfmList<TypeWellIdentifier> TypeWellIdentifiers
        {
            get => GetPropertyValue<OfmList<TypeWellIdentifier>>();
            set => SetPropertyValue(value);
        }

        public TypeWellMetaData MetaData
        {
            get => GetPropertyValue<TypeWellMetaData>();
            set => SetPropertyValue(value);
        }

        public TypeWellFilterModel FilterModel
        {
            get => GetPropertyValue<TypeWellFilterModel>();
            set => SetPropertyValue(value);
        }

        /// <summary>The filter of the grid's columns.</summary>
        public string FilterString
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.TypeWellIdentifiers).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.MetaData).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.FilterModel).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.FilterString).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }

    /// <summary>
    /// The filter of a type well manager's rows, and whether the rows show their comments.
    /// </summary>
    public class TypeWellFilterModel : AnalysisProperty<TypeWellFilterModel>
    {
        public TypeWellFilterModel()
        {
            FilterString = string.Empty;
        }

        public string FilterString
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public bool ShowComment
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.FilterString).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowComment).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
