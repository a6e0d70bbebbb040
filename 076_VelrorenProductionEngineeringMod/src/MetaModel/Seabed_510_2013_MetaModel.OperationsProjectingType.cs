using System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	/// <summary>
	/// This class contains the meta data information for Seabed_510_2013 model.
	/// **This is a generated class, do not edit**
	/// </summary>
	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		private void p390q9_h81hu9c463vwmqmwc4()
		{
			EntityDefinitionBase operationsProjectingType_510 = new Entity(this, "OperationsProjectingType_510", GetEntity("Entity"), false, "", EntityModifier.FINAL, EntityScope.SHARED);
			operationsProjectingType_510.SetAttributes(new[]
													{
														new Attribute(operationsProjectingType_510, "design", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "", new object[]
																{(AttributeProperty.DefaultValue), 0, (AttributeProperty.SaveAsChangeable), ChangeableType.Yes}),
														new Attribute(operationsProjectingType_510, "neutralDensity", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]
																{(AttributeProperty.DefaultValue), 0, (AttributeProperty.SaveAsChangeable), ChangeableType.Yes}),
														new Attribute(operationsProjectingType_510, "depth", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]
																{(AttributeProperty.DefaultValue), 0, (AttributeProperty.SaveAsChangeable), ChangeableType.Yes}),
														new Attribute(operationsProjectingType_510, "faultNameId", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
																{(AttributeProperty.DefaultValue), 0, (AttributeProperty.Reference), "FaultName_510", (AttributeProperty.SaveAsChangeable), ChangeableType.Yes}),
														new Attribute(operationsProjectingType_510, "faultTop", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]
																{(AttributeProperty.DefaultValue), 0, (AttributeProperty.SaveAsChangeable), ChangeableType.Yes}),
														new Attribute(operationsProjectingType_510, "faultBottom", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]
																{(AttributeProperty.DefaultValue), 0, (AttributeProperty.SaveAsChangeable), ChangeableType.Yes}),
														new Attribute(operationsProjectingType_510, "upstreamEquipmentAngleChanges", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "", new object[]
																{(AttributeProperty.DefaultValue), 0, (AttributeProperty.SaveAsChangeable), ChangeableType.Yes}),
														new Attribute(operationsProjectingType_510, "operationsId", QueryDataTypes.INTEGER, Optionality.OPTIONAL, "", new object[]
																{(AttributeProperty.DefaultValue), 0, (AttributeProperty.SaveAsChangeable), ChangeableType.Yes})
													}, GetEntity("Entity").Attributes);
			operationsProjectingType_510.SetKeys(new Seabed_510_2013_MetaModel.EntityKey("id", EntityKeyType.PRIMARY, new [] {operationsProjectingType_510.GetAttribute("id")})
, new IEntityKey[0]
, new IEntityKey[] {
  new Seabed_510_2013_MetaModel.EntityKey("operations_Projecting_Type_Operations", EntityKeyType.FOREIGN, new [] {operationsProjectingType_510.GetAttribute("operationsId")})
, new Seabed_510_2013_MetaModel.EntityKey("operations_Projecting_Type_Operations_Connections", EntityKeyType.FOREIGN, new [] {operationsProjectingType_510.GetAttribute("upstreamEquipmentId"), operationsProjectingType_510.GetAttribute("downstreamEquipmentId")})
, new Seabed_510_2013_MetaModel.EntityKey("fault_Name_Fault_Name", EntityKeyType.FOREIGN, new [] {operationsProjectingType_510.GetAttribute("faultName")})
, new Seabed_510_2013_MetaModel.EntityKey("operations_Projecting_Points", EntityKeyType.FOREIGN, new [] {operationsProjectingType_510.GetAttribute("streetLoopCurveAngles")})
, new Seabed_510_2013_MetaModel.EntityKey("operations_Projecting_Type_Link_1", EntityKeyType.FOREIGN, new [] {operationsProjectingType_510.GetAttribute("link1Id")})
, new Seabed_510_2013_MetaModel.EntityKey("operations_Projecting_Type_Link_2", EntityKeyType.FOREIGN, new [] {operationsProjectingType_510.GetAttribute("link2Id")})
, new Seabed_510_2013_MetaModel.EntityKey("operations_Projecting_Type_Link_3", EntityKeyType.FOREIGN, new [] {operationsProjectingType_510.GetAttribute("link3Id")})
, new Seabed_510_2013_MetaModel.EntityKey("operations_Projecting_Type_Link_4", EntityKeyType.FOREIGN, new [] {operationsProjectingType_510.GetAttribute("link4Id")})
}
);
			operationsProjectingType_510.SetRelationships(new[]
													{
														new Relationship(this, "operations_Projecting_Type_Operations", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE, operationsProjectingType_510, operationsProjectingType_510.ForeignKeys[0], Cardinality.ZERO_OR_ONE, "operations[operationsId]", "id", false, true)
													}, GetEntity("Entity").Relationships);
			AddEntity("OperationsProjectingType_510", operationsProjectingType_510);
		}
		private void eydg7kj93v_vqehg7b622y1kg__ir()
		{
			EntityDefinitionBase operationsProjectingType_510_Connections = new Entity(this, "OperationsProjectingType_510_Connections", GetEntity("RowIndexEntity"), false, "[upstream]-[downstream]", EntityModifier.INSTANTIABLE, EntityScope.SHARED);
			operationsProjectingType_510_Connections.SetAttributes(new[]
													{
														new Attribute(operationsProjectingType_510_Connections, "upstream", QueryDataTypes.VARCHAR, Optionality.MANDATORY, @"[upstream]-[downstream]", new object[]
																{(AttributeProperty.DefaultValue), 0, (AttributeProperty.Reference), "OperationsProjectingType_510", (AttributeProperty.SaveAsChangeable), ChangeableType.No})
													}, GetEntity("RowIndexEntity").Attributes);
			operationsProjectingType_510_Connections.SetKeys(new Seabed_510_2013_MetaModel.EntityKey("pk", EntityKeyType.PRIMARY, new [] {operationsProjectingType_510_Connections.GetAttribute("pk"), operationsProjectingType_510_Connections.GetAttribute("rowIndex"), operationsProjectingType_510_Connections.GetAttribute("operationsProjectingTypeId")})
, new IEntityKey[0]
, new IEntityKey[] {
  new Seabed_510_2013_MetaModel.EntityKey("operations_Projecting_Type_Connections_Upstream", EntityKeyType.FOREIGN, new [] {operationsProjectingType_510_Connections.GetAttribute("pk"), operationsProjectingType_510_Connections.GetAttribute("upstream")})
, new Seabed_510_2013_MetaModel.EntityKey("operations_Projecting_Type_Operations_Connections_row_Index", EntityKeyType.FOREIGN, new [] {operationsProjectingType_510_Connections.GetAttribute("downstream"), operationsProjectingType_510_Connections.GetAttribute("downstreamRowIndex")})
}
);
			operationsProjectingType_510_Connections.SetRelationships(new IRelationship[0], GetEntity("RowIndexEntity").Relationships);
			AddEntity("OperationsProjectingType_510_Connections", operationsProjectingType_510_Connections);
		}
	}
}
