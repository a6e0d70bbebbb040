/*
 * Defines three configuration entities, water_column, water_column_for_cooldown_caclulation and
 * transient_sim_title, as parts of the partial Seabed_510_2013_MetaModel. Each method follows the
 * same sequence: construct an Entity whose parent is calcParameters, set its attributes, keys and
 * relationships, then register it with AddEntity. Attributes, keys and relationships are merged
 * with those read from calcParameters through GetEntity, so each method depends on that entity
 * being available when it runs. Within each method the call order matters, because keys and
 * relationships look up attributes and keys that earlier calls created on the same entity.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	public sealed partial class Seabed_510_2013_MetaModel : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ModelBase
	{
		/// <summary>
		/// Builds and registers the water_column entity, which describes surface and seabed
		/// conditions as double-valued optional attributes plus a temperature_unit text attribute.
		/// </summary>
		private void DefineWaterColumnEntity()
		{
			// The constructor takes the owning model, the entity name, calcParameters as parent, a
			// flag, a description, FINAL and CONFIGURATION. All three entities in this file share
			// the same flag, modifier and scope. The name here must match the name passed to
			// AddEntity at the end of the method.
			var v0 = new Seabed_510_2013_MetaModel.Entity(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModelDefinition) this),
				"water_column",
				((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition) GetEntity("calcParameters")),
				false,
				"*DEPRECATED* This... thing is deprecated. Depth corrections, if relevant, should be performed over measurements already at the subsea level.\n  Its purpose was to hold subsea information (surface temperature, specific gravity, height above surface and sea surface temperature) in pressure loss calculations..\n*****",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.FINAL,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.CONFIGURATION);

			// Each attribute receives its entity, name, data type, optionality, a description and
			// an option array of alternating name and value pairs: allowNegative with 0, then
			// changeable. Every attribute here is OPTIONAL. Some descriptions repeat the name and
			// some are empty. The second argument passes calcParameters' attributes along with the
			// ones declared here.
			v0.SetAttributes(
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]{
				new Seabed_510_2013_MetaModel.Attribute(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)v0),
				"height_above_sea_surface",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
				"height_above_sea_surface",
				new[]{
					"allowNegative",
					((object) (0)),
					"changeable",
					((object) (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS))}),
				new Seabed_510_2013_MetaModel.Attribute(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)v0),
				"seabed_sea_surface_temperature",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
				"",
				new[]{
					"allowNegative",
					((object) (0)),
					"changeable",
					((object) (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS))}),
				new Seabed_510_2013_MetaModel.Attribute(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)v0),
				"seabed_sea_surface_pressure",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
				"The seabed (pipe line trench) pressure above sea surface",
				new[]{
					"allowNegative",
					((object) (0)),
					"changeable",
					((object) (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS))}),
				new Seabed_510_2013_MetaModel.Attribute(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)v0),
				"seabed_sea_surface_temperature_profile",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
				"",
				new[]{
					"allowNegative",
					((object) (0)),
					"changeable",
					((object) (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS))}),
				new Seabed_510_2013_MetaModel.Attribute(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)v0),
				"surface_temperature",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
				"surface_temperature",
				new[]{
					"allowNegative",
					((object) (0)),
					"changeable",
					((object) (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS))}),
				new Seabed_510_2013_MetaModel.Attribute(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)v0),
				"temperature_unit",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
				"temperature_unit",
				new[]{
					"allowNegative",
					((object) (0)),
					"changeable",
					((object) (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.NEVER))}),
				new Seabed_510_2013_MetaModel.Attribute(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)v0),
				"温度特性",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
				"温度特性",
				new[]{
					"allowNegative",
					((object) (0)),
					"changeable",
					((object) (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS))}),
				new Seabed_510_2013_MetaModel.Attribute(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)v0),
				"specific_gravity",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
				"specific_gravity",
				new[]{
					"allowNegative",
					((object) (0)),
					"changeable",
					((object) (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS))}),
				new Seabed_510_2013_MetaModel.Attribute(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)v0),
				"temperature_assumed",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
				"",
				new[]{
					"allowNegative",
					((object) (0)),
					"changeable",
					((object) (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS))})
			},
			GetEntity("calcParameters").Attributes);

			// The primary key uses water_column_key, which is not among the attributes declared
			// above, so it is found by name on v0 only after SetAttributes has run. Moving this
			// call ahead of SetAttributes would leave GetAttribute nothing to look up. Both
			// remaining key arrays are empty.
			v0.SetKeys(
				new Seabed_510_2013_MetaModel.EntityKey(
				"water_column_key",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.PRIMARY,
				new[]{
					v0.GetAttribute("water_column_key")}),
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[0],
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[0]);

			// The entity declares no relationships of its own, so the first array is empty and
			// only calcParameters' relationships are supplied.
			v0.SetRelationships(
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[0],
				GetEntity("calcParameters").Relationships);

			// Only water_column sets restricting relationships in this file, using the
			// has_water_column relationship looked up on the entity named calcParameter. That
			// lookup runs when this method executes, so the relationship must already exist by
			// then.
			v0.SetRestrictingRelationships(
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[]{
				GetEntity("calcParameter").GetRelationship("has_water_column")});

			// Registers the finished entity under the same name given to its constructor. If
			// either name changes, the other must change with it.
			AddEntity(
				"water_column",
				v0);
		}

		/// <summary>
		/// Builds and registers water_column_for_cooldown_caclulation, which follows the same
		/// pattern as water_column but holds three NVARCHAR profile attributes and no restricting
		/// relationships.
		/// </summary>
		private void DefineWaterColumnForCooldownCalculationEntity()
		{
			// The name keeps its existing spelling, and that exact string is used again in the key
			// name and in AddEntity. Every occurrence must stay identical for the key lookup and
			// registration to agree.
			var v0 = new Seabed_510_2013_MetaModel.Entity(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModelDefinition) this),
				"water_column_for_cooldown_caclulation",
				((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition) GetEntity("calcParameters")),
				false,
				"A variant of water_column entity, but supporting three water column profile\n  specifications using textual fields for the profile data.\n*****",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.FINAL,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.CONFIGURATION);

			// seabed_sea_surface_temperature_profile is NVARCHAR here but DOUBLE in water_column,
			// so the same attribute name carries a different type in each entity. The three
			// profile attributes share identical options, with changeable set to ALWAYS.
			v0.SetAttributes(
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]{
				new Seabed_510_2013_MetaModel.Attribute(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)v0),
				"seabed_sea_surface_temperature_profile",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
				"seabed_sea_surface_temperature_profile",
				new[]{
					"allowNegative",
					((object) (0)),
					"changeable",
					((object) (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS))}),
				new Seabed_510_2013_MetaModel.Attribute(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)v0),
				"current_profile",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
				"current_profile",
				new[]{
					"allowNegative",
					((object) (0)),
					"changeable",
					((object) (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS))}),
				new Seabed_510_2013_MetaModel.Attribute(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)v0),
				"wind_profile",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
				"wind_profile",
				new[]{
					"allowNegative",
					((object) (0)),
					"changeable",
					((object) (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS))})
			},
			GetEntity("calcParameters").Attributes);

			// The primary key names water_column_for_cooldown_caclulation_key, an attribute not
			// declared in the array above. It is resolved on v0 after SetAttributes, the same way
			// as in water_column.
			v0.SetKeys(
				new Seabed_510_2013_MetaModel.EntityKey(
				"water_column_for_cooldown_caclulation_key",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.PRIMARY,
				new[]{
					v0.GetAttribute("water_column_for_cooldown_caclulation_key")}),
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[0],
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[0]);

			// No relationships of its own. Only calcParameters' relationships are passed, and
			// unlike water_column no restricting relationship is set afterwards.
			v0.SetRelationships(
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[0],
				GetEntity("calcParameters").Relationships);

			// Registers the entity under the name used in its constructor and key.
			AddEntity(
				"water_column_for_cooldown_caclulation",
				v0);
		}

		/// <summary>
		/// Builds and registers transient_sim_title, the only entity in this file with a foreign
		/// key and a relationship of its own, both built on the integer case_tag attribute.
		/// </summary>
		private void DefineTransientSimTitleEntity()
		{
			// The description argument is an empty string, unlike the other two entities, which
			// carry descriptive text.
			var v0 = new Seabed_510_2013_MetaModel.Entity(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModelDefinition) this),
				"transient_sim_title",
				((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition) GetEntity("calcParameters")),
				false,
				"",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.FINAL,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.CONFIGURATION);

			// sim_status is NVARCHAR and case_tag is INTEGER. id_number, total_hours, time_step
			// and number_of_time_steps are DOUBLE, so the count of time steps is stored as a
			// double. All attributes are optional and changeable ALWAYS, and case_tag has an empty
			// description.
			v0.SetAttributes(
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeDefinition[]{
				new Seabed_510_2013_MetaModel.Attribute(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)v0),
				"sim_status",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
				"sim_status",
				new[]{
					"allowNegative",
					((object) (0)),
					"changeable",
					((object) (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS))}),
				new Seabed_510_2013_MetaModel.Attribute(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)v0),
				"id_number",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
				"id_number",
				new[]{
					"allowNegative",
					((object) (0)),
					"changeable",
					((object) (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS))}),
				new Seabed_510_2013_MetaModel.Attribute(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)v0),
				"total_hours",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
				"total_hours",
				new[]{
					"allowNegative",
					((object) (0)),
					"changeable",
					((object) (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS))}),
				new Seabed_510_2013_MetaModel.Attribute(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)v0),
				"time_step",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
				"time_step",
				new[]{
					"allowNegative",
					((object) (0)),
					"changeable",
					((object) (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS))}),
				new Seabed_510_2013_MetaModel.Attribute(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)v0),
				"number_of_time_steps",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
				"number_of_time_steps",
				new[]{
					"allowNegative",
					((object) (0)),
					"changeable",
					((object) (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS))}),
				new Seabed_510_2013_MetaModel.Attribute(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition)v0),
				"case_tag",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Optionality.OPTIONAL,
				"",
				new[]{
					"allowNegative",
					((object) (0)),
					"changeable",
					((object) (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.ALWAYS))})
			},
			GetEntity("calcParameters").Attributes);

			// The last key array holds one FOREIGN key, case_tag_fkey, over case_tag, which is why
			// GetAttribute("case_tag") needs SetAttributes to have run first. The middle array is
			// empty. The primary key again names an attribute not declared above,
			// transient_sim_title_key.
			v0.SetKeys(
				new Seabed_510_2013_MetaModel.EntityKey(
				"transient_sim_title_key",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.PRIMARY,
				new[]{
					v0.GetAttribute("transient_sim_title_key")}),
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[0],
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityKey[]{
				new Seabed_510_2013_MetaModel.EntityKey(
				"case_tag_fkey",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityKeyType.FOREIGN,
				new[]{
					v0.GetAttribute("case_tag")})});

			// The relationship takes the key through v0.ForeignKeys[0], so SetKeys must run before
			// this call. Index 0 is case_tag_fkey because it is the only foreign key supplied. The
			// relationship is a COMPOSITION with ZERO_OR_MORE and ZERO_OR_ONE cardinalities and
			// the name hasTransientSimTitle, and it refers to transient_sim_title_key. It is
			// passed together with calcParameters' relationships.
			v0.SetRelationships(
				new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IRelationship[]{
				new Seabed_510_2013_MetaModel.Relationship(
				((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel) this),
				"case_tag_fkey",
				false,
				"",
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.RelationshipType.COMPOSITION,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_MORE,
				v0,
				v0.ForeignKeys[0],
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_ONE,
				"hasTransientSimTitle",
				"transient_sim_title_key",
				true,
				false)},
				GetEntity("calcParameters").Relationships);

			// Registers the entity under the same name used in its constructor. The relationship
			// above already refers to v0, so the entity is complete before it is added.
			AddEntity(
				"transient_sim_title",
				v0);
		}
	}
}
