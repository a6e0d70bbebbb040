using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common;

namespace Velroren.Production.Ofm.Charts.TypeWell.Model
{
    /// <summary>
    /// Encapsulate an entity and position in the list of entities since there's no guarantee that an entity remains in the same list position.
    /// </summary>
    public class TypeWellEntityModel : AnalysisProperty<TypeWellEntityModel>
    {
        /// <summary>
        /// Resolved on first access and then kept, so later filter changes do not re-resolve it.
        /// </summary>
        private Entity entityBackingField;
        
        /// <summary>
        /// Parameterless constructor required by OFM.
        /// </summary>
        public TypeWellEntityModel()
        {
        }

        /// <summary>
        /// Only the name and category are kept; the Entity is looked up later from these in the
        /// current filter.
        /// </summary>
        public TypeWellEntityModel(EntityIdentifier identifier)
        {
            Name = identifier.EntityName;
            CategoryName = identifier.CategoryValueName;

            IsAvailable = true;
        }

        public Entity Entity
        {
            get
            {
                if (entityBackingField == null)
                {
                    // The lookup uses the filter that is current at first access; if it returns
                    // null, the next access tries again.
                    entityBackingField = OfmServices.WorkspaceFacade.GetEntityFromName(OfmServices.WorkspaceFacade.GetCurrentFilter(), Name, CategoryName);
                }

                return entityBackingField;
            }
        }

        public string Name
        {
            get => this.GetPropertyValue<string>();
            set => this.SetPropertyValue(value);
        }

        public string CategoryName
        {
            get => this.GetPropertyValue<string>();
            set => this.SetPropertyValue(value);
        }

        public bool IsAvailable
        {
            get => this.GetPropertyValue<bool>();
            set => this.SetPropertyValue(value);
        }

        /// <summary>
        /// Define the OFM type identified for the ribbon and property pane.
        /// </summary>
        /// <param name="typeBuilder">Type builder for the properties.</param>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            // Each property registered here appears in both the properties pane and the ribbon.
            typeBuilder.AddProperty(this, x => x.Name).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.CategoryName).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.IsAvailable).SetShowInPropertiesPane().SetShowInRibbon();
        }
    }
}
