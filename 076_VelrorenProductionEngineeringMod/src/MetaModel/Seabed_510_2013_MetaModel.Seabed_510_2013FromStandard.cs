#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel {

    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using System;
    
    
    /// <summary>
    /// Auto-generated class, do not modify this class
    /// </summary>
    public sealed partial class Seabed_510_2013_MetaModel : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ModelBase {
        
        /// <summary>
        /// Builds the Seabed_510-2013 entity in a fixed order. First it creates the definition,
        /// then sets attributes, then keys, then relationships, and last it registers the entity.
        /// SetKeys calls entity.GetAttribute, so it can only find attributes once SetAttributes has
        /// run. SetRelationships reads entity.ForeignKeys, so it needs SetKeys to have run first.
        /// The method touches only the model it belongs to, through GetEntity and AddEntity.
        /// Running it twice would call AddEntity twice with the same name. What happens then
        /// depends on AddEntity.
        /// </summary>
        private void zbik8ib1hytl15dy16md31x0anyd9g8h1zv() {
            // The entity name uses a hyphen ("Seabed_510-2013") while the class name uses
            // underscores. The hyphenated string is the one used for registration and in every key
            // name, so lookups must use that form. The third argument is the "Standard" entity,
            // passed as the parent. If Standard has not been added to the model before this runs,
            // the parent handed in is whatever GetEntity returns for a missing name. The entity is
            // marked FINAL and LOCAL.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase entity = new Seabed_510_2013_MetaModel.Entity(this, "Seabed_510-2013", this.GetEntity("Standard"), false, "", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.FINAL, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.LOCAL);
            // Declares 24 attributes. Each one is OPTIONAL and carries the same options:
            // MaxOccurrence 0 and Changeable TRANSIENT. The options array holds alternating name
            // and value entries, so a key and its value must stay next to each other. Four INTEGER
            // attributes also carry EnumValues "Flexible,Fixed": CurvatureDepthBend,
            // SeabedPressureEfectiveStrength, SeabedPressureEfectiveTensile and
            // wkrt_110_marginCollapseKind. The other two INTEGER attributes, PZCB and
            // wkrt_110_marginTensileCollapse, have no enum list. The final argument supplies
            // Standard's attributes alongside these. Names such as "Name" or "Id" that keys look
            // up may therefore come from either set.
            entity.SetAttributes(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[] {
                        new Seabed_510_2013_MetaModel.Attribute(entity, "BCNA", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Before Column Adjusted Area", new object[] {
                                "MaxOccurrence",
                                0,
                                "Changeable",
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.TRANSIENT}),
                        new Seabed_510_2013_MetaModel.Attribute(entity, "BCNE", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Before Column Effective Area", new object[] {
                                "MaxOccurrence",
                                0,
                                "Changeable",
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.TRANSIENT}),
                        new Seabed_510_2013_MetaModel.Attribute(entity, "BCTP", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "BEFORE COLUMN TUBE PERIMMETER", new object[] {
                                "MaxOccurrence",
                                0,
                                "Changeable",
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.TRANSIENT}),
                        new Seabed_510_2013_MetaModel.Attribute(entity, "CSA", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Cross Sectional Area", new object[] {
                                "MaxOccurrence",
                                0,
                                "Changeable",
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.TRANSIENT}),
                        new Seabed_510_2013_MetaModel.Attribute(entity, "CurvatureDepthBend", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Number of elements in the curvature depth bend.", new object[] {
                                "MaxOccurrence",
                                0,
                                "EnumValues",
                                "Flexible,Fixed",
                                "Changeable",
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.TRANSIENT}),
                        new Seabed_510_2013_MetaModel.Attribute(entity, "DataSource", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Data Source", new object[] {
                                "MaxOccurrence",
                                0,
                                "Changeable",
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.TRANSIENT}),
                        new Seabed_510_2013_MetaModel.Attribute(entity, "Emin", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "EMIN", new object[] {
                                "MaxOccurrence",
                                0,
                                "Changeable",
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.TRANSIENT}),
                        new Seabed_510_2013_MetaModel.Attribute(entity, "FcgA", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "C Correction Factor", new object[] {
                                "MaxOccurrence",
                                0,
                                "Changeable",
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.TRANSIENT}),
                        new Seabed_510_2013_MetaModel.Attribute(entity, "Fnb", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Buckling Force – at Beginning", new object[] {
                                "MaxOccurrence",
                                0,
                                "Changeable",
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.TRANSIENT}),
                        new Seabed_510_2013_MetaModel.Attribute(entity, "Fne", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Buckling Force – at End", new object[] {
                                "MaxOccurrence",
                                0,
                                "Changeable",
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.TRANSIENT}),
                        new Seabed_510_2013_MetaModel.Attribute(entity, "FnStart", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Buckling Force – at Beginning", new object[] {
                                "MaxOccurrence",
                                0,
                                "Changeable",
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.TRANSIENT}),
                        new Seabed_510_2013_MetaModel.Attribute(entity, "Name", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Name", new object[] {
                                "MaxOccurrence",
                                0,
                                "Changeable",
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.TRANSIENT}),
                        new Seabed_510_2013_MetaModel.Attribute(entity, "PR1", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Before Cross Sectionl Area", new object[] {
                                "MaxOccurrence",
                                0,
                                "Changeable",
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.TRANSIENT}),
                        new Seabed_510_2013_MetaModel.Attribute(entity, "PZBE", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "After Burst Pressure", new object[] {
                                "MaxOccurrence",
                                0,
                                "Changeable",
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.TRANSIENT}),
                        new Seabed_510_2013_MetaModel.Attribute(entity, "PR2", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "FK_Seabed_510-2013_Straight_Segment", new object[] {
                                "MaxOccurrence",
                                0,
                                "Changeable",
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.TRANSIENT}),
                        new Seabed_510_2013_MetaModel.Attribute(entity, "PZCB", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Before Collapse Pressure", new object[] {
                                "MaxOccurrence",
                                0,
                                "Changeable",
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.TRANSIENT}),
                        new Seabed_510_2013_MetaModel.Attribute(entity, "PZCE", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "After Collabse Pressure", new object[] {
                                "MaxOccurrence",
                                0,
                                "Changeable",
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.TRANSIENT}),
                        new Seabed_510_2013_MetaModel.Attribute(entity, "UId", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[] {
                                "MaxOccurrence",
                                0,
                                "Changeable",
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.TRANSIENT}),
                        new Seabed_510_2013_MetaModel.Attribute(entity, "PZE", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "After Cross Sowctionl Area", new object[] {
                                "MaxOccurrence",
                                0,
                                "Changeable",
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.TRANSIENT}),
                        new Seabed_510_2013_MetaModel.Attribute(entity, "SeabedPressureEfectiveStrength", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Seabad Pressure Effective Strength", new object[] {
                                "MaxOccurrence",
                                0,
                                "EnumValues",
                                "Flexible,Fixed",
                                "Changeable",
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.TRANSIENT}),
                        new Seabed_510_2013_MetaModel.Attribute(entity, "SeabedPressureEfectiveTensile", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Seabad Pressure Effective Tensile", new object[] {
                                "MaxOccurrence",
                                0,
                                "EnumValues",
                                "Flexible,Fixed",
                                "Changeable",
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.TRANSIENT}),
                        new Seabed_510_2013_MetaModel.Attribute(entity, "wkrt_110_marginCollapseKind", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[] {
                                "MaxOccurrence",
                                0,
                                "EnumValues",
                                "Flexible,Fixed",
                                "Changeable",
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.TRANSIENT}),
                        new Seabed_510_2013_MetaModel.Attribute(entity, "LS", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Length of Straight Segment", new object[] {
                                "MaxOccurrence",
                                0,
                                "Changeable",
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.TRANSIENT}),
                        new Seabed_510_2013_MetaModel.Attribute(entity, "wkrt_110_marginTensileCollapse", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[] {
                                "MaxOccurrence",
                                0,
                                "Changeable",
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.TRANSIENT})}, this.GetEntity("Standard").Attributes);
            // The first argument is the primary key "Id". Id is not in the list above, so it is
            // found on the entity only through the attribute set just built, which also received
            // Standard's attributes. The second argument is an empty key array. The third holds
            // eight foreign keys, each over a single attribute. Their position matters: if
            // ForeignKeys keeps this order, index 6 is
            // "FK_Seabed_510-2013_wkrt_110_capacityMethodUsed", which is built over
            // wkrt_110_marginTensileCollapse. Two keys look up wkrt_110_pStrengthCalc and
            // wkrt_110_capacityMethodUsed, which are also not in the list above. Inserting,
            // removing or reordering keys here shifts which key the relationship below receives.
            entity.SetKeys(new Seabed_510_2013_MetaModel.EntityKey("Id", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.PRIMARY, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[] {
                                entity.GetAttribute("Id")}), new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[0], new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[] {
                        new Seabed_510_2013_MetaModel.EntityKey("FK_Seabed_510-2013_Standard", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[] {
                                entity.GetAttribute("wkrt_110_marginCollapseKind")}),
                        new Seabed_510_2013_MetaModel.EntityKey("FK_Seabed_510-2013_Standard1", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[] {
                                entity.GetAttribute("wkrt_110_pStrengthCalc")}),
                        new Seabed_510_2013_MetaModel.EntityKey("FK_Seabed_510-2013_SpecificCode", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[] {
                                entity.GetAttribute("SeabedPressureEfectiveStrength")}),
                        new Seabed_510_2013_MetaModel.EntityKey("FK_Seabed_510-2013_SpecificCode1", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[] {
                                entity.GetAttribute("SeabedPressureEfectiveTensile")}),
                        new Seabed_510_2013_MetaModel.EntityKey("FK_Seabed_510-2013_Straight_Segment", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[] {
                                entity.GetAttribute("CurvatureDepthBend")}),
                        new Seabed_510_2013_MetaModel.EntityKey("FK_Seabed_510-2013_Tube", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[] {
                                entity.GetAttribute("DataSource")}),
                        new Seabed_510_2013_MetaModel.EntityKey("FK_Seabed_510-2013_wkrt_110_capacityMethodUsed", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[] {
                                entity.GetAttribute("wkrt_110_marginTensileCollapse")}),
                        new Seabed_510_2013_MetaModel.EntityKey("FK_Seabed_510-2013_Standard2", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[] {
                                entity.GetAttribute("wkrt_110_capacityMethodUsed")})});
            // Declares one COMPOSITION relationship, named to match the foreign key at
            // ForeignKeys[6]. It links this entity to itself, with ZERO_OR_MORE on one side and
            // ZERO_OR_ONE on the other. It also passes "Data Source" and "Id". The choice of key
            // is by position only, so the relationship's name and its key agree only while the key
            // order above stays unchanged. Standard's relationships are passed in as well, so this
            // entity gets them together with its own.
            entity.SetRelationships(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[] {
                        new Seabed_510_2013_MetaModel.Relationship(this, "FK_Seabed_510-2013_wkrt_110_capacityMethodUsed", false, "", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.RelationshipType.COMPOSITION, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_MORE, entity, entity.ForeignKeys[6], Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_ONE, "Data Source", "Id", false, true)}, this.GetEntity("Standard").Relationships);
            // Registers the entity under the same hyphenated name given to its constructor. This
            // comes only after attributes, keys and the relationship are set, so the entity enters
            // the model already complete.
            this.AddEntity("Seabed_510-2013", entity);
        }
    }
}
#pragma warning restore 1591
