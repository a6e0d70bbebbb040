/*
 * Defines five entities and adds them to this meta-model, one private method per entity. Each
 * method runs the same steps in the same order: it constructs an Entity owned by this model with a
 * name, a GUID string, a modifier and a scope, then calls SetAttributes, SetKeys and
 * SetRelationships, and finally calls AddEntity under the same name. None of the five gets keys or
 * relationships. Every attribute is optional and carries the same option layout, "MinInclusive" 0
 * followed by a "Changeable" mode.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel {
    using System;
    using System.ComponentModel.Design;
    using System.Diagnostics.CodeAnalysis;
    using JetBrains.Annotations;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Xml;
    
    
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase {
        
        /// <summary>
        /// Builds IETM with two optional integer attributes, Revision and Order, both changeable as
        /// COPY_ON_WRITE; the second array passed to SetAttributes is empty.
        /// </summary>
        private void DefineIetmEntity() {
            // The name given here and the key given to AddEntity below are separate literals, so
            // renaming the entity means changing both.
            EntityDefinitionBase entity = new Entity(this, "IETM", null, false, "{28FDB2D7-3D12-4617-B84F-60670BE25495}", EntityModifier.INSTANTIABLE, EntityScope.ENUMERATION);
            // Each attribute's option array is laid out as name then value: "MinInclusive" with 0,
            // then "Changeable" with a ChangeableType.
            entity.SetAttributes(new IAttributeDefinition[] {
                        new Attribute(entity, "Revision", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "{b5adb82a-cbcb-4253-bed7-222f89d9d998}", new object[] {
                                "MinInclusive",
                                0,
                                "Changeable",
                                ChangeableType.COPY_ON_WRITE}),
                        new Attribute(entity, "Order", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "{7B79EDA8-C32B-426f-9F6F-3AA28123B28F}", new object[] {
                                "MinInclusive",
                                0,
                                "Changeable",
                                ChangeableType.COPY_ON_WRITE})}, new IAttributeDefinition[0]);
            // A null first argument followed by two empty key arrays leaves the entity with no
            // keys at all.
            entity.SetKeys(null, new IEntityKey[0], new IEntityKey[0]);
            // Both relationship arrays are empty, so IETM is not linked to any other entity.
            entity.SetRelationships(new IRelationship[0], new IRelationship[0]);
            // Registers the finished definition, which must already hold its attributes, keys and
            // relationships from the calls above.
            this.AddEntity("IETM", entity);
        }
        
        /// <summary>
        /// Builds Point the same way as IETM with the same Revision and Order integers, plus a Name
        /// of type VARCHAR, unlike the NVARCHAR Name on Producible.
        /// </summary>
        private void DefinePointEntity() {
            EntityDefinitionBase entity = new Entity(this, "Point", null, false, "{2F683335-E9F7-4256-B511-A97FF60AEA4B}", EntityModifier.INSTANTIABLE, EntityScope.ENUMERATION);
            entity.SetAttributes(new IAttributeDefinition[] {
                        new Attribute(entity, "Name", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "{cc6001e0-9912-11de-bcca-0000004e494d}", new object[] {
                                "MinInclusive",
                                0,
                                "Changeable",
                                ChangeableType.COPY_ON_WRITE}),
                        new Attribute(entity, "Revision", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "{b2adfb90-7f2d-4355-80b1-a454a847a68b}", new object[] {
                                "MinInclusive",
                                0,
                                "Changeable",
                                ChangeableType.COPY_ON_WRITE}),
                        new Attribute(entity, "Order", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "{601E1B56-761B-4a85-AF27-59442516D19D}", new object[] {
                                "MinInclusive",
                                0,
                                "Changeable",
                                ChangeableType.COPY_ON_WRITE})}, new IAttributeDefinition[0]);
            // As with IETM, Point gets no keys.
            entity.SetKeys(null, new IEntityKey[0], new IEntityKey[0]);
            entity.SetRelationships(new IRelationship[0], new IRelationship[0]);
            // Registered under "Point", matching the constructor name.
            this.AddEntity("Point", entity);
        }
        
        /// <summary>
        /// TreeNode is the only entity here built with COLLECTION scope, and it has no attributes,
        /// keys or relationships.
        /// </summary>
        private void DefineTreeNodeEntity() {
            EntityDefinitionBase entity = new Entity(this, "TreeNode", null, false, "{9A69937C-4113-465b-A97C-C406284F8569}", EntityModifier.INSTANTIABLE, EntityScope.COLLECTION);
            entity.SetAttributes(new IAttributeDefinition[0], new IAttributeDefinition[0]);
            entity.SetKeys(null, new IEntityKey[0], new IEntityKey[0]);
            entity.SetRelationships(new IRelationship[0], new IRelationship[0]);
            this.AddEntity("TreeNode", entity);
        }
        
        /// <summary>
        /// TreeRevision uses ENUMERATION scope and, like TreeNode, defines no attributes, keys or
        /// relationships.
        /// </summary>
        private void DefineTreeRevisionEntity() {
            EntityDefinitionBase entity = new Entity(this, "TreeRevision", null, false, "{79cbdec8-1e40-4a1d-9b9c-e81eca131321}", EntityModifier.INSTANTIABLE, EntityScope.ENUMERATION);
            entity.SetAttributes(new IAttributeDefinition[0], new IAttributeDefinition[0]);
            entity.SetKeys(null, new IEntityKey[0], new IEntityKey[0]);
            entity.SetRelationships(new IRelationship[0], new IRelationship[0]);
            this.AddEntity("TreeRevision", entity);
        }
        
        /// <summary>
        /// Producible is the only entity here built with EntityModifier.ABSTRACT, and it defines
        /// six optional attributes for names, user names, dates and a revision number.
        /// </summary>
        private void DefineProducibleEntity() {
            EntityDefinitionBase entity = new Entity(this, "Producible", null, false, "{5515707B-5A96-4b2a-9807-E66D6AFD16B7}", EntityModifier.ABSTRACT, EntityScope.ENUMERATION);
            // Name, CreatedByUserName and CreatedDateTime use COPY_ON_WRITE_ONCE, while
            // ModifiedDateTime, ModifiedByUserName and ThisRevisionNumber use COPY_ON_WRITE, so
            // the creation fields and the modification fields differ in their changeable mode.
            entity.SetAttributes(new IAttributeDefinition[] {
                        new Attribute(entity, "ModifiedDateTime", QueryDataTypes.DATE, Optionality.OPTIONAL, "{4C751883-EEB3-43b7-90DD-C10A63FF8C2E}", new object[] {
                                "MinInclusive",
                                0,
                                "Changeable",
                                ChangeableType.COPY_ON_WRITE}),
                        new Attribute(entity, "ModifiedByUserName", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "{b7223869-755e-46bc-82bd-98f47c8d9186}", new object[] {
                                "MinInclusive",
                                0,
                                "Changeable",
                                ChangeableType.COPY_ON_WRITE}),
                        new Attribute(entity, "CreatedByUserName", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "{14373f42-a9d8-42ea-a1bf-c146b691a95c}", new object[] {
                                "MinInclusive",
                                0,
                                "Changeable",
                                ChangeableType.COPY_ON_WRITE_ONCE}),
                        new Attribute(entity, "ThisRevisionNumber", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "{b2adfb90-7f2d-4355-80b1-a454a847a687}", new object[] {
                                "MinInclusive",
                                0,
                                "Changeable",
                                ChangeableType.COPY_ON_WRITE}),
                        new Attribute(entity, "CreatedDateTime", QueryDataTypes.DATE, Optionality.OPTIONAL, "{682BB41A-3E4D-49e0-A854-F0D47AFE5FD6}", new object[] {
                                "MinInclusive",
                                0,
                                "Changeable",
                                ChangeableType.COPY_ON_WRITE_ONCE}),
                        new Attribute(entity, "Name", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "{385ece0c-c4f7-4788-82a3-0ce3cd35f05f}", new object[] {
                                "MinInclusive",
                                0,
                                "Changeable",
                                ChangeableType.COPY_ON_WRITE_ONCE})}, new IAttributeDefinition[0]);
            // Producible also gets no keys, matching the other four entities.
            entity.SetKeys(null, new IEntityKey[0], new IEntityKey[0]);
            entity.SetRelationships(new IRelationship[0], new IRelationship[0]);
            // Registered under "Producible", the same string passed to its constructor.
            this.AddEntity("Producible", entity);
        }
    }
}
