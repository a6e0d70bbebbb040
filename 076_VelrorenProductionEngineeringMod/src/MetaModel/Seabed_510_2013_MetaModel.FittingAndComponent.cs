#pragma warning disable 1591
namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

    public sealed partial class Seabed_510_2013_MetaModel : ModelBase
    {

        #region Entities

        /// <summary>
        /// Builds the fitting entity. The base entity is passed to the constructor, and its
        /// attributes and relationships are also passed below, so changes to OnshorePipes_Fitting
        /// reach this definition.
        /// </summary>
        private void DefineEntity_d42ead8e8e20399ef716793e6e111d72() // for Seabed_510_2013_Fitting
        {
        	EntityDefinitionBase entityDef = 
				new Entity( this,
							"Seabed_510_2013_Fitting",
							GetEntity("OnshorePipes_Fitting"),
							false,
							"",
							EntityModifier.INSTANTIABLE,
							EntityScope.DOMAIN );
			// Declares six own attributes, and every one is optional, versioned and defaults to 0.
			// The object array holds alternating option names and values. The base entity's
			// attribute set goes in as the second argument.
			entityDef.SetAttributes(
				new IAttributeDefinition[]{
					new Attribute(
						entityDef,
						"Type",
						QueryDataTypes.INTEGER,
						Optionality.OPTIONAL,
						"",
						new object[]{
							"defaultValue", 
							0, 
							"Changeable", 
							ChangeableType.VERSIONED
						}
					),
					new Attribute(
						entityDef,
						"Schedule",
						QueryDataTypes.NVARCHAR,
						Optionality.OPTIONAL,
						"",
						new object[]{
							"defaultValue", 
							0, 
							"Changeable", 
							ChangeableType.VERSIONED
						}
					),
					new Attribute(
						entityDef,
						"NominalPipeSize",
						QueryDataTypes.NVARCHAR,
						Optionality.OPTIONAL,
						"Imperial",
						new object[]{
							"defaultValue", 
							0, 
							"Changeable", 
							ChangeableType.VERSIONED
						}
					),
					new Attribute(
						entityDef,
						"MinSpecifiedYieldStrength",
						QueryDataTypes.DOUBLE,
						Optionality.OPTIONAL,
						"",
						new object[]{
							"defaultValue", 
							0, 
							"Changeable", 
							ChangeableType.VERSIONED
						}
					),
					new Attribute(
						entityDef,
						"UltimateTensileStrength",
						QueryDataTypes.DOUBLE,
						Optionality.OPTIONAL,
						"",
						new object[]{
							"defaultValue", 
							0, 
							"Changeable", 
							ChangeableType.VERSIONED
						}
					),
					new Attribute(
						entityDef,
						"YieldStrengthTemperatureDerating",
						QueryDataTypes.DOUBLE,
						Optionality.OPTIONAL,
						"",
						new object[]{
							"defaultValue", 
							0, 
							"Changeable", 
							ChangeableType.VERSIONED
						}
					)
				},
				GetEntity("OnshorePipes_Fitting").Attributes
			);
			// Keys come after attributes because each key resolves its columns through
			// entityDef.GetAttribute. Neither Seabed_510_2013_FittingId nor FittingCategoryId is
			// among the attributes declared above. The primary key has a single column, the middle
			// key array is empty, and the last array holds one foreign key on FittingCategoryId.
			entityDef.SetKeys(
				new EntityKey(
					"Seabed_510_2013_FittingId",
					EntityKeyType.PRIMARY,
					new IAttributeDefinition[]{ 
						entityDef.GetAttribute("Seabed_510_2013_FittingId")
					}
				),
				new IEntityKey[]{ },
				new IEntityKey[]{
					new EntityKey(
						"Seabed_510_2013_FittingCategoryId",
						EntityKeyType.FOREIGN,
						new IAttributeDefinition[]{
							entityDef.GetAttribute("FittingCategoryId")
						}
					)
				}
			);
			// Declares no relationships of its own, so only those of OnshorePipes_Fitting are
			// carried.
			entityDef.SetRelationships(
				new IRelationship[]{ },
				GetEntity("OnshorePipes_Fitting").Relationships
			);
            // Adding comes last, after attributes, keys and relationships have all been set on the
            // definition.
            AddEntity( "Seabed_510_2013_Fitting", entityDef );
        }

        /// <summary>
        /// Builds the component entity on the same base and with the same key and relationship
        /// pattern as the fitting, but with ten own attributes.
        /// </summary>
        private void DefineEntity_e37e2bd0f63c9b081b60bc114781b63d() // for Seabed_510_2013_Component
        {
        	EntityDefinitionBase entityDef = 
				new Entity( this,
							"Seabed_510_2013_Component",
							GetEntity("OnshorePipes_Fitting"),
							false,
							"",
							EntityModifier.INSTANTIABLE,
							EntityScope.DOMAIN );
			// Uses the same option layout as the fitting: optional, default 0, versioned.
			// Schedule, Type, NominalPipeSize, MinSpecifiedYieldStrength and
			// YieldStrengthTemperatureDerating repeat the fitting's definitions. QualityClass
			// passes a pipe-separated string as its fifth argument.
			entityDef.SetAttributes(
				new IAttributeDefinition[]{
					new Attribute(
						entityDef,
						"Length",
						QueryDataTypes.DOUBLE,
						Optionality.OPTIONAL,
						"",
						new object[]{
							"defaultValue", 
							0, 
							"Changeable", 
							ChangeableType.VERSIONED
						}
					),
					new Attribute(
						entityDef,
						"Schedule",
						QueryDataTypes.NVARCHAR,
						Optionality.OPTIONAL,
						"",
						new object[]{
							"defaultValue", 
							0, 
							"Changeable", 
							ChangeableType.VERSIONED
						}
					),
					new Attribute(
						entityDef,
						"WallThickness",
						QueryDataTypes.DOUBLE,
						Optionality.OPTIONAL,
						"",
						new object[]{
							"defaultValue", 
							0, 
							"Changeable", 
							ChangeableType.VERSIONED
						}
					),
					new Attribute(
						entityDef,
						"Type",
						QueryDataTypes.INTEGER,
						Optionality.OPTIONAL,
						"",
						new object[]{
							"defaultValue", 
							0, 
							"Changeable", 
							ChangeableType.VERSIONED
						}
					),
					new Attribute(
						entityDef,
						"NominalPipeSize",
						QueryDataTypes.NVARCHAR,
						Optionality.OPTIONAL,
						"Imperial",
						new object[]{
							"defaultValue", 
							0, 
							"Changeable", 
							ChangeableType.VERSIONED
						}
					),
					new Attribute(
						entityDef,
						"YieldPressure",
						QueryDataTypes.DOUBLE,
						Optionality.OPTIONAL,
						"",
						new object[]{
							"defaultValue", 
							0, 
							"Changeable", 
							ChangeableType.VERSIONED
						}
					),
					new Attribute(
						entityDef,
						"MinSpecifiedYieldStrength",
						QueryDataTypes.DOUBLE,
						Optionality.OPTIONAL,
						"",
						new object[]{
							"defaultValue", 
							0, 
							"Changeable", 
							ChangeableType.VERSIONED
						}
					),
					new Attribute(
						entityDef,
						"YieldStrengthTemperatureDerating",
						QueryDataTypes.DOUBLE,
						Optionality.OPTIONAL,
						"",
						new object[]{
							"defaultValue", 
							0, 
							"Changeable", 
							ChangeableType.VERSIONED
						}
					),
					new Attribute(
						entityDef,
						"Fouling",
						QueryDataTypes.DOUBLE,
						Optionality.OPTIONAL,
						"",
						new object[]{
							"defaultValue", 
							0, 
							"Changeable", 
							ChangeableType.VERSIONED
						}
					),
					new Attribute(
						entityDef,
						"QualityClass",
						QueryDataTypes.NVARCHAR,
						Optionality.OPTIONAL,
						"Express|NORSOK|Costly",
						new object[]{
							"defaultValue", 
							0, 
							"Changeable", 
							ChangeableType.VERSIONED
						}
					)
				},
				GetEntity("OnshorePipes_Fitting").Attributes
			);
			// The key names and columns match the fitting's exactly, including the
			// Seabed_510_2013_FittingId primary key and the FittingCategoryId foreign key.
			entityDef.SetKeys(
				new EntityKey(
					"Seabed_510_2013_FittingId",
					EntityKeyType.PRIMARY,
					new IAttributeDefinition[]{ 
						entityDef.GetAttribute("Seabed_510_2013_FittingId")
					}
				),
				new IEntityKey[]{ },
				new IEntityKey[]{
					new EntityKey(
						"Seabed_510_2013_FittingCategoryId",
						EntityKeyType.FOREIGN,
						new IAttributeDefinition[]{
							entityDef.GetAttribute("FittingCategoryId")
						}
					)
				}
			);
			// As with the fitting, the only relationships are those inherited from
			// OnshorePipes_Fitting.
			entityDef.SetRelationships(
				new IRelationship[]{ },
				GetEntity("OnshorePipes_Fitting").Relationships
			);
            // Registered under its own name, so the base entity's definition stays unchanged.
            AddEntity( "Seabed_510_2013_Component", entityDef );
        }
        #endregion
    }
} // namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel

#pragma warning restore 1591
