/*
 * Builds the metadata for four entities and registers each with the model under its upper-case
 * name. ODATAINFO is abstract and extends COMMON. ODATAMODIFY is abstract and extends ODATAINFO.
 * ODATACASE extends ODATAMODIFY, and ODATADECIMAL, which is final, extends REVISION. Every method
 * follows the same order: create the entity against its parent, set its attributes, then its keys,
 * then its relationships, then add it. Each method looks up its parent with GetEntity, so the
 * parent must already be registered when the method runs.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
    
    
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase {
        
        /// <summary>
        /// 
        ///                     Units: None
        ///                     Description: Stores cases in ODM, both idealization and base case.
        ///                
        /// </summary>
        private void DefineODataCase() {
            // The parent is looked up by name here, so ODATAMODIFY must already be added to the
            // model before this method is called.
            EntityDefinitionBase entity = new Entity(this, "ODATACASE", this.GetEntity("ODATAMODIFY"), false, "", EntityModifier.INSTANTIABLE, EntityScope.MODEL);
            // Only MODIFYID is declared here; the parent's attribute list is passed in as the
            // second argument alongside it.
            entity.SetAttributes(new IAttributeDefinition[] {
                        new Attribute(entity, "MODIFYID", QueryDataTypes.VARCHAR, Optionality.MANDATORY, "1<F7F74125-225E-44DE-8D8E-71BA51D9AA95>X<Number of Decimals>Y<Decimal>O<public final System.String getFO1NAME()>O<public final void setFO1NAME(System.String newVal)>", new object[] {
                                "Key",
                                0,
                                "point281",
                                "Decimal",
                                "isSecurityProtected",
                                ChangeableType.PublicChangeable}),
            }, this.GetEntity("ODATAMODIFY").Attributes);
            // The keys are built by calling GetAttribute on names that are not in the new
            // attribute array, so they depend on SetAttributes having run first. The composite
            // primary key combines FO1NAME, ID and CASENAME. The middle key list is empty, and
            // there are two foreign keys with two columns each.
            entity.SetKeys(new EntityKey("FO1NAME", EntityKeyType.PRIMARY, new IAttributeDefinition[] {
                            entity.GetAttribute("FO1NAME"),
                            entity.GetAttribute("ID"),
                            entity.GetAttribute("CASENAME")}), new IEntityKey[0], new IEntityKey[] {
                        new EntityKey("ODATAMOD_ODATACASE_FK", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                                entity.GetAttribute("FO1NAME"),
                                entity.GetAttribute("MODIFYID")}),
                        new EntityKey("ODATACASE_SBSTAT_FK", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                                entity.GetAttribute("STATTYPE"),
                                entity.GetAttribute("SBSTAT")})});
            // No relationships of its own are added; only the parent's relationship list is passed
            // on.
            entity.SetRelationships(new IRelationship[0], this.GetEntity("ODATAMODIFY").Relationships);
            // Adding the entity under this name makes it available to later GetEntity lookups by
            // that name.
            base.AddEntity("ODATACASE", entity);
        }
        
        /// <summary>
        /// Serves only as a base: its modifier is ABSTRACT, and ODATAMODIFY looks it up as its
        /// parent.
        /// </summary>
        private void DefineODataInfo() {
            // COMMON must already be registered, because its attributes and relationships are read
            // three times in this method.
            EntityDefinitionBase entity = new Entity(this, "ODATAINFO", this.GetEntity("COMMON"), false, "", EntityModifier.ABSTRACT, EntityScope.MODEL);
            // Declares no attributes of its own and passes on COMMON's attributes unchanged.
            entity.SetAttributes(new IAttributeDefinition[0], this.GetEntity("COMMON").Attributes);
            // The primary key is the single ID column, which is reached through GetAttribute
            // rather than declared here.
            entity.SetKeys(new EntityKey("ID", EntityKeyType.PRIMARY, new IAttributeDefinition[] {
                            entity.GetAttribute("ID")}), new IEntityKey[0], new IEntityKey[0]);
            // Passes only COMMON's relationships, since ODATAINFO defines none of its own.
            entity.SetRelationships(new IRelationship[0], this.GetEntity("COMMON").Relationships);
            // ODATAMODIFY is built from this entry, so it must be registered before
            // DefineODataModify runs.
            base.AddEntity("ODATAINFO", entity);
        }
        
        /// <summary>
        /// 
        ///                     Units: None
        ///                     Description: Stores information from the naming convensions used in ODM.
        ///                
        /// </summary>
        private void DefineODataModify() {
            // Abstract like its parent, so it is meant to be extended, as ODATACASE does, rather
            // than used directly.
            EntityDefinitionBase entity = new Entity(this, "ODATAMODIFY", this.GetEntity("ODATAINFO"), false, "", EntityModifier.ABSTRACT, EntityScope.MODEL);
            // Adds three optional columns: two NVARCHAR columns and the integer MODID, which feeds
            // the foreign key below.
            entity.SetAttributes(new IAttributeDefinition[] {
                        new Attribute(entity, "FIELDNAME", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "FIELDNAME", new object[] {
                                "Key",
                                0,
                                "isSecurityProtected",
                                ChangeableType.PublicModifiable}),
                        new Attribute(entity, "UNIT", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "UNIT", new object[] {
                                "Key",
                                0,
                                "isSecurityProtected",
                                ChangeableType.PublicModifiable}),
                        new Attribute(entity, "MODID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] {
                                "Key",
                                0,
                                "isSecurityProtected",
                                ChangeableType.PublicModifiable})}, this.GetEntity("ODATAINFO").Attributes);
            // The primary key stays on ID, and the only foreign key is built on MODID.
            entity.SetKeys(new EntityKey("ID", EntityKeyType.PRIMARY, new IAttributeDefinition[] {
                            entity.GetAttribute("ID")}), new IEntityKey[0], new IEntityKey[] {
                        new EntityKey("FK_ODataModify_RevisionEntry", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                                entity.GetAttribute("MODID")})});
            // ForeignKeys[0] picks the first foreign key passed to SetKeys, so adding a key ahead
            // of it in that array would change which key this composition uses. The cardinalities
            // are zero-or-more on this side and zero-or-one on the other.
            entity.SetRelationships(new IRelationship[] {
                        new Relationship(this, "FK_ODataModify_RevisionEntry", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "GetRevisionEntry", "ID", true, false)}, this.GetEntity("ODATAINFO").Relationships);
            // Adding the entity here lets DefineODataCase resolve ODATAMODIFY as its parent.
            base.AddEntity("ODATAMODIFY", entity);
        }
        
        /// <summary>
        /// 
        ///                     Units: Unspecified
        ///                     Description: Stores information about number of decimals for each attribute name.
        ///                
        /// </summary>
        private void DefineODataDecimal() {
            // The FINAL modifier sets this entity apart from the abstract ones above, and its
            // parent is REVISION rather than the ODATAINFO chain.
            EntityDefinitionBase entity = new Entity(this, "ODATADECIMAL", this.GetEntity("REVISION"), false, "", EntityModifier.FINAL, EntityScope.MODEL);
            // Declares four optional DOUBLE columns and the integer REVID. REVID is the column
            // behind the third foreign key.
            entity.SetAttributes(new IAttributeDefinition[] {
                        new Attribute(entity, "DEC5", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "DEC5", new object[] {
                                "Key",
                                0,
                                "isSecurityProtected",
                                ChangeableType.PublicModifiable}),
                        new Attribute(entity, "DEC4", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "DEC4", new object[] {
                                "Key",
                                0,
                                "isSecurityProtected",
                                ChangeableType.PublicModifiable}),
                        new Attribute(entity, "DEC3", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "DEC3", new object[] {
                                "Key",
                                0,
                                "isSecurityProtected",
                                ChangeableType.PublicModifiable}),
                        new Attribute(entity, "DEC2", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "DEC2", new object[] {
                                "Key",
                                0,
                                "isSecurityProtected",
                                ChangeableType.PublicModifiable}),
                        new Attribute(entity, "REVID", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[] {
                                "Key",
                                0,
                                "isSecurityProtected",
                                ChangeableType.PublicModifiable})}, this.GetEntity("REVISION").Attributes);
            // There are four foreign keys, each on one column. UNOV, UNFO and BSUN are referenced
            // through GetAttribute but are not declared in this method.
            entity.SetKeys(new EntityKey("ID", EntityKeyType.PRIMARY, new IAttributeDefinition[] {
                            entity.GetAttribute("ID")}), new IEntityKey[0], new IEntityKey[] {
                        new EntityKey("REVEN_DEC_FK", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                                entity.GetAttribute("UNOV")}),
                        new EntityKey("UNIT_DEC_FK", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                                entity.GetAttribute("UNFO")}),
                        new EntityKey("FK_ODataDecimal_RevisionEntry", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                                entity.GetAttribute("REVID")}),
                        new EntityKey("ODATADECI_BASEUNIT_FK", EntityKeyType.FOREIGN, new IAttributeDefinition[] {
                                entity.GetAttribute("BSUN")})});
            // ForeignKeys[2] is the third key in the array above, FK_ODataDecimal_RevisionEntry,
            // which is built on REVID. Reordering that array would point this aggregation at a
            // different key.
            entity.SetRelationships(new IRelationship[] {
                        new Relationship(this, "FK_ODataDecimal_RevisionEntry", false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[2], Cardinality.ZERO_OR_ONE, "GetBaseUnit", "ID", false, false)}, this.GetEntity("REVISION").Relationships);
            // This registers the finished definition, and no other method in this class looks it
            // up afterwards.
            base.AddEntity("ODATADECIMAL", entity);
        }
    }
}
