/*
 * Defines three entities for this meta-model: StringSeabed, NumberSeabed and SeabedProperties.
 * Each creator builds an Entity on a base entity fetched by name, then sets its own attributes
 * together with the base's attributes. It then sets its keys and its relationships, again merged
 * with the base's, and registers the result with AddEntity. The order of those steps matters: keys
 * look up attributes by name, and relationships pick foreign keys by index, so attributes must
 * exist before keys and keys before relationships. Every base entity, and PipelineAreas, must
 * already be registered when these methods run.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		/// <summary>
		/// StringSeabed is the only instantiable entity here, derived from ObjectWithGuidKey, and
		/// its one own attribute, StringId, is mandatory and cannot change.
		/// </summary>
		private void CreateStringSeabedEntity()
		{
			EntityDefinitionBase entityDefinitionBase = new Entity(
				model: this,
				name: "StringSeabed",
				baseEntity: base.GetEntity("ObjectWithGuidKey"),
				isAbstract: false,
				displayName: "Table: StringSeabed",
				modifier: EntityModifier.INSTANTIABLE,
				scopes: EntityScope.SIMULATION
			);
			// Each properties array is read as name/value pairs, so names and values must stay
			// strictly alternating; "MaxLength" pairs with 0, "ValueExpression" with its string
			// and "CanChange" with ChangeableType.NO.
			entityDefinitionBase.SetAttributes(new IAttributeDefinition[]
			{
				new Attribute(
					entity: entityDefinitionBase,
					name: "StringId",
					type: QueryDataTypes.VARCHAR,
					optionality: Optionality.MANDATORY,
					displayName: "StringId",
					properties: new object[]
					{
						"MaxLength",
						0,
						"ValueExpression",
						"",
						"CanChange",
						ChangeableType.NO
					}
				)
			}, base.GetEntity("ObjectWithGuidKey").Attributes);
			// CaseRunId and ObjectGuid are not declared in this method, so their lookups depend on
			// the ObjectWithGuidKey attributes passed as the second argument to SetAttributes; the
			// primary key combines them with StringId into a three-part key.
			entityDefinitionBase.SetKeys(new EntityKey(
				name: "CaseRunId",
				type: EntityKeyType.PRIMARY,
				attributes: new IAttributeDefinition[]
				{
					entityDefinitionBase.GetAttribute("CaseRunId"),
					entityDefinitionBase.GetAttribute("ObjectGuid"),
					entityDefinitionBase.GetAttribute("StringId")
				}
			), new IEntityKey[0], new IEntityKey[]
			{
				new EntityKey(
					name: "Const_Case_Id",
					type: EntityKeyType.FOREIGN,
					attributes: new IAttributeDefinition[]
					{
						entityDefinitionBase.GetAttribute("CaseRunId"),
						entityDefinitionBase.GetAttribute("StringId")
					}
				),
				new EntityKey(
					name: "Const_Seabed",
					type: EntityKeyType.FOREIGN,
					attributes: new IAttributeDefinition[]
					{
						entityDefinitionBase.GetAttribute("SeabedFK"),
						entityDefinitionBase.GetAttribute("CaseRunId1")
					}
				)
			});
			// No relationships of its own are added, so the two foreign keys above have no
			// Relationship objects defined in this method; only the inherited relationships apply.
			entityDefinitionBase.SetRelationships(new IRelationship[0], base.GetEntity("ObjectWithGuidKey").Relationships);
			base.AddEntity("StringSeabed", entityDefinitionBase);
		}

		/// <summary>
		/// NumberSeabed is marked FINAL rather than INSTANTIABLE and builds on BaseCaseRunData; all
		/// six of its own attributes are optional and requestable.
		/// </summary>
		private void CreateNumberSeabedEntity()
		{
			EntityDefinitionBase entityDefinitionBase = new Entity(
				model: this,
				name: "NumberSeabed",
				baseEntity: base.GetEntity("BaseCaseRunData"),
				isAbstract: false,
				displayName: "",
				modifier: EntityModifier.FINAL,
				scopes: EntityScope.SIMULATION
			);
			// The string identifiers are NVARCHAR, while Customer_Entity_ID and Country_Entity_ID
			// are INTEGER because they are the columns the foreign keys below are built on.
			entityDefinitionBase.SetAttributes(new IAttributeDefinition[]
			{
				new Attribute(
					entity: entityDefinitionBase,
					name: "SeabedId",
					type: QueryDataTypes.NVARCHAR,
					optionality: Optionality.OPTIONAL,
					displayName: "",
					properties: new object[]
					{
						"MaxLength",
						0,
						"CanChange",
						ChangeableType.REQUESTABLE
					}
				),
				new Attribute(
					entity: entityDefinitionBase,
					name: "SeabedName",
					type: QueryDataTypes.NVARCHAR,
					optionality: Optionality.OPTIONAL,
					displayName: "",
					properties: new object[]
					{
						"MaxLength",
						0,
						"CanChange",
						ChangeableType.REQUESTABLE
					}
				),
				new Attribute(
					entity: entityDefinitionBase,
					name: "Customer_ID",
					type: QueryDataTypes.NVARCHAR,
					optionality: Optionality.OPTIONAL,
					displayName: "",
					properties: new object[]
					{
						"MaxLength",
						0,
						"CanChange",
						ChangeableType.REQUESTABLE
					}
				),
				new Attribute(
					entity: entityDefinitionBase,
					name: "Country_ID",
					type: QueryDataTypes.NVARCHAR,
					optionality: Optionality.OPTIONAL,
					displayName: "",
					properties: new object[]
					{
						"MaxLength",
						0,
						"CanChange",
						ChangeableType.REQUESTABLE
					}
				),
				new Attribute(
					entity: entityDefinitionBase,
					name: "Customer_Entity_ID",
					type: QueryDataTypes.INTEGER,
					optionality: Optionality.OPTIONAL,
					displayName: "",
					properties: new object[]
					{
						"MaxLength",
						0,
						"CanChange",
						ChangeableType.REQUESTABLE
					}
				),
				new Attribute(
					entity: entityDefinitionBase,
					name: "Country_Entity_ID",
					type: QueryDataTypes.INTEGER,
					optionality: Optionality.OPTIONAL,
					displayName: "",
					properties: new object[]
					{
						"MaxLength",
						0,
						"CanChange",
						ChangeableType.REQUESTABLE
					}
				)
			}, base.GetEntity("BaseCaseRunData").Attributes);
			// The primary key is the single CaseRunId column. The foreign keys are stored in this
			// order, Const_PipeCustomer then Const_Nationality, and the relationships below rely
			// on that order.
			entityDefinitionBase.SetKeys(new EntityKey(
				name: "CaseRunId",
				type: EntityKeyType.PRIMARY,
				attributes: new IAttributeDefinition[]
				{
					entityDefinitionBase.GetAttribute("CaseRunId")
				}
			), new IEntityKey[0], new IEntityKey[]
			{
				new EntityKey(
					name: "Const_PipeCustomer",
					type: EntityKeyType.FOREIGN,
					attributes: new IAttributeDefinition[]
					{
						entityDefinitionBase.GetAttribute("Customer_Entity_ID")
					}
				),
				new EntityKey(
					name: "Const_Nationality",
					type: EntityKeyType.FOREIGN,
					attributes: new IAttributeDefinition[]
					{
						entityDefinitionBase.GetAttribute("Country_Entity_ID")
					}
				)
			});
			// Each relationship takes its fromKey by position, so ForeignKeys[0] is
			// Const_PipeCustomer and ForeignKeys[1] is Const_Nationality. Reordering the
			// foreign-key array in SetKeys would silently cross the two relationships. Both are
			// zero-or-more to zero-or-one compositions targeting a key named CaseRunId, and their
			// two order flags are set in opposite ways.
			entityDefinitionBase.SetRelationships(new IRelationship[]
			{
				new Relationship(
					model: this,
					name: "Const_PipeCustomer",
					isAbstract: false,
					roleName: "",
					type: RelationshipType.COMPOSITION,
					cardinality: Cardinality.ZERO_OR_MORE,
					entity: entityDefinitionBase,
					fromKey: entityDefinitionBase.ForeignKeys[0],
					toCardinality: Cardinality.ZERO_OR_ONE,
					toRoleName: "PipelineAreas",
					toKeyName: "CaseRunId",
					order1Secondkey2First: true,
					order2Secondkey1First: false
				),
				new Relationship(
					model: this,
					name: "Const_Nationality",
					isAbstract: false,
					roleName: "",
					type: RelationshipType.COMPOSITION,
					cardinality: Cardinality.ZERO_OR_MORE,
					entity: entityDefinitionBase,
					fromKey: entityDefinitionBase.ForeignKeys[1],
					toCardinality: Cardinality.ZERO_OR_ONE,
					toRoleName: "PipelineAreas2",
					toKeyName: "CaseRunId",
					order1Secondkey2First: false,
					order2Secondkey1First: true
				)
			}, base.GetEntity("BaseCaseRunData").Relationships);
			// Registration happens last, after keys and relationships are complete, so the entity
			// is only visible to GetEntity in its finished state.
			base.AddEntity("NumberSeabed", entityDefinitionBase);
		}

		/// <summary>
		/// SeabedProperties is FINAL and derives from StandardCaseRunData; it repeats the customer,
		/// country and seabed identifiers but declares no foreign keys on them.
		/// </summary>
		private void CreateSeabedPropertiesEntity()
		{
			EntityDefinitionBase entityDefinitionBase = new Entity(
				model: this,
				name: "SeabedProperties",
				baseEntity: base.GetEntity("StandardCaseRunData"),
				isAbstract: false,
				displayName: "",
				modifier: EntityModifier.FINAL,
				scopes: EntityScope.SIMULATION
			);
			// The two INTEGER entity-ID attributes carry a ValueExpression string, and both
			// expressions pass AttributeName "Customer_ID"; the NVARCHAR identifiers have no
			// expression.
			entityDefinitionBase.SetAttributes(new IAttributeDefinition[]
			{
				new Attribute(
					entity: entityDefinitionBase,
					name: "Customer_Entity_ID",
					type: QueryDataTypes.INTEGER,
					optionality: Optionality.OPTIONAL,
					displayName: "Customer Entity ID",
					properties: new object[]
					{
						"MaxLength",
						0,
						"ValueExpression",
						"RequestMetaData.CreateMetaData_With_String_ValueExpression(AttributeName: \"Customer_ID\")",
						"CanChange",
						ChangeableType.REQUESTABLE
					}
				),
				new Attribute(
					entity: entityDefinitionBase,
					name: "Customer_ID",
					type: QueryDataTypes.NVARCHAR,
					optionality: Optionality.OPTIONAL,
					displayName: "Customer ID",
					properties: new object[]
					{
						"MaxLength",
						0,
						"CanChange",
						ChangeableType.REQUESTABLE
					}
				),
				new Attribute(
					entity: entityDefinitionBase,
					name: "Country_Entity_ID",
					type: QueryDataTypes.INTEGER,
					optionality: Optionality.OPTIONAL,
					displayName: "Country Entity ID",
					properties: new object[]
					{
						"MaxLength",
						0,
						"ValueExpression",
						"RequestMetaData.CreateMetaData_With_String_ValueExpression(AttributeName: \"Customer_ID\")",
						"CanChange",
						ChangeableType.REQUESTABLE
					}
				),
				new Attribute(
					entity: entityDefinitionBase,
					name: "Country_ID",
					type: QueryDataTypes.NVARCHAR,
					optionality: Optionality.OPTIONAL,
					displayName: "Country ID",
					properties: new object[]
					{
						"MaxLength",
						0,
						"CanChange",
						ChangeableType.REQUESTABLE
					}
				),
				new Attribute(
					entity: entityDefinitionBase,
					name: "SeabedId",
					type: QueryDataTypes.NVARCHAR,
					optionality: Optionality.OPTIONAL,
					displayName: "",
					properties: new object[]
					{
						"MaxLength",
						0,
						"CanChange",
						ChangeableType.REQUESTABLE
					}
				)
			}, base.GetEntity("StandardCaseRunData").Attributes);
			// Only a primary key on CaseRunId is declared, and both the second key array and the
			// foreign-key array are empty.
			entityDefinitionBase.SetKeys(new EntityKey(
				name: "CaseRunId",
				type: EntityKeyType.PRIMARY,
				attributes: new IAttributeDefinition[]
				{
					entityDefinitionBase.GetAttribute("CaseRunId")
				}
			), new IEntityKey[0], new IEntityKey[0]);
			// No own relationships are added; only those inherited from StandardCaseRunData apply.
			entityDefinitionBase.SetRelationships(new IRelationship[0], base.GetEntity("StandardCaseRunData").Relationships);
			// The restricting relationship is fetched from the PipelineAreas entity by the name
			// ExistsInCaseRunData, so PipelineAreas and that relationship must be registered
			// before this method runs.
			entityDefinitionBase.SetRestrictingRelationships(new IRelationship[]
			{
				base.GetEntity("PipelineAreas").GetRelationship("ExistsInCaseRunData")
			});
			// The entity is added under the same name it was constructed with.
			base.AddEntity("SeabedProperties", entityDefinitionBase);
		}
	}
}
