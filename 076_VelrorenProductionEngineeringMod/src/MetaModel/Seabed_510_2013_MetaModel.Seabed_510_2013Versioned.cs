/*
 * Defines the query metadata for one abstract, versioned entity named Seabed_510_2013 and
 * registers it with the model. One private method builds the entity, gives it nine attributes,
 * sets its keys and empty relationship lists, and adds it to the model. The keys are built from
 * attributes fetched back through GetAttribute, so SetAttributes runs before SetKeys.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        
        /// <summary>
        /// Builds the definition in a fixed order: entity, then attributes, then keys, then
        /// relationships, then registration.
        /// </summary>
        private void InitializeSeabed_510_2013()
        {
            // The entity is marked ABSTRACT and VERSIONED; the remaining constructor arguments are
            // passed as null, false and an empty string.
            EntityDefinitionBase entityType = new Entity(
                this, "Seabed_510_2013", null, false, "", EntityModifier.ABSTRACT, EntityScope.VERSIONED);
            // Each attribute carries a flat list of tags and values. Only databaseId adds the
            // Serializable and DataContractMember entries. Only siz is Changeable as Metadata;
            // every other attribute uses ChangeableType.No. The mandatory attributes are
            // databaseId and siz.
            entityType.SetAttributes(new Attribute[] {
                new Attribute(entityType, "databaseId", QueryDataTypes.INTEGER, Optionality.MANDATORY, "", new object[] {"Revision", (0), "Serializable", "DataContractMember", "Changeable", (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.No)}),
                new Attribute(entityType, "name", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] {"Revision", (0), "Changeable", (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.No)}),
                new Attribute(entityType, "time", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] {"Revision", (0), "Changeable", (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.No)}),
                new Attribute(entityType, "gridChecksum", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] {"Revision", (0), "Changeable", (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.No)}),
                new Attribute(entityType, "siz", QueryDataTypes.INTEGER, Optionality.MANDATORY, "", new object[] {"Revision", (0), "Changeable", (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.Metadata)}),
                new Attribute(entityType, "updateDate", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] {"Revision", (0), "Changeable", (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.No)}),
                new Attribute(entityType, "date", QueryDataTypes.DATE, Optionality.OPTIONAL, "", new object[] {"Revision", (0), "Changeable", (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.No)}),
                new Attribute(entityType, "seabedId", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[] {"Revision", (0), "Changeable", (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.No)}),
                new Attribute(entityType, "sourceDatabaseId", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "", new object[] {"Revision", (0), "Changeable", (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.No)})}, new Attribute[] {});
            // The primary key is siz, not databaseId. The second argument is an empty key list.
            // sourceDatabaseId is the single foreign key, and each key is named after its one
            // attribute.
            entityType.SetKeys(new EntityKey(
                    "siz", EntityKeyType.PRIMARY, new IAttributeDefinition[] {
                            entityType.GetAttribute("siz")
                        }), new EntityKey[] {}, new EntityKey[] {new EntityKey("sourceDatabaseId", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                            entityType.GetAttribute("sourceDatabaseId")
                        })});
            // Both relationship arrays are empty, so no links to other entities are declared here.
            entityType.SetRelationships(new Relationship[] {}, new Relationship[] {});
            // The registration name is the same string given to the Entity constructor.
            this.AddEntity("Seabed_510_2013", entityType);
            
        }
    }
}
