/*
 * Builds the metadata definition of the "MAWP" entity on top of the already registered "BASE"
 * entity and registers it in this model. Attributes are set first, then keys and relationships are
 * resolved against those attributes, and only then is the entity added under its name.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {
        /// <summary>
        /// Requires "BASE" to be registered before this runs, since every step reads its definition
        /// through GetEntity.
        /// </summary>
        private void CreateMawpEntity()
        {
            // The new entity takes "BASE" as its parent and is marked instantiable with model
            // scope.
            var tableDefinition = new Entity(this, "MAWP", GetEntity("BASE"), false, "MAWP", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.INSTANTIABLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.MODEL);
            // Adds one mandatory VARCHAR attribute, JointNumber, and passes the attributes of
            // "BASE" alongside it.
            tableDefinition.SetAttributes(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[] { new Attribute(tableDefinition, "JointNumber", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.MANDATORY, "Metadata_8A7448C9_90E7_498F_AEC7_27DB6FC8C0F3", "ID", 0, "", "", "", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.NORMAL) }, GetEntity("BASE").Attributes);
            // Every key attribute is looked up by name through GetAttribute, so these lookups
            // depend on SetAttributes having run first. The primary key spans id, uuid and Name,
            // and the two foreign keys pair id with JointNumber and branch_id with SurveyUUID.
            tableDefinition.SetKeys(new EntityKey("id", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.PRIMARY, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[] { tableDefinition.GetAttribute("id"), tableDefinition.GetAttribute("uuid"), tableDefinition.GetAttribute("Name") }), new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[] { }, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[] { new EntityKey("key10238", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[] { tableDefinition.GetAttribute("id"), tableDefinition.GetAttribute("JointNumber") }), new EntityKey("key10127", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[] { tableDefinition.GetAttribute("branch_id"), tableDefinition.GetAttribute("SurveyUUID") }) });
            // Declares no relationships of its own and passes along those of "BASE".
            tableDefinition.SetRelationships(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[] { }, GetEntity("BASE").Relationships);
            // Registering under "MAWP" makes the finished definition reachable by that name
            // through GetEntity.
            AddEntity("MAWP", tableDefinition);
        }
    }
}
