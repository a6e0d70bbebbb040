/*
 * Builds and registers three "PIPESIM" entity definitions in the shared meta-model, one per
 * private method. Each method follows the same order: create the entity, set its attributes, build
 * its keys from those attributes, set relationships, then register it by name through AddEntity.
 * Keys are built from attributes fetched by name, so attributes are always set before keys.
 * Seabed_510 reuses the entity registered as "EnvironmentData", while Well_Environment and
 * Well_Sea_Level_510 stand alone with their own attribute lists.
 */
using System.Xml.Linq;
using System.Xml.Serialization;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		private void DefineSeabed510()
		{
			#region Entity 'Seabed_510'
			#region Entity Definition

			// The third argument names "EnvironmentData" as the parent, so that entity must be
			// obtainable through GetEntity before this method runs.
			EntityDefinitionBase entity64844 = new Entity(this, "Seabed_510", GetEntity("EnvironmentData"), false, "PIPESIM", EntityModifier.INSTANTIABLE);
			// Seabed_510 declares no attributes of its own and takes the whole attribute list of
			// "EnvironmentData" as the second argument.
			entity64844.SetAttributes(new IAttributeDefinition[0], GetEntity("EnvironmentData").Attributes);
			// The three key attributes are looked up by name among the inherited attributes, so
			// each of these names must exist on "EnvironmentData".
			entity64844.SetKeys(new EntityKey("Outer_Diameter", EntityKeyType.PRIMARY, new IAttributeDefinition[] { entity64844.GetAttribute("Outer_Diameter"), entity64844.GetAttribute("Data_Type_String"), entity64844.GetAttribute("Title") }), new IEntityKey[0], new IEntityKey[0]);
			// Relationships are likewise all inherited from "EnvironmentData", with none added
			// here.
			entity64844.SetRelationships(new IRelationship[0], GetEntity("EnvironmentData").Relationships);
			AddEntity("Seabed_510", entity64844);

			#endregion Entity Definition
			
			
			#endregion Entity 'Seabed_510'
		}

		private void DefineWellEnvironment()
		{
			#region Entity 'Well_Environment'
			#region Entity Definition

			// A null parent means every attribute and relationship of Well_Environment is given
			// explicitly below.
			EntityDefinitionBase entity24281 = new Entity(this, "Well_Environment", null, false, "PIPESIM", EntityModifier.INSTANTIABLE);
			// The options array in each attribute appears to alternate names and values, here
			// TransientDependency set to 0 and ChangeableType set to an engineering preference.
			entity24281.SetAttributes(new[] { 
				new Attribute(entity24281, "Coating_Thickness", QueryDataTypes.VARCHAR, Optionality.MANDATORY, "Thickness", new object[] { "TransientDependency", 0, "ChangeableType", ChangeableType.ENGINEEERING_PREFERENCE }),
				new Attribute(entity24281, "Data_Type_String", QueryDataTypes.VARCHAR, Optionality.OPTIONAL, "Calculation_Mode", new object[] { "TransientDependency", 0, "ChangeableType", ChangeableType.ENGINEEERING_PREFERENCE }),
				new Attribute(entity24281, "Outer_Diameter", QueryDataTypes.VARCHAR, Optionality.MANDATORY, "Outer_Diameter", new object[] { "TransientDependency", 0, "ChangeableType", ChangeableType.ENGINEEERING_PREFERENCE })
			}, new IAttributeDefinition[0]);
			// The primary key combines Outer_Diameter and Coating_Thickness, which are both
			// MANDATORY above.
			entity24281.SetKeys(new EntityKey("Outer_Diameter", EntityKeyType.PRIMARY, new IAttributeDefinition[] { entity24281.GetAttribute("Outer_Diameter"), entity24281.GetAttribute("Coating_Thickness") }), new IEntityKey[0], new IEntityKey[0]);
			entity24281.SetRelationships(new IRelationship[0], new IRelationship[0]);
			AddEntity("Well_Environment", entity24281);

			#endregion Entity Definition
			
			
			#endregion Entity 'Well_Environment'
		}

		private void DefineWellSeaLevel510()
		{
			#region Entity 'Well_Sea_Level_510'
			#region Entity Definition

			EntityDefinitionBase entity12348 = new Entity(this, "Well_Sea_Level_510", null, false, "PIPESIM", EntityModifier.INSTANTIABLE);
			// Five attributes are declared, including Title and Unique_Id typed as INTEGER.
			entity12348.SetAttributes(new[] { 
				new Attribute(entity12348, "Coating_Thickness", QueryDataTypes.VARCHAR, Optionality.MANDATORY, "Thickness", new object[] { "TransientDependency", 0, "ChangeableType", ChangeableType.ENGINEEERING_PREFERENCE }),
				new Attribute(entity12348, "Number_Of_Points", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "Number_Of_Points", new object[] { "TransientDependency", 0, "ChangeableType", ChangeableType.ENGINEEERING_PREFERENCE }),
				new Attribute(entity12348, "Title", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "Title", new object[] { "TransientDependency", 0, "ChangeableType", ChangeableType.ENGINEEERING_PREFERENCE }),
				new Attribute(entity12348, "Outer_Diameter", QueryDataTypes.VARCHAR, Optionality.MANDATORY, "Outer_Diameter", new object[] { "TransientDependency", 0, "ChangeableType", ChangeableType.ENGINEEERING_PREFERENCE }),
				new Attribute(entity12348, "Unique_Id", QueryDataTypes.INTEGER, Optionality.MANDATORY, "Unique_Id", new object[] { "TransientDependency", 0, "ChangeableType", ChangeableType.ENGINEEERING_PREFERENCE })
			}, new IAttributeDefinition[0]);
			// The primary key spans Outer_Diameter, Unique_Id and Coating_Thickness, which are all
			// MANDATORY.
			entity12348.SetKeys(new EntityKey("Outer_Diameter", EntityKeyType.PRIMARY, new IAttributeDefinition[] { entity12348.GetAttribute("Outer_Diameter"), entity12348.GetAttribute("Unique_Id"), entity12348.GetAttribute("Coating_Thickness") }), new IEntityKey[0], new IEntityKey[0]);
			entity12348.SetRelationships(new IRelationship[0], new IRelationship[0]);
			// The entity is registered under the same name that was passed to its constructor.
			AddEntity("Well_Sea_Level_510", entity12348);

			#endregion Entity Definition
			
			
			#endregion Entity 'Well_Sea_Level_510'
		}
	}
}
