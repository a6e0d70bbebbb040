/*
 * Registers three entity definitions in the seabed meta-model, each built in the same order. An
 * Entity is created over a parent definition looked up by name. Its own attributes are then set
 * together with the parent's, a primary key and foreign keys are attached, and the parent's
 * relationships are carried over. The finished definition is added under its name. Every step
 * reads the parent through GetEntity, so the parent must already be in the model when these
 * methods run, and attributes must be set before keys because keys look attributes up by name.
 */
using System;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
#pragma warning disable

	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		/// <summary>
		/// Defines CABLES_BUNDLE on top of ELEMENTARY, adding three optional attributes: two text
		/// columns and one date column.
		/// </summary>
		private void InitializeCablesBundle()
		{
			// The entity takes this model as owner and is marked INSTANTIABLE with STANDARD scope;
			// it has no attributes until SetAttributes runs.
			EntityDefinitionBase entityDefinitionBase = new Entity(this, "CABLES_BUNDLE", GetEntity("ELEMENTARY"), false, "", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.INSTANTIABLE, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.STANDARD);
			// The second argument hands in ELEMENTARY's attributes. ID, SUBSEA_ID, PVT_MODEL_ID
			// and LIBRARY_OWNER_ID, which the keys below use, must come from there, since none of
			// them is declared in this list. Each options array alternates an option name with its
			// value, and all three attributes pass the same pairs.
			entityDefinitionBase.SetAttributes(new IAttributeDefinition[]
			{
				new Attribute(entityDefinitionBase, "BUNDLE_TABLE", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "SeabedCableBundleTable", new object[]
				{
					"MaxLen",
					0,
					"IsChangeable",
					global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.STANDARD
				}),
				new Attribute(entityDefinitionBase, "BUNDLE_TYPE", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "(AIR) WATER HEAD - 0 psig", new object[]
				{
					"MaxLen",
					0,
					"IsChangeable",
					global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.STANDARD
				}),
				new Attribute(entityDefinitionBase, "EFFECTIVE_DATE", QueryDataTypes.DATE, Optionality.OPTIONAL, "EFFECTIVE_DATE", new object[]
				{
					"MaxLen",
					0,
					"IsChangeable",
					global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.STANDARD
				})
			}, GetEntity("ELEMENTARY").Attributes);
			// The primary key is the single ID attribute. The empty middle array leaves the second
			// key group with no entries, and the last array lists three single-column foreign
			// keys. Renaming an inherited attribute would break these GetAttribute lookups.
			entityDefinitionBase.SetKeys(new EntityKey("ID", EntityKeyType.PRIMARY, new IAttributeDefinition[]
			{
				entityDefinitionBase.GetAttribute("ID")
			}), new IEntityKey[0], new IEntityKey[]
			{
				new EntityKey("key_SUBSEA_ORGANIZATION", EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					entityDefinitionBase.GetAttribute("SUBSEA_ID")
				}),
				new EntityKey("key_PVT_MODEL", EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					entityDefinitionBase.GetAttribute("PVT_MODEL_ID")
				}),
				new EntityKey("key_LIBRARY_OWNER", EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					entityDefinitionBase.GetAttribute("LIBRARY_OWNER_ID")
				})
			});
			// No relationships of its own are declared, so only ELEMENTARY's are passed on.
			entityDefinitionBase.SetRelationships(new IRelationship[0], GetEntity("ELEMENTARY").Relationships);
			// GetEntity resolves the name given here, so any entity built over CABLES_BUNDLE has
			// to be initialized after this call.
			base.AddEntity("CABLES_BUNDLE", entityDefinitionBase);
		}

		/// <summary>
		/// Defines SEABED_CABLE_TEMP_GRADIENT as a child of CABLES_DERATING_TABLE_BASE with two
		/// optional double attributes, DEPTH_M and MAXIMUM_CURRENT_A.
		/// </summary>
		private void InitializeSeabedCableTempGradient()
		{
			EntityDefinitionBase entityDefinitionBase = new Entity(this, "SEABED_CABLE_TEMP_GRADIENT", GetEntity("CABLES_DERATING_TABLE_BASE"), false, "", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.INSTANTIABLE, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.STANDARD);
			// The parent's attributes are merged in as the second argument.
			// OUTSIDE_TEMP_GRADIENT_ID, used by the foreign key below, is not in the own list and
			// has to resolve through them.
			entityDefinitionBase.SetAttributes(new IAttributeDefinition[]
			{
				new Attribute(entityDefinitionBase, "DEPTH_M", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "SDkm90", new object[]
				{
					"MaxLen",
					0,
					"IsChangeable",
					global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.STANDARD
				}),
				new Attribute(entityDefinitionBase, "MAXIMUM_CURRENT_A", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "OptimizerArea1", new object[]
				{
					"MaxLen",
					0,
					"IsChangeable",
					global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.STANDARD
				})
			}, GetEntity("CABLES_DERATING_TABLE_BASE").Attributes);
			// The key layout matches CABLES_BUNDLE: ID as primary key and an empty middle group,
			// but here there is only one foreign key.
			entityDefinitionBase.SetKeys(new EntityKey("ID", EntityKeyType.PRIMARY, new IAttributeDefinition[]
			{
				entityDefinitionBase.GetAttribute("ID")
			}), new IEntityKey[0], new IEntityKey[]
			{
				new EntityKey("key_OUTSIDE_TEMP", EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					entityDefinitionBase.GetAttribute("OUTSIDE_TEMP_GRADIENT_ID")
				})
			});
			// Only the parent's relationships are carried over.
			entityDefinitionBase.SetRelationships(new IRelationship[0], GetEntity("CABLES_DERATING_TABLE_BASE").Relationships);
			// Registration under this name makes the definition reachable through GetEntity.
			base.AddEntity("SEABED_CABLE_TEMP_GRADIENT", entityDefinitionBase);
		}

		/// <summary>
		/// Defines SEABED_CABLE_OPTIMIZER_DEPTH_BIN over
		/// CABLE_SETTINGS_OPTIMIZER_RESOLUTION_DETAILS with nine optional attributes: six doubles
		/// and three text columns (FROD, TVDRKB, RSWA).
		/// </summary>
		private void InitializeSeabedCableOptimizerDepthBin()
		{
			// Unlike the other two entities in this class, this one is created with
			// EntityModifier.FINAL rather than INSTANTIABLE.
			EntityDefinitionBase entityDefinitionBase = new Entity(this, "SEABED_CABLE_OPTIMIZER_DEPTH_BIN", GetEntity("CABLE_SETTINGS_OPTIMIZER_RESOLUTION_DETAILS"), false, "", global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityModifier.FINAL, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.EntityScope.STANDARD);
			// PVT_MODEL_ID, PROPOSAL_ID and LIBRARY_OWNER_ID, which the foreign keys need, are not
			// declared here and must be supplied by the parent's attributes passed as the second
			// argument.
			entityDefinitionBase.SetAttributes(new IAttributeDefinition[]
			{
				new Attribute(entityDefinitionBase, "UTMSD", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "MSFTendpointMean", new object[]
				{
					"MaxLen",
					0,
					"IsChangeable",
					global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.STANDARD
				}),
				new Attribute(entityDefinitionBase, "UTMND", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "MNDtcase", new object[]
				{
					"MaxLen",
					0,
					"IsChangeable",
					global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.STANDARD
				}),
				new Attribute(entityDefinitionBase, "DELTATVD", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "DELTATVD", new object[]
				{
					"MaxLen",
					0,
					"IsChangeable",
					global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.STANDARD
				}),
				new Attribute(entityDefinitionBase, "W2", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "MSFTvolume1m", new object[]
				{
					"MaxLen",
					0,
					"IsChangeable",
					global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.STANDARD
				}),
				new Attribute(entityDefinitionBase, "W3", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "RNWvaultMax", new object[]
				{
					"MaxLen",
					0,
					"IsChangeable",
					global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.STANDARD
				}),
				new Attribute(entityDefinitionBase, "FROD", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "FRODclass", new object[]
				{
					"MaxLen",
					0,
					"IsChangeable",
					global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.STANDARD
				}),
				new Attribute(entityDefinitionBase, "TVDRKB", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "TVDRKB", new object[]
				{
					"MaxLen",
					0,
					"IsChangeable",
					global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.STANDARD
				}),
				new Attribute(entityDefinitionBase, "W1", QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "MSFTvolume5m", new object[]
				{
					"MaxLen",
					0,
					"IsChangeable",
					global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.STANDARD
				}),
				new Attribute(entityDefinitionBase, "RSWA", QueryDataTypes.NVARCHAR, Optionality.OPTIONAL, "OptimizerArea2", new object[]
				{
					"MaxLen",
					0,
					"IsChangeable",
					global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData.ChangeableType.STANDARD
				})
			}, GetEntity("CABLE_SETTINGS_OPTIMIZER_RESOLUTION_DETAILS").Attributes);
			// Two of the three foreign keys, key_PVT_MODEL and key_LIBRARY_OWNER, carry the same
			// names as in CABLES_BUNDLE, but each entity builds its own EntityKey objects.
			entityDefinitionBase.SetKeys(new EntityKey("ID", EntityKeyType.PRIMARY, new IAttributeDefinition[]
			{
				entityDefinitionBase.GetAttribute("ID")
			}), new IEntityKey[0], new IEntityKey[]
			{
				new EntityKey("key_PVT_MODEL", EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					entityDefinitionBase.GetAttribute("PVT_MODEL_ID")
				}),
				new EntityKey("key_PROPOSAL", EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					entityDefinitionBase.GetAttribute("PROPOSAL_ID")
				}),
				new EntityKey("key_LIBRARY_OWNER", EntityKeyType.FOREIGN, new IAttributeDefinition[]
				{
					entityDefinitionBase.GetAttribute("LIBRARY_OWNER_ID")
				})
			});
			// No relationships are added beyond those inherited from the parent.
			entityDefinitionBase.SetRelationships(new IRelationship[0], GetEntity("CABLE_SETTINGS_OPTIMIZER_RESOLUTION_DETAILS").Relationships);
			// This call is the last step; until it runs, GetEntity cannot return this definition.
			base.AddEntity("SEABED_CABLE_OPTIMIZER_DEPTH_BIN", entityDefinitionBase);
		}
	}
#pragma warning restore
}
