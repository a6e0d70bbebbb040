/*
 * Defines two linked buoyancy-control entities in the Seabed_510_2013_MetaModel and registers each
 * one by name. Both methods follow the same steps: build an Entity on a parent fetched with
 * GetEntity, then set its attributes, keys and relationships, and finally register it with
 * AddEntity. AddWtrdptBuoyancyControlEntity builds WTRDPT_BuoyancyControl on top of
 * Overview_than_PrOD, with fourteen optional attributes, two foreign keys and one composition
 * relationship. AddSeabedBuoyancyControlEntity builds Seabed_BuoyancyControl on top of
 * WTRDPT_BuoyancyControl and declares only keys of its own. Each method looks up its parent by
 * name, so WTRDPT_BuoyancyControl has to be registered before Seabed_BuoyancyControl is built.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

	public sealed partial class Seabed_510_2013_MetaModel : ModelBase
	{
		#region EntityDefinition Methods

        /// <summary>
        /// Builds Seabed_BuoyancyControl as a child of WTRDPT_BuoyancyControl. It calls
        /// GetEntity("WTRDPT_BuoyancyControl") three times, so AddWtrdptBuoyancyControlEntity must
        /// already have run and registered that name.
        /// </summary>
        private void AddSeabedBuoyancyControlEntity()
        {
            // Uses EntityModifier.FINAL here, where the parent uses INSTANTIABLE. The false and ""
            // arguments and EntityScope.ENTITY are the same as in the parent's constructor.
            EntityDefinitionBase entityDefinition = new Entity(
                this, "Seabed_BuoyancyControl", GetEntity("WTRDPT_BuoyancyControl"), false, "", EntityModifier.FINAL,
                EntityScope.ENTITY);

            // The array of its own attributes is empty, so the only attributes passed in are the
            // parent's Attributes collection. Every attribute that the keys below name through
            // GetAttribute must therefore be found there.
            entityDefinition.SetAttributes(new IAttributeDefinition[]
                                               {
                                                }, GetEntity("WTRDPT_BuoyancyControl").Attributes);
            // SetKeys has to come after SetAttributes, because each key finds its column by
            // calling GetAttribute on this definition. The primary key keeps the parent's name and
            // attribute, and the middle key array is empty. The PrOD_Edition foreign key uses
            // Seabed_BuoyancyControl_Seabed_Edit_id, the same attribute the parent uses for its
            // own PrOD_Edition key. The Overview and Edition keys name two attributes that
            // WTRDPT_BuoyancyControl does not declare itself.
            entityDefinition.SetKeys(
                new EntityKey(
                    "WTRDPT_BuoyancyControl", EntityKeyType.PRIMARY,
                    new[] { entityDefinition.GetAttribute("WTRDPT_BuoyancyControl") }),
                new IEntityKey[] { },
                new IEntityKey[]
                    {
                        new EntityKey(
                            "Seabed_Overview", EntityKeyType.FOREIGN,
                            new[] { entityDefinition.GetAttribute("Seabed_BuoyancyControl_Seabed_Overview_id") }),
                        new EntityKey(
                            "Seabed_Edition", EntityKeyType.FOREIGN,
                            new[] { entityDefinition.GetAttribute("Seabed_BuoyancyControl_Seabed_Edition_id") }),
                        new EntityKey(
                            "PrOD_Edition", EntityKeyType.FOREIGN,
                            new[] { entityDefinition.GetAttribute("Seabed_BuoyancyControl_Seabed_Edit_id") })
                      });

            // Adds no relationships of its own. The only relationships passed in come from
            // WTRDPT_BuoyancyControl's Relationships collection.
            entityDefinition.SetRelationships(new IRelationship[] { }, GetEntity("WTRDPT_BuoyancyControl").Relationships);
            // Registers the entity under the same string that was given to the Entity constructor.
            // Any later GetEntity("Seabed_BuoyancyControl") lookup depends on this exact spelling.
            AddEntity("Seabed_BuoyancyControl", entityDefinition);
        }

		#endregion


		#region Entity Methods

        /// <summary>
        /// Builds WTRDPT_BuoyancyControl as an INSTANTIABLE child of Overview_than_PrOD, which
        /// GetEntity must be able to find when this runs. The result is the parent that
        /// AddSeabedBuoyancyControlEntity builds on.
        /// </summary>
        private void AddWtrdptBuoyancyControlEntity()
        {
            // Passes the same false, "" and EntityScope.ENTITY arguments as the child's
            // constructor. Only the modifier differs between the two.
            EntityDefinitionBase entityDefinition = new Entity(
                this, "WTRDPT_BuoyancyControl", GetEntity("Overview_than_PrOD"), false, "", EntityModifier.INSTANTIABLE,
                EntityScope.ENTITY);

            // Declares fourteen attributes, all OPTIONAL. Nine are DOUBLE, three are NVARCHAR
            // (Edition, Comment, RFTIReationshipDescription) and two are INTEGER
            // (InternalLastUpdateTime, Seabed_Edit_id). Each option array lists a name followed by
            // its value: "borderless" with 0 and "changeableType" with PRIMARY.
            // InternalLastUpdateTime is the only one that also carries an "alternateNames" entry.
            // StructuralResponse, AddedPipelength, RecommendationSignificanceIndex and
            // Seabed_Edit_id pass "" as the fifth argument, where the others repeat their own
            // name. The second argument passes in Overview_than_PrOD's attributes.
            entityDefinition.SetAttributes(new IAttributeDefinition[]
                                               {
                                                   new Attribute(
                                                       entityDefinition, "Seabed_BuoyancyControl_CalcAlgorithm",
                                                       QueryDataTypes.DOUBLE, Optionality.OPTIONAL,
                                                       "Seabed_BuoyancyControl_CalcAlgorithm",
                                                       new object[]
                                                           { "borderless", 0, "changeableType", ChangeableType.PRIMARY }),
                                                   new Attribute(
                                                       entityDefinition, "Seabed_BuoyancyControl_Edition",
                                                       QueryDataTypes.NVARCHAR, Optionality.OPTIONAL,
                                                       "Seabed_BuoyancyControl_Edition",
                                                       new object[]
                                                           { "borderless", 0, "changeableType", ChangeableType.PRIMARY }),
                                                   new Attribute(
                                                       entityDefinition,
                                                       "Seabed_BuoyancyControl_FailureStatusBeforeCorrosion",
                                                       QueryDataTypes.DOUBLE, Optionality.OPTIONAL,
                                                       "Seabed_BuoyancyControl_FailureStatusBeforeCorrosion",
                                                       new object[]
                                                           { "borderless", 0, "changeableType", ChangeableType.PRIMARY }),
                                                   new Attribute(
                                                       entityDefinition,
                                                       "Seabed_BuoyancyControl_FailureStatusAfterCorrosion",
                                                       QueryDataTypes.DOUBLE, Optionality.OPTIONAL,
                                                       "Seabed_BuoyancyControl_FailureStatusAfterCorrosion",
                                                       new object[]
                                                           { "borderless", 0, "changeableType", ChangeableType.PRIMARY }),
                                                   new Attribute(
                                                       entityDefinition, "Seabed_BuoyancyControl_StructuralResponse",
                                                       QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "",
                                                       new object[]
                                                           { "borderless", 0, "changeableType", ChangeableType.PRIMARY }),
                                                   new Attribute(
                                                       entityDefinition, "Seabed_BuoyancyControl_CostOfUnitAdded",
                                                       QueryDataTypes.DOUBLE, Optionality.OPTIONAL,
                                                       "Seabed_BuoyancyControl_CostOfUnitAdded",
                                                       new object[]
                                                           { "borderless", 0, "changeableType", ChangeableType.PRIMARY }),
                                                   new Attribute(
                                                       entityDefinition, "Seabed_BuoyancyControl_TotalCostAdded",
                                                       QueryDataTypes.DOUBLE, Optionality.OPTIONAL,
                                                       "Seabed_BuoyancyControl_TotalCostAdded",
                                                       new object[]
                                                           { "borderless", 0, "changeableType", ChangeableType.PRIMARY }),
                                                   new Attribute(
                                                       entityDefinition, "Seabed_BuoyancyControl_AddedPipelength",
                                                       QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "",
                                                       new object[]
                                                           { "borderless", 0, "changeableType", ChangeableType.PRIMARY }),
                                                   new Attribute(
                                                       entityDefinition, "Seabed_BuoyancyControl_Comment",
                                                       QueryDataTypes.NVARCHAR, Optionality.OPTIONAL,
                                                       "Seabed_BuoyancyControl_Comment",
                                                       new object[]
                                                           { "borderless", 0, "changeableType", ChangeableType.PRIMARY }),
                                                   new Attribute(
                                                       entityDefinition,
                                                       "Seabed_BuoyancyControl_InternalLastUpdateTime",
                                                       QueryDataTypes.INTEGER, Optionality.OPTIONAL,
                                                       "Seabed_BuoyancyControl_InternalLastUpdateTime", new object[]
                                                                                                            {
                                                                                                                "borderless",
                                                                                                                0,
                                                                                                                "alternateNames",
                                                                                                                "Seabed_BuoyancyControl.Seabed_BuoyancyControl_InternalLastUpdateTime.alternateName.1",
                                                                                                                "changeableType",
                                                                                                                ChangeableType
                                                                                                                    .PRIMARY
                                                                                                            }),
                                                   new Attribute(
                                                       entityDefinition,
                                                       "Seabed_BuoyancyControl_RFTIReationshipDescription",
                                                       QueryDataTypes.NVARCHAR, Optionality.OPTIONAL,
                                                       "Seabed_BuoyancyControl_RFTIReationshipDescription",
                                                       new object[]
                                                           { "borderless", 0, "changeableType", ChangeableType.PRIMARY }),
                                                   new Attribute(
                                                       entityDefinition,
                                                       "Seabed_BuoyancyControl_RecommendationSignificanceIndex",
                                                       QueryDataTypes.DOUBLE, Optionality.OPTIONAL, "",
                                                       new object[]
                                                           { "borderless", 0, "changeableType", ChangeableType.PRIMARY }),
                                                   new Attribute(
                                                       entityDefinition, "Seabed_BuoyancyControl_SynergyPriority",
                                                       QueryDataTypes.DOUBLE, Optionality.OPTIONAL,
                                                       "Seabed_BuoyancyControl_SynergyPriority",
                                                       new object[]
                                                           { "borderless", 0, "changeableType", ChangeableType.PRIMARY }),
                                                   new Attribute(
                                                       entityDefinition, "Seabed_BuoyancyControl_Seabed_Edit_id",
                                                       QueryDataTypes.INTEGER, Optionality.OPTIONAL, "",
                                                       new object[]
                                                           { "borderless", 0, "changeableType", ChangeableType.PRIMARY })
                                               }, GetEntity("Overview_than_PrOD").Attributes);
            // The primary-key attribute WTRDPT_BuoyancyControl and Seabed_BuoyancyControl_PrOD_id
            // are not among the fourteen declared above. For these keys to bind, both names have
            // to resolve from the Overview_than_PrOD attributes passed to SetAttributes. The order
            // of the foreign-key array also matters, because the relationship below picks an entry
            // by index.
            entityDefinition.SetKeys(
                new EntityKey(
                    "WTRDPT_BuoyancyControl", EntityKeyType.PRIMARY,
                    new[] { entityDefinition.GetAttribute("WTRDPT_BuoyancyControl") }),
                new IEntityKey[] { },
                new IEntityKey[]
                    {
                        new EntityKey(
                            "PrOD_BuoyancyControl", EntityKeyType.FOREIGN,
                            new[] { entityDefinition.GetAttribute("Seabed_BuoyancyControl_PrOD_id") }),
                        new EntityKey(
                            "PrOD_Edition", EntityKeyType.FOREIGN,
                            new[] { entityDefinition.GetAttribute("Seabed_BuoyancyControl_Seabed_Edit_id") })
                      });
            // Must run after SetKeys because it reads entityDefinition.ForeignKeys. Index 1
            // selects the second foreign key passed above, PrOD_Edition on
            // Seabed_BuoyancyControl_Seabed_Edit_id. Swapping the two entries would tie this
            // composition to the PrOD_BuoyancyControl key instead. The relationship pairs
            // Cardinality.ZERO_OR_MORE with ZERO_OR_ONE and names WTRDPT_BuoyancyControl. The
            // parent's relationships are passed alongside it.
            entityDefinition.SetRelationships(
                new IRelationship[]
                    {
                        new Relationship(
                            this, "PrOD_Edition", false, "", RelationshipType.COMPOSITION, Cardinality.ZERO_OR_MORE,
                            entityDefinition, entityDefinition.ForeignKeys[1], Cardinality.ZERO_OR_ONE, "",
                            "WTRDPT_BuoyancyControl", true, false)
                    }, GetEntity("Overview_than_PrOD").Relationships);
            // Registering here is what lets the GetEntity("WTRDPT_BuoyancyControl") calls in
            // AddSeabedBuoyancyControlEntity find this definition. The name must match the
            // constructor's name and the child's lookup strings exactly.
            AddEntity("WTRDPT_BuoyancyControl", entityDefinition);
        }

		#endregion
	}
}
