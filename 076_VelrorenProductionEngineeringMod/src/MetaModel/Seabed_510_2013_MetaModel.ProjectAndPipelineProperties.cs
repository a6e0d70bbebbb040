/*
 * Builds two read-only entity definitions, "Project" and "Seabed_Pipeline_Properties", and
 * registers each with this meta-model under its own name. Each method follows the same order:
 * create the entity on top of a parent entity fetched by name, set its attributes merged with the
 * parent's, declare keys over those attributes, attach relationships, then call AddEntity. The
 * parents "Item_Event" and "Pipeline_Property" are looked up with GetEntity, so they must already
 * be registered before these methods run.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {

/// <summary>
/// Defines "Project" as a final, server-scoped entity derived from "Item_Event".
/// </summary>
private void DefineProject()
{
    EntityDefinitionBase Project = new Entity(this, "Project", GetEntity("Item_Event"), false, "", EntityModifier.FINAL, EntityScope.SERVER) { };
    // Each of the four attributes is optional, read-only and has document_description 0, and the
    // parent's attribute list is passed in as well. Keys below rely on that list, since
    // "Itemevent_Rcd_Id" is not declared here.
    Project.SetAttributes(new IAttributeDefinition[] {
        new Attribute(Project, "ProjectCode", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]{"document_description",0,"changeable_type", ChangeableType.Read_Only}),
        new Attribute(Project, "Name", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]{"document_description",0,"changeable_type", ChangeableType.Read_Only}),
        new Attribute(Project, "ProjectUniqueId", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]{"document_description",0,"changeable_type", ChangeableType.Read_Only}),
        new Attribute(Project, "Itemevent_Rcd_Fk", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]{"document_description",0,"changeable_type", ChangeableType.Read_Only}),
      }, GetEntity("Item_Event").Attributes);
    // The primary key uses the inherited "Itemevent_Rcd_Id", and the single foreign key covers the
    // Project's own "Itemevent_Rcd_Fk" attribute.
    Project.SetKeys(
        new EntityKey("Itemevent_Rcd_Id", EntityKeyType.PRIMARY, new IAttributeDefinition[] {Project.GetAttribute("Itemevent_Rcd_Id")}),
        new IEntityKey[] {},
        new IEntityKey[] {new EntityKey("Itemevent_Rcd_Fk", EntityKeyType.FOREIGN, new IAttributeDefinition[] {Project.GetAttribute("Itemevent_Rcd_Fk")})});
    // The relationship binds to ForeignKeys[0], the only foreign key declared above, so adding a
    // foreign key ahead of it in SetKeys would change which key this aggregation uses. It targets
    // "Itemevent_Rcd_Id" with zero-or-more on the Project side and zero-or-one on the other, and
    // the parent's relationships are passed along with it.
    Project.SetRelationships(new IRelationship[] {
        new Relationship(this, "Itemevent_Rcd_Fk", false, "", RelationshipType.AGGREGATION, Cardinality.ZERO_OR_MORE, Project, Project.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "ProjectItemeventKey", "Itemevent_Rcd_Id", false, false) { },
      }, GetEntity("Item_Event").Relationships);
    // The registration name must match the name given to the Entity constructor, because later
    // GetEntity lookups use this string.
    AddEntity("Project", Project);
}

/// <summary>
/// Defines "Seabed_Pipeline_Properties" as a final, server-scoped entity derived from
/// "Pipeline_Property".
/// </summary>
private void DefineSeabedPipelineProperties()
{
    EntityDefinitionBase Seabed_Pipeline_Properties = new Entity(this, "Seabed_Pipeline_Properties", GetEntity("Pipeline_Property"), false, "", EntityModifier.FINAL, EntityScope.SERVER) { };
    // All twelve attributes are optional and read-only. Only Subsea_Repair_Deployment_Months also
    // carries a "lookup_key" entry, and its value is the same name used for that attribute's
    // foreign key below.
    Seabed_Pipeline_Properties.SetAttributes(new IAttributeDefinition[] {
        new Attribute(Seabed_Pipeline_Properties, "Fluid_Phase", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]{"document_description",0,"changeable_type", ChangeableType.Read_Only}),
        new Attribute(Seabed_Pipeline_Properties, "Design_Pressure_Landfall", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]{"document_description",0,"changeable_type", ChangeableType.Read_Only}),
        new Attribute(Seabed_Pipeline_Properties, "Actual_Commissioning_Date", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]{"document_description",0,"changeable_type", ChangeableType.Read_Only}),
        new Attribute(Seabed_Pipeline_Properties, "Swab_Interval", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]{"document_description",0,"changeable_type", ChangeableType.Read_Only}),
        new Attribute(Seabed_Pipeline_Properties, "Max_Flowrate_Per_Line", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]{"document_description",0,"changeable_type", ChangeableType.Read_Only}),
        new Attribute(Seabed_Pipeline_Properties, "Corrosion_Rate_Internal", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]{"document_description",0,"changeable_type", ChangeableType.Read_Only}),
        new Attribute(Seabed_Pipeline_Properties, "Soil_Resistivity", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]{"document_description",0,"changeable_type", ChangeableType.Read_Only}),
        new Attribute(Seabed_Pipeline_Properties, "Direction_For_Pigging", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]{"document_description",0,"changeable_type", ChangeableType.Read_Only}),
        new Attribute(Seabed_Pipeline_Properties, "Onshore_Electrical_Safety", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]{"document_description",0,"changeable_type", ChangeableType.Read_Only}),
        new Attribute(Seabed_Pipeline_Properties, "Definition_Of_Meantime", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]{"document_description",0,"changeable_type", ChangeableType.Read_Only}),
        new Attribute(Seabed_Pipeline_Properties, "Repair_Threshold", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]{"document_description",0,"changeable_type", ChangeableType.Read_Only}),
        new Attribute(Seabed_Pipeline_Properties, "Subsea_Repair_Deployment_Months", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]{"document_description",0,"lookup_key","SubseaRepairDeploymentMonths","changeable_type", ChangeableType.Read_Only}),
      }, GetEntity("Pipeline_Property").Attributes);
    // The primary key resolves "Itemevent_Rcd_Id" from the inherited Pipeline_Property attributes.
    // Each of the seven foreign keys covers exactly one attribute defined above, so renaming any
    // of those attributes requires updating the matching GetAttribute call here.
    Seabed_Pipeline_Properties.SetKeys(
        new EntityKey("Itemevent_Rcd_Id", EntityKeyType.PRIMARY, new IAttributeDefinition[] {Seabed_Pipeline_Properties.GetAttribute("Itemevent_Rcd_Id")}),
        new IEntityKey[] {},
        new IEntityKey[] {new EntityKey("SeabedPipelineFlowLineOption", EntityKeyType.FOREIGN, new IAttributeDefinition[] {Seabed_Pipeline_Properties.GetAttribute("Fluid_Phase")}),
	 new EntityKey("SeabedPipelineTimeoParams", EntityKeyType.FOREIGN, new IAttributeDefinition[] {Seabed_Pipeline_Properties.GetAttribute("Soil_Resistivity")}),
	 new EntityKey("SeabedDirectionOption", EntityKeyType.FOREIGN, new IAttributeDefinition[] {Seabed_Pipeline_Properties.GetAttribute("Direction_For_Pigging")}),
	 new EntityKey("SeabedOnshoreEleSafety", EntityKeyType.FOREIGN, new IAttributeDefinition[] {Seabed_Pipeline_Properties.GetAttribute("Onshore_Electrical_Safety")}),
	 new EntityKey("PipelineMeantimeToRepair", EntityKeyType.FOREIGN, new IAttributeDefinition[] {Seabed_Pipeline_Properties.GetAttribute("Definition_Of_Meantime")}),
	 new EntityKey("PipelineRepairThreshold", EntityKeyType.FOREIGN, new IAttributeDefinition[] {Seabed_Pipeline_Properties.GetAttribute("Repair_Threshold")}),
	 new EntityKey("SubseaRepairDeploymentMonths", EntityKeyType.FOREIGN, new IAttributeDefinition[] {Seabed_Pipeline_Properties.GetAttribute("Subsea_Repair_Deployment_Months")})});
    // An empty array is passed, so this entity declares no relationships of its own and only the
    // parent's relationships are supplied. None of its seven foreign keys is bound to a
    // relationship here.
    Seabed_Pipeline_Properties.SetRelationships(new IRelationship[0], GetEntity("Pipeline_Property").Relationships);
    // Registered last, after attributes, keys and relationships are set, matching the order used
    // for "Project".
    AddEntity("Seabed_Pipeline_Properties", Seabed_Pipeline_Properties);
}
    }
}
