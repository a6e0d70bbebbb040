/*
 * Builds eight parameterized select queries, one per GetSelectQueryN method, each against an
 * entity it looks up in the model, and caches each one in a static field of its own. Each method
 * creates a table reference for its entity, lists the attributes to read, and adds one filter: a
 * chosen attribute must equal a single integer query parameter. A cached query is handed back only
 * while the model passed in equals cif9kb1n. All eight methods share that one field, so building
 * any query for a new model also changes the condition the other seven test.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class NetworkSeabedImpl : ModelItemSeabedImpl, IImplNetwork, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNetwork>
    {
        /// <summary>
        /// Builds a four-column query whose filter compares the second column with the integer
        /// parameter; it is built once per recorded model and reused after that.
        /// </summary>
        private static ISelectQuery GetSelectQuery1(IModel model, IStructuredQueryFactory queryFactory)
        {
            // Reuse needs both a stored query and a model equal to cif9kb1n; if another
            // GetSelectQueryN has since recorded a different model, this test fails and the query
            // is rebuilt even though it was already built once.
            if (gu3s0jok5udthe3ut1p != null && model == cif9kb1n)
            {
                return gu3s0jok5udthe3ut1p;
            }
            // The entity lookup must come first, because the table reference and every attribute
            // operand below are created from it.
            IEntityDefinition entity = model.GetEntity(dh17u8.mf5ztghr("", 16067));
            // Every operand below is tied to this one table reference, so the selected columns and
            // the filter all read the same table.
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, dh17u8.mf5ztghr("", 41314));
            // The order of operands sets the order of the selected values; the filtered attribute
            // is itself selected, as the second of the four.
            IAttributeExpression columns = queryFactory.CreateAttributeExpression(false, false, new IOperand[]
            {
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 42854)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 35141)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 3726)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 1541)), table)
            });
            // The filter is a single EQUAL_TO predicate against an INTEGER parameter operand, so
            // whoever runs this query must supply one integer value. The query is stored in its
            // field before the model is recorded.
            gu3s0jok5udthe3ut1p = queryFactory.CreateSelectQuery(columns, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 35141)), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)), null);
            // The model is recorded only after the build has finished, so if a lookup or factory
            // call throws, neither the stored query nor cif9kb1n changes, and the next call starts
            // the build again.
            cif9kb1n = model;
            // The stored instance itself is returned, so every caller shares the same query object
            // until a rebuild replaces it.
            return gu3s0jok5udthe3ut1p;
        }
        /// <summary>
        /// Uses the same build-and-cache steps as GetSelectQuery1 on another entity, but an extra
        /// attribute comes first in the column list, so the filtered attribute becomes the third of
        /// five columns.
        /// </summary>
        private static ISelectQuery GetSelectQuery2(IModel model, IStructuredQueryFactory queryFactory)
        {
            // This method tests its own field, cyrfza445l1miktp65o, against the shared cif9kb1n,
            // so whether it is reused depends on which GetSelectQueryN last recorded a model.
            if (cyrfza445l1miktp65o != null && model == cif9kb1n)
            {
                return cyrfza445l1miktp65o;
            }
            IEntityDefinition entity = model.GetEntity(dh17u8.mf5ztghr("", 22702));
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, dh17u8.mf5ztghr("", 19034));
            // Code that reads results by position must allow for the extra leading column, which
            // the four-column queries do not have.
            IAttributeExpression columns = queryFactory.CreateAttributeExpression(false, false, new IOperand[]
            {
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 49507)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 42854)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 35141)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 3726)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 1541)), table)
            });
            // The filter uses the same lookup and integer parameter as the four-column queries,
            // applied to this method's entity and table reference.
            cyrfza445l1miktp65o = queryFactory.CreateSelectQuery(columns, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 35141)), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)), null);
            // Writing cif9kb1n here can make the cache test fail in the other methods, each of
            // which then rebuilds on its next call.
            cif9kb1n = model;
            return cyrfza445l1miktp65o;
        }
        /// <summary>
        /// Has the same four-column shape and second-column filter as GetSelectQuery1, over a
        /// different entity and table reference string.
        /// </summary>
        private static ISelectQuery GetSelectQuery3(IModel model, IStructuredQueryFactory queryFactory)
        {
            // Reuse follows the same two-part test as the other methods, with d0fn6zwigmblxhcvc1y
            // as this method's stored query.
            if (d0fn6zwigmblxhcvc1y != null && model == cif9kb1n)
            {
                return d0fn6zwigmblxhcvc1y;
            }
            IEntityDefinition entity = model.GetEntity(dh17u8.mf5ztghr("", 4659));
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, dh17u8.mf5ztghr("", 57778));
            IAttributeExpression columns = queryFactory.CreateAttributeExpression(false, false, new IOperand[]
            {
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 42854)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 35141)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 3726)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 1541)), table)
            });
            // Once built, this query stays in d0fn6zwigmblxhcvc1y until a call with a model other
            // than cif9kb1n rebuilds it.
            d0fn6zwigmblxhcvc1y = queryFactory.CreateSelectQuery(columns, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 35141)), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)), null);
            cif9kb1n = model;
            return d0fn6zwigmblxhcvc1y;
        }
        /// <summary>
        /// Repeats the four-column build over yet another entity, filtered on the second column by
        /// one integer parameter.
        /// </summary>
        private static ISelectQuery GetSelectQuery4(IModel model, IStructuredQueryFactory queryFactory)
        {
            // When nulrrvgl7wm79x8odv0 is null on the first call, the query is always built,
            // whatever cif9kb1n holds.
            if (nulrrvgl7wm79x8odv0 != null && model == cif9kb1n)
            {
                return nulrrvgl7wm79x8odv0;
            }
            IEntityDefinition entity = model.GetEntity(dh17u8.mf5ztghr("", 52376));
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, dh17u8.mf5ztghr("", 26751));
            IAttributeExpression columns = queryFactory.CreateAttributeExpression(false, false, new IOperand[]
            {
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 42854)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 35141)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 3726)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 1541)), table)
            });
            // The predicate is built from a fresh attribute operand, not from the column operand
            // above, though both come from the same lookup on the same table reference.
            nulrrvgl7wm79x8odv0 = queryFactory.CreateSelectQuery(columns, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 35141)), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)), null);
            cif9kb1n = model;
            return nulrrvgl7wm79x8odv0;
        }
        /// <summary>
        /// Same four-column shape and second-column filter, cached in iyx3kzj36b5295gwb9x.
        /// </summary>
        private static ISelectQuery GetSelectQuery5(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (iyx3kzj36b5295gwb9x != null && model == cif9kb1n)
            {
                return iyx3kzj36b5295gwb9x;
            }
            IEntityDefinition entity = model.GetEntity(dh17u8.mf5ztghr("", 20218));
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, dh17u8.mf5ztghr("", 7866));
            IAttributeExpression columns = queryFactory.CreateAttributeExpression(false, false, new IOperand[]
            {
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 42854)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 35141)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 3726)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 1541)), table)
            });
            // A rebuild replaces the stored query with a new instance, so callers that kept the
            // earlier one still hold the query built for the earlier model.
            iyx3kzj36b5295gwb9x = queryFactory.CreateSelectQuery(columns, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 35141)), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)), null);
            cif9kb1n = model;
            return iyx3kzj36b5295gwb9x;
        }
        /// <summary>
        /// Same four-column shape and second-column filter, cached in gslei03g_yx_7uptx7j.
        /// </summary>
        private static ISelectQuery GetSelectQuery6(IModel model, IStructuredQueryFactory queryFactory)
        {
            // A call that finds the stored query reuses it and never writes cif9kb1n, so only
            // rebuilds change the model the other methods test against.
            if (gslei03g_yx_7uptx7j != null && model == cif9kb1n)
            {
                return gslei03g_yx_7uptx7j;
            }
            IEntityDefinition entity = model.GetEntity(dh17u8.mf5ztghr("", 5932));
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, dh17u8.mf5ztghr("", 43999));
            IAttributeExpression columns = queryFactory.CreateAttributeExpression(false, false, new IOperand[]
            {
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 42854)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 35141)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 3726)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 1541)), table)
            });
            gslei03g_yx_7uptx7j = queryFactory.CreateSelectQuery(columns, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 35141)), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)), null);
            cif9kb1n = model;
            return gslei03g_yx_7uptx7j;
        }
        /// <summary>
        /// The widest of the eight queries, with nine columns. Three extra attributes lead the
        /// list, the filtered attribute comes fifth, and two more attributes sit before the same
        /// final pair of lookups that ends every other column list.
        /// </summary>
        private static ISelectQuery GetSelectQuery7(IModel model, IStructuredQueryFactory queryFactory)
        {
            // Reuse is tested the same way as in the other methods, with fg7po6yyswj2l_ehgtw as
            // this method's stored query.
            if (fg7po6yyswj2l_ehgtw != null && model == cif9kb1n)
            {
                return fg7po6yyswj2l_ehgtw;
            }
            IEntityDefinition entity = model.GetEntity(dh17u8.mf5ztghr("", 51476));
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, dh17u8.mf5ztghr("", 31170));
            // Position matters to readers of the result: the filtered value is at index 4 here,
            // not index 1 as in the four-column queries.
            IAttributeExpression columns = queryFactory.CreateAttributeExpression(false, false, new IOperand[]
            {
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 62979)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 31584)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 27685)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 42854)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 35141)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 37516)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 44729)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 3726)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 1541)), table)
            });
            // Although more columns are selected, the filter is still one equality on a single
            // integer parameter, so this query takes the same one-value input as the others.
            fg7po6yyswj2l_ehgtw = queryFactory.CreateSelectQuery(columns, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 35141)), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)), null);
            cif9kb1n = model;
            return fg7po6yyswj2l_ehgtw;
        }
        /// <summary>
        /// The last of the four-column queries: second-column filter, cached in
        /// hb2i5tii1kz24duybuo.
        /// </summary>
        private static ISelectQuery GetSelectQuery8(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (hb2i5tii1kz24duybuo != null && model == cif9kb1n)
            {
                return hb2i5tii1kz24duybuo;
            }
            // This method's entity is looked up anew on every rebuild, like in the others; nothing
            // from an earlier build is kept apart from the stored query and cif9kb1n.
            IEntityDefinition entity = model.GetEntity(dh17u8.mf5ztghr("", 65224));
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, dh17u8.mf5ztghr("ȮȹȰȼȟȀțȽȊȟȀȝțɞ", 623));
            IAttributeExpression columns = queryFactory.CreateAttributeExpression(false, false, new IOperand[]
            {
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 42854)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 35141)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 3726)), table),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 1541)), table)
            });
            // All eight methods end with the same steps, store the query, then record the model,
            // so the stored field and cif9kb1n are updated together only after a build succeeds.
            hb2i5tii1kz24duybuo = queryFactory.CreateSelectQuery(columns, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 35141)), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)), null);
            cif9kb1n = model;
            return hb2i5tii1kz24duybuo;
        }
    }
}
