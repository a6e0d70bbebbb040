/*
 * Builds and caches five parameterized select queries against the model passed in. Each query
 * reads one entity through a single table reference and keeps rows whose attribute, named by the
 * 31204 lookup, equals an integer parameter. Every method follows the same path: it returns its
 * own static cached query when the model is the one recorded in the shared drm88gsj field.
 * Otherwise it resolves the entity and its attributes by the names dh17u8.mf5ztghr returns,
 * assembles columns and predicate through the factory, stores the query and records the model.
 * Because drm88gsj is shared, each method's cache check depends on which method rebuilt last.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class ModelSeabedImpl : ModelItemSeabedImpl, IImplModel
    {
        
        /// <summary>
        /// Builds the query for the entity named by the 7293 lookup, selecting eight attributes.
        /// The factory argument creates every query part; the model argument supplies the entity
        /// and attribute definitions.
        /// </summary>
        private static ISelectQuery GetSelectQuery1(IModel currentModel, IStructuredQueryFactory dataQueryFactory)
        {
            // The casts to object make this a reference-identity test. A different model instance
            // with equal contents still causes a rebuild, and so does a null field, as on the
            // first call.
            if (q8aq1b4e6u539j8_fu4 != null && (object)currentModel == (object)ModelSeabedImpl.drm88gsj)
                return q8aq1b4e6u539j8_fu4;
            // The entity and every attribute are resolved by name against the model passed in. The
            // built query therefore refers to that model's definitions, which is why the cache is
            // tied to the model instance.
            IEntityDefinition entityDefinition = currentModel.GetEntity(dh17u8.mf5ztghr("", 7293));
            // One table reference, created with a second looked-up name, is shared by every
            // selected column and by the filter, so all operands point at the same source in the
            // query.
            ISimpleTableReference tableReference = dataQueryFactory.CreateSimpleTableReference(entityDefinition, dh17u8.mf5ztghr("", 5515));
            // Eight columns in a fixed order. The attribute used in the filter below is also
            // selected, fifth in this list, and reordering entries changes the column order of the
            // query.
            IAttributeExpression attributeExpression = dataQueryFactory.CreateAttributeExpression(false, false, new IOperand[8]
            {
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 17357)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 21054)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("ȴȓțȑȒȊȻȑȈȔșȮȘȓȎȔȉȔȋȔȉȄȢȴș", 637)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 64344)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 36009)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 24745)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 1541)), tableReference)
            });
            // The where clause compares that attribute with EQUAL_TO against one INTEGER parameter
            // operand, and null order specifications leave the query unordered. The query is
            // stored before the model is recorded, so if any factory call throws, neither this
            // field nor drm88gsj changes.
            q8aq1b4e6u539j8_fu4 = dataQueryFactory.CreateSelectQuery(attributeExpression, (ITableReference)tableReference, (IConditional)dataQueryFactory.CreateBinaryPredicate((IOperand)dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference), PredicateOperator.EQUAL_TO, (IOperand)dataQueryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)), (IOrderSpecification[])null);
            // Recording the model lets the next call with the same instance take the early return.
            // The field is shared with the other four methods, so a rebuild here also changes what
            // their cache checks compare against.
            ModelSeabedImpl.drm88gsj = currentModel;
            return q8aq1b4e6u539j8_fu4;
        }

        /// <summary>
        /// Same construction as GetSelectQuery1, with its own cache field. Only the entity and
        /// table-reference names differ; the eight selected attribute names, the filter attribute
        /// and the parameter are identical.
        /// </summary>
        private static ISelectQuery GetSelectQuery2(IModel currentModel, IStructuredQueryFactory dataQueryFactory)
        {
            if (tx69mdbb9vkt_lmi8q1 != null && (object)currentModel == (object)ModelSeabedImpl.drm88gsj)
                return tx69mdbb9vkt_lmi8q1;
            // Only this entity name and the table-reference name below distinguish the query from
            // GetSelectQuery1 and GetSelectQuery5.
            IEntityDefinition entityDefinition = currentModel.GetEntity(dh17u8.mf5ztghr("", 53309));
            ISimpleTableReference tableReference = dataQueryFactory.CreateSimpleTableReference(entityDefinition, dh17u8.mf5ztghr("", 46608));
            IAttributeExpression attributeExpression = dataQueryFactory.CreateAttributeExpression(false, false, new IOperand[8]
            {
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 17357)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 21054)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("ȴȓțȑȒȊȻȑȈȔșȮȘȓȎȔȉȔȋȔȉȄȢȴș", 637)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 64344)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 36009)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 24745)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 1541)), tableReference)
            });
            // The filter uses the same attribute name and integer parameter as the other four
            // queries, so one parameter value is compared against that attribute in each entity.
            tx69mdbb9vkt_lmi8q1 = dataQueryFactory.CreateSelectQuery(attributeExpression, (ITableReference)tableReference, (IConditional)dataQueryFactory.CreateBinaryPredicate((IOperand)dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference), PredicateOperator.EQUAL_TO, (IOperand)dataQueryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)), (IOrderSpecification[])null);
            // Overwrites the model shared with the other methods, as every rebuild does.
            ModelSeabedImpl.drm88gsj = currentModel;
            return tx69mdbb9vkt_lmi8q1;
        }

        /// <summary>
        /// Widest of the five queries: eighteen columns from its own entity. It keeps the same
        /// attribute filter, integer parameter and cache pattern, storing the result in its own
        /// field.
        /// </summary>
        private static ISelectQuery GetSelectQuery3(IModel currentModel, IStructuredQueryFactory dataQueryFactory)
        {
            if (i8lcamffuvuztg6x4f2 != null && (object)currentModel == (object)ModelSeabedImpl.drm88gsj)
                return i8lcamffuvuztg6x4f2;
            IEntityDefinition entityDefinition = currentModel.GetEntity(dh17u8.mf5ztghr("", 37981));
            ISimpleTableReference tableReference = dataQueryFactory.CreateSimpleTableReference(entityDefinition, dh17u8.mf5ztghr("", 29648));
            // Contains every name from the eight-column list plus ten more. The filter attribute
            // sits eleventh here, so column positions differ from queries 1, 2 and 5.
            IAttributeExpression attributeExpression = dataQueryFactory.CreateAttributeExpression(false, false, new IOperand[18]
            {
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 17357)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 21054)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 45872)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 37945)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 28315)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 61523)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("ȴȓțȑȒȊȻȑȈȔșȮȘȓȎȔȉȔȋȔȉȄȢȴș", 637)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 64344)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 7523)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 58212)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 1085)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 36009)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 51136)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 24745)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 32820)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 21003)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 1541)), tableReference)
            });
            // Built and published in the same order as the others: first the query field, then
            // drm88gsj, then the return.
            i8lcamffuvuztg6x4f2 = dataQueryFactory.CreateSelectQuery(attributeExpression, (ITableReference)tableReference, (IConditional)dataQueryFactory.CreateBinaryPredicate((IOperand)dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference), PredicateOperator.EQUAL_TO, (IOperand)dataQueryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)), (IOrderSpecification[])null);
            ModelSeabedImpl.drm88gsj = currentModel;
            return i8lcamffuvuztg6x4f2;
        }


        /// <summary>
        /// Ten-column variant over its own entity, with the same cache check and equality filter as
        /// the other methods.
        /// </summary>
        private static ISelectQuery GetSelectQuery4(IModel currentModel, IStructuredQueryFactory dataQueryFactory)
        {
            if (m4t4luxrvg52ahrvpro != null && (object)currentModel == (object)ModelSeabedImpl.drm88gsj)
                return m4t4luxrvg52ahrvpro;
            IEntityDefinition entityDefinition = currentModel.GetEntity(dh17u8.mf5ztghr("", 22706));
            ISimpleTableReference tableReference = dataQueryFactory.CreateSimpleTableReference(entityDefinition, dh17u8.mf5ztghr("", 10143));
            // The common eight names plus two more, in second and fourth place, which moves the
            // filter attribute to seventh position.
            IAttributeExpression attributeExpression = dataQueryFactory.CreateAttributeExpression(false, false, new IOperand[10]
            {
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 17357)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 29346)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 21054)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 8307)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("ȴȓțȑȒȊȻȑȈȔșȮȘȓȎȔȉȔȋȔȉȄȢȴș", 637)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 64344)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 36009)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 24745)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 1541)), tableReference)
            });
            // Same predicate shape as the other four, an EQUAL_TO against one INTEGER parameter
            // operand, with no ordering.
            m4t4luxrvg52ahrvpro = dataQueryFactory.CreateSelectQuery(attributeExpression, (ITableReference)tableReference, (IConditional)dataQueryFactory.CreateBinaryPredicate((IOperand)dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference), PredicateOperator.EQUAL_TO, (IOperand)dataQueryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)), (IOrderSpecification[])null);
            ModelSeabedImpl.drm88gsj = currentModel;
            return m4t4luxrvg52ahrvpro;
        }

        /// <summary>
        /// Same eight columns, filter and caching as GetSelectQuery1 and GetSelectQuery2. It reads
        /// the entity and table-reference names produced by the 22250 and 34296 lookups.
        /// </summary>
        private static ISelectQuery GetSelectQuery5(IModel currentModel, IStructuredQueryFactory dataQueryFactory)
        {
            // Like every method here, it rebuilds when its field is null or the recorded model is
            // not this exact instance.
            if (k9xw0xofztpjla7rm8d != null && (object)currentModel == (object)ModelSeabedImpl.drm88gsj)
                return k9xw0xofztpjla7rm8d;
            IEntityDefinition entityDefinition = currentModel.GetEntity(dh17u8.mf5ztghr("", 22250));
            ISimpleTableReference tableReference = dataQueryFactory.CreateSimpleTableReference(entityDefinition, dh17u8.mf5ztghr("", 34296));
            IAttributeExpression attributeExpression = dataQueryFactory.CreateAttributeExpression(false, false, new IOperand[8]
            {
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 17357)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 21054)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("ȴȓțȑȒȊȻȑȈȔșȮȘȓȎȔȉȔȋȔȉȄȢȴș", 637)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 64344)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 36009)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 24745)), tableReference),
        dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 1541)), tableReference)
            });
            // Stored in its own field before the model is recorded, matching the order used
            // throughout this class.
            k9xw0xofztpjla7rm8d = dataQueryFactory.CreateSelectQuery(attributeExpression, (ITableReference)tableReference, (IConditional)dataQueryFactory.CreateBinaryPredicate((IOperand)dataQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 31204)), tableReference), PredicateOperator.EQUAL_TO, (IOperand)dataQueryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)), (IOrderSpecification[])null);
            // After this, drm88gsj names the model of the most recent rebuild by any of the five
            // methods.
            ModelSeabedImpl.drm88gsj = currentModel;
            return k9xw0xofztpjla7rm8d;
        }
    }
}
