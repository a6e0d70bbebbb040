/*
 * Registers three entity definitions in the Seabed_510_2013 meta-model, and each is built in the
 * same order. An Entity is created against a parent fetched with GetEntity, then gets its
 * attributes on top of the parent's, a primary key and foreign keys, and the parent's
 * relationships. Last, AddEntity stores it under its name. Because every method reads its parent
 * through GetEntity, that parent must already be registered before the method runs. Keys look
 * attributes up by name with GetAttribute, so SetKeys comes after SetAttributes in each method.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		/// <summary>
		/// Defines an instantiable public entity derived from DesignStandardCricondenConstants that
		/// adds one mandatory VARCHAR attribute to the parent's attributes.
		/// </summary>
		private void CreateSeabedCricondenConstants()
		{
			// The same parent lookup is repeated below, so one registered definition supplies the
			// base, the inherited attributes and the inherited relationships.
			EntityDefinitionBase entity = new Entity(this, "SeabedCricondenConstants", GetEntity("DesignStandardCricondenConstants"), false, "MyDesignStandardCricondenConstants", EntityModifier.INSTANTIABLE, EntityScope.PUBLIC);
			// Options are given as name/value pairs in one object array: DefaultValue 0, an
			// AttributeLengthDataType value and ChangeableType NONE. The parent's attribute
			// collection goes in as the second argument.
			entity.SetAttributes(new IAttributeDefinition[1]
			{
				new Attribute(entity, "MyDesignStandardCricondenConstantSetType", QueryDataTypes.VARCHAR, Optionality.MANDATORY, "eңԗર᠍⁯⃱⇳∵┷▹♻❽⠿⦁⬃⭅Ⱈⱊⵏ⹑⽓Ⱈ❹⭎ⱓ⭖❹ⴹⱊ⭎❹⭖❖┹⇻", new object[]
				{
					"DefaultValue",
					0,
					"AttributeLengthDataType",
					"answكٌઍୁ஍ঋ૱ଵ௉தஙஹ஥ண௑஡ୱமଽଡ଼௃ங଑ୠଃ஑ଅ஝ண஥ஹ௹ୠඛఓരఝస",
					"ChangeableType",
					ChangeableType.NONE
				})
			}, GetEntity("DesignStandardCricondenConstants").Attributes);
			// The primary key is composite over ID, AutoID and Name. None of these is declared in
			// this method, so GetAttribute must find them among the parent attributes handed to
			// SetAttributes. The second key group is empty, and two foreign keys follow.
			entity.SetKeys(new EntityKey("ID", EntityKeyType.PRIMARY, new IAttributeDefinition[] { entity.GetAttribute("ID"), entity.GetAttribute("AutoID"), entity.GetAttribute("Name") }), new EntityKey[0], new EntityKey[2]
			{
				new EntityKey("Seabed_510_2013CricondenConstantsEntity[unused_typed_parameter19394]", EntityKeyType.FOREIGN, new IAttributeDefinition[] { entity.GetAttribute("ID"), entity.GetAttribute("MyDesignStandardCricondenConstantSetType") }),
				new EntityKey("Seabed_510_2013CricondenMaxPressureConstantEntity", EntityKeyType.FOREIGN, new IAttributeDefinition[] { entity.GetAttribute("CricondenConstantsSetName"), entity.GetAttribute("RegulationName") })
			});
			// The entity adds no relationships of its own and only carries the parent's.
			entity.SetRelationships(new IRelationship[0], GetEntity("DesignStandardCricondenConstants").Relationships);
			// After registration, later GetEntity calls can find this definition under this name.
			AddEntity("SeabedCricondenConstants", entity);
		}

		/// <summary>
		/// Defines a final public entity under Seabed_510_2013BaseConstantsEntity with nine
		/// optional attributes: DesignStandard, primary and secondary Criconden energy pressure,
		/// temperature and utilisation as doubles, and two NVARCHAR regulation names.
		/// </summary>
		private void CreateSeabed_510_2013CricondenConstantsEntity()
		{
			EntityDefinitionBase entity = new Entity(this, "Seabed_510_2013CricondenConstantsEntity", GetEntity("Seabed_510_2013BaseConstantsEntity"), false, "", EntityModifier.FINAL, EntityScope.PUBLIC);
			// Every attribute here carries the same option pairs, DefaultValue 0 and
			// ChangeableType NO_CHANGE.
			entity.SetAttributes(new IAttributeDefinition[9]
			{
				new Attribute(entity, "DesignStandard", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "variesLlݏٌᑑޗߘ૗ၘᅜੜৗᱜଗ", new object[]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.NO_CHANGE
				}),
				new Attribute(entity, "CricondenEnergyPressure", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "specifiedٌਯਲந", new object[]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.NO_CHANGE
				}),
				new Attribute(entity, "CricondenEnergyTemperature", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "operatingࡆս୊ਬٲ༼ბ", new object[]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.NO_CHANGE
				}),
				new Attribute(entity, "CricondenEnergyUtilisation", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "internalܦփᎼཝឲнܮǷ", new object[]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.NO_CHANGE
				}),
				new Attribute(entity, "CricondenPressureRegulationName", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "PressureዺᎶະᅸᔦᕗ᠗฼ဲ", new object[]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.NO_CHANGE
				}),
				new Attribute(entity, "SecondaryCricondenEnergyPressure", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "secondaryᐞകঌွၺⴊ⃆ߨⳡڸ", new object[]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.NO_CHANGE
				}),
				new Attribute(entity, "SecondaryCricondenEnergyTemperature", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "secondaryᐞകঌွၺⴊ⃆ߨⳡڸेત", new object[]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.NO_CHANGE
				}),
				new Attribute(entity, "SecondaryCricondenEnergyUtilisation", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "internalܦփᎼཝឲнܮǷߩ", new object[]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.NO_CHANGE
				}),
				new Attribute(entity, "CricondenSecondaryPressureRegulationName", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "PressureዺᎶະᅸᔦᕗ᠗ߑޢマᖲ", new object[]
				{
					"DefaultValue",
					0,
					"ChangeableType",
					ChangeableType.NO_CHANGE
				})
			}, GetEntity("Seabed_510_2013BaseConstantsEntity").Attributes);
			// The primary key has the single column CricondenConstantsSetName. Each of the seven
			// foreign keys names one attribute. CricondenConstantsSetName,
			// CricondenEnergyPressureRegulationName and CricondenEnergyTemperatureRegulationName
			// are not declared above, so they must come from the base entity's attributes.
			entity.SetKeys(new EntityKey("CricondenConstantsSetName", EntityKeyType.PRIMARY, new IAttributeDefinition[] { entity.GetAttribute("CricondenConstantsSetName") }), new EntityKey[0], new EntityKey[7]
			{
				new EntityKey("SeabedCricondenConstantsCricondenConstantsSetRef", EntityKeyType.FOREIGN, new IAttributeDefinition[] { entity.GetAttribute("CricondenConstantsSetName") }),
				new EntityKey("SeabedCricondenEnergyPressureRegulationRef", EntityKeyType.FOREIGN, new IAttributeDefinition[] { entity.GetAttribute("CricondenEnergyPressureRegulationName") }),
				new EntityKey("SeabedCricondenEnergyTemperatureRegulationRef", EntityKeyType.FOREIGN, new IAttributeDefinition[] { entity.GetAttribute("CricondenEnergyTemperatureRegulationName") }),
				new EntityKey("SecondarySeabedCricondenPressureRegulationRef", EntityKeyType.FOREIGN, new IAttributeDefinition[] { entity.GetAttribute("CricondenSecondaryPressureRegulationName") }),
				new EntityKey("SecondarySeabedCricondenTemperatureRegulationRef", EntityKeyType.FOREIGN, new IAttributeDefinition[] { entity.GetAttribute("SecondaryCricondenEnergyTemperature") }),
				new EntityKey("Seabed_510_222ControlHeadMaxConstantsEntity", EntityKeyType.FOREIGN, new IAttributeDefinition[] { entity.GetAttribute("CricondenPressureRegulationName") }),
				new EntityKey("Seabed_510_222UmbilicalMaxConstantsEntity", EntityKeyType.FOREIGN, new IAttributeDefinition[] { entity.GetAttribute("SecondaryCricondenEnergyPressure") })
			});
			// Only the base entity's relationships are passed on; the own-relationship array is
			// empty.
			entity.SetRelationships(new IRelationship[0], GetEntity("Seabed_510_2013BaseConstantsEntity").Relationships);
			// The name registered here is the same string used as the AttributeLengthDataType
			// value in the max-pressure entity below.
			AddEntity("Seabed_510_2013CricondenConstantsEntity", entity);
		}

		/// <summary>
		/// Mirrors CreateSeabedCricondenConstants with the same parent, attribute and keys. It
		/// differs only in the entity name, the fifth constructor argument and the
		/// AttributeLengthDataType value.
		/// </summary>
		private void CreateSeabed_510_2013CricondenMaxPressureConstantEntity()
		{
			EntityDefinitionBase entity = new Entity(this, "Seabed_510_2013CricondenMaxPressureConstantEntity", GetEntity("DesignStandardCricondenConstants"), false, "Seabed_510_2013MaxPressureLookupEntity", EntityModifier.INSTANTIABLE, EntityScope.PUBLIC);
			entity.SetAttributes(new IAttributeDefinition[1]
			{
				new Attribute(entity, "MyDesignStandardCricondenConstantSetType", QueryDataTypes.VARCHAR, Optionality.MANDATORY, "eңԗર᠍⁯⃱⇳∵┷▹♻❽⠿⦁⬃⭅Ⱈⱊⵏ⹑⽓Ⱈ❹⭎ⱓ⭖❹ⴹⱊ⭎❹⭖❖┹⇻", new object[]
				{
					"DefaultValue",
					0,
					"AttributeLengthDataType",
					"Seabed_510_2013CricondenConstantsEntity",
					"ChangeableType",
					ChangeableType.NONE
				})
			}, GetEntity("DesignStandardCricondenConstants").Attributes);
			// One of the two foreign keys carries this entity's own name and spans
			// CricondenConstantsSetName and RegulationName.
			entity.SetKeys(new EntityKey("ID", EntityKeyType.PRIMARY, new IAttributeDefinition[] { entity.GetAttribute("ID"), entity.GetAttribute("AutoID"), entity.GetAttribute("Name") }), new EntityKey[0], new EntityKey[2]
			{
				new EntityKey("Seabed_510_2013CricondenConstantsEntity[unused_typed_parameter19394]", EntityKeyType.FOREIGN, new IAttributeDefinition[] { entity.GetAttribute("ID"), entity.GetAttribute("MyDesignStandardCricondenConstantSetType") }),
				new EntityKey("Seabed_510_2013CricondenMaxPressureConstantEntity", EntityKeyType.FOREIGN, new IAttributeDefinition[] { entity.GetAttribute("CricondenConstantsSetName"), entity.GetAttribute("RegulationName") })
			});
			entity.SetRelationships(new IRelationship[0], GetEntity("DesignStandardCricondenConstants").Relationships);
			// The entity is stored under the same name string passed to its constructor.
			AddEntity("Seabed_510_2013CricondenMaxPressureConstantEntity", entity);
		}
	}
}
