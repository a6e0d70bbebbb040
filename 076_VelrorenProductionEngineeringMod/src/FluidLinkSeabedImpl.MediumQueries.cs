/*
 * Builds six select queries against entities of a model, one per getter, and keeps each in its own
 * static field for reuse. Each getter returns its stored query when that field is set and the
 * model passed in is the one last recorded in cachedQueryModel. Otherwise it resolves the entity
 * by name, makes a table reference aliased "t", picks the attributes to select, attaches a filter
 * built from parameter operands, stores the query and records the model. All six getters share
 * that one cachedQueryModel field, so it always holds the model from whichever getter rebuilt most
 * recently.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    /// <summary>
    ///  Implmenentation of FluidLinkSeabed Domain Class
    /// </summary>
    public abstract partial class FluidLinkSeabedImpl : EquipmentSeabedImpl, IImplFluidLink, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplEquipment>, IEquatable<IImplFluidLink>
    {
        /// <summary>
        /// Builds the query over the ConsumesUtilityMedium entity. It is the only getter here that
        /// selects the wider attribute set and filters on a single column.
        /// </summary>
        private static ISelectQuery GetConsumesUtilityMediumQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            // The model check is a reference comparison, because both operands are typed as the
            // IModel interface. A null field or a different model instance falls through to a full
            // rebuild. The recorded model may have been stored by a sibling getter rather than by
            // this one.
            if (((consumesUtilityMediumQuery != null) && (model == cachedQueryModel)))
            {
                return consumesUtilityMediumQuery;
            }
            // The concatenation yields the entity name "ConsumesUtilityMedium+All+Replacements".
            // Every attribute operand below is looked up on this one entity definition.
            IEntityDefinition entity = model.GetEntity(("ConsumesUtilityMedium" + ("+All" + "+Replacements")));

            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "t");

            // Selects ten attributes, all bound to the same "t" alias so they refer to the single
            // table in the query. The two leading false flags are passed to the factory unchanged.
            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(
                false,
                false,
                queryFactory.CreateAttributeOperand(entity.GetAttribute("Name"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("NuUid"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("LastSavedDate"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("ContentPackages"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("ContentPackageDependencies"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("ParentUuid"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("GeziMasterUuid"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("LastSavedAuthor"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("Version"), table),
                queryFactory.CreateAttributeOperand(
                    entity.GetAttribute("NuDescription"),
                    table));
            // The filter is one equality test: NuDescription equal to parameter 0, typed INTEGER.
            // There is no conditional joining further predicates, and the final argument is null.
            consumesUtilityMediumQuery = queryFactory.CreateSelectQuery(
                attributes,
                table,
                queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("NuDescription"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "0", 0)),
                null);

            // The model is recorded only after the new query is stored in its field. From then on
            // the check at the top of this getter can succeed for this model, until any other
            // getter here records a different model.
            cachedQueryModel = model;

            return consumesUtilityMediumQuery;
        }

        /// <summary>
        /// Builds the three-column query over the CoolType Model entity. The other getters below
        /// repeat the same steps and differ from it only in the entity and the field they use.
        /// </summary>
        private static ISelectQuery GetCoolTypeModelQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (((coolTypeModelQuery != null) && (model == cachedQueryModel)))
            {
                return coolTypeModelQuery;
            }
            // The concatenation yields the entity name "CoolTypeModel".
            IEntityDefinition entity = model.GetEntity(("CoolType" + "Model"));

            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "t");

            // Selects NuUid, LastSavedDate and NuDescription. The same three columns are selected
            // by each of the last five getters in this class.
            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(
                false,
                false,
                queryFactory.CreateAttributeOperand(entity.GetAttribute("NuUid"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("LastSavedDate"), table),
                queryFactory.CreateAttributeOperand(
                    entity.GetAttribute("NuDescription"),
                    table));
            // The filter is a conjunction: LastSavedDate equal to parameter 0, typed VARCHAR, and
            // NuUid equal to parameter 1, typed INTEGER. Parameters are numbered by position, so a
            // row is returned only when both values match.
            coolTypeModelQuery = queryFactory.CreateSelectQuery(
                attributes,
                table,
                queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("LastSavedDate"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "2", 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("NuUid"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "0", 0))),
                null);

            // Overwrites the shared model record, exactly as the first getter does.
            cachedQueryModel = model;

            return coolTypeModelQuery;
        }

        /// <summary>
        /// Builds the query over the EquipmentReadsMedium entity. The selected columns and the
        /// two-parameter filter are the same as in the CoolTypeModel query.
        /// </summary>
        private static ISelectQuery GetEquipmentReadsMediumQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (((equipmentReadsMediumQuery != null) && (model == cachedQueryModel)))
            {
                return equipmentReadsMediumQuery;
            }
            // The concatenation yields the entity name "EquipmentReadsMedium".
            IEntityDefinition entity = model.GetEntity(("EquipmentReads" + "Medium"));

            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "t");

            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(
                false,
                false,
                queryFactory.CreateAttributeOperand(entity.GetAttribute("NuUid"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("LastSavedDate"), table),
                queryFactory.CreateAttributeOperand(
                    entity.GetAttribute("NuDescription"),
                    table));
            // Same conjunction as before: parameter 0 (VARCHAR) is matched against LastSavedDate
            // and parameter 1 (INTEGER) against NuUid.
            equipmentReadsMediumQuery = queryFactory.CreateSelectQuery(
                attributes,
                table,
                queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("LastSavedDate"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "2", 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("NuUid"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "0", 0))),
                null);

            cachedQueryModel = model;

            return equipmentReadsMediumQuery;
        }

        /// <summary>
        /// Builds the query over the ProcessMediumDataMedium entity, using the three-column,
        /// two-parameter pattern.
        /// </summary>
        private static ISelectQuery GetProcessMediumDataMediumQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (((processMediumDataMediumQuery != null) && (model == cachedQueryModel)))
            {
                return processMediumDataMediumQuery;
            }
            // The concatenation yields the entity name "ProcessMediumDataMedium".
            IEntityDefinition entity = model.GetEntity(("ProcessMedium" + "DataMedium"));

            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "t");

            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(
                false,
                false,
                queryFactory.CreateAttributeOperand(entity.GetAttribute("NuUid"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("LastSavedDate"), table),
                queryFactory.CreateAttributeOperand(
                    entity.GetAttribute("NuDescription"),
                    table));
            // Parameter 0 is matched against LastSavedDate and parameter 1 against NuUid, both
            // joined with AND.
            processMediumDataMediumQuery = queryFactory.CreateSelectQuery(
                attributes,
                table,
                queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("LastSavedDate"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "2", 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("NuUid"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "0", 0))),
                null);

            cachedQueryModel = model;

            return processMediumDataMediumQuery;
        }

        /// <summary>
        /// Builds the query over the file-reference entity named below, using the three-column,
        /// two-parameter pattern.
        /// </summary>
        private static ISelectQuery GetPropulsionMethodLibraryQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (((propulsionMethodLibraryQuery != null) && (model == cachedQueryModel)))
            {
                return propulsionMethodLibraryQuery;
            }
            // The nested concatenation yields the entity name
            // "FileReferencePropulsionMethodLibraryDataMedium". The getter name does not match the
            // entity name, so search by this string when tracing it.
            IEntityDefinition entity = model.GetEntity(("FileReferencePropulsionMethodLibrary" + ("Data" + "Medium")));

            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "t");

            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(
                false,
                false,
                queryFactory.CreateAttributeOperand(entity.GetAttribute("NuUid"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("LastSavedDate"), table),
                queryFactory.CreateAttributeOperand(
                    entity.GetAttribute("NuDescription"),
                    table));
            // The filter has the same shape as the other conjunctions: LastSavedDate equals
            // parameter 0, typed VARCHAR, AND NuUid equals parameter 1, typed INTEGER.
            propulsionMethodLibraryQuery = queryFactory.CreateSelectQuery(
                attributes,
                table,
                queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("LastSavedDate"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "2", 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("NuUid"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "0", 0))),
                null);

            cachedQueryModel = model;

            return propulsionMethodLibraryQuery;
        }

        /// <summary>
        /// Builds the query over the SandPluggedProperties entity, the last one using the
        /// three-column, two-parameter pattern.
        /// </summary>
        private static ISelectQuery GetSandPluggedPropertiesQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (((sandPluggedPropertiesQuery != null) && (model == cachedQueryModel)))
            {
                return sandPluggedPropertiesQuery;
            }
            // The concatenation yields the entity name "SandPluggedProperties".
            IEntityDefinition entity = model.GetEntity(("SandPlugged" + "Properties"));

            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "t");

            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(
                false,
                false,
                queryFactory.CreateAttributeOperand(entity.GetAttribute("NuUid"), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("LastSavedDate"), table),
                queryFactory.CreateAttributeOperand(
                    entity.GetAttribute("NuDescription"),
                    table));
            // Both predicates must hold: LastSavedDate equal to parameter 0 and NuUid equal to
            // parameter 1.
            sandPluggedPropertiesQuery = queryFactory.CreateSelectQuery(
                attributes,
                table,
                queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("LastSavedDate"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "2", 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("NuUid"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "0", 0))),
                null);

            // Like every getter here, this one replaces the shared model record. A later call to
            // another getter for the same model instance still finds its own field set and the
            // model equal, and reuses its query.
            cachedQueryModel = model;

            return sandPluggedPropertiesQuery;
        }
    }
}
