/*
 * Holds the saved settings for one area container as an analysis property: its entity identifiers,
 * shapes, container variable and dimensions. The default constructor fills all four properties.
 * The second constructor runs the default one first and then seeds the container variable from a
 * selectable item. CreateOfmType registers the same four properties by name.
 */
namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    using Charts.Common.Models;
    using Charts.Common.Styles;
    using Charts.Common.ViewModels;
    using Velroren.Production.Ofm.Common.Interfaces;
    using Api.PlugIn;
    using Charts.Mapping.ViewModel;

    public class AreaContainerModel : AnalysisProperty<AreaContainerModel>
    {
        /// <summary>
        /// EntityIdentifiers starts with one default entry rather than empty, while Shapes starts
        /// empty.
        /// </summary>
        public AreaContainerModel()
        {
            EntityIdentifiers = new OfmList<EntityIdentifier>() { new EntityIdentifier() };
            ContainerVariable = new OfmContainerVariable();
            Shapes = new OfmList<ShapeModel>();
            DimensionsModel = new Dimensions(50);
        }

        /// <summary>
        /// Chaining to this() matters: ContainerVariable must already exist before CopyFrom is
        /// called on it.
        /// </summary>
        public AreaContainerModel(ISelectableItem selectableItem) : this()
        {
            // The item is wrapped in a view model only to reach its Model. The container variable
            // is then filled through CopyFrom instead of being assigned that object.
            var vote = new ContainerVariableViewModel(selectableItem);
            ContainerVariable.CopyFrom(vote.Model);
        }

        public OfmList<EntityIdentifier> EntityIdentifiers
        {
            get => GetPropertyValue<OfmList<EntityIdentifier>>();
            set => SetPropertyValue(value);
        }

        public OfmList<ShapeModel> Shapes
        {
            get => GetPropertyValue<OfmList<ShapeModel>>();
            set => SetPropertyValue(value);
        }

        public OfmContainerVariable ContainerVariable
        {
            get => GetPropertyValue<OfmContainerVariable>();
            set => SetPropertyValue(value);
        }

        public Dimensions DimensionsModel
        {
            get => GetPropertyValue<Dimensions>();
            set => SetPropertyValue(value);
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.EntityIdentifiers, "EntityIdentifiers").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ContainerVariable, "ContainerVariable").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Shapes, "Shapes").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.DimensionsModel, "DimensionsModel").SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
