/*
 * Registers two entity definitions with the meta-model, each built on a parent entity that must
 * already be registered, since both methods fetch it with base.GetEntity. Each method follows the
 * same order: construct the Entity, set its attributes, then its keys, then its relationships, and
 * finally add it to the model under its name. Attributes, keys and relationships are each set as
 * the locally declared ones plus the parent's collection, so the parent's definitions are carried
 * into the new entity.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Expressions;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.StandardDomain.MetaModel;
using EntityScope = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {


        /// <summary>
        /// Builds SW_BOTTOMHOLE_P_513 on BREAKDOWN_P_STRENGTH_MAPPER_508. It also reads the
        /// CasedHoleSections entity, so both of those must be registered before this runs.
        /// </summary>
        private void CreateSwBottomholeP513Entity()
        {
            var _entity1 = new Entity(this, "SW_BOTTOMHOLE_P_513", base.GetEntity("BREAKDOWN_P_STRENGTH_MAPPER_508"), false, "", EntityModifier.FINAL, EntityScope.USER);
            // Each of the fifteen attributes maps to a TABLE.COLUMN source, and the local name can
            // differ from the column, as with SW_P_WaterAGWater reading
            // BREAKDOWN_P_STRENGTH_MAPPER_508.SWP2. The metadata arrays alternate key and value.
            // SWHM and SWHMTYPE add a TABLE_NAME entry naming
            // SW_BOTTOMHOLE_P_HIBERNATION_MODULE_700.
            _entity1.SetAttributes(new IAttributeDefinition[]{new Attribute( _entity1, "S1", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "BREAKDOWN_P_STRENGTH_MAPPER_508.S1", new object[]{"OriginalChangeableType", 0, MetaData.MetaDataKeys.CHANGEABILITY_TYPE, MetaData.ChangeableType.CHANGEABLE_UPSTREAM}), new Attribute( _entity1, "SWHM", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "SW_BOTTOMHOLE_P_HIBERNATION_MODULE_700.SWHM", new object[]{"OriginalChangeableType", 0, MetaData.MetaDataKeys.TABLE_NAME, "SW_BOTTOMHOLE_P_HIBERNATION_MODULE_700", MetaData.MetaDataKeys.CHANGEABILITY_TYPE, MetaData.ChangeableType.CHANGEABLE_UPSTREAM}), new Attribute( _entity1, "SWHMTYPE", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "SW_BOTTOMHOLE_P_HIBERNATION_MODULE_700.SWHMTYPE", new object[]{"OriginalChangeableType", 0, MetaData.MetaDataKeys.TABLE_NAME, "SW_BOTTOMHOLE_P_HIBERNATION_MODULE_700", MetaData.MetaDataKeys.CHANGEABILITY_TYPE, MetaData.ChangeableType.CHANGEABLE_UPSTREAM}), new Attribute( _entity1, "SWT1", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "BREAKDOWN_P_STRENGTH_MAPPER_508.SWT1", new object[]{"OriginalChangeableType", 0, MetaData.MetaDataKeys.CHANGEABILITY_TYPE, MetaData.ChangeableType.CHANGEABLE_UPSTREAM}), new Attribute( _entity1, "SWTH", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "BREAKDOWN_P_STRENGTH_MAPPER_508.SWTH", new object[]{"OriginalChangeableType", 0, MetaData.MetaDataKeys.CHANGEABILITY_TYPE, MetaData.ChangeableType.CHANGEABLE_UPSTREAM}), new Attribute( _entity1, "SWTL", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "BREAKDOWN_P_STRENGTH_MAPPER_508.SWTL", new object[]{"OriginalChangeableType", 0, MetaData.MetaDataKeys.CHANGEABILITY_TYPE, MetaData.ChangeableType.CHANGEABLE_UPSTREAM}), new Attribute( _entity1, "SW_P_MODULE_TYPE", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "SW_BOTTOMHOLE_P_TABULAR_740.SW_P_MODULE_TYPE", new object[]{"OriginalChangeableType", 0, MetaData.MetaDataKeys.CHANGEABILITY_TYPE, MetaData.ChangeableType.CHANGEABLE_UPSTREAM}), new Attribute( _entity1, "SW_P_TABSWPJDTABULAR", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "SW_BOTTOMHOLE_P_TABULAR_740.SW_P_TABSWPJDTABULAR", new object[]{"OriginalChangeableType", 0, MetaData.MetaDataKeys.CHANGEABILITY_TYPE, MetaData.ChangeableType.CHANGEABLE_UPSTREAM}), new Attribute( _entity1, "SW_P_WaterAGWater", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "BREAKDOWN_P_STRENGTH_MAPPER_508.SWP2", new object[]{"OriginalChangeableType", 0, MetaData.MetaDataKeys.CHANGEABILITY_TYPE, MetaData.ChangeableType.CHANGEABLE_UPSTREAM}), new Attribute( _entity1, "SW_P_WaterAG_Temp", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "BREAKDOWN_P_STRENGTH_MAPPER_508.SWT2", new object[]{"OriginalChangeableType", 0, MetaData.MetaDataKeys.CHANGEABILITY_TYPE, MetaData.ChangeableType.CHANGEABLE_UPSTREAM}), new Attribute( _entity1, "SW_P_TABSWTTABULAR", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "SW_BOTTOMHOLE_P_TABULAR_740.SW_P_TABSWTTABULAR", new object[]{"OriginalChangeableType", 0, MetaData.MetaDataKeys.CHANGEABILITY_TYPE, MetaData.ChangeableType.CHANGEABLE_UPSTREAM}), new Attribute( _entity1, "Equip_id", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "SW_BOTTOMHOLE_P_TABULAR_740.Equip_id", new object[]{"OriginalChangeableType", 0, MetaData.MetaDataKeys.CHANGEABILITY_TYPE, MetaData.ChangeableType.CHANGEABLE_UPSTREAM}), new Attribute( _entity1, "SW_P_TabularName", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "SW_BOTTOMHOLE_P_TABULAR_740.SW_P_TabularName", new object[]{"OriginalChangeableType", 0, MetaData.MetaDataKeys.CHANGEABILITY_TYPE, MetaData.ChangeableType.CHANGEABLE_UPSTREAM}), new Attribute( _entity1, "Status_id", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "SW_BOTTOMHOLE_P_TABULAR_740.Status_id", new object[]{"OriginalChangeableType", 0, MetaData.MetaDataKeys.CHANGEABILITY_TYPE, MetaData.ChangeableType.CHANGEABLE_UPSTREAM}), new Attribute( _entity1, "Use_In_Primary_Design", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "SW_BOTTOMHOLE_P_TABULAR_740.Use_In_Primary_Design", new object[]{"OriginalChangeableType", 0, MetaData.MetaDataKeys.CHANGEABILITY_TYPE, MetaData.ChangeableType.CHANGEABLE_UPSTREAM})
            }, base.GetEntity("BREAKDOWN_P_STRENGTH_MAPPER_508").Attributes);
            // SW_BOTTOMHOLE_P_513_ID is not among the attributes declared above, so the primary
            // key depends on GetAttribute finding it in what the entity now holds. The empty
            // middle array sets no keys of that kind. One foreign key is declared on
            // Use_In_Primary_Design.
            _entity1.SetKeys(new EntityKey("PK_SW_BOTTOMHOLE_P_513", EntityKeyType.PRIMARY, new IAttributeDefinition[]{_entity1.GetAttribute("SW_BOTTOMHOLE_P_513_ID")}), new IEntityKey[0], new IEntityKey[]{
            new EntityKey("FK_SW_BOTTOMHO_SW_P_513_SW_BOTTOM", EntityKeyType.FOREIGN, new IAttributeDefinition[]{_entity1.GetAttribute("Use_In_Primary_Design")})});
            // The relationship reads _entity1.ForeignKeys[0], so it binds to whichever foreign key
            // comes first in the array set above. Adding another foreign key ahead of it would
            // silently change what this composition uses. The relationship is zero-or-more on this
            // side and zero-or-one toward SW_BOTTOMHOLE_P_TABULAR_740, joined through
            // SW_BOTTOMHOLE_P_513_ID.
            _entity1.SetRelationships(new IRelationship[]{
            new Relationship(this, "FK_SW_BOTTOMHO_SW_P_513_SW_BOTTOM", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, _entity1, _entity1.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "SW_BOTTOMHOLE_P_TABULAR_740", "SW_BOTTOMHOLE_P_513_ID", false, true)}, base.GetEntity("BREAKDOWN_P_STRENGTH_MAPPER_508").Relationships);
            // The restricting relationship is looked up by name on CasedHoleSections. If that
            // entity or its SW_Bottomhole_P_Tabular relationship is not defined yet, this lookup
            // happens before registration.
            _entity1.SetRestrictingRelationships(new IRelationship[]{
            this.GetEntity("CasedHoleSections").GetRelationship("SW_Bottomhole_P_Tabular")});
            // The registration key repeats the name given to the constructor. Later GetEntity
            // calls that use this entity as a parent or relationship source must use the same
            // string.
            base.AddEntity("SW_BOTTOMHOLE_P_513", _entity1);
        }


        /// <summary>
        /// Builds SW_BOTTOMHOLE_P_HIBERNATION_MODULE_524 on ADDITIONAL_PROPERTIES_523, which must
        /// already be registered. It is simpler than the entity above: five attributes with no
        /// mapping strings and no foreign keys.
        /// </summary>
        private void CreateSwBottomholePHibernationModule524Entity()
        {
            var _entity0 = new Entity(this, "SW_BOTTOMHOLE_P_HIBERNATION_MODULE_524", base.GetEntity("ADDITIONAL_PROPERTIES_523"), false, "", EntityModifier.FINAL, EntityScope.USER);
            _entity0.SetAttributes(new IAttributeDefinition[]{new Attribute( _entity0, "Equip_id", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]{"OriginalChangeableType", 0, MetaData.MetaDataKeys.CHANGEABILITY_TYPE, MetaData.ChangeableType.CHANGEABLE_UPSTREAM}), new Attribute( _entity0, "Status_id", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]{"OriginalChangeableType", 0, MetaData.MetaDataKeys.CHANGEABILITY_TYPE, MetaData.ChangeableType.CHANGEABLE_UPSTREAM}), new Attribute( _entity0, "EquipmentTabularName", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]{"OriginalChangeableType", 0, MetaData.MetaDataKeys.CHANGEABILITY_TYPE, MetaData.ChangeableType.CHANGEABLE_UPSTREAM}), new Attribute( _entity0, "SWHMTabularName", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]{"OriginalChangeableType", 0, MetaData.MetaDataKeys.CHANGEABILITY_TYPE, MetaData.ChangeableType.CHANGEABLE_UPSTREAM}), new Attribute( _entity0, "DateTime", QueryDataTypes.DATE, Optionality.OPTIONAL, "", new object[]{"OriginalChangeableType", 0, MetaData.MetaDataKeys.CHANGEABILITY_TYPE, MetaData.ChangeableType.CHANGEABLE_UPSTREAM})
            }, base.GetEntity("ADDITIONAL_PROPERTIES_523").Attributes);
            // The primary key attribute is named SW_BOTTOMHOLE_P_HIBERNATION_MODULE_700_ID, not
            // after this entity's own name. It is also not declared among the five attributes
            // here. Both empty arrays leave the entity without secondary or foreign keys.
            _entity0.SetKeys(new EntityKey("PK_SW_BOTTOMHOLE_P_HIBERNATI", EntityKeyType.PRIMARY, new IAttributeDefinition[]{_entity0.GetAttribute("SW_BOTTOMHOLE_P_HIBERNATION_MODULE_700_ID")}), new IEntityKey[0], new IEntityKey[0]);
            // No local relationships are added, so the entity has only those passed in from
            // ADDITIONAL_PROPERTIES_523.
            _entity0.SetRelationships(new IRelationship[0], base.GetEntity("ADDITIONAL_PROPERTIES_523").Relationships);
            base.AddEntity("SW_BOTTOMHOLE_P_HIBERNATION_MODULE_524", _entity0);
        }
    }
}
