/*
 * Defines the metadata for an abstract entity named "SeabedCableCurrentTable_v1" and registers it
 * in this model. The entity derives from the "Base" entity. It gets twelve attributes of its own,
 * passed alongside Base's attributes, a primary key over "Key", and no relationships beyond
 * Base's. Base is looked up through GetEntity three times, so it has to be registered before this
 * method runs.
 */
using System;
using System.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Builds the entity in a fixed order: attributes first, then keys, then relationships, and
        /// registration last.
        /// </summary>
        private void rm63pg33_s1l1d7a3kkj59y()
        {
            // The constructor takes this model, the entity name and the Base entity as parent, and
            // marks the entity ABSTRACT with LOCAL scope.
            EntityDefinitionBase entity = new Entity(this,
                "SeabedCableCurrentTable_v1", GetEntity("Base"), false, "", EntityModifier.ABSTRACT, EntityScope.LOCAL);

            // Each attribute takes a property array of alternating name/value pairs, and every one
            // sets MaximumLength to 0 and Changeable to (ChangeableType) 2. CableCurrent_i,
            // CableCurrent_o, Category and _ModifiedVersionGuid also set InputOutput to "INPUT".
            // _VersionGuid is the only MANDATORY attribute and sets "NONUNIQUE" instead. Base's
            // attributes are passed as the second argument.
            entity.SetAttributes
                (new IAttributeDefinition[]
                    {
                        new Attribute(entity, "GUID", QueryDataTypes.INTEGER, Optionality.OPTIONAL,
                            "FieldID for Field",
                            new object[] {"MaximumLength", 0, "Changeable", (ChangeableType) 2}),
                        new Attribute(entity, "ModificationDateTime", QueryDataTypes.DATE,
                            Optionality.OPTIONAL, "",
                            new object[] {"MaximumLength", 0, "Changeable", (ChangeableType) 2}),
                        new Attribute(entity, "CableCurrent_i", QueryDataTypes.INTEGER,
                            Optionality.OPTIONAL, "IEC_LOAD_CURRENT_i",
                            new object[]
                            {
                                "MaximumLength", 0, "InputOutput", "INPUT",
                                "Changeable", (ChangeableType) 2
                            }),
                        new Attribute(entity, "CableCurrent_o", QueryDataTypes.INTEGER,
                            Optionality.OPTIONAL, "IEC_LOAD_CURRENT_o",
                            new object[]
                            {
                                "MaximumLength", 0, "InputOutput", "INPUT",
                                "Changeable", (ChangeableType) 2
                            }),
                        new Attribute(entity, "CableCurrent_p", QueryDataTypes.INTEGER,
                            Optionality.OPTIONAL, "IEC_LOAD_CURRENT_p",
                            new object[] {"MaximumLength", 0, "Changeable", (ChangeableType) 2}),
                        new Attribute(entity, "CableDescription", QueryDataTypes.NVARCHAR,
                            Optionality.OPTIONAL, "",
                            new object[] {"MaximumLength", 0, "Changeable", (ChangeableType) 2}),
                        new Attribute(entity, "Category", QueryDataTypes.INTEGER,
                            Optionality.OPTIONAL, "Anonymous Field",
                            new object[]
                            {
                                "MaximumLength", 0, "InputOutput", "INPUT",
                                "Changeable", (ChangeableType) 2
                            }),
                        new Attribute(entity, "_ModifiedVersionGuid", QueryDataTypes.INTEGER,
                            Optionality.OPTIONAL, "FieldID for Scenario",
                            new object[]
                            {
                                "MaximumLength", 0, "InputOutput", "INPUT",
                                "Changeable", (ChangeableType) 2
                            }),
                        new Attribute(entity, "Temperature", QueryDataTypes.DOUBLE,
                            Optionality.OPTIONAL, "",
                            new object[] {"MaximumLength", 0, "Changeable", (ChangeableType) 2}),
                        new Attribute(entity, "_ModifiedBy", QueryDataTypes.NVARCHAR,
                            Optionality.OPTIONAL, "",
                            new object[] {"MaximumLength", 0, "Changeable", (ChangeableType) 2}),
                        new Attribute(entity, "_ModifiedPreference", QueryDataTypes.NVARCHAR,
                            Optionality.OPTIONAL, "",
                            new object[] {"MaximumLength", 0, "Changeable", (ChangeableType) 2}),
                        new Attribute(entity, "_VersionGuid", QueryDataTypes.INTEGER,
                            Optionality.MANDATORY, "FieldID for Scenario",
                            new object[]
                            {
                                "MaximumLength", 0, "InputOutput", "NONUNIQUE",
                                "Changeable", (ChangeableType) 2
                            })
                    }, GetEntity("Base").Attributes);

            // The primary key "Key" covers one attribute, "Key", which is looked up on the entity
            // itself, so this call must follow SetAttributes. The two empty arrays add no other
            // keys.
            entity.SetKeys(new EntityKey("Key", EntityKeyType.PRIMARY,
                new IAttributeDefinition[] {entity.GetAttribute("Key")}),
                new IEntityKey[0], new IEntityKey[0]);

            // No relationships are declared here, so the entity carries only Base's relationships,
            // passed as the second argument.
            entity.SetRelationships(new IRelationship[0], GetEntity("Base").Relationships);

            // The registration name repeats the string given to the constructor, so both must
            // change together if the entity is renamed.
            AddEntity("SeabedCableCurrentTable_v1", entity);
        }
    }
}
