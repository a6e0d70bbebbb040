/*
 * Builds the metadata definition of the "Seabed" entity, which derives from the "OBJECT" entity,
 * and registers it with this model. AddSeabed creates the entity, gives it its attribute list,
 * declares its keys from those attributes and passes on the relationships of OBJECT before adding
 * the finished definition. The order of steps matters: keys are built by looking attributes up by
 * name, so the attributes have to be set first. OBJECT is looked up by name three times, so that
 * entity has to be available in the model whenever this method runs.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
using DateTimeType = System.Double;
using IntegerType = System.Int32;
using StringType = System.String;
using RealType = System.Double;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Runs in four steps on one local definition: attributes, then keys, then relationships,
        /// then registration. Each later step reads what an earlier one set, so they can't be
        /// reordered. Nothing is returned; the only lasting effect is the AddEntity call at the
        /// end, so if an earlier step throws, nothing about Seabed is registered.
        /// </summary>
        private void AddSeabed()
        {
            // Creates the definition as FINAL and GLOBAL, with this model as owner and the OBJECT
            // entity as its base. The false and empty-string arguments are passed as given. The
            // name "Seabed" set here is the name the definition is later registered under.
            EntityDefinitionBase serializableData =
                new Entity(this, "Seabed", GetEntity("OBJECT"), false, "", EntityModifier.FINAL, EntityScope.GLOBAL);

            // Declares 25 attributes, every one OPTIONAL and READONLY with a length argument of 0.
            // INTEGER attributes also take the "precision" and "scale" arguments; DOUBLE and
            // NVARCHAR ones do not, so the argument list changes with the data type. Most names
            // come from nameof, which yields only the last identifier: both
            // StandardDomain.Seabed.Id and Seabed.Zmsl give plain "Id" and "Zmsl", and renaming a
            // Seabed property renames its attribute too. The five "UnknownValue1" to
            // "UnknownValue5" names are string literals with no such link, so they must be edited
            // by hand. OBJECT's attributes go in as the second argument. The description strings
            // are kept exactly as given.
            serializableData.SetAttributes(
                new IAttributeDefinition[]
                {
                    new Attribute(
                        serializableData,
                        nameof(StandardDomain.Seabed.Id),
                        QueryDataTypes.INTEGER,
                        Optionality.OPTIONAL,
                        "Item that identifies the Shutin. Generated internally by OOModeler",
                        "length", 0,
                        "precision", "scale",
                        "change_type", ChangeableType.READONLY),
                    new Attribute(
                        serializableData,
                        nameof(StandardDomain.Seabed.Zfm),
                        QueryDataTypes.DOUBLE,
                        Optionality.OPTIONAL,
                        "Seabed to the mudline elevation (TVD)",
                        "length", 0,
                        "change_type", ChangeableType.READONLY),
                    new Attribute(serializableData,
                        nameof(Seabed.Zmsl),
                        QueryDataTypes.DOUBLE,
                        Optionality.OPTIONAL,
                        "Depth",
                        "length", 0,
                        "change_type", ChangeableType.READONLY),
                    new Attribute(
                        serializableData,
                        nameof(Seabed.WatDen),
                        QueryDataTypes.INTEGER,
                        Optionality.OPTIONAL,
                        "Water density [no default value in defn. file]",
                        "length", 0,
                        "precision", "scale",
                        "change_type", ChangeableType.READONLY),
                   new Attribute(
                        serializableData,
                        nameof(Seabed.Desc),
                        QueryDataTypes.NVARCHAR,
                        Optionality.OPTIONAL,
                        "Description",
                        "length", 0,
                        "change_type", ChangeableType.READONLY),
                    new Attribute(
                        serializableData,
                        nameof(Seabed.Tgrad),
                        QueryDataTypes.DOUBLE,
                        Optionality.OPTIONAL,
                        "Temperature gradient",
                        "length", 0,
                        "change_type", ChangeableType.READONLY),
                    new Attribute(
                        serializableData,
                        nameof(Seabed.TTb),
                        QueryDataTypes.DOUBLE,
                        Optionality.OPTIONAL,
                        "Temperature of the Seabed",
                        "length", 0,
                        "change_type", ChangeableType.READONLY),
                    new Attribute(
                        serializableData,
                        nameof(Seabed.NameTag),
                        QueryDataTypes.NVARCHAR,
                        Optionality.OPTIONAL,
                        "",
                        "length", 0,
                        "change_type", ChangeableType.READONLY),
                    new Attribute(
                        serializableData,
                        nameof(Seabed.ExprType),
                        QueryDataTypes.DOUBLE,
                        Optionality.OPTIONAL,
                        "unknown - possibly operation to be performed",
                        "length", 0,
                        "change_type", ChangeableType.READONLY),
                    new Attribute(
                        serializableData,
                        nameof(Seabed.IsCmd),
                        QueryDataTypes.DOUBLE,
                        Optionality.OPTIONAL,
                        "unknown - possibly data this object is created from",
                        "length", 0,
                        "change_type", ChangeableType.READONLY),
                    new Attribute(
                        serializableData,
                        nameof(Seabed.ParentId),
                        QueryDataTypes.DOUBLE,
                        Optionality.OPTIONAL,
                        "id of the parent object",
                        "length", 0,
                        "change_type", ChangeableType.READONLY),
                    new Attribute(
                        serializableData,
                        nameof(Seabed.Xcoo),
                        QueryDataTypes.DOUBLE,
                        Optionality.OPTIONAL,
                        "Not realy sure what this is or how it is an X value",
                        "length", 0,
                        "change_type", ChangeableType.READONLY),
                    new Attribute(
                        serializableData,
                        nameof(Seabed.Ycoo),
                        QueryDataTypes.DOUBLE,
                        Optionality.OPTIONAL,
                        "Not realy sure what this is or how it is an Yvalue",
                        "length", 0,
                        "change_type", ChangeableType.READONLY),
                    new Attribute(
                        serializableData,
                        "UnknownValue1",
                        QueryDataTypes.DOUBLE,
                        Optionality.OPTIONAL,
                        "unknown",
                        "length", 0,
                        "change_type", ChangeableType.READONLY),
                    new Attribute(
                        serializableData,
                        "UnknownValue2",
                        QueryDataTypes.DOUBLE,
                        Optionality.OPTIONAL,
                        "unknown",
                        "length", 0,
                        "change_type", ChangeableType.READONLY),
                    new Attribute(
                        serializableData,
                        "UnknownValue3",
                        QueryDataTypes.DOUBLE,
                        Optionality.OPTIONAL,
                        "unknown",
                        "length", 0,
                        "change_type", ChangeableType.READONLY),
                    new Attribute(
                        serializableData,
                        nameof(Seabed.TagNum),
                        QueryDataTypes.INTEGER,
                        Optionality.OPTIONAL,
                        "Tag Number / Identifier",
                        "length", 0,
                        "precision", "scale",
                        "change_type", ChangeableType.READONLY),
                    new Attribute(
                        serializableData,
                        nameof(Seabed.DatumTag),
                        QueryDataTypes.NVARCHAR,
                        Optionality.OPTIONAL,
                        "unknown - reference to the datum point the elevation are based on",
                        "length", 0,
                        "change_type", ChangeableType.READONLY),
                    new Attribute(
                        serializableData,
                        "UnknownValue4",
                        QueryDataTypes.DOUBLE,
                        Optionality.OPTIONAL,
                        "UnknownValue4",
                        "length", 0,
                        "change_type", ChangeableType.READONLY),
                    new Attribute(
                        serializableData,
                        "UnknownValue5",
                        QueryDataTypes.DOUBLE,
                        Optionality.OPTIONAL,
                        "unknown",
                        "length", 0,
                        "change_type", ChangeableType.READONLY),
                    new Attribute(
                        serializableData,
                        nameof(Seabed.IntId),
                        QueryDataTypes.INTEGER,
                        Optionality.OPTIONAL,
                        "Item Id - does this have any meaning",
                        "length", 0,
                        "precision", "scale",
                        "change_type", ChangeableType.READONLY),
                    new Attribute(
                        serializableData,
                        nameof(Seabed.NEQUIP),
                        QueryDataTypes.INTEGER,
                        Optionality.OPTIONAL,
                        "Not Sure",
                        "length", 0,
                        "precision", "scale",
                        "change_type", ChangeableType.READONLY),
                    new Attribute(
                        serializableData,
                        nameof(Seabed.EquipMode),
                        QueryDataTypes.INTEGER,
                        Optionality.OPTIONAL,
                        "Not sure",
                        "length", 0,
                        "precision", "scale",
                        "change_type", ChangeableType.READONLY),
                    new Attribute(
                        serializableData,
                        nameof(Seabed.EquipmentTag),
                        QueryDataTypes.INTEGER,
                        Optionality.OPTIONAL,
                        "Not sure",
                        "length", 0,
                        "precision", "scale",
                        "change_type", ChangeableType.READONLY),
                    new Attribute(
                        serializableData,
                        nameof(Seabed.Bhp),
                        QueryDataTypes.DOUBLE,
                        Optionality.OPTIONAL,
                        "Bottom Hole Pressure",
                        "length", 0,
                        "change_type", ChangeableType.READONLY),
                },
                GetEntity("OBJECT").Attributes);

            // Builds the keys from attributes found by name through GetAttribute, so each name
            // here must match a name declared above exactly. For example, the third foreign key
            // needs "UnknownValue5" to be spelled the same way in both places. The primary key
            // "Id" covers the single Id attribute. The middle argument is an empty key array. The
            // last argument holds three single-attribute FOREIGN keys on ParentId, DatumTag and
            // UnknownValue5. Each key takes the data type its attribute was given above: Id is
            // INTEGER, ParentId and UnknownValue5 are DOUBLE and DatumTag is NVARCHAR. Changing an
            // attribute's type therefore also changes the type of any key built on it.
            serializableData.SetKeys(
                new EntityKey(
                "Id",
                EntityKeyType.PRIMARY, // primary
                new IAttributeDefinition[]
                {
                    serializableData.GetAttribute(nameof(StandardDomain.Seabed.Id))
                }),
                new IEntityKey[0],
                new IEntityKey[]
                {
                    new EntityKey(
                        "parent_key",
                        EntityKeyType.FOREIGN, //index
                        new IAttributeDefinition[]{serializableData.GetAttribute(nameof(StandardDomain.Seabed.ParentId))}),
                    new EntityKey(
                        "dataset_key",
                        EntityKeyType.FOREIGN, //index
                        new IAttributeDefinition[]{serializableData.GetAttribute(nameof(StandardDomain.Seabed.DatumTag))}),
                    new EntityKey(
                        "unknown_key",
                        EntityKeyType.FOREIGN, //index
                        new IAttributeDefinition[]{serializableData.GetAttribute("UnknownValue5")})
                });

            // Seabed declares no relationships of its own, so the first array is empty. The
            // relationships of the OBJECT entity are passed as the second argument.
            serializableData.SetRelationships(new IRelationship[0], GetEntity("OBJECT").Relationships);

            // Registers the definition under its own Name rather than a repeated literal, so the
            // lookup key always matches the name given to the constructor. This runs last, once
            // attributes, keys and relationships are all set, so the model never holds a
            // half-built Seabed definition.
            AddEntity(serializableData.Name, serializableData);
        }
    }
}
