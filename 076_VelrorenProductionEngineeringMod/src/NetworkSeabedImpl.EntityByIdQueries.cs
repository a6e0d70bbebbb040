/*
 * Builds and caches six parameterized select queries, each reading a set of attributes from one
 * model entity and filtering on attribute key 35141 against an integer parameter; three of them
 * also filter attribute 2802 against text parameters. Each method first checks its own static
 * cached query and the shared static cif9kb1n. When the cache is empty or the model differs, it
 * rebuilds the query through the factory, stores it, and then records the model in cif9kb1n.
 * Because all six methods share that one model field, building any query for a new model changes
 * the check the other five make next. AttributeOperand turns each numeric key into an attribute
 * operand bound to the query's table reference.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using static JetBrains.Annotations.dh17u8;

    public partial class NetworkSeabedImpl : ModelItemSeabedImpl, IImplNetwork
    {
        /// <summary>
        /// Resolves the attribute of entity whose name mf5ztghr yields for attributeKey, then wraps
        /// it as an operand tied to table, so select lists and predicates all refer to the same
        /// table reference.
        /// </summary>
        private static IOperand AttributeOperand(IStructuredQueryFactory factory, IEntityDefinition entity, ISimpleTableReference table, int attributeKey)
        {
            return factory.CreateAttributeOperand(entity.GetAttribute(mf5ztghr("", attributeKey)), table);
        }

        /// <summary>
        /// Returns a query that selects five attributes where 35141 equals an integer parameter and
        /// 2802 equals a text parameter; the built query is kept in a static field and reused while
        /// the model stays the same.
        /// </summary>
        private static ISelectQuery GetFirstEntityByIdAndNameQuery(IModel model, IStructuredQueryFactory factory)
        {
            // IModel is an interface, so == compares references here; a null cache or any other
            // model instance falls through to a full rebuild.
            if (juik647avwizl4qyghe != null && model == cif9kb1n)
            {
                return juik647avwizl4qyghe;
            }

            // The entity and its table reference are created first because every operand below is
            // resolved against this entity and bound to this table.
            IEntityDefinition entity = model.GetEntity(mf5ztghr("", 17885));
            ISimpleTableReference table = factory.CreateSimpleTableReference(entity, mf5ztghr("", 8208));
            // Builds the five-column select list; attribute 2802, used in the filter, is not in
            // it, so rows are filtered on it but do not return it.
            IAttributeExpression attributes = factory.CreateAttributeExpression(false, false, new IOperand[]
            {
                AttributeOperand(factory, entity, table, 49507),
                AttributeOperand(factory, entity, table, 42854),
                AttributeOperand(factory, entity, table, 35141),
                AttributeOperand(factory, entity, table, 3726),
                AttributeOperand(factory, entity, table, 1541)
            });

            // The integer parameter is numbered 1 and the text parameter 0, so a caller that binds
            // values by number supplies the text at 0 and the integer at 1; AttributeOperand is
            // called again for 35141 rather than reusing the select-list operand.
            juik647avwizl4qyghe = factory.CreateSelectQuery(
                attributes,
                table,
                factory.CreateBinaryConditional(
                    factory.CreateBinaryPredicate(
                        AttributeOperand(factory, entity, table, 35141),
                        PredicateOperator.EQUAL_TO,
                        factory.CreateParameterOperand(1, QueryDataTypes.INTEGER, mf5ztghr("", 40227), 0)),
                    LogicalOperator.AND,
                    factory.CreateBinaryPredicate(
                        AttributeOperand(factory, entity, table, 2802),
                        PredicateOperator.EQUAL_TO,
                        factory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, mf5ztghr("", 61914), 0))),
                null);
            // The model is recorded only after the query is assigned, so if any factory call
            // throws, neither the cache field nor cif9kb1n changes and the next call rebuilds.
            cif9kb1n = model;
            return juik647avwizl4qyghe;
        }

        /// <summary>
        /// Same shape, filters and parameter numbering as GetFirstEntityByIdAndNameQuery, with the
        /// same five attribute keys, but over a different entity and table reference and cached in
        /// its own field tzrhfchmnjzpy3ifv0v.
        /// </summary>
        private static ISelectQuery GetSecondEntityByIdAndNameQuery(IModel model, IStructuredQueryFactory factory)
        {
            if (tzrhfchmnjzpy3ifv0v != null && model == cif9kb1n)
            {
                return tzrhfchmnjzpy3ifv0v;
            }

            IEntityDefinition entity = model.GetEntity(mf5ztghr("", 65259));
            ISimpleTableReference table = factory.CreateSimpleTableReference(entity, mf5ztghr("", 38722));
            IAttributeExpression attributes = factory.CreateAttributeExpression(false, false, new IOperand[]
            {
                AttributeOperand(factory, entity, table, 49507),
                AttributeOperand(factory, entity, table, 42854),
                AttributeOperand(factory, entity, table, 35141),
                AttributeOperand(factory, entity, table, 3726),
                AttributeOperand(factory, entity, table, 1541)
            });

            // As in the first query, the integer parameter is numbered 1 and the text parameter 0.
            tzrhfchmnjzpy3ifv0v = factory.CreateSelectQuery(
                attributes,
                table,
                factory.CreateBinaryConditional(
                    factory.CreateBinaryPredicate(
                        AttributeOperand(factory, entity, table, 35141),
                        PredicateOperator.EQUAL_TO,
                        factory.CreateParameterOperand(1, QueryDataTypes.INTEGER, mf5ztghr("", 40227), 0)),
                    LogicalOperator.AND,
                    factory.CreateBinaryPredicate(
                        AttributeOperand(factory, entity, table, 2802),
                        PredicateOperator.EQUAL_TO,
                        factory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, mf5ztghr("", 61914), 0))),
                null);
            cif9kb1n = model;
            return tzrhfchmnjzpy3ifv0v;
        }

        /// <summary>
        /// Single-parameter variant: selects eight attributes and filters only on 35141 against an
        /// integer parameter, which takes number 0 because it is the only one.
        /// </summary>
        private static ISelectQuery GetThirdEntityByIdQuery(IModel model, IStructuredQueryFactory factory)
        {
            if (cl8dcha2eca4bfkwpsc != null && model == cif9kb1n)
            {
                return cl8dcha2eca4bfkwpsc;
            }

            IEntityDefinition entity = model.GetEntity(mf5ztghr("", 34281));
            ISimpleTableReference table = factory.CreateSimpleTableReference(entity, mf5ztghr("", 6103));
            // The last four keys here match the last four of the first two queries; the first four
            // are used only by this query.
            IAttributeExpression attributes = factory.CreateAttributeExpression(false, false, new IOperand[]
            {
                AttributeOperand(factory, entity, table, 62979),
                AttributeOperand(factory, entity, table, 31584),
                AttributeOperand(factory, entity, table, 27685),
                AttributeOperand(factory, entity, table, 22283),
                AttributeOperand(factory, entity, table, 42854),
                AttributeOperand(factory, entity, table, 35141),
                AttributeOperand(factory, entity, table, 3726),
                AttributeOperand(factory, entity, table, 1541)
            });

            // With a single condition, one binary predicate is passed directly as the where clause
            // instead of a conditional combining several.
            cl8dcha2eca4bfkwpsc = factory.CreateSelectQuery(
                attributes,
                table,
                factory.CreateBinaryPredicate(
                    AttributeOperand(factory, entity, table, 35141),
                    PredicateOperator.EQUAL_TO,
                    factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, mf5ztghr("", 40227), 0)),
                null);
            // Overwrites the shared cif9kb1n, the value every method's cache check reads on its
            // next call.
            cif9kb1n = model;
            return cl8dcha2eca4bfkwpsc;
        }

        /// <summary>
        /// Same id-only filter as GetThirdEntityByIdQuery, over another entity, selecting five
        /// attributes including 35141 itself; cached in l86rnjlepdw97oet3e_.
        /// </summary>
        private static ISelectQuery GetFourthEntityByIdQuery(IModel model, IStructuredQueryFactory factory)
        {
            if (l86rnjlepdw97oet3e_ != null && model == cif9kb1n)
            {
                return l86rnjlepdw97oet3e_;
            }

            IEntityDefinition entity = model.GetEntity(mf5ztghr("", 5265));
            ISimpleTableReference table = factory.CreateSimpleTableReference(entity, mf5ztghr("", 25536));
            IAttributeExpression attributes = factory.CreateAttributeExpression(false, false, new IOperand[]
            {
                AttributeOperand(factory, entity, table, 6841),
                AttributeOperand(factory, entity, table, 35141),
                AttributeOperand(factory, entity, table, 6470),
                AttributeOperand(factory, entity, table, 23598),
                AttributeOperand(factory, entity, table, 1541)
            });

            // The integer parameter is again number 0, since this query takes no text parameter.
            l86rnjlepdw97oet3e_ = factory.CreateSelectQuery(
                attributes,
                table,
                factory.CreateBinaryPredicate(
                    AttributeOperand(factory, entity, table, 35141),
                    PredicateOperator.EQUAL_TO,
                    factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, mf5ztghr("", 40227), 0)),
                null);
            cif9kb1n = model;
            return l86rnjlepdw97oet3e_;
        }

        /// <summary>
        /// Smallest variant: selects only 35141 and 1541, so each returned row echoes the filtered
        /// 35141 value plus one other attribute.
        /// </summary>
        private static ISelectQuery GetFifthEntityByIdQuery(IModel model, IStructuredQueryFactory factory)
        {
            if (lvnkspj1oj7wvij32aj != null && model == cif9kb1n)
            {
                return lvnkspj1oj7wvij32aj;
            }

            IEntityDefinition entity = model.GetEntity(mf5ztghr("", 36319));
            ISimpleTableReference table = factory.CreateSimpleTableReference(entity, mf5ztghr("", 3150));
            IAttributeExpression attributes = factory.CreateAttributeExpression(false, false, new IOperand[]
            {
                AttributeOperand(factory, entity, table, 35141),
                AttributeOperand(factory, entity, table, 1541)
            });

            // Filter identical to the third and fourth queries: 35141 equal to integer parameter
            // 0.
            lvnkspj1oj7wvij32aj = factory.CreateSelectQuery(
                attributes,
                table,
                factory.CreateBinaryPredicate(
                    AttributeOperand(factory, entity, table, 35141),
                    PredicateOperator.EQUAL_TO,
                    factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, mf5ztghr("", 40227), 0)),
                null);
            cif9kb1n = model;
            return lvnkspj1oj7wvij32aj;
        }

        /// <summary>
        /// Three-parameter variant: selects three attributes and matches 35141 against integer
        /// parameter 2 and attribute 2802 against text parameters 0 and 1.
        /// </summary>
        private static ISelectQuery GetSixthEntityByIdAndNamesQuery(IModel model, IStructuredQueryFactory factory)
        {
            if (ng6aivpldoehm_p4wf_ != null && model == cif9kb1n)
            {
                return ng6aivpldoehm_p4wf_;
            }

            IEntityDefinition entity = model.GetEntity(mf5ztghr("", 4491));
            ISimpleTableReference table = factory.CreateSimpleTableReference(entity, mf5ztghr("", 12974));
            IAttributeExpression attributes = factory.CreateAttributeExpression(false, false, new IOperand[]
            {
                AttributeOperand(factory, entity, table, 47992),
                AttributeOperand(factory, entity, table, 35141),
                AttributeOperand(factory, entity, table, 1541)
            });

            // The conditions nest as 35141 = p2 AND (2802 = p0 AND 2802 = p1), so the integer
            // parameter is numbered last, after both text parameters.
            ng6aivpldoehm_p4wf_ = factory.CreateSelectQuery(
                attributes,
                table,
                factory.CreateBinaryConditional(
                    factory.CreateBinaryPredicate(
                        AttributeOperand(factory, entity, table, 35141),
                        PredicateOperator.EQUAL_TO,
                        factory.CreateParameterOperand(2, QueryDataTypes.INTEGER, mf5ztghr("", 40227), 0)),
                    LogicalOperator.AND,
                    factory.CreateBinaryConditional(
                        factory.CreateBinaryPredicate(
                            AttributeOperand(factory, entity, table, 2802),
                            PredicateOperator.EQUAL_TO,
                            factory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, mf5ztghr("", 61914), 0)),
                        LogicalOperator.AND,
                        factory.CreateBinaryPredicate(
                            AttributeOperand(factory, entity, table, 2802),
                            PredicateOperator.EQUAL_TO,
                            factory.CreateParameterOperand(1, QueryDataTypes.VARCHAR, mf5ztghr("", 61914), 0)))),
                null);
            // Ends with the same caching step as the other five methods: cif9kb1n is set only
            // after the query field holds the new query.
            cif9kb1n = model;
            return ng6aivpldoehm_p4wf_;
        }
    }
}
