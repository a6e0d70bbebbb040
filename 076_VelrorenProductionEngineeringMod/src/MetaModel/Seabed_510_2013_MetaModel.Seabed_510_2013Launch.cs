/*
 * Builds and registers the metadata definition of the Seabed_510_2013 entity on the partial
 * Seabed_510_2013_MetaModel. A single private method creates the entity, attaches its twenty typed
 * attributes, declares a composite primary key from two of them, records that it has no
 * relationships, and then adds the finished definition to the model through ModelBase. The steps
 * run in a fixed order because the key looks up its columns by name from attributes that must
 * already be set on the entity.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel {
    
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase {
        /// <summary>
        /// Being private, this can only be reached from inside Seabed_510_2013_MetaModel. Each call
        /// creates a new Entity and passes it to AddEntity under the same name.
        /// </summary>
        private void DefineSeabed_510_2013Entity() {
            // The local is typed as EntityDefinitionBase so that the Set methods below are
            // available. It is cast to IEntityDefinition only when it is handed to the model.
            EntityDefinitionBase entityDefinition = new Entity(this, "Seabed_510_2013", null, false, "Seabed_510_2013", EntityModifier.INSTANTIABLE, EntityScope.UNSPECIFIED);
            // Each Attribute takes its owning entity, a name, a query data type, an optionality
            // and a label, which is not always the same as the name. It also takes an array of
            // alternating property keys and values, here FORMAT 0 and CHANGEABLETYPE BOTH on every
            // entry. LaunchNumberID and SeabedName are the only MANDATORY attributes, and they are
            // exactly the two key columns below. The second, empty array passes no further
            // attributes.
            entityDefinition.SetAttributes(new IAttributeDefinition[] {
                new Attribute(entityDefinition, "LaunchNumberID", QueryDataTypes.VARCHAR, Optionality.MANDATORY, "LaunchNumber", new object[] { "MetaProp:FORMAT", 0, "MetaProp:CHANGEABLETYPE", ChangeableType.BOTH }),
                new Attribute(entityDefinition, "EstSeabedANIntNo", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "EstSeabedANInitNo", new object[] { "MetaProp:FORMAT", 0, "MetaProp:CHANGEABLETYPE", ChangeableType.BOTH }),
                new Attribute(entityDefinition, "MetaProp:CHANGEABLETYPE", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "SeabedApp", new object[] { "MetaProp:FORMAT", 0, "MetaProp:CHANGEABLETYPE", ChangeableType.BOTH }),
                new Attribute(entityDefinition, "Lat", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "纬度", new object[] { "MetaProp:FORMAT", 0, "MetaProp:CHANGEABLETYPE", ChangeableType.BOTH }),
                new Attribute(entityDefinition, "Lon", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "经度", new object[] { "MetaProp:FORMAT", 0, "MetaProp:CHANGEABLETYPE", ChangeableType.BOTH }),
                new Attribute(entityDefinition, "EstSeabedANAppDateTime", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "EstSeabedANAppDateTime", new object[] { "MetaProp:FORMAT", 0, "MetaProp:CHANGEABLETYPE", ChangeableType.BOTH }),
                new Attribute(entityDefinition, "EstSeabedANAppMethod", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "EstSeabedANAppMethod", new object[] { "MetaProp:FORMAT", 0, "MetaProp:CHANGEABLETYPE", ChangeableType.BOTH }),
                new Attribute(entityDefinition, "SeabedName", QueryDataTypes.VARCHAR, Optionality.MANDATORY, "SeabedName", new object[] { "MetaProp:FORMAT", 0, "MetaProp:CHANGEABLETYPE", ChangeableType.BOTH }),
                new Attribute(entityDefinition, "AssetID", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "AssetID", new object[] { "MetaProp:FORMAT", 0, "MetaProp:CHANGEABLETYPE", ChangeableType.BOTH }),
                new Attribute(entityDefinition, "GasBioSequenceCode", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "GasBioSequenceCode", new object[] { "MetaProp:FORMAT", 0, "MetaProp:CHANGEABLETYPE", ChangeableType.BOTH }),
                new Attribute(entityDefinition, "Description", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "描述", new object[] { "MetaProp:FORMAT", 0, "MetaProp:CHANGEABLETYPE", ChangeableType.BOTH }),
                new Attribute(entityDefinition, "SeabedAppType", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "SeabedAppType", new object[] { "MetaProp:FORMAT", 0, "MetaProp:CHANGEABLETYPE", ChangeableType.BOTH }),
                new Attribute(entityDefinition, "EstSeabedANAppDateTimeEnd", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "EstSeabedANAppDateTimeEnd", new object[] { "MetaProp:FORMAT", 0, "MetaProp:CHANGEABLETYPE", ChangeableType.BOTH }),
                new Attribute(entityDefinition, "EstSeabedANAppTime", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "EstSeabedANAppTime", new object[] { "MetaProp:FORMAT", 0, "MetaProp:CHANGEABLETYPE", ChangeableType.BOTH }),
                new Attribute(entityDefinition, "SeabedSourceBasin", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "SourceBasin", new object[] { "MetaProp:FORMAT", 0, "MetaProp:CHANGEABLETYPE", ChangeableType.BOTH }),
                new Attribute(entityDefinition, "EstSeabedANIntNo2", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "EstSeabedANIntNo2", new object[] { "MetaProp:FORMAT", 0, "MetaProp:CHANGEABLETYPE", ChangeableType.BOTH }),
                new Attribute(entityDefinition, "EstSeabedANAppHazRecSystem", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "EstSeabedANAppHazRecSystem", new object[] { "MetaProp:FORMAT", 0, "MetaProp:CHANGEABLETYPE", ChangeableType.BOTH }),
                new Attribute(entityDefinition, "LocalEASTNameForSeabed", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "LocalEASTNameForSeabed", new object[] { "MetaProp:FORMAT", 0, "MetaProp:CHANGEABLETYPE", ChangeableType.BOTH }),
                new Attribute(entityDefinition, "EstSeabedANAppHouSolInterval", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "EstSeabedANAppHouSolInterval", new object[] { "MetaProp:FORMAT", 0, "MetaProp:CHANGEABLETYPE", ChangeableType.BOTH }),
                new Attribute(entityDefinition, "SeabedAppCategory", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "SeabedAppCategory", new object[] { "MetaProp:FORMAT", 0, "MetaProp:CHANGEABLETYPE", ChangeableType.BOTH })
            }, new IAttributeDefinition[0]);

            // The primary key is named "SeabedName" but covers two columns, SeabedName then
            // LaunchNumberID, so a row is identified by the pair. For example, the same seabed
            // name under two different launch numbers gives two distinct keys. GetAttribute
            // resolves the columns by name, so any rename in the attribute list above must also
            // change these strings. The two empty arrays declare no other keys.
            entityDefinition.SetKeys(new EntityKey("SeabedName", EntityKeyType.PRIMARY, new IAttributeDefinition[] {
                entityDefinition.GetAttribute("SeabedName"), 
                entityDefinition.GetAttribute("LaunchNumberID")
            }), new IEntityKey[0], new IEntityKey[0]);
            // Both relationship arrays are empty, so no other entity is linked to this one.
            entityDefinition.SetRelationships(new IRelationship[0], new IRelationship[0]);
            // The name passed here is the same string given to the Entity constructor.
            base.AddEntity("Seabed_510_2013", (IEntityDefinition)entityDefinition);
        }
    }
}
