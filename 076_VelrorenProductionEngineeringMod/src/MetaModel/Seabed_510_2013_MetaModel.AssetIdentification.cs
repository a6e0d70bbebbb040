/*
 * Builds one entity definition for this metamodel and registers it. The entity is created with the
 * common entity as its base. It gets five optional text attributes alongside the common entity's
 * attributes, a primary key on UUID, and only the common entity's relationships, and is then added
 * to the model under its name constant.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

    /// <summary>
    /// The models
    /// </summary>
    public sealed partial class Seabed_510_2013_MetaModel: ModelBase
    {
        #region Entities

        /// <summary>
        /// Registers the asset identification entity.
        /// </summary>
        private void InitializeAssetIdentificationEntity()
        {
            // ASSET_IDENTIFICATION_510_2013
            EntityDefinitionBase entity_450 = new Entity(this, ModelConstants.ASSET_IDENTIFICATION_510_2013_NAME, this.GetEntity(ModelConstants.ENTITY_COMMON), false, string.Empty, EntityModifier.FINAL, EntityScope.INHERITED);
            // Each of the five attributes is optional NVARCHAR with length 0 and implicitly
            // changeable; the second argument supplies the common entity's attributes alongside
            // them.
            entity_450.SetAttributes(
                new IAttributeDefinition[]
                {
                new Attribute(entity_450, ModelConstants.ASSET_NAME, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, ModelConstants.ASSET_NAME, new object[]{ "length", 0, "changeable_type", ChangeableType.IMPLICITLY_CHANGEABLE }),
                new Attribute(entity_450, ModelConstants.ASSET_LOCATION, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, ModelConstants.ASSET_LOCATION, new object[]{ "length", 0, "changeable_type", ChangeableType.IMPLICITLY_CHANGEABLE }),
                new Attribute(entity_450, ModelConstants.API_RP_2INT_MET, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, ModelConstants.API_RP_2INT_MET, new object[]{ "length", 0, "changeable_type", ChangeableType.IMPLICITLY_CHANGEABLE }),
                new Attribute(entity_450, ModelConstants.SPECIFIC_PART_NUMBER, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, ModelConstants.SPECIFIC_PART_NUMBER, new object[]{ "length", 0, "changeable_type", ChangeableType.IMPLICITLY_CHANGEABLE }),
                new Attribute(entity_450, ModelConstants.MANUFACTURER_SERIAL_NUMBER, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, ModelConstants.MANUFACTURER_SERIAL_NUMBER, new object[]{ "length", 0, "changeable_type", ChangeableType.IMPLICITLY_CHANGEABLE })
                },
                this.GetEntity(ModelConstants.ENTITY_COMMON).Attributes
);
            // UUID is not among the five attributes declared above, so this lookup depends on the
            // common attributes passed to SetAttributes, which must run first; both other key sets
            // are empty.
            entity_450.SetKeys(new EntityKey(ModelConstants.Entity.Primary_Key.UUID, EntityKeyType.PRIMARY, new[] { entity_450.GetAttribute(ModelConstants.UUID) }), new IEntityKey[0], new IEntityKey[0]);
            // No relationships of its own; only the common entity's are supplied.
            entity_450.SetRelationships(new IRelationship[0], this.GetEntity(ModelConstants.ENTITY_COMMON).Relationships);
            // Registers the entity under the same name constant used to construct it.
            this.AddEntity(ModelConstants.ASSET_IDENTIFICATION_510_2013_NAME, entity_450);
        }

        #endregion
  }
}
