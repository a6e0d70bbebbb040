/*
 * Defines three entity types that extend TimeSeriesInterpolation in this partial meta model, one
 * private method each. Every method runs the same sequence: build an Entity bound to this model
 * with its parent looked up by name, set its own attributes together with the parent's, set keys,
 * set relationships, then register the entity with AddEntity. Each method calls GetEntity while it
 * runs, so the parent, and for the float variant RestrictingReferenceElement, must already be
 * registered. Only the decimal variant declares foreign keys and relationships of its own; the
 * other two pass empty arrays and carry over the parent's relationships.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	using Newtonsoft.Json;
	using Velroren.Production.Common.Radix;
	using Velroren.Production.Common.Radix.Impl;
	using Velroren.Production.Engineering.EngineService;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
	using System;

	/// <summary>
	/// Programmatically constructed meta model of the Seabed_510_2013_MetaModel module.
	/// </summary>
	/// <seealso cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ModelBase" />
	public sealed partial class Seabed_510_2013_MetaModel : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ModelBase
	{
		/// <summary>
		/// Builds and registers FloatTimeSeriesInterpolation, a FINAL subtype that adds four
		/// optional attributes and is the only one of the three given restricting relationships.
		/// </summary>
		private void DefineFloatTimeSeriesInterpolation() 
		{
			// The third argument links the new entity to its parent by looking it up by name, so
			// this fails if TimeSeriesInterpolation has not been added yet. The scope is MODEL and
			// the modifier is FINAL, unlike the List variant, which is INSTANTIABLE.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase ent_FloatTimeSeriesInterpolation = new Entity(
				this, 
				"FloatTimeSeriesInterpolation", 
				GetEntity("TimeSeriesInterpolation"), 
				false, 
				"", 
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.FINAL, 
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.MODEL);
			// Each Attribute takes the owning entity, attribute name, query data type, optionality
			// and a further string, then a flat object array read in pairs by position:
			// "DefaultValue" with 0, and "ChangeableType" with a cast enum value. The parent's
			// Attributes are passed as the second argument, so the entity ends up with both the
			// declared and the inherited attributes.
			ent_FloatTimeSeriesInterpolation.SetAttributes(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
			{
				new Attribute(ent_FloatTimeSeriesInterpolation, "MinimumTimeStep", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "time", new object[]{
					"DefaultValue", 
					0, 
					"ChangeableType", 
					(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType)(2)}), 
				new Attribute(ent_FloatTimeSeriesInterpolation, "MaximumTimeStep", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "time2", new object[]{
					"DefaultValue", 
					0, 
					"ChangeableType", 
					(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType)(2)}), 
				new Attribute(ent_FloatTimeSeriesInterpolation, "TimeStep", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "Time", new object[]{
					"DefaultValue", 
					0, 
					"ChangeableType", 
					(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType)(2)}), 
				new Attribute(ent_FloatTimeSeriesInterpolation, "InterpolationFactor", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "InterpolationFactor", new object[]{
					"DefaultValue", 
					0, 
					"ChangeableType", 
					(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType)(2)})}, GetEntity("TimeSeriesInterpolation").Attributes);
			// The primary key is built from GetAttribute("name"), and "name" is not one of the
			// attributes declared above. The lookup therefore depends on the inherited attributes
			// supplied to SetAttributes, which is why SetAttributes must run before SetKeys. The
			// two empty arrays mean no further keys and no foreign keys.
			ent_FloatTimeSeriesInterpolation.SetKeys(
				new EntityKey("name", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.PRIMARY, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]{ent_FloatTimeSeriesInterpolation.GetAttribute("name")}),
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]{},
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]{});
			// No relationships of its own; the parent's relationships are passed through so they
			// still apply to this subtype.
			ent_FloatTimeSeriesInterpolation.SetRelationships(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[]{}, GetEntity("TimeSeriesInterpolation").Relationships);
			// Fetches the ChildConditionalAdviceDecision relationship from
			// RestrictingReferenceElement by name, so that entity and relationship must already be
			// defined when this runs.
			ent_FloatTimeSeriesInterpolation.SetRestrictingRelationships(
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[]{GetEntity("RestrictingReferenceElement").GetRelationship("ChildConditionalAdviceDecision")});
			// Registration comes last so that other code sees only a fully configured entity. The
			// key string must match the name given to the constructor so that later GetEntity
			// calls resolve it.
			AddEntity("FloatTimeSeriesInterpolation", ent_FloatTimeSeriesInterpolation);
		}

		/// <summary>
		/// Builds and registers DecimalTimeSeriesInterpolation, a FINAL subtype with ten optional
		/// attributes. It is the only variant here that declares foreign keys and composition
		/// relationships of its own.
		/// </summary>
		private void DefineDecimalTimeSeriesInterpolation() 
		{
			// Constructed the same way as the float variant, with the parent fetched by name and
			// FINAL with MODEL scope. The later steps on this object depend on this construction
			// having succeeded.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase ent_DecimalTimeSeriesInterpolation = new Entity(
				this, 
				"DecimalTimeSeriesInterpolation", 
				GetEntity("TimeSeriesInterpolation"), 
				false, 
				"", 
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.FINAL, 
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.MODEL);
			// The ENDDateTime and STARTDateTime attributes come in pairs, an INTEGER Offset and a
			// VARCHAR isoCalendarUnit whose extra string is "year". Each pair becomes one
			// composite foreign key below, so renaming an attribute here breaks the matching
			// GetAttribute lookup in SetKeys. All the other attributes here pass an empty extra
			// string.
			ent_DecimalTimeSeriesInterpolation.SetAttributes(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
			{
				new Attribute(ent_DecimalTimeSeriesInterpolation, "TolerancePercentage", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[]{
					"DefaultValue", 
					0, 
					"ChangeableType", 
					(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType)(2)}), 
				new Attribute(ent_DecimalTimeSeriesInterpolation, "EndDecimalSeconds", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[]{
					"DefaultValue", 
					0, 
					"ChangeableType", 
					(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType)(2)}), 
				new Attribute(ent_DecimalTimeSeriesInterpolation, "StartDecimalSeconds", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[]{
					"DefaultValue", 
					0, 
					"ChangeableType", 
					(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType)(2)}), 
				new Attribute(ent_DecimalTimeSeriesInterpolation, "InterpolationFactor", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[]{
					"DefaultValue", 
					0, 
					"ChangeableType", 
					(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType)(2)}), 
				new Attribute(ent_DecimalTimeSeriesInterpolation, "DecimalSeconds", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[]{
					"DefaultValue", 
					0, 
					"ChangeableType", 
					(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType)(2)}), 
				new Attribute(ent_DecimalTimeSeriesInterpolation, "DecimalSecondsValue", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[]{
					"DefaultValue", 
					0, 
					"ChangeableType", 
					(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType)(2)}), 
				new Attribute(ent_DecimalTimeSeriesInterpolation, "ENDDateTime_NewYear_Offset", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[]{
					"DefaultValue", 
					0, 
					"ChangeableType", 
					(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType)(2)}), 
				new Attribute(ent_DecimalTimeSeriesInterpolation, "ENDDateTime_NewYear_isoCalendarUnit", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "year", new object[]{
					"DefaultValue", 
					0, 
					"ChangeableType", 
					(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType)(2)}), 
				new Attribute(ent_DecimalTimeSeriesInterpolation, "STARTDateTime_NewYear_Offset", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "", new object[]{
					"DefaultValue", 
					0, 
					"ChangeableType", 
					(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType)(2)}), 
				new Attribute(ent_DecimalTimeSeriesInterpolation, "STARTDateTime_NewYear_isoCalendarUnit", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "year", new object[]{
					"DefaultValue", 
					0, 
					"ChangeableType", 
					(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType)(2)})}, GetEntity("TimeSeriesInterpolation").Attributes);
			// The third array defines two foreign keys, each made of two columns: the END pair
			// first and the START pair second. That order fixes their positions in ForeignKeys, so
			// ForeignKeys[0] is the END key and ForeignKeys[1] is the START key. The primary key
			// again relies on the inherited "name" attribute.
			ent_DecimalTimeSeriesInterpolation.SetKeys(
				new EntityKey("name", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.PRIMARY, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]{ent_DecimalTimeSeriesInterpolation.GetAttribute("name")}),
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]{},
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]{new EntityKey("FK_DecimalTimeSeriesInterpolation_ENDDateTime", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]{ent_DecimalTimeSeriesInterpolation.GetAttribute("ENDDateTime_NewYear_Offset"), ent_DecimalTimeSeriesInterpolation.GetAttribute("ENDDateTime_NewYear_isoCalendarUnit")}), new EntityKey("FK_DecimalTimeSeriesInterpolation_STARTDateTime", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]{ent_DecimalTimeSeriesInterpolation.GetAttribute("STARTDateTime_NewYear_Offset"), ent_DecimalTimeSeriesInterpolation.GetAttribute("STARTDateTime_NewYear_isoCalendarUnit")})});
			// Each Relationship reuses its foreign key's name and binds to that key by index.
			// Swapping the order of the keys in SetKeys would silently attach each relationship to
			// the other key. Both are COMPOSITION with ZERO_OR_MORE on this side and ZERO_OR_ONE
			// on the target, which is named by a string and joined on its "name" key. The parent's
			// relationships are carried over as well.
			ent_DecimalTimeSeriesInterpolation.SetRelationships(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[]{new Relationship(this, "FK_DecimalTimeSeriesInterpolation_ENDDateTime", false,"",Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.RelationshipType.COMPOSITION, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_MORE, ent_DecimalTimeSeriesInterpolation, ent_DecimalTimeSeriesInterpolation.ForeignKeys[0], Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_ONE, "TimeSeriesInterpolation", "name", true, false), new Relationship(this, "FK_DecimalTimeSeriesInterpolation_STARTDateTime", false,"",Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.RelationshipType.COMPOSITION, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_MORE, ent_DecimalTimeSeriesInterpolation, ent_DecimalTimeSeriesInterpolation.ForeignKeys[1], Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_ONE, "DateAndTime2", "name", true, false)}, GetEntity("TimeSeriesInterpolation").Relationships);
			// Registers the entity under the same name used in its constructor, after its keys and
			// relationships are complete.
			AddEntity("DecimalTimeSeriesInterpolation", ent_DecimalTimeSeriesInterpolation);
		}

		/// <summary>
		/// Builds and registers ListTimeSeriesInterpolation. Unlike the other two it is declared
		/// INSTANTIABLE rather than FINAL, and it adds four optional numeric attributes with no
		/// keys or relationships of its own.
		/// </summary>
		private void DefineListTimeSeriesInterpolation() 
		{
			// The parent is again fetched by name, so TimeSeriesInterpolation must be registered
			// before this runs. The modifier is INSTANTIABLE instead of FINAL.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.EntityDefinitionBase ent_ListTimeSeriesInterpolation = new Entity(
				this, 
				"ListTimeSeriesInterpolation", 
				GetEntity("TimeSeriesInterpolation"), 
				false, 
				"", 
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.INSTANTIABLE, 
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.MODEL);
			// Every attribute here gives an xsd-style type string as the extra argument, where the
			// float variant gives "time"-style strings and the decimal variant mostly gives empty
			// ones. The last attribute is INTEGER and the other three are DOUBLE, and each has the
			// same DefaultValue and ChangeableType pair. The inherited attributes are merged in as
			// in the other methods.
			ent_ListTimeSeriesInterpolation.SetAttributes(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]
			{
				new Attribute(ent_ListTimeSeriesInterpolation, "ListTimeSeriesInterpolationType", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "xsd:double", new object[]{
					"DefaultValue", 
					0, 
					"ChangeableType", 
					(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType)(2)}), 
				new Attribute(ent_ListTimeSeriesInterpolation, "MetricInterpolationValue", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "xsd:double", new object[]{
					"DefaultValue", 
					0, 
					"ChangeableType", 
					(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType)(2)}), 
				new Attribute(ent_ListTimeSeriesInterpolation, "EnglishInterpolationValue", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "xsd:double", new object[]{
					"DefaultValue", 
					0, 
					"ChangeableType", 
					(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType)(2)}), 
				new Attribute(ent_ListTimeSeriesInterpolation, "ListTimeSeriesInterpolationTypeIndex", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL, "xsd:integer", new object[]{
					"DefaultValue", 
					0, 
					"ChangeableType", 
					(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType)(2)})}, GetEntity("TimeSeriesInterpolation").Attributes);
			// Only a primary key on the inherited "name" attribute; both further key arrays are
			// empty. This step depends on SetAttributes having run first for the same reason as in
			// the float variant.
			ent_ListTimeSeriesInterpolation.SetKeys(
				new EntityKey("name", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.PRIMARY, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]{ent_ListTimeSeriesInterpolation.GetAttribute("name")}),
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]{},
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]{});
			// No relationships of its own, and no restricting relationships are set, so the only
			// relationships on this entity are the parent's.
			ent_ListTimeSeriesInterpolation.SetRelationships(new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[]{}, GetEntity("TimeSeriesInterpolation").Relationships);
			// Registers the entity as the last step, using the name that the constructor was
			// given.
			AddEntity("ListTimeSeriesInterpolation", ent_ListTimeSeriesInterpolation);
		}
	}

}
