/*
 * Builds and caches five select queries through the structured query factory, each reading one
 * entity of the given model and filtered by two bound parameters. Each getter looks up its entity
 * and attributes by identifier string in that model. It then assembles a select list, a single
 * table reference and a two-part AND condition, and stores the result in its own static field. A
 * stored query is returned only while the caller passes the same model object recorded by the most
 * recent build, because all five getters write the one cachedQueryModel field. Every query expects
 * parameter 0 bound as text and parameter 1 as an integer.
 */
using System.Linq;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Interfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using LC = Velroren.Production.Engineering.Model.Infrastructure.Interfaces.Query.QueryLanguageConstants;

namespace Velroren.Production.Engineering.Model.StandardDomain {
    public abstract partial class FluidLinkSeabedImpl : EquipmentSeabedImpl, IImplFluidLink {
        #region Queries

        /// <summary>
        /// Returns the query over entity "3.201000" with three selected columns, rebuilding and
        /// overwriting the cached query when the field is null or the model object differs from the
        /// recorded one.
        /// </summary>
        private static ISelectQuery Get_cachedOwnedEntityIdsByRelationshipQuery(IModel model, IStructuredQueryFactory queryFactory) {
            // Interface operands make this a reference comparison, so a different IModel instance
            // forces a rebuild even if it describes the same data; a null field also forces a
            // build.
            if (ownedEntityIdsByRelationshipQuery != null && model == cachedQueryModel)
                return ownedEntityIdsByRelationshipQuery;

            // The entity is resolved from the passed model, so every attribute definition below
            // comes from the same model the cache is keyed on.
            IEntityDefinition entity = model.GetEntity("3.201000");
            // Every attribute operand in this query is bound to this one table reference with
            // alias "T_201000".
            ISimpleTableReference from = queryFactory.CreateSimpleTableReference(entity, "T_201000");

            // Select list, in operand order: "3.000201", "3.000103", then the NU_ID attribute.
            IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000201"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000103"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute(LC.AttributeNames.NU_ID), from));
            // Condition: "3.000103" equals parameter 0 (VARCHAR, named "Implicit") AND "3.000201"
            // equals parameter 1 (INTEGER, named "OwnerId"); both filtered attributes are also in
            // the select list, and the last argument is passed as null.
            ownedEntityIdsByRelationshipQuery = queryFactory.CreateSelectQuery(expression, from, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000103"), from), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "Implicit", 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000201"), from), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "OwnerId", 0))), null);
            // The model is recorded only after the field is assigned; this field is shared by all
            // five getters, so a build here also changes what the other four compare their caches
            // against.
            cachedQueryModel = model;
            return ownedEntityIdsByRelationshipQuery;
        }
        /// <summary>
        /// Same pattern as the first getter, over entity "3.3590" with alias "_5702", the same
        /// three selected attributes and the same condition.
        /// </summary>
        private static ISelectQuery Get_cachedOwnedEntityIdsByRelationshipQuery_tagFrom(IModel model, IStructuredQueryFactory queryFactory) {
            // Reused only when this getter's own field is set and the shared recorded model
            // matches.
            if (ownedEntityIdsByRelationshipQueryTagFrom != null && model == cachedQueryModel)
                return ownedEntityIdsByRelationshipQueryTagFrom;

            IEntityDefinition entity = model.GetEntity("3.3590");
            ISimpleTableReference from = queryFactory.CreateSimpleTableReference(entity, "_5702");

            IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000201"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000103"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute(LC.AttributeNames.NU_ID), from));
            // Parameter indexes, types and names match the first getter, so the same two bound
            // values serve either query.
            ownedEntityIdsByRelationshipQueryTagFrom = queryFactory.CreateSelectQuery(expression, from, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000103"), from), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "Implicit", 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000201"), from), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "OwnerId", 0))), null);
            // Overwrites the shared model record with the model just used.
            cachedQueryModel = model;
            return ownedEntityIdsByRelationshipQueryTagFrom;
        }
        /// <summary>
        /// Entity "3.3593" with alias "_11984"; unlike the first two getters this one selects nine
        /// attributes.
        /// </summary>
        private static ISelectQuery Get_cachedOwnedEntityIdsByRelationshipQuery_tagFromTo(IModel model, IStructuredQueryFactory queryFactory) {
            if (ownedEntityIdsByRelationshipQueryTagFromTo != null && model == cachedQueryModel)
                return ownedEntityIdsByRelationshipQueryTagFromTo;

            IEntityDefinition entity = model.GetEntity("3.3593");
            ISimpleTableReference from = queryFactory.CreateSimpleTableReference(entity, "_11984");

            // Nine columns in order: "3.000201", "3.000103", "3.000002", "3.000007", "3.000041",
            // "3.000018", "3.000017", "ATTRIBUTE_ID_PLACEHOLDER", then NU_ID, each looked up by
            // identifier on this entity.
            IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000201"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000103"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000002"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000007"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000041"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000018"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000017"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("ATTRIBUTE_ID_PLACEHOLDER"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute(LC.AttributeNames.NU_ID), from));
            // Same two-parameter condition as the other getters; only the select list is wider.
            ownedEntityIdsByRelationshipQueryTagFromTo = queryFactory.CreateSelectQuery(expression, from, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000103"), from), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "Implicit", 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000201"), from), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "OwnerId", 0))), null);
            cachedQueryModel = model;
            return ownedEntityIdsByRelationshipQueryTagFromTo;
        }
        /// <summary>
        /// Entity "3.3592" with alias "_5743"; the select list and condition match the "3.3593"
        /// getter column for column.
        /// </summary>
        private static ISelectQuery Get_cachedOwnedEntityIdsByRelationshipQuery_tagTo(IModel model, IStructuredQueryFactory queryFactory) {
            if (ownedEntityIdsByRelationshipQueryTagTo != null && model == cachedQueryModel)
                return ownedEntityIdsByRelationshipQueryTagTo;

            IEntityDefinition entity = model.GetEntity("3.3592");
            ISimpleTableReference from = queryFactory.CreateSimpleTableReference(entity, "_5743");

            IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000201"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000103"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000002"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000007"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000041"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000018"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000017"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("ATTRIBUTE_ID_PLACEHOLDER"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute(LC.AttributeNames.NU_ID), from));
            ownedEntityIdsByRelationshipQueryTagTo = queryFactory.CreateSelectQuery(expression, from, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000103"), from), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "Implicit", 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000201"), from), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "OwnerId", 0))), null);
            // Example: after a build with model A, calling any getter with model B rebuilds that
            // getter's query and records B; a later call to this getter with B then returns its
            // cached query without touching the factory.
            cachedQueryModel = model;
            return ownedEntityIdsByRelationshipQueryTagTo;
        }
        /// <summary>
        /// Entity "3.3596" with alias "_6533"; same nine-column select list and condition as the
        /// two preceding getters.
        /// </summary>
        private static ISelectQuery Get_cachedOwnedEntityIdsByRelationshipQuery_tagNested(IModel model, IStructuredQueryFactory queryFactory) {
            if (ownedEntityIdsByRelationshipQueryTagNested != null && model == cachedQueryModel)
                return ownedEntityIdsByRelationshipQueryTagNested;

            IEntityDefinition entity = model.GetEntity("3.3596");
            ISimpleTableReference from = queryFactory.CreateSimpleTableReference(entity, "_6533");

            IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000201"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000103"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000002"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000007"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000041"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000018"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000017"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute("ATTRIBUTE_ID_PLACEHOLDER"), from), queryFactory.CreateAttributeOperand(entity.GetAttribute(LC.AttributeNames.NU_ID), from));
            // Assigned to its own field before the model is recorded, in the same order as every
            // other getter.
            ownedEntityIdsByRelationshipQueryTagNested = queryFactory.CreateSelectQuery(expression, from, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000103"), from), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "Implicit", 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("3.000201"), from), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "OwnerId", 0))), null);
            cachedQueryModel = model;
            // The factory is used again only when this field is null or a different model object
            // is passed.
            return ownedEntityIdsByRelationshipQueryTagNested;
        }

        #endregion
    }
}
