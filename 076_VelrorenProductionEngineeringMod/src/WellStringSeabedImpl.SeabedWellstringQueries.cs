/*
 * Builds and caches seven parameterised select queries, each reading columns from one entity of
 * the query model and filtering on a single attribute that must equal integer parameter 0. Every
 * getter follows the same steps: return its cached query if it exists and the requested model is
 * the one held in dh4sp856; otherwise resolve the entity and its attributes, assemble column list,
 * table reference and equality predicate through the factory, store the result and record the
 * model. The seven cache fields are separate, but all of them are checked against the one shared
 * dh4sp856 field, which holds whichever model was passed to the most recent rebuild by any getter.
 * No ordering is applied to any result.
 */
#region __ USINGS ____________________________________________________________
using System.Data.Common;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
#endregion

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region *** CLASS DEFINITION: PUBLIC CLASS WellStringSeabedImpl ***
    public partial class WellStringSeabedImpl
    {
        /// <summary>
        /// One lazily built query per getter below, in declaration order: the detailed query, then
        /// the plain, versioned, versioned-with-child-ids, well-versioned, XCase and XType queries.
        /// Each stays null until its getter first runs and is then returned to every later caller
        /// as the same instance.
        /// </summary>
        private static ISelectQuery t448uf2874v2nbaiwg5, yc8nyl887vftzmlgyja, g7cqi1avaspb0uxlwsw, av90pggsbxnlrlssem8, w77wugzmfffxlp90lcn, m2dqdmcl94qyfq7ywlm, dqgg6i2k5mtv4vtzw6t;
        /// <summary>
        /// Selects ten attributes of its entity, each resolved through dh17u8.mf5ztghr with its own
        /// numeric argument, and filters where the attribute resolved with argument 3726 equals
        /// integer parameter 0; that attribute is also the ninth selected column.
        /// </summary>
        private static ISelectQuery GetDetailedSelectQuery(
          Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model,
          IStructuredQueryFactory queryFactory)
        {
            // Reuse needs both a built query and reference equality between the passed model and
            // dh4sp856. Example: a first call with model M1 builds and stores the query and sets
            // dh4sp856 to M1, a second call with M1 returns it unchanged, and a call with M2
            // rebuilds it and moves dh4sp856 to M2.
            if (WellStringSeabedImpl.t448uf2874v2nbaiwg5 != null && model == WellStringSeabedImpl.dh4sp856)
                return WellStringSeabedImpl.t448uf2874v2nbaiwg5;
            // The entity is resolved first because the table reference and every attribute lookup
            // below are taken from this definition.
            IEntityDefinition entityDefinition = model.GetEntity(dh17u8.mf5ztghr("", 4359));
            // One table reference is shared by all column operands and by the predicate, so they
            // all refer to the same source in the query.
            ISimpleTableReference tableRef = queryFactory.CreateSimpleTableReference(entityDefinition, dh17u8.mf5ztghr("", 56268));
            // The operand array fixes both the number and the order of result columns, here ten,
            // so readers that consume rows by position depend on this order.
            IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, new IOperand[10]{ (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 42854)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 35141)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 26327)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 27282)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 28144)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 44189)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 25478)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 12662)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 3726)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 1541)), tableRef) });
            // The right-hand side is a parameter operand at index 0 of type INTEGER, so a value
            // for that parameter has to be supplied when the query runs; a null order
            // specification array below means rows come back unordered.
            IBinaryPredicate conditional = queryFactory.CreateBinaryPredicate((IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 3726)), tableRef), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, (IOperand) queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0));
            // The cache field is written before dh4sp856, so the model marker only changes once a
            // query has been built successfully; if a factory call throws, neither field is
            // updated.
            WellStringSeabedImpl.t448uf2874v2nbaiwg5 = queryFactory.CreateSelectQuery(expression, (ITableReference) tableRef, (IConditional) conditional, (IOrderSpecification[]) null);
            // Recording the model here marks it as current for all seven getters, not only for
            // this one.
            WellStringSeabedImpl.dh4sp856 = model;
            return WellStringSeabedImpl.t448uf2874v2nbaiwg5;
        }
        /// <summary>
        /// Reads the CSeabedWellstring entity with seven columns, looked up as id, ModifyTime,
        /// Name, Notes, TimeStamp, VersionId and WellString_ref, and filters by the attribute
        /// looked up as id against parameter 0.
        /// </summary>
        private static ISelectQuery GetSeabedWellstringQuery(
          Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model,
          IStructuredQueryFactory queryFactory)
        {
            // Same reuse test as the other getters: a non-null cached query and the same model
            // instance as dh4sp856.
            if (WellStringSeabedImpl.yc8nyl887vftzmlgyja != null && model == WellStringSeabedImpl.dh4sp856)
                return WellStringSeabedImpl.yc8nyl887vftzmlgyja;
            IEntityDefinition entityDefinition = model.GetEntity(dh17u8.mf5ztghr("CSeabedWellstring", 23578));
            ISimpleTableReference tableRef = queryFactory.CreateSimpleTableReference(entityDefinition, dh17u8.mf5ztghr("CSeabedWellstring", 35677));
            // Seven operands give seven result columns in this order; adding, removing or moving
            // one shifts the position of every column after it.
            IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, new IOperand[7]{ (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("id", 62979)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("ModifyTime", 31584)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("Name", 27685)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("Notes", 42854)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("TimeStamp", 35141)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("VersionId", 3726)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("WellString_ref", 1541)), tableRef) });
            // The filter attribute is resolved by its own GetAttribute call instead of reusing the
            // first column operand, so the predicate keeps a separate operand object.
            IBinaryPredicate conditional = queryFactory.CreateBinaryPredicate((IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("id", 3726)), tableRef), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, (IOperand) queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("a", 40227), 0));
            // Only this getter's field is replaced; the other six cached queries remain as they
            // were.
            WellStringSeabedImpl.yc8nyl887vftzmlgyja = queryFactory.CreateSelectQuery(expression, (ITableReference) tableRef, (IConditional) conditional, (IOrderSpecification[]) null);
            WellStringSeabedImpl.dh4sp856 = model;
            return WellStringSeabedImpl.yc8nyl887vftzmlgyja;
        }
        /// <summary>
        /// Reads the CSeabedWellstringVersioned entity with four columns, looked up as id,
        /// ModifyTime, VersionId and WellString_ref, filtered by id equal to integer parameter 0.
        /// </summary>
        private static ISelectQuery GetSeabedWellstringVersionedQuery(
          Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model,
          IStructuredQueryFactory queryFactory)
        {
            // Returns the stored versioned query while the model instance is unchanged, avoiding
            // another round of entity and attribute lookups.
            if (WellStringSeabedImpl.g7cqi1avaspb0uxlwsw != null && model == WellStringSeabedImpl.dh4sp856)
                return WellStringSeabedImpl.g7cqi1avaspb0uxlwsw;
            IEntityDefinition entityDefinition = model.GetEntity(dh17u8.mf5ztghr("CSeabedWellstringVersioned", 58377));
            ISimpleTableReference tableRef = queryFactory.CreateSimpleTableReference(entityDefinition, dh17u8.mf5ztghr("CSeabedWellstringVersioned", 58310));
            // Compared with the plain query, Name, Notes and TimeStamp are not requested, so this
            // result has four columns instead of seven.
            IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, new IOperand[4]{ (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("id", 42854)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("ModifyTime", 35141)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("VersionId", 3726)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("WellString_ref", 1541)), tableRef) });
            IBinaryPredicate conditional = queryFactory.CreateBinaryPredicate((IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("id", 3726)), tableRef), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, (IOperand) queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("a", 40227), 0));
            // Built with the same factory call shape as the other getters: attribute expression,
            // table reference, equality predicate and no ordering.
            WellStringSeabedImpl.g7cqi1avaspb0uxlwsw = queryFactory.CreateSelectQuery(expression, (ITableReference) tableRef, (IConditional) conditional, (IOrderSpecification[]) null);
            WellStringSeabedImpl.dh4sp856 = model;
            return WellStringSeabedImpl.g7cqi1avaspb0uxlwsw;
        }
        /// <summary>
        /// Reads the CSeabedWellstringVersionedWithChildIds entity; its five columns add
        /// SeabedWellString_ids between ModifyTime and VersionId, and the id filter against
        /// parameter 0 is unchanged.
        /// </summary>
        private static ISelectQuery GetSeabedWellstringVersionedWithChildIdsQuery(
          Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model,
          IStructuredQueryFactory queryFactory)
        {
            // A cached query is only returned when dh4sp856 is the same instance as the model
            // passed in.
            if (WellStringSeabedImpl.av90pggsbxnlrlssem8 != null && model == WellStringSeabedImpl.dh4sp856)
                return WellStringSeabedImpl.av90pggsbxnlrlssem8;
            IEntityDefinition entityDefinition = model.GetEntity(dh17u8.mf5ztghr("CSeabedWellstringVersionedWithChildIds", 33335));
            ISimpleTableReference tableRef = queryFactory.CreateSimpleTableReference(entityDefinition, dh17u8.mf5ztghr("CSeabedWellstringVersionedWithChildIds", 49989));
            // SeabedWellString_ids sits at position three of five, so VersionId and WellString_ref
            // come after it at positions four and five.
            IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, new IOperand[5]{ (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("id", 42854)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("ModifyTime", 35141)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("SeabedWellString_ids", 47310)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("VersionId", 3726)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("WellString_ref", 1541)), tableRef) });
            IBinaryPredicate conditional = queryFactory.CreateBinaryPredicate((IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("id", 3726)), tableRef), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, (IOperand) queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("a", 40227), 0));
            // The new query replaces only av90pggsbxnlrlssem8; dh4sp856 is then updated on the
            // next line.
            WellStringSeabedImpl.av90pggsbxnlrlssem8 = queryFactory.CreateSelectQuery(expression, (ITableReference) tableRef, (IConditional) conditional, (IOrderSpecification[]) null);
            WellStringSeabedImpl.dh4sp856 = model;
            return WellStringSeabedImpl.av90pggsbxnlrlssem8;
        }
        /// <summary>
        /// Reads the Well_CSeabedWellstringVersioned entity with the same four columns as the
        /// versioned query, filtered by id equal to integer parameter 0.
        /// </summary>
        private static ISelectQuery GetWellSeabedWellstringVersionedQuery(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, IStructuredQueryFactory queryFactory)
        {
            // Same reuse rule as above, checked against this getter's own cache field
            // w77wugzmfffxlp90lcn.
            if (WellStringSeabedImpl.w77wugzmfffxlp90lcn != null && model == WellStringSeabedImpl.dh4sp856)
                return WellStringSeabedImpl.w77wugzmfffxlp90lcn;
            // The entity name is the only part of the input that differs from the versioned query;
            // table reference, columns and predicate are built the same way.
            IEntityDefinition entity = model.GetEntity(dh17u8.mf5ztghr("Well_CSeabedWellstringVersioned", 63565));
            ISimpleTableReference tableRef = queryFactory.CreateSimpleTableReference(entity, dh17u8.mf5ztghr("Well_CSeabedWellstringVersioned", 27307));
            IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false, new IOperand[4]{ (IOperand) queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("id", 42854)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("ModifyTime", 35141)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("VersionId", 3726)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("WellString_ref", 1541)), tableRef) });
            IBinaryPredicate conditional = queryFactory.CreateBinaryPredicate((IOperand) queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("id", 3726)), tableRef), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, (IOperand) queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("a", 40227), 0));
            // Stores the built query so later calls with the same model skip construction.
            WellStringSeabedImpl.w77wugzmfffxlp90lcn = queryFactory.CreateSelectQuery(attributeExpression, (ITableReference) tableRef, (IConditional) conditional, (IOrderSpecification[]) null);
            WellStringSeabedImpl.dh4sp856 = model;
            return WellStringSeabedImpl.w77wugzmfffxlp90lcn;
        }
        /// <summary>
        /// Reads the CSeabedWellstringXCase entity with five columns, adding Seabed_X_Case_ids as
        /// the third, and filters by id against parameter 0.
        /// </summary>
        private static ISelectQuery GetSeabedWellstringXCaseQuery(
          Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model,
          IStructuredQueryFactory queryFactory)
        {
            // Returns m2dqdmcl94qyfq7ywlm without rebuilding while it is set and the model matches
            // dh4sp856.
            if (WellStringSeabedImpl.m2dqdmcl94qyfq7ywlm != null && model == WellStringSeabedImpl.dh4sp856)
                return WellStringSeabedImpl.m2dqdmcl94qyfq7ywlm;
            IEntityDefinition entityDefinition = model.GetEntity(dh17u8.mf5ztghr("CSeabedWellstringXCase", 8850));
            ISimpleTableReference tableRef = queryFactory.CreateSimpleTableReference(entityDefinition, dh17u8.mf5ztghr("CSeabedWellstringXCase", 41358));
            // The five columns are id, ModifyTime, Seabed_X_Case_ids, VersionId and
            // WellString_ref, in that order.
            IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, new IOperand[5]{ (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("id", 42854)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("ModifyTime", 35141)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("Seabed_X_Case_ids", 52898)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("VersionId", 3726)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("WellString_ref", 1541)), tableRef) });
            IBinaryPredicate conditional = queryFactory.CreateBinaryPredicate((IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("id", 3726)), tableRef), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, (IOperand) queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("a", 40227), 0));
            // Caches the built query in m2dqdmcl94qyfq7ywlm; dh4sp856 is updated next.
            WellStringSeabedImpl.m2dqdmcl94qyfq7ywlm = queryFactory.CreateSelectQuery(expression, (ITableReference) tableRef, (IConditional) conditional, (IOrderSpecification[]) null);
            WellStringSeabedImpl.dh4sp856 = model;
            return WellStringSeabedImpl.m2dqdmcl94qyfq7ywlm;
        }
        /// <summary>
        /// Reads the CSeabedWellstringXType entity with five columns, adding Seabed_X_Type_ids as
        /// the third, and filters by id against parameter 0.
        /// </summary>
        private static ISelectQuery GetSeabedWellstringXTypeQuery(
          Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model,
          IStructuredQueryFactory queryFactory)
        {
            // Reuses dqgg6i2k5mtv4vtzw6t only when it is non-null and the same model instance is
            // passed again.
            if (WellStringSeabedImpl.dqgg6i2k5mtv4vtzw6t != null && model == WellStringSeabedImpl.dh4sp856)
                return WellStringSeabedImpl.dqgg6i2k5mtv4vtzw6t;
            IEntityDefinition entityDefinition = model.GetEntity(dh17u8.mf5ztghr("CSeabedWellstringXType", 42579));
            ISimpleTableReference tableRef = queryFactory.CreateSimpleTableReference(entityDefinition, dh17u8.mf5ztghr("CSeabedWellstringXType", 16749));
            // Columns match the XCase query except that the third is looked up as
            // Seabed_X_Type_ids.
            IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, new IOperand[5]{ (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("id", 42854)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("ModifyTime", 35141)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("Seabed_X_Type_ids", 56001)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("VersionId", 3726)), tableRef), (IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("WellString_ref", 1541)), tableRef) });
            IBinaryPredicate conditional = queryFactory.CreateBinaryPredicate((IOperand) queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("id", 3726)), tableRef), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, (IOperand) queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("a", 40227), 0));
            // Stores the query in the last cache field; as with every getter, the shared model
            // field is set right after.
            WellStringSeabedImpl.dqgg6i2k5mtv4vtzw6t = queryFactory.CreateSelectQuery(expression, (ITableReference) tableRef, (IConditional) conditional, (IOrderSpecification[]) null);
            WellStringSeabedImpl.dh4sp856 = model;
            return WellStringSeabedImpl.dqgg6i2k5mtv4vtzw6t;
        }
    }
    #endregion
}
