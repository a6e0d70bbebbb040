/*
 * Builds and caches parameterized select queries against entities of the model, one static method
 * per query, each returning an ISelectQuery from the structured query factory. Every method
 * follows the same path: look up an entity definition on the model, wrap it in a table reference,
 * project one or more attributes, and filter with an equality test against integer parameter 0. A
 * built query is kept in a static field per method, and all of them share drm88gsj, which records
 * the model passed to whichever method last built a query. A cached query is handed back only
 * while its own field is set and the caller's model equals drm88gsj.
 */
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Implementation of Seabed.
    /// </summary>
    public partial class ModelSeabedImpl: ModelItemSeabedImpl, IImplModel, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplModel>
    {
        /// <summary>
        /// Returns the query for this method's entity, building it on the first call or when the
        /// model differs from the one last recorded; later calls with the same model get the same
        /// instance back.
        /// </summary>
        private static ISelectQuery OnECP(IModel model, IStructuredQueryFactory queryFactory)
        {
            // The reuse test needs both conditions: a null field means nothing is built yet, and a
            // different model means the entity and attribute definitions may differ, so the query
            // is rebuilt.
            if (pr3buoqtkxbm1anik9w != null && model == drm88gsj)
                return pr3buoqtkxbm1anik9w;
            // The entity definition comes from the model passed in, which is why a cached query is
            // tied to a model.
            var definition=model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 41929));
            // The table reference pairs the definition with a second string from the same helper,
            // and every attribute operand below is bound to this reference.
            var table=queryFactory.CreateSimpleTableReference(definition,JetBrains.Annotations.dh17u8.mf5ztghr("", 54551));
            // The projection here holds a single attribute operand, so each result row carries one
            // column.
            var k=queryFactory.CreateAttributeExpression(false,false,queryFactory.CreateAttributeOperand(definition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)),table));
            // The predicate compares an attribute against parameter 0, typed as an integer, so the
            // caller supplies the value at execution time and one cached query serves every lookup
            // value. The same attribute is both projected and filtered on.
            pr3buoqtkxbm1anik9w=queryFactory.CreateSelectQuery(k,table,queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(definition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)),table),PredicateOperator.EQUAL_TO,queryFactory.CreateParameterOperand(0,QueryDataTypes.INTEGER,JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))));
            // The model is recorded only after the query is assigned, so the next call with this
            // model passes the reuse test.
            drm88gsj=model;
            return pr3buoqtkxbm1anik9w;
        }
        /// <summary>
        /// Same build and reuse steps as the method above, against the entity returned by the
        /// lookup with 48705 and its own table reference, projecting and filtering on one
        /// attribute.
        /// </summary>
        private static ISelectQuery OnELV(IModel model, IStructuredQueryFactory queryFactory)
        {
            // This field and the methods below still compare against the shared drm88gsj, which
            // any of these methods may overwrite.
            if (l3mkbr0udkyvkxd3rt6 != null && model == drm88gsj)
                return l3mkbr0udkyvkxd3rt6;
            var definition=model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 48705));
            var table=queryFactory.CreateSimpleTableReference(definition,JetBrains.Annotations.dh17u8.mf5ztghr("", 3749));
            var k=queryFactory.CreateAttributeExpression(false,false,queryFactory.CreateAttributeOperand(definition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)),table));
            l3mkbr0udkyvkxd3rt6=queryFactory.CreateSelectQuery(k,table,queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(definition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)),table),PredicateOperator.EQUAL_TO,queryFactory.CreateParameterOperand(0,QueryDataTypes.INTEGER,JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))));
            drm88gsj=model;
            return l3mkbr0udkyvkxd3rt6;
        }
        /// <summary>
        /// Same pattern, except the projection holds two attributes, so result rows carry two
        /// columns in the order given.
        /// </summary>
        private static ISelectQuery OnNAM(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (oso5vylo9lduvlnn5r1 != null && model == drm88gsj)
                return oso5vylo9lduvlnn5r1;
            var definition=model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 11773));
            var table=queryFactory.CreateSimpleTableReference(definition,JetBrains.Annotations.dh17u8.mf5ztghr("", 38050));
            // The first projected attribute comes from the lookup with 21464, the second is the
            // one that is also used in the filter.
            var k=queryFactory.CreateAttributeExpression(false,false,queryFactory.CreateAttributeOperand(definition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 21464)),table),queryFactory.CreateAttributeOperand(definition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)),table));
            oso5vylo9lduvlnn5r1=queryFactory.CreateSelectQuery(k,table,queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(definition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)),table),PredicateOperator.EQUAL_TO,queryFactory.CreateParameterOperand(0,QueryDataTypes.INTEGER,JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))));
            drm88gsj=model;
            return oso5vylo9lduvlnn5r1;
        }
        /// <summary>
        /// Same single-attribute build and reuse steps, against the entity returned by the lookup
        /// with 7826.
        /// </summary>
        private static ISelectQuery OnNUM(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (euovsp5d1ndvuij8ajd != null && model == drm88gsj)
                return euovsp5d1ndvuij8ajd;
            var definition=model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 7826));
            var table=queryFactory.CreateSimpleTableReference(definition,JetBrains.Annotations.dh17u8.mf5ztghr("", 16027));
            var k=queryFactory.CreateAttributeExpression(false,false,queryFactory.CreateAttributeOperand(definition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)),table));
            euovsp5d1ndvuij8ajd=queryFactory.CreateSelectQuery(k,table,queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(definition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)),table),PredicateOperator.EQUAL_TO,queryFactory.CreateParameterOperand(0,QueryDataTypes.INTEGER,JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))));
            drm88gsj=model;
            return euovsp5d1ndvuij8ajd;
        }
        /// <summary>
        /// Same single-attribute build and reuse steps, against the entity returned by the lookup
        /// with 24176, cached in its own field.
        /// </summary>
        private static ISelectQuery OnMD(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (m2odbfdivu5keqdikv3 != null && model == drm88gsj)
                return m2odbfdivu5keqdikv3;
            var definition=model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 24176));
            var table=queryFactory.CreateSimpleTableReference(definition,JetBrains.Annotations.dh17u8.mf5ztghr("", 29773));
            var k=queryFactory.CreateAttributeExpression(false,false,queryFactory.CreateAttributeOperand(definition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)),table));
            m2odbfdivu5keqdikv3=queryFactory.CreateSelectQuery(k,table,queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(definition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)),table),PredicateOperator.EQUAL_TO,queryFactory.CreateParameterOperand(0,QueryDataTypes.INTEGER,JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))));
            drm88gsj=model;
            return m2odbfdivu5keqdikv3;
        }
        /// <summary>
        /// Same single-attribute build and reuse steps, against the entity returned by the lookup
        /// with 21554.
        /// </summary>
        private static ISelectQuery OnName(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (uvuz_rttzgqu08mxn0n != null && model == drm88gsj)
                return uvuz_rttzgqu08mxn0n;
            var definition=model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 21554));
            var table=queryFactory.CreateSimpleTableReference(definition,JetBrains.Annotations.dh17u8.mf5ztghr("", 23430));
            var k=queryFactory.CreateAttributeExpression(false,false,queryFactory.CreateAttributeOperand(definition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)),table));
            uvuz_rttzgqu08mxn0n=queryFactory.CreateSelectQuery(k,table,queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(definition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)),table),PredicateOperator.EQUAL_TO,queryFactory.CreateParameterOperand(0,QueryDataTypes.INTEGER,JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))));
            drm88gsj=model;
            return uvuz_rttzgqu08mxn0n;
        }
        /// <summary>
        /// Same single-attribute build and reuse steps, against the entity returned by the lookup
        /// with 11879.
        /// </summary>
        private static ISelectQuery OnVP(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (hnrqfkappol_tb5eigz != null && model == drm88gsj)
                return hnrqfkappol_tb5eigz;
            var definition=model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 11879));
            var table=queryFactory.CreateSimpleTableReference(definition,JetBrains.Annotations.dh17u8.mf5ztghr("", 10484));
            var k=queryFactory.CreateAttributeExpression(false,false,queryFactory.CreateAttributeOperand(definition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)),table));
            hnrqfkappol_tb5eigz=queryFactory.CreateSelectQuery(k,table,queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(definition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)),table),PredicateOperator.EQUAL_TO,queryFactory.CreateParameterOperand(0,QueryDataTypes.INTEGER,JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))));
            drm88gsj=model;
            return hnrqfkappol_tb5eigz;
        }
        /// <summary>
        /// Projects two attributes, but unlike the methods above it filters on the attribute looked
        /// up with 31204 rather than on the one it projects second.
        /// </summary>
        private static ISelectQuery OnVSS(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (hpesvp24ho8jlcsq0uj != null && model == drm88gsj)
                return hpesvp24ho8jlcsq0uj;
            var definition=model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 29861));
            var table=queryFactory.CreateSimpleTableReference(definition,JetBrains.Annotations.dh17u8.mf5ztghr("", 57560));
            // The projection order is the attribute from 31204 first and the one from 1541 second,
            // so code reading rows must take columns in this order.
            var k=queryFactory.CreateAttributeExpression(false,false,queryFactory.CreateAttributeOperand(definition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 31204)),table),queryFactory.CreateAttributeOperand(definition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)),table));
            // The predicate uses the 31204 attribute, so parameter 0 is matched against that
            // column while the 1541 column is only returned.
            hpesvp24ho8jlcsq0uj=queryFactory.CreateSelectQuery(k,table,queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(definition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 31204)),table),PredicateOperator.EQUAL_TO,queryFactory.CreateParameterOperand(0,QueryDataTypes.INTEGER,JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))));
            drm88gsj=model;
            return hpesvp24ho8jlcsq0uj;
        }
        /// <summary>
        /// The widest query here, projecting four attributes and, like the one above, filtering on
        /// the attribute looked up with 31204.
        /// </summary>
        private static ISelectQuery OnVS(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (hwu1esn80ux3jw3nj8e != null && model == drm88gsj)
                return hwu1esn80ux3jw3nj8e;
            var definition=model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 38380));
            var table=queryFactory.CreateSimpleTableReference(definition,JetBrains.Annotations.dh17u8.mf5ztghr("", 1862));
            // Columns come back in this order: the attributes from 6785, 19125, 31204 and then
            // 1541.
            var k=queryFactory.CreateAttributeExpression(false,false,queryFactory.CreateAttributeOperand(definition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 6785)),table),queryFactory.CreateAttributeOperand(definition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 19125)),table),queryFactory.CreateAttributeOperand(definition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 31204)),table),queryFactory.CreateAttributeOperand(definition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)),table));
            // Only the 31204 attribute is constrained, by integer parameter 0. The other three
            // projected columns are returned without being filtered.
            hwu1esn80ux3jw3nj8e=queryFactory.CreateSelectQuery(k,table,queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(definition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 31204)),table),PredicateOperator.EQUAL_TO,queryFactory.CreateParameterOperand(0,QueryDataTypes.INTEGER,JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))));
            // Recording the model here also changes the reuse test for every other method in this
            // class, since they all compare against this same field.
            drm88gsj=model;
            return hwu1esn80ux3jw3nj8e;
        }
    }
}
