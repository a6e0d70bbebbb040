/*
 * Builds seven parameterised select queries and caches each one in its own static field, so later
 * calls reuse the built query object. Every getter takes the same path: it returns the cache when
 * one is set and the caller's model matches the shared model field. Otherwise it resolves an
 * entity from the model, binds it to a table alias, selects a fixed list of attributes and filters
 * one integer attribute against parameter 0. The getters differ only in their entity and alias
 * keys, except the third, which also selects one extra attribute ahead of the common four. All
 * seven read and write one shared model field, dh4sp856, which is set after each successful build.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
namespace Velroren.Production.Engineering.Model.StandardDomain;

public partial class WellStringSeabedImpl : NamedItemSeabedImpl, IImplWellString, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplWellString>
{
    /// <summary>
    /// The attribute keys used here (42854, 35141, 3726, 1541) and the parameter key 40227 recur
    /// unchanged in all six getters below.
    /// </summary>
    private static ISelectQuery GetFirstSelectQuery(IModel model, IStructuredQueryFactory queryFactory)
    {
        // The cache is reused only when it is set and model is the same reference as dh4sp856,
        // which holds the model of the latest build by any of the seven getters. Example: build
        // this query with model A, then call GetSecondSelectQuery with model B; a later call here
        // with B finds a set cache and B == dh4sp856, so it returns the query built from A.
        if (zk0go8odgxhm7cku8ax != null && model == dh4sp856)
        {
            return zk0go8odgxhm7cku8ax;
        }
        // This point is reached on a cache miss; with a null model the call throws here, before
        // any static field is written.
        IEntityDefinition entity = model.GetEntity(EncodedStrings.Decode("", 10849));
        // Every operand below is created against this one table reference, so the select list and
        // the predicate both address the same aliased table.
        ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, EncodedStrings.Decode("", 39327));
        // Columns come back in this order; the third (key 3726) is also the attribute the
        // predicate filters on, so each row carries the value that matched.
        IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[]
        {
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 42854)), table),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 35141)), table),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 3726)), table),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 1541)), table)
        });
        // The filter is attribute 3726 EQUAL_TO an INTEGER parameter at index 0, so each execution
        // must bind exactly one integer value there.
        zk0go8odgxhm7cku8ax = queryFactory.CreateSelectQuery(
            attributes,
            table,
            queryFactory.CreateBinaryPredicate(
                queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 3726)), table),
                PredicateOperator.EQUAL_TO,
                queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, EncodedStrings.Decode("", 40227), 0)),
            null);
        // dh4sp856 is written only after the cache field, and neither is written if any factory
        // call above throws, so a failed build leaves the earlier state as it was and the next
        // call tries again.
        dh4sp856 = model;
        return zk0go8odgxhm7cku8ax;
    }

    /// <summary>
    /// Same shape as the first getter over a different entity and alias; a successful build here
    /// also replaces dh4sp856, which the other six cache checks compare against.
    /// </summary>
    private static ISelectQuery GetSecondSelectQuery(IModel model, IStructuredQueryFactory queryFactory)
    {
        // This check compares against the shared dh4sp856, so its result depends on which getter
        // built last and with which model.
        if (kx8ul4z4wmvgwq3l412 != null && model == dh4sp856)
        {
            return kx8ul4z4wmvgwq3l412;
        }
        IEntityDefinition entity = model.GetEntity(EncodedStrings.Decode("", 16067));
        ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, EncodedStrings.Decode("", 41314));
        IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[]
        {
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 42854)), table),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 35141)), table),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 3726)), table),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 1541)), table)
        });
        // The predicate matches the first getter's: attribute 3726 against integer parameter 0.
        kx8ul4z4wmvgwq3l412 = queryFactory.CreateSelectQuery(
            attributes,
            table,
            queryFactory.CreateBinaryPredicate(
                queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 3726)), table),
                PredicateOperator.EQUAL_TO,
                queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, EncodedStrings.Decode("", 40227), 0)),
            null);
        // Overwrites the shared model reference that every other getter's cache check reads.
        dh4sp856 = model;
        return kx8ul4z4wmvgwq3l412;
    }

    /// <summary>
    /// Unlike the other six, this getter selects five attributes, with key 49507 as the first
    /// column.
    /// </summary>
    private static ISelectQuery GetThirdSelectQuery(IModel model, IStructuredQueryFactory queryFactory)
    {
        if (j_kc0aablztfgyi6jj9 != null && model == dh4sp856)
        {
            return j_kc0aablztfgyi6jj9;
        }
        IEntityDefinition entity = model.GetEntity(EncodedStrings.Decode("", 22702));
        ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, EncodedStrings.Decode("", 19034));
        // Because of the leading extra column, the filtered attribute 3726 is the fourth column
        // here and the third in every other getter; code that reads results by position must use
        // indexes 0 to 4 for this query.
        IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[]
        {
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 49507)), table),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 42854)), table),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 35141)), table),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 3726)), table),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 1541)), table)
        });
        // The filter still targets attribute 3726 and parameter index 0, unaffected by the extra
        // select column.
        j_kc0aablztfgyi6jj9 = queryFactory.CreateSelectQuery(
            attributes,
            table,
            queryFactory.CreateBinaryPredicate(
                queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 3726)), table),
                PredicateOperator.EQUAL_TO,
                queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, EncodedStrings.Decode("", 40227), 0)),
            null);
        // Written after the cache field, as in each getter, so an exception above leaves both
        // fields unchanged.
        dh4sp856 = model;
        return j_kc0aablztfgyi6jj9;
    }

    /// <summary>
    /// Same four-column shape and filter as the first getter, over its own entity and alias keys.
    /// </summary>
    private static ISelectQuery GetFourthSelectQuery(IModel model, IStructuredQueryFactory queryFactory)
    {
        // A hit requires both a built query and a model reference equal to the last one recorded
        // by any getter.
        if (r4buw4a2_gq8j6fy497 != null && model == dh4sp856)
        {
            return r4buw4a2_gq8j6fy497;
        }
        IEntityDefinition entity = model.GetEntity(EncodedStrings.Decode("", 4659));
        ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, EncodedStrings.Decode("", 57778));
        IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[]
        {
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 42854)), table),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 35141)), table),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 3726)), table),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 1541)), table)
        });
        // The built query is stored before dh4sp856 is updated; a later call with the same model
        // skips the rebuild.
        r4buw4a2_gq8j6fy497 = queryFactory.CreateSelectQuery(
            attributes,
            table,
            queryFactory.CreateBinaryPredicate(
                queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 3726)), table),
                PredicateOperator.EQUAL_TO,
                queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, EncodedStrings.Decode("", 40227), 0)),
            null);
        // After this line, cache checks in the other six getters compare against this model.
        dh4sp856 = model;
        return r4buw4a2_gq8j6fy497;
    }

    /// <summary>
    /// Same four-column shape and filter as the first getter, over its own entity and alias keys.
    /// </summary>
    private static ISelectQuery GetFifthSelectQuery(IModel model, IStructuredQueryFactory queryFactory)
    {
        if (jeejgnzm3ig7dcx2qe7 != null && model == dh4sp856)
        {
            return jeejgnzm3ig7dcx2qe7;
        }
        // The entity and alias keys are the only inputs that differ from the first getter.
        IEntityDefinition entity = model.GetEntity(EncodedStrings.Decode("", 52376));
        ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, EncodedStrings.Decode("", 26751));
        IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[]
        {
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 42854)), table),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 35141)), table),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 3726)), table),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 1541)), table)
        });
        // One integer value must be bound at parameter index 0 when this query runs.
        jeejgnzm3ig7dcx2qe7 = queryFactory.CreateSelectQuery(
            attributes,
            table,
            queryFactory.CreateBinaryPredicate(
                queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 3726)), table),
                PredicateOperator.EQUAL_TO,
                queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, EncodedStrings.Decode("", 40227), 0)),
            null);
        // Replaces the shared model reference that every getter's cache check compares against.
        dh4sp856 = model;
        return jeejgnzm3ig7dcx2qe7;
    }

    /// <summary>
    /// Same four-column shape and filter as the first getter, over its own entity and alias keys.
    /// </summary>
    private static ISelectQuery GetSixthSelectQuery(IModel model, IStructuredQueryFactory queryFactory)
    {
        // A null cache always forces a build, whatever the model.
        if (boiu71h25gjw8s3nmgj != null && model == dh4sp856)
        {
            return boiu71h25gjw8s3nmgj;
        }
        IEntityDefinition entity = model.GetEntity(EncodedStrings.Decode("", 20218));
        ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, EncodedStrings.Decode("", 7866));
        IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[]
        {
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 42854)), table),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 35141)), table),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 3726)), table),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 1541)), table)
        });
        // Filter on attribute 3726 EQUAL_TO integer parameter 0, as in the other getters.
        boiu71h25gjw8s3nmgj = queryFactory.CreateSelectQuery(
            attributes,
            table,
            queryFactory.CreateBinaryPredicate(
                queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 3726)), table),
                PredicateOperator.EQUAL_TO,
                queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, EncodedStrings.Decode("", 40227), 0)),
            null);
        // Shared model reference updated only after the query is stored.
        dh4sp856 = model;
        return boiu71h25gjw8s3nmgj;
    }

    /// <summary>
    /// Same four-column shape and filter as the first getter, over its own entity and alias keys.
    /// </summary>
    private static ISelectQuery GetSeventhSelectQuery(IModel model, IStructuredQueryFactory queryFactory)
    {
        if (nr4ixi4hi8ch_530k1k != null && model == dh4sp856)
        {
            return nr4ixi4hi8ch_530k1k;
        }
        // A cache miss always runs this lookup, even when only the model reference changed.
        IEntityDefinition entity = model.GetEntity(EncodedStrings.Decode("", 5932));
        ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, EncodedStrings.Decode("", 43999));
        IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[]
        {
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 42854)), table),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 35141)), table),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 3726)), table),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 1541)), table)
        });
        // The built query is kept in a static field and returned as the same object on every later
        // cache hit.
        nr4ixi4hi8ch_530k1k = queryFactory.CreateSelectQuery(
            attributes,
            table,
            queryFactory.CreateBinaryPredicate(
                queryFactory.CreateAttributeOperand(entity.GetAttribute(EncodedStrings.Decode("", 3726)), table),
                PredicateOperator.EQUAL_TO,
                queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, EncodedStrings.Decode("", 40227), 0)),
            null);
        // Like every getter, this leaves dh4sp856 pointing at the model used for the most recent
        // build.
        dh4sp856 = model;
        return nr4ixi4hi8ch_530k1k;
    }
}
