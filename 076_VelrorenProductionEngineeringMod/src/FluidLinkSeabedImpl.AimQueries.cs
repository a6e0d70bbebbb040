/*
 * Builds and caches six parameterized select queries, each reading the same three attributes from
 * a different entity's table and filtering on one text parameter and one integer parameter. Each
 * private static builder returns its own cached query only when that query exists and the model
 * passed in is the same object as the one in the cachedQueryModel field. Otherwise it resolves the
 * entity and attributes from the model, assembles the query through the supplied factory, stores
 * the query and records the model. All six builders read and write the same cachedQueryModel
 * field, so it holds whichever model was recorded last by any of them.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    /// <summary>
    /// Contains a fluid link.
    /// </summary>
    public abstract partial class FluidLinkSeabedImpl : EquipmentSeabedImpl, IImplFluidLink, IImplEquipment, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplEquipment>, IEquatable<IImplFluidLink>
    {
        /// <summary>
        /// Selection statement builder for query SeabedFromChildFluidLinksOfAimBoundarySelectSeabedFromFluidLinkById
        /// </summary>
        private static ISelectQuery BuildSeabedQueryForAimBoundary(IModel model, IStructuredQueryFactory queryFactory)
        {
            // Already initialized - return the previously created instance.
            if (aimBoundaryQuery != null && ReferenceEquals(model, cachedQueryModel))
            {
                // For example, two calls with the same model instance build the query once, and
                // the second call returns the identical query object. ReferenceEquals compares
                // identity, so a distinct model object that is equal in value fails the check and
                // causes a rebuild.
                return aimBoundaryQuery;
            }

            // Build query expression and store it.
            IEntityDefinition entity = model.GetEntity("502b0d74-6815-42fc-be62-3b094bb62eef");
            // A null model reaching this point throws NullReferenceException from the GetEntity
            // call. Every attribute operand below is built against this one table reference, so
            // the projection and both predicates all refer to the same aliased source.
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "b_zloguafxmq52k190");
            // The projection lists three attributes. The two attributes tested in the WHERE clause
            // are among them, so each result row carries back the boundary text and integer
            // identity it matched, together with the third attribute.
            IAttributeExpression columns = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("1096226d-3955-4ce0-ac7a-e95e785a73f9"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("359e65ea-0b9b-46ab-a876-121ea86da10e"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("57b25272-a46e-42b4-8314-21a8e49cd803"), table));
            // The condition ANDs two equality tests, so a row is returned only when both match.
            // The first compares an attribute with parameter 0, declared VARCHAR and named
            // "aimBoundary". The second compares another attribute with parameter 1, declared
            // INTEGER and named "identity". A caller must bind values of these types at positions
            // 0 and 1. The query is assigned to the static field before the model is recorded on
            // the next line.
            aimBoundaryQuery = queryFactory.CreateSelectQuery(columns, table, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("359e65ea-0b9b-46ab-a876-121ea86da10e"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, "aimBoundary", 0)), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("1096226d-3955-4ce0-ac7a-e95e785a73f9"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "identity", 0))), null);
            // Recording the model here makes the next call with the same model instance take the
            // early return. The other five builders compare against this same field.
            cachedQueryModel = model;
            // Returns the query just stored; a later call with the same model returns this same
            // instance from the early return.
            return aimBoundaryQuery;
        }

        /// <summary>
        /// Selection statement builder for query SeabedFromChildFluidLinksOfAimBulkaccessAllSelectSeabedFromFluidLinkById
        /// </summary>
        private static ISelectQuery BuildSeabedQueryForAimBulkaccessAll(IModel model, IStructuredQueryFactory queryFactory)
        {
            // Already initialized - return the previously created instance.
            if (aimBulkaccessAllQuery != null && ReferenceEquals(model, cachedQueryModel))
            {
                // This builder has its own cached-query field, but the model it compares with is
                // the shared field, which any of the six builders may have overwritten.
                return aimBulkaccessAllQuery;
            }

            // Build query expression and store it.
            IEntityDefinition entity = model.GetEntity("70ebb49a-b48e-4bd6-ac07-11b0fa5950d2");
            // The entity and table alias differ from the boundary builder, but the three selected
            // attributes are looked up by the same identifiers on this entity.
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "ygwfww_rse");
            IAttributeExpression columns = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("1096226d-3955-4ce0-ac7a-e95e785a73f9"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("359e65ea-0b9b-46ab-a876-121ea86da10e"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("57b25272-a46e-42b4-8314-21a8e49cd803"), table));
            // The filter has the same shape: a text parameter at position 0 and an integer
            // parameter at position 1, both of which must match. A caller can therefore bind the
            // same two values for any of the six queries.
            aimBulkaccessAllQuery = queryFactory.CreateSelectQuery(columns, table, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("359e65ea-0b9b-46ab-a876-121ea86da10e"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, "aimBoundary", 0)), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("1096226d-3955-4ce0-ac7a-e95e785a73f9"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "identity", 0))), null);
            // After this runs with model B, cachedQueryModel holds B. If the boundary builder last
            // ran with model A, a later boundary call with A finds a different reference and
            // rebuilds its query.
            cachedQueryModel = model;
            return aimBulkaccessAllQuery;
        }

        /// <summary>
        /// Selection statement builder for query SeabedFromChildFluidLinksOfAimMssAllSelectSeabedFromFluidLinkById
        /// </summary>
        private static ISelectQuery BuildSeabedQueryForAimMssAll(IModel model, IStructuredQueryFactory queryFactory)
        {
            // Already initialized - return the previously created instance.
            if (aimMssAllQuery != null && ReferenceEquals(model, cachedQueryModel))
            {
                // The cached query is returned only when it exists and the model argument is the
                // exact instance last recorded by any builder.
                return aimMssAllQuery;
            }

            // Build query expression and store it.
            IEntityDefinition entity = model.GetEntity("0f2b419c-1e5e-4bc5-81dd-7bb42bbfec5a");
            // Only the entity identifier and table alias differ from the other builders; the
            // column and filter construction that follows is identical.
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "m2qgblw4q");
            IAttributeExpression columns = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("1096226d-3955-4ce0-ac7a-e95e785a73f9"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("359e65ea-0b9b-46ab-a876-121ea86da10e"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("57b25272-a46e-42b4-8314-21a8e49cd803"), table));
            // Parameter 0 is compared with the text attribute and parameter 1 with the integer
            // attribute. Swapping their order or types at the call site would bind values to the
            // wrong predicate.
            aimMssAllQuery = queryFactory.CreateSelectQuery(columns, table, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("359e65ea-0b9b-46ab-a876-121ea86da10e"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, "aimBoundary", 0)), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("1096226d-3955-4ce0-ac7a-e95e785a73f9"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "identity", 0))), null);
            // Overwrites the shared model field, so the next check in any of the six builders
            // compares against this model.
            cachedQueryModel = model;
            return aimMssAllQuery;
        }

        /// <summary>
        /// Selection statement builder for query SeabedFromChildFluidLinksOfAimMbafSelectSeabedFromFluidLinkById
        /// </summary>
        private static ISelectQuery BuildSeabedQueryForAimMbaf(IModel model, IStructuredQueryFactory queryFactory)
        {
            // Already initialized - return the previously created instance.
            if (aimMbafQuery != null && ReferenceEquals(model, cachedQueryModel))
            {
                // A first call, or any call with a model object other than the recorded one, skips
                // this return and builds a new query.
                return aimMbafQuery;
            }

            // Build query expression and store it.
            IEntityDefinition entity = model.GetEntity("72335436-8f53-45af-821c-880d0f62bd76");
            // The alias is specific to this builder's table; the attribute operands below reuse
            // this table reference.
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "da_wgfw");
            IAttributeExpression columns = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("1096226d-3955-4ce0-ac7a-e95e785a73f9"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("359e65ea-0b9b-46ab-a876-121ea86da10e"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("57b25272-a46e-42b4-8314-21a8e49cd803"), table));
            // Same two-parameter AND filter as the other builders, so a match needs both the
            // boundary text and the integer identity to be equal.
            aimMbafQuery = queryFactory.CreateSelectQuery(columns, table, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("359e65ea-0b9b-46ab-a876-121ea86da10e"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, "aimBoundary", 0)), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("1096226d-3955-4ce0-ac7a-e95e785a73f9"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "identity", 0))), null);
            // Recorded after the query field is set, so the early-return test sees both values
            // together on the next call.
            cachedQueryModel = model;
            return aimMbafQuery;
        }

        /// <summary>
        /// Selection statement builder for query SeabedFromChildFluidLinksOfAimMssSelectSeabedFromFluidLinkById
        /// </summary>
        private static ISelectQuery BuildSeabedQueryForAimMss(IModel model, IStructuredQueryFactory queryFactory)
        {
            // Already initialized - return the previously created instance.
            if (aimMssQuery != null && ReferenceEquals(model, cachedQueryModel))
            {
                // Returns the stored query without touching the factory or the model when the
                // reference check passes.
                return aimMssQuery;
            }

            // Build query expression and store it.
            IEntityDefinition entity = model.GetEntity("b1b9c3c4-35da-44a6-96df-b2ba280e364b");
            // A null model throws NullReferenceException on the GetEntity call above before this
            // table reference is created.
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "ng9pmyzzz4n8");
            IAttributeExpression columns = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("1096226d-3955-4ce0-ac7a-e95e785a73f9"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("359e65ea-0b9b-46ab-a876-121ea86da10e"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("57b25272-a46e-42b4-8314-21a8e49cd803"), table));
            // Builds the projection-plus-filter query, with the text parameter at index 0 and the
            // integer parameter at index 1, and stores it in this builder's field.
            aimMssQuery = queryFactory.CreateSelectQuery(columns, table, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("359e65ea-0b9b-46ab-a876-121ea86da10e"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, "aimBoundary", 0)), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("1096226d-3955-4ce0-ac7a-e95e785a73f9"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "identity", 0))), null);
            cachedQueryModel = model;
            return aimMssQuery;
        }

        /// <summary>
        /// Selection statement builder for query SeabedFromChildFluidLinksOfAimMfmSelectSeabedFromFluidLinkById
        /// </summary>
        private static ISelectQuery BuildSeabedQueryForAimMfm(IModel model, IStructuredQueryFactory queryFactory)
        {
            // Already initialized - return the previously created instance.
            if (aimMfmQuery != null && ReferenceEquals(model, cachedQueryModel))
            {
                // The early return depends on this builder's field being non-null and on the
                // shared model field still holding the caller's model instance.
                return aimMfmQuery;
            }

            // Build query expression and store it.
            IEntityDefinition entity = model.GetEntity("eb6dd7b8-332f-4c03-ab05-60a2a9600cdc");
            // The table alias string is passed unchanged to the factory; the attribute operands in
            // the projection and filter all point at this reference.
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "ucrasupyozb6n");
            IAttributeExpression columns = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("1096226d-3955-4ce0-ac7a-e95e785a73f9"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("359e65ea-0b9b-46ab-a876-121ea86da10e"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("57b25272-a46e-42b4-8314-21a8e49cd803"), table));
            // As in the other builders, both filtered attributes are also among the selected
            // columns, and a row matches only when the text equals parameter 0 and the integer
            // equals parameter 1.
            aimMfmQuery = queryFactory.CreateSelectQuery(columns, table, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("359e65ea-0b9b-46ab-a876-121ea86da10e"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, "aimBoundary", 0)), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("1096226d-3955-4ce0-ac7a-e95e785a73f9"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "identity", 0))), null);
            cachedQueryModel = model;
            // Returns the freshly built query, which later calls reuse until another model
            // instance is passed to any builder.
            return aimMfmQuery;
        }
    }
}
