/*
 * Defines the "Pipeline Pressure Limits Cartesian Coordinates" entity as a child of "Pipeline
 * Pressure Limits" and registers it in the meta model. The new entity reuses the parent's
 * attributes and relationships and adds its own Name attribute and keys.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
    /// <summary>
    /// This class defines the meta model for the group domain Seabed_510_2013.
    /// </summary>
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// The parent entity is fetched three times via GetEntity, so it must already be registered
        /// before this method runs.
        /// </summary>
        private void AddPipelinePressureLimitsCartesianCoordinates()
            {
                var enDefinition = new Entity(this, "Pipeline Pressure Limits Cartesian Coordinates", base.GetEntity("Pipeline Pressure Limits"), false, "PipelinePressureLimitsCartesianCoordinate",
                    EntityModifier.INSTANTIABLE, EntityScope.SELF);
                // Name is the only attribute declared here; the parent's attribute list goes in as
                // the second argument.
                enDefinition.SetAttributes(new IAttributeDefinition[] { new Attribute(enDefinition, "Name", QueryDataTypes.VARCHAR, Optionality.MANDATORY, "Gets or sets the name.",
                    new object[] { "Internal", 0, "TextBox", "", "", ChangeableType.NONE }) },
                    base.GetEntity("Pipeline Pressure Limits").Attributes);

                // The primary key combines three attributes, no keys go in the empty second array,
                // and two foreign keys follow.
                enDefinition.SetKeys(new EntityKey("PPLCC_PK", EntityKeyType.PRIMARY, enDefinition.GetAttribute("PPLCC_PK"), 
                    enDefinition.GetAttribute("Pipeline Pressure Limits Name"), enDefinition.GetAttribute("Network Priority")),
                    new IEntityKey[0],
                    new IEntityKey[] {
                    new EntityKey("PPLCC_FK_1", EntityKeyType.FOREIGN, enDefinition.GetAttribute("PPLCC_PK"), enDefinition.GetAttribute("Name")),
                    new EntityKey("PPLCC_FK_2", EntityKeyType.FOREIGN, enDefinition.GetAttribute("Pipeline Pressure Limits Name"), enDefinition.GetAttribute("Pipeline Pressure Limits"))
                    });
                // No relationships of its own are declared; the parent's relationships are passed
                // on.
                enDefinition.SetRelationships(new IRelationship[0], 
                    base.GetEntity("Pipeline Pressure Limits").Relationships);
                base.AddEntity("Pipeline Pressure Limits Cartesian Coordinates", enDefinition);
            }
    }
}
