/*
 * Defines the "Seabed_510_2013" entity in this meta model as a final, global subtype of the
 * "SimulationModelBase" entity. A single definition object is filled in a fixed order: attributes
 * first, then keys that look attributes up by name, then relationships, and finally registration
 * under the entity's name. At the attribute and relationship steps, the base entity's own
 * attributes and relationships are passed alongside the new ones.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		/// <summary>
		/// Builds the whole entity definition and registers it with the model;
		/// GetEntity("SimulationModelBase") is called three times, so this relies on the base
		/// entity already being reachable through GetEntity when it runs.
		/// </summary>
		private void InitializeSeabed_510_2013Entity()
		{
			// The new entity is not abstract, carries the FINAL modifier and GLOBAL scope, and
			// takes "SimulationModelBase" as its parent; the name here must match the one used in
			// AddEntity at the end.
			EntityDefinitionBase entityDefinitionBase = new Entity(this, "Seabed_510_2013", GetEntity("SimulationModelBase"), is_abstract: false, "", EntityModifier.FINAL, EntityScope.GLOBAL);

			// Declares 25 attributes in alphabetical order, each OPTIONAL, NOT_CHANGEABLE and with
			// the same "TargetTemperature" and 0 arguments; the trailing arguments read as
			// name/value pairs, and only AxialStrengthFactor and DragCoeffFactorOption add a
			// "DefaultValue" pair ahead of "ChangeableType". The second argument hands over the
			// base entity's attributes. This call comes before SetKeys because the keys fetch
			// their attributes from this definition by name.
			entityDefinitionBase.SetAttributes(new IAttributeDefinition[]
			{
				new Attribute(entityDefinitionBase, "AnalyzeFlowRegimeOffDOF", QueryDataTypes.DATE, Optionality.OPTIONAL, "", "TargetTemperature",0,
					"ChangeableType", ChangeableType.NOT_CHANGEABLE),
				new Attribute(entityDefinitionBase, "AnalyzeFlowRegimeOnDOF", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", "TargetTemperature",0,
					"ChangeableType", ChangeableType.NOT_CHANGEABLE),
				new Attribute(entityDefinitionBase, "AnalyzeLiftingCapacities", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", "TargetTemperature",0,
					"ChangeableType", ChangeableType.NOT_CHANGEABLE),
				new Attribute(entityDefinitionBase, "AnnularAperature", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", "TargetTemperature",0,
					"ChangeableType", ChangeableType.NOT_CHANGEABLE),
				new Attribute(entityDefinitionBase, "AxialStrengthFactor", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", "TargetTemperature",0,
					"DefaultValue","8.0",
					"ChangeableType", ChangeableType.NOT_CHANGEABLE),
				new Attribute(entityDefinitionBase, "BendingStrengthFactor", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", "TargetTemperature",0,
					"ChangeableType", ChangeableType.NOT_CHANGEABLE),
				new Attribute(entityDefinitionBase, "BottomHoleDiameter", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", "TargetTemperature",0,
					"ChangeableType", ChangeableType.NOT_CHANGEABLE),
				new Attribute(entityDefinitionBase, "BottomHoleDiameterOption", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", "TargetTemperature",0,
					"ChangeableType", ChangeableType.NOT_CHANGEABLE),
				new Attribute(entityDefinitionBase, "BottomHoleRadius", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", "TargetTemperature",0,
					"ChangeableType", ChangeableType.NOT_CHANGEABLE),
				new Attribute(entityDefinitionBase, "BuoyancyFactor", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", "TargetTemperature",0,
					"ChangeableType", ChangeableType.NOT_CHANGEABLE),
				new Attribute(entityDefinitionBase, "Casing10sla", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", "TargetTemperature",0,
					"ChangeableType", ChangeableType.NOT_CHANGEABLE),
				new Attribute(entityDefinitionBase, "Casing11sla", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", "TargetTemperature",0,
					"ChangeableType", ChangeableType.NOT_CHANGEABLE),
				new Attribute(entityDefinitionBase, "Casing12sla", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", "TargetTemperature",0,
					"ChangeableType", ChangeableType.NOT_CHANGEABLE),
				new Attribute(entityDefinitionBase, "CasingDepth10", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", "TargetTemperature",0,
					"ChangeableType", ChangeableType.NOT_CHANGEABLE),
				new Attribute(entityDefinitionBase, "CasingDepth11", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", "TargetTemperature",0,
					"ChangeableType", ChangeableType.NOT_CHANGEABLE),
				new Attribute(entityDefinitionBase, "CasingDepth12", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", "TargetTemperature",0,
					"ChangeableType", ChangeableType.NOT_CHANGEABLE),
				new Attribute(entityDefinitionBase, "Control", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", "TargetTemperature",0,
					"ChangeableType", ChangeableType.NOT_CHANGEABLE),
				new Attribute(entityDefinitionBase, "CriticalDepthCurtailing", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", "TargetTemperature",0,
					"ChangeableType", ChangeableType.NOT_CHANGEABLE),
				new Attribute(entityDefinitionBase, "DDHeight", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", "TargetTemperature",0,
					"ChangeableType", ChangeableType.NOT_CHANGEABLE),
				new Attribute(entityDefinitionBase, "DDStackupHeight", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", "TargetTemperature",0,
					"ChangeableType", ChangeableType.NOT_CHANGEABLE),
				new Attribute(entityDefinitionBase, "DDWeight", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", "TargetTemperature",0,
					"ChangeableType", ChangeableType.NOT_CHANGEABLE),
				new Attribute(entityDefinitionBase, "DragCoeffFactorOption", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", "TargetTemperature",0,
					"DefaultValue","8.0",
					"ChangeableType", ChangeableType.NOT_CHANGEABLE),
				new Attribute(entityDefinitionBase, "DragCoeffType", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", "TargetTemperature",0,
					"ChangeableType", ChangeableType.NOT_CHANGEABLE),
				new Attribute(entityDefinitionBase, "DriverHammerStrokeHeight", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", "TargetTemperature",0,
					"ChangeableType", ChangeableType.NOT_CHANGEABLE),
				new Attribute(entityDefinitionBase, "DriverHeight", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", "TargetTemperature",0,
					"ChangeableType", ChangeableType.NOT_CHANGEABLE)
			}, GetEntity("SimulationModelBase").Attributes);
			// Sets one primary key over "PrimaryKey", an empty second key array, and seven foreign
			// keys, each covering the one attribute that shares its name. The sized array
			// creations ([1], [7]) must match their initializer counts exactly or the code will
			// not compile, so adding or removing a foreign key means changing the size as well.
			entityDefinitionBase.SetKeys(new EntityKey("PrimaryKey", EntityKeyType.PRIMARY, new IAttributeDefinition[1]
			{
				entityDefinitionBase.GetAttribute("PrimaryKey")
			}), new IEntityKey[0], new IEntityKey[7]
			{
				new EntityKey("casingProgramSeabedOID", EntityKeyType.FOREIGN, new IAttributeDefinition[1]
				{
					entityDefinitionBase.GetAttribute("casingProgramSeabedOID")
				}),
				new EntityKey("drillGeometrySeabedOID", EntityKeyType.FOREIGN, new IAttributeDefinition[1]
				{
					entityDefinitionBase.GetAttribute("drillGeometrySeabedOID")
				}),
				new EntityKey("drillStringSeabedOID", EntityKeyType.FOREIGN, new IAttributeDefinition[1]
				{
					entityDefinitionBase.GetAttribute("drillStringSeabedOID")
				}),
				new EntityKey("ecdSeabedOID", EntityKeyType.FOREIGN, new IAttributeDefinition[1]
				{
					entityDefinitionBase.GetAttribute("ecdSeabedOID")
				}),
				new EntityKey("environmentSeabedOID", EntityKeyType.FOREIGN, new IAttributeDefinition[1]
				{
					entityDefinitionBase.GetAttribute("environmentSeabedOID")
				}),
				new EntityKey("holeCleaningSeabedOID", EntityKeyType.FOREIGN, new IAttributeDefinition[1]
				{
					entityDefinitionBase.GetAttribute("holeCleaningSeabedOID")
				}),
				new EntityKey("wellPlanSeabedOID", EntityKeyType.FOREIGN, new IAttributeDefinition[1]
				{
					entityDefinitionBase.GetAttribute("wellPlanSeabedOID")
				})
			});
			// Adds a single "dataModelSeabedOID" association, not navigable and not a containment,
			// with ZERO_OR_MORE on one end and ZERO_OR_ONE on the other. Its foreign key is built
			// with an empty attribute array rather than one taken from GetAttribute. The base
			// entity's relationships are passed as the second argument.
			entityDefinitionBase.SetRelationships(new IRelationship[]
			{
				new Relationship(this, "dataModelSeabedOID", is_source_to_target: true, "", RelationshipType.ASSOCIATION, Cardinality.ZERO_OR_MORE, entityDefinitionBase, new EntityKey("dataModelSeabedOID", EntityKeyType.FOREIGN, new IAttributeDefinition[0]), Cardinality.ZERO_OR_ONE, "TargetTemperature", "PrimaryKey", is_navigable: false, is_containment: false)
			}, GetEntity("SimulationModelBase").Relationships);
			// Registration comes last, so the entity is added to the model only after its
			// attributes, keys and relationships have all been set on the definition.
			AddEntity("Seabed_510_2013", entityDefinitionBase);
		}
	}
}
