/*
 * Builds and registers two persistent entity definitions in this metamodel: a root entity carrying
 * the shared identity, naming and audit attributes, and an abstract Seabed entity derived from it
 * that adds value, unit, source and remark attributes. Both are stored through AddEntity, and the
 * derived entity reads the root back with GetEntity for its parent, inherited attributes and
 * inherited relationships. AddBaseEntity_Seabed must therefore run before AddSeabed, or those
 * lookups cannot find the root.
 */
using System;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Defines the root of the Seabed hierarchy, which has no parent and can be instantiated.
        /// </summary>
        private void AddBaseEntity_Seabed()
        {
            // A null parent makes this entity a hierarchy root. INSTANTIABLE contrasts with the
            // ABSTRACT modifier used for the derived entity.
            var baseEntitySeabed = new Entity(this, BaseEntity_Seabed.EntityName, null, false, BaseEntity_Seabed.Comment, EntityModifier.INSTANTIABLE, EntityScope.PERSISTENT);

            // The second array is empty because a root entity has no inherited attributes to pass
            // on.
            baseEntitySeabed.SetAttributes(new IAttributeDefinition[] {
                new Attribute(baseEntitySeabed, AttributeNames.OBJ_ID, QueryDataTypes.INTEGER, Optionality.OPTIONAL, ClassResources.Seabed_ASSOCIATED_INTEGER_ID, null, 0, AttributeNames.OBJ_ID_SEQUENCE, AttributeNames.OBJ_ID_SEQUENCE_TRIGGER, AttributeComments.OBJ_ID, ChangeableType.NEVER),
                new Attribute(baseEntitySeabed, AttributeNames.NAME, QueryDataTypes.VARCHAR, Optionality.MANDATORY, ClassResources.Seabed_CLASS_NAME, null, 0, "", ChangeableType.DATE_TIME),
                new Attribute(baseEntitySeabed, AttributeNames.PROJECT, QueryDataTypes.VARCHAR, Optionality.OPTIONAL, AttributeNames.PROJECT, null, 0, "", ChangeableType.DATE_TIME),
                new Attribute(baseEntitySeabed, AttributeNames.LAST_MODIFIED_DATE, QueryDataTypes.DATE, Optionality.OPTIONAL, ClassResources.LAST_MODIFIED_DATE_DESCRIPTION, null, 0, ClassResources.LAST_MODIFIED_DATE_COMMENTS, ChangeableType.DATE_TIME),
                new Attribute(baseEntitySeabed, AttributeNames.CREATE_DATE, QueryDataTypes.VARCHAR, Optionality.MANDATORY, ClassResources.CREATE_DATE_DESCRIPTION, null, 0, ClassResources.CREATE_DATE_COMMENTS, ChangeableType.DATE_TIME),
                new Attribute(baseEntitySeabed, AttributeNames.CREATE_USER, QueryDataTypes.INTEGER, Optionality.OPTIONAL, AttributeNames.CREATE_USER, null, 0, ClassResources.CREATE_USER_COMMENTS, ChangeableType.DATE_TIME),
                new Attribute(baseEntitySeabed, AttributeNames.LAST_MODIFIED_USER, QueryDataTypes.VARCHAR, Optionality.OPTIONAL, ClassResources.LAST_MODIFIED_USER_DESCRIPTION, null, 0, ClassResources.LAST_MODIFIED_USER_COMMENTS, ChangeableType.DATE_TIME),
                new Attribute(baseEntitySeabed, AttributeNames.LAST_MODIFIED_USER_NAME, QueryDataTypes.VARCHAR, Optionality.OPTIONAL, ClassResources.LAST_MODIFIED_USER_NAME_DESCRIPTION, null, 0, ClassResources.LAST_MODIFIED_USER_NAME_COMMENTS, ChangeableType.DATE_TIME),
            }, new IAttributeDefinition[0]);
            // A null primary key and empty key lists leave this entity without keys of its own.
            baseEntitySeabed.SetKeys(null, new IEntityKey[0], new IEntityKey[0]);
            baseEntitySeabed.SetRelationships(new IRelationship[0], new IRelationship[0]);
            // Registering under BaseEntity_Seabed.EntityName is what lets AddSeabed retrieve this
            // entity by that name.
            AddEntity(BaseEntity_Seabed.EntityName, baseEntitySeabed);
        }


        /// <summary>
        /// Defines the abstract Seabed entity on top of the previously registered root.
        /// </summary>
        private void AddSeabed()
        {
            var seabed = new Entity(this, Seabed_510_2013.EntityName, GetEntity(BaseEntity_Seabed.EntityName), false, Seabed.Comment, EntityModifier.ABSTRACT, EntityScope.PERSISTENT);
            // The second argument hands over the root's attributes as the inherited set, alongside
            // the four declared here.
            seabed.SetAttributes(new IAttributeDefinition[]
            {
                new Attribute(seabed, AttributeNames.SEABED_VALUE, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "Seabed Value", null, 0, "Seabed_Value", ChangeableType.DATE_TIME),
                new Attribute(seabed, AttributeNames.SEABED_UNITS, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "Seabed Units", null, 0, "Seabed_Units", ChangeableType.DATE_TIME),
                new Attribute(seabed, AttributeNames.SEABED_SOURCE, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "Seabed_Source", null, 0, "Seabed_Source", ChangeableType.DATE_TIME),
                new Attribute(seabed, AttributeNames.SEABED_REMARKS, QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "Seabed_Remarks", null, 0, "Seabed_Remarks", ChangeableType.DATE_TIME),
            }, GetEntity(BaseEntity_Seabed.EntityName).Attributes);
            // The primary key looks up its attribute through GetAttribute, so it is set only after
            // SetAttributes has run.
            seabed.SetKeys(new EntityKey(Seabed_510_2013.SEABED_ID, EntityKeyType.PRIMARY, new IAttributeDefinition[] { seabed.GetAttribute(Seabed_510_2013.SEABED_ID) }), new IEntityKey[0], new IEntityKey[0]);
            // Only the root's relationships are passed as inherited; no relationships of its own
            // are declared.
            seabed.SetRelationships(new IRelationship[0], GetEntity(BaseEntity_Seabed.EntityName).Relationships);
            AddEntity(Seabed_510_2013.EntityName, seabed);
        }
    }
}
