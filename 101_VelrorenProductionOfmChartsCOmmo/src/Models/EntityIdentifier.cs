using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    /// <summary>
    /// Identifies the well, completion or category an analysis refers to. Every property is stored
    /// but hidden from the ribbon and properties pane.
    /// </summary>
    public class EntityIdentifier : AnalysisProperty<EntityIdentifier>
    {
        #region Properties

        public bool IsCurrentEntity
        {
            get { return GetPropertyValue<bool>("IsCurrentEntity"); }
            set { SetPropertyValue<bool>( value, "IsCurrentEntity"); }
        }

        public string EntityName
        {
            get { return GetPropertyValue<string>("EntityName"); }
            set { SetPropertyValue<string>(value, "EntityName"); }
        }

        public string DisplayName
        {
            get { return GetPropertyValue<string>("DisplayName"); }
            set { SetPropertyValue<string>(value, "DisplayName"); }
        }

        public string CategoryValueName
        {
            get { return GetPropertyValue<string>("CategoryValueName"); }
            set { SetPropertyValue<string>(value, "CategoryValueName"); }
        }

        public string CategoryTypeName
        {
            get { return GetPropertyValue<string>("CategoryTypeName"); }
            set
            {
                SetPropertyValue<string>(value, "CategoryTypeName");

                // The setter keeps IsCurrentEntity in step with the category type: it becomes true
                // only when the name equals CategoryType.Current, and false for any other value. A
                // null value throws here, since Equals is called on it.
                var isCategoryType = value.Equals(CategoryType.Current.ToString());

                // Assigning only on change avoids a redundant SetPropertyValue call when the flag
                // already matches.
                if (IsCurrentEntity != isCategoryType)
                {
                    IsCurrentEntity = isCategoryType;
                }
            }
        }

        public EntityIdentifier()
        {
            // The later CategoryTypeName assignment sets IsCurrentEntity to true again, so this
            // line only states the default.
            IsCurrentEntity = true;
            // Not setting CategoryValueName as empty string will causes wierd behavior
            // in EntityIdentifierList.
            CategoryValueName = string.Empty;
            CategoryTypeName = CategoryType.Current.ToString();
            EntityName = string.Empty;
            DisplayName = string.Empty;
        } 

        public EntityIdentifier(string entityName, string displayName, string categoryTypeName, string categoryValueName,
                                bool isCurrentEntity = true)
        {
            // Order matters: CategoryTypeName is assigned after IsCurrentEntity and overwrites it
            // from the type name, so the isCurrentEntity argument survives only when it agrees
            // with categoryTypeName.
            IsCurrentEntity = isCurrentEntity;
            CategoryTypeName = categoryTypeName;
            CategoryValueName = categoryValueName;
            EntityName = entityName;
            DisplayName = displayName;
        }

        #endregion

        #region Methods

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            // Don't know how to transfer the value of IsCurrentEntity to analysis plugin, 
            // since current entity is the master here, and other entities are suspects.
            // So I set it to be false, because we don't want user to change the value.
            typeBuilder.AddProperty(this, x => x.IsCurrentEntity, "IsCurrentEntity").SetShowInPropertiesPane(false)
                       .SetShowInRibbon(false);
            // Like IsCurrentEntity, the anlysis plugin requires CategoryTypeName and CategoryValueName, so that it can query completion or any categories' value.
            // But chart doesn't have such a feature. The reason why graph require CategoryTypeName is to draw rectangle around enabled FormationMarkers.
            // So I set them to be false as well.
            typeBuilder.AddProperty(this, x => x.CategoryTypeName, "CategoryTypeName")
                        .SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.CategoryValueName, "CategoryValueName")
                        .SetShowInPropertiesPane(false).SetShowInRibbon(false);

            // EntityName, for survey, it is SurveyID for perfo, it is CompletionID, and for others, it is DataItemID(such as sample).
            // I set this property to be false because user should not be allowed to modify its value anywhere.
            typeBuilder.AddProperty(this, x => x.EntityName, "EntityName")
                        .SetShowInPropertiesPane(false).SetShowInRibbon(false);
            // DisplayName, it is name of entity to be shown in selection list of certain ribbon button. 
            typeBuilder.AddProperty(this, x => x.DisplayName, "DisplayName")
                        .SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }

        /// <summary>
        /// Hashes the three names only; Equals also compares IsCurrentEntity, which is allowed
        /// because equal objects still hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return (System.Tuple.Create(EntityName, CategoryValueName, CategoryTypeName)).GetHashCode();            
        }

        public override bool Equals(object identifier)
        {
            var entityIdentifier = identifier as EntityIdentifier;
            if (entityIdentifier == null)
            {
                return false;
            }

            // String comparisons are ordinal and case-sensitive, and two null names count as
            // equal.
            return (entityIdentifier.IsCurrentEntity == IsCurrentEntity &&
                    entityIdentifier.CategoryTypeName == CategoryTypeName &&
                    entityIdentifier.CategoryValueName == CategoryValueName &&
                    entityIdentifier.EntityName == EntityName);
        }

        #endregion
    }
}
