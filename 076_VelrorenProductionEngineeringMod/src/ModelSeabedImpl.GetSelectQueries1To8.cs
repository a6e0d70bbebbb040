/*
 * Builds and caches eight parameterized select queries, each reading a fixed list of attributes
 * from one entity of the given model and filtering on a single integer parameter. Each
 * GetSelectQueryN looks up an entity definition, creates a table reference to it, builds the list
 * of attribute operands to return, and passes that list to the factory's CreateSelectQuery
 * together with an equality predicate. Each method stores its query in its own static field. The
 * model it was built against goes into drm88gsj, one static field shared by all eight methods. A
 * later call skips rebuilding when its own field is set and the passed model is the same reference
 * as drm88gsj.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using JetBrains.Annotations;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    public partial class ModelSeabedImpl : ModelItemSeabedImpl, IImplModel, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplModel>
    {
        /// <summary>
        /// Returns a query that selects two attributes of one entity, where the attribute looked up
        /// with key 31204 equals integer parameter 0; the query is built on the first call and on
        /// later calls whose model differs from drm88gsj.
        /// </summary>
        private static ISelectQuery GetSelectQuery1(IModel model, IStructuredQueryFactory queryFactory)
        {
            // A null field means this method has not built its query yet, so it builds one
            // whatever model is passed.
            if (pdqls5t7tfokrhxjp64 != null)
            {
                // Because IModel is an interface type, == here compares references, so an equal
                // but distinct model object still causes a rebuild.
                if (model == drm88gsj)
                {
                    return pdqls5t7tfokrhxjp64;
                }
            }
            // The entity is resolved from the model on every rebuild, so the attribute definitions
            // below belong to the model passed in, not to the one held in drm88gsj.
            IEntityDefinition entityDefinition = model.GetEntity(dh17u8.mf5ztghr("", 5738));
            // The same tableReference instance is passed to every attribute operand and to the
            // predicate, so selected columns and the filter all refer to this one table reference.
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, dh17u8.mf5ztghr("øïæ÷ÜÍýÐØÞõØÀÜËéËÖÉÜËÍÀ\u0088", 185));
            // Column order in the result follows this array: first the attribute with key 31204,
            // then the one with key 1541.
            IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false, new IOperand[] { queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 1541)), tableReference) });
            // The filter compares the key 31204 attribute with parameter index 0 typed INTEGER, so
            // callers must bind an integer at index 0 before running the query; if any factory
            // call throws, this field stays unassigned and drm88gsj keeps its old value.
            pdqls5t7tfokrhxjp64 = queryFactory.CreateSelectQuery(attributeExpression, tableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)), null);
            // drm88gsj is written only after the query is stored, so it changes only when a build
            // finishes.
            drm88gsj = model;
            return pdqls5t7tfokrhxjp64;
        }
        
        /// <summary>
        /// Same shape as GetSelectQuery1, with its own cache field but the same shared drm88gsj;
        /// only the entity and table reference arguments differ.
        /// </summary>
        private static ISelectQuery GetSelectQuery2(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (pnvld8gd98vknvj74aa != null)
            {
                if (model == drm88gsj)
                {
                    // A rebuild by any other of the eight methods rewrites drm88gsj, which changes
                    // the model this check compares against.
                    return pnvld8gd98vknvj74aa;
                }
            }
            // This entity lookup passes a non-empty string to dh17u8.mf5ztghr, where most other
            // lookups here pass an empty one with a different number.
            IEntityDefinition entityDefinition = model.GetEntity(dh17u8.mf5ztghr("ǝǊǃǒǹǨǫǳǮǷ", 412));
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, dh17u8.mf5ztghr("", 44994));
            // Selects the same two attribute keys, 31204 and 1541, in the same order as
            // GetSelectQuery1.
            IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false, new IOperand[] { queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 1541)), tableReference) });
            // Uses the same filter as every method here: key 31204 attribute equal to integer
            // parameter 0.
            pnvld8gd98vknvj74aa = queryFactory.CreateSelectQuery(attributeExpression, tableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)), null);
            drm88gsj = model;
            return pnvld8gd98vknvj74aa;
        }
        
        /// <summary>
        /// Like the first two methods but selects four attributes from its own entity.
        /// </summary>
        private static ISelectQuery GetSelectQuery3(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (ymkwl3ye1teoi8ct4_h != null)
            {
                if (model == drm88gsj)
                {
                    return ymkwl3ye1teoi8ct4_h;
                }
            }
            IEntityDefinition entityDefinition = model.GetEntity(dh17u8.mf5ztghr("", 57544));
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, dh17u8.mf5ztghr("", 10091));
            // Returns four columns, in order the attributes with keys 31204, 36009, 24745 and
            // 1541.
            IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false, new IOperand[] { queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 36009)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 24745)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 1541)), tableReference) });
            // The filter attribute is rebuilt as a new operand rather than reused from the select
            // list; both point at the same attribute definition and table reference.
            ymkwl3ye1teoi8ct4_h = queryFactory.CreateSelectQuery(attributeExpression, tableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)), null);
            drm88gsj = model;
            return ymkwl3ye1teoi8ct4_h;
        }
        
        /// <summary>
        /// Selects the same four attribute keys as GetSelectQuery3 from a different entity.
        /// </summary>
        private static ISelectQuery GetSelectQuery4(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (ujga4blve7jcpmvm0_n != null)
            {
                if (model == drm88gsj)
                {
                    return ujga4blve7jcpmvm0_n;
                }
            }
            IEntityDefinition entityDefinition = model.GetEntity(dh17u8.mf5ztghr("", 8720));
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, dh17u8.mf5ztghr("", 58005));
            // Column order matches GetSelectQuery3, so code that reads these results by position
            // can treat the two queries the same way.
            IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false, new IOperand[] { queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 36009)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 24745)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 1541)), tableReference) });
            ujga4blve7jcpmvm0_n = queryFactory.CreateSelectQuery(attributeExpression, tableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)), null);
            // As in the other methods, this assignment moves the shared model marker to the model
            // just used.
            drm88gsj = model;
            return ujga4blve7jcpmvm0_n;
        }
        
        /// <summary>
        /// Same four-column pattern as GetSelectQuery3 and GetSelectQuery4, cached in
        /// kx_w0ibwg0xeo1quvdv.
        /// </summary>
        private static ISelectQuery GetSelectQuery5(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (kx_w0ibwg0xeo1quvdv != null)
            {
                if (model == drm88gsj)
                {
                    return kx_w0ibwg0xeo1quvdv;
                }
            }
            IEntityDefinition entityDefinition = model.GetEntity(dh17u8.mf5ztghr("", 19244));
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, dh17u8.mf5ztghr("", 7500));
            // Selects attribute keys 31204, 36009, 24745 and 1541 in that order.
            IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false, new IOperand[] { queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 36009)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 24745)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 1541)), tableReference) });
            kx_w0ibwg0xeo1quvdv = queryFactory.CreateSelectQuery(attributeExpression, tableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)), null);
            drm88gsj = model;
            return kx_w0ibwg0xeo1quvdv;
        }
        
        /// <summary>
        /// Same four-column pattern, cached in g0fotvj7bfue_g9052s.
        /// </summary>
        private static ISelectQuery GetSelectQuery6(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (g0fotvj7bfue_g9052s != null)
            {
                if (model == drm88gsj)
                {
                    return g0fotvj7bfue_g9052s;
                }
            }
            IEntityDefinition entityDefinition = model.GetEntity(dh17u8.mf5ztghr("", 4179));
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, dh17u8.mf5ztghr("", 24666));
            IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false, new IOperand[] { queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 36009)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 24745)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 1541)), tableReference) });
            // The trailing null argument to CreateSelectQuery is the same in all eight methods.
            g0fotvj7bfue_g9052s = queryFactory.CreateSelectQuery(attributeExpression, tableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)), null);
            drm88gsj = model;
            return g0fotvj7bfue_g9052s;
        }
        
        /// <summary>
        /// Same four-column pattern, cached in rv3ik8q85uis8x0b_lv.
        /// </summary>
        private static ISelectQuery GetSelectQuery7(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (rv3ik8q85uis8x0b_lv != null)
            {
                if (model == drm88gsj)
                {
                    return rv3ik8q85uis8x0b_lv;
                }
            }
            IEntityDefinition entityDefinition = model.GetEntity(dh17u8.mf5ztghr("", 12003));
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, dh17u8.mf5ztghr("", 6658));
            // Like GetSelectQuery3 through GetSelectQuery6, this lists the attributes with keys
            // 31204, 36009, 24745 and 1541.
            IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false, new IOperand[] { queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 36009)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 24745)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 1541)), tableReference) });
            rv3ik8q85uis8x0b_lv = queryFactory.CreateSelectQuery(attributeExpression, tableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)), null);
            drm88gsj = model;
            return rv3ik8q85uis8x0b_lv;
        }
        
        /// <summary>
        /// Builds the widest query in this group: nine selected attributes, with the same single
        /// integer filter as the others.
        /// </summary>
        private static ISelectQuery GetSelectQuery8(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (dq95ycirw6hxlvvmtln != null)
            {
                if (model == drm88gsj)
                {
                    return dq95ycirw6hxlvvmtln;
                }
            }
            // The entity definition comes from the passed model on each rebuild, as in the other
            // methods.
            IEntityDefinition entityDefinition = model.GetEntity(dh17u8.mf5ztghr("", 36662));
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, dh17u8.mf5ztghr("", 49305));
            // Unlike the other seven methods, the key 31204 attribute is not first here; it is the
            // fifth of nine columns, after keys 17357, 21054, one looked up by a non-empty string,
            // and 64344, so positional reads must account for this order.
            IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false, new IOperand[] { queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 17357)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 21054)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("ȴȓțȑȒȊȻȑȈȔșȮȘȓȎȔȉȔȋȔȉȄȢȴș", 637)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 64344)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 36009)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31462)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 24745)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 1541)), tableReference) });
            // The filter still targets the key 31204 attribute, although that attribute is not the
            // first selected column here.
            dq95ycirw6hxlvvmtln = queryFactory.CreateSelectQuery(attributeExpression, tableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)), null);
            drm88gsj = model;
            // Returns the query just built, which is the same object later calls get back while
            // the cache check in this method passes.
            return dq95ycirw6hxlvvmtln;
        }
        
    }
}
