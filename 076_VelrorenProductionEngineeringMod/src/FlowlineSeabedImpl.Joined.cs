// Written for the build: the members that the parts of FlowlineSeabedImpl name and that none of
// them holds. The parts come from several versions of the class; the caches and uncache methods
// they share stand under the names of FlowlineSeabedImpl.cs and FlowlineSeabedImpl.CacheHandling.cs. What is
// left is written here: the queries that load a referenced object by the key the setters store
// (the "RID" of the override models and the pipe section, the "ID" of the rest; the simple
// survey points by the "FlowlineOID" that their Flowline setter writes), the handlers
// that drop a cache when its object is deleted, and the reference column reader of the setters'
// version (FlowlineSeabedImpl.OverrideDeWaardToWaterInterpolationProperties.cs).
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    public partial class FlowlineSeabedImpl
    {
        private static IDictionary<string, IDictionary<string, IList<string>>> i1k6qek1pdr0darmcwx9_9ntx358qw8u1zn;

        // A select of the entity's rows whose key attribute equals the one parameter.
        private static ISelectQuery SelectByKey(IModel model, IStructuredQueryFactory queryFactory, string entityName, string keyAttribute)
        {
            IEntityDefinition entity = model.GetEntity(entityName);
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, entityName);
            return queryFactory.CreateSelectQuery(
                queryFactory.CreateAttributeExpression(true, false),
                table,
                queryFactory.CreateBinaryPredicate(
                    queryFactory.CreateAttributeOperand(entity.GetAttribute(keyAttribute), table),
                    PredicateOperator.EQUAL_TO,
                    queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, keyAttribute, 0)));
        }

        private static ISelectQuery smkdkztvniui5ul9(IModel model, IStructuredQueryFactory queryFactory) => SelectByKey(model, queryFactory, "DetailedGeographicSurvey", "ID");

        private static ISelectQuery mbf0exz5z5xn1m27(IModel model, IStructuredQueryFactory queryFactory) => SelectByKey(model, queryFactory, "BasicDeviationSurvey", "ID");

        private static ISelectQuery qnhcz4tvougotk4r(IModel model, IStructuredQueryFactory queryFactory) => SelectByKey(model, queryFactory, "FlowlineGeothermalSurvey", "ID");

        private static ISelectQuery tsz62_vn4gt4549u(IModel model, IStructuredQueryFactory queryFactory) => SelectByKey(model, queryFactory, "SimpleGeographicSurvey", "FlowlineOID");

        private static ISelectQuery wgg21lgsiruh13tb(IModel model, IStructuredQueryFactory queryFactory) => SelectByKey(model, queryFactory, "FlowCorrelation", "ID");

        private static ISelectQuery wo5d_8pcktnl65sd(IModel model, IStructuredQueryFactory queryFactory) => SelectByKey(model, queryFactory, "DeWaardCorrosionModel", "RID");

        private static ISelectQuery njzg_xts9n1364ic(IModel model, IStructuredQueryFactory queryFactory) => SelectByKey(model, queryFactory, "MAOPModel", "RID");

        private static ISelectQuery klrvrytide7olomr(IModel model, IStructuredQueryFactory queryFactory) => SelectByKey(model, queryFactory, "HeatTransferOptions", "RID");

        private static ISelectQuery tkruuyp0agrtafzt(IModel model, IStructuredQueryFactory queryFactory) => SelectByKey(model, queryFactory, "TpaCorrosionModel", "RID");

        private static ISelectQuery p1j5vb0vtd59ex5o(IModel model, IStructuredQueryFactory queryFactory) => SelectByKey(model, queryFactory, "Pipe", "RID");

        // The setters of FlowlineSeabedImpl.OverrideDeWaardToWaterInterpolationProperties.cs store the RID of the referenced object in the
        // column of the property's name; the getters read it back as the object.
        private object GetColumnAsObject(IDictionaryObjectEx part, string column)
        {
            object key = part == null ? null : part.Get(column);
            if (key == null || key == DBNull.Value)
            {
                return null;
            }

            switch (column)
            {
                case "OverrideDeWaardCorrosionModel":
                    return QueryByKey<IImplDeWaardCorrosionModel>(wo5d_8pcktnl65sd(OdtDataSource.StarfishMetaModel, StarfishQueryFactory), key);
                case "OverrideMAOPModel":
                    return QueryByKey<IImplMAOPModel>(njzg_xts9n1364ic(OdtDataSource.StarfishMetaModel, StarfishQueryFactory), key);
                case "OverrideTpaCorrosionModel":
                    return QueryByKey<IImplTpaCorrosionModel>(tkruuyp0agrtafzt(OdtDataSource.StarfishMetaModel, StarfishQueryFactory), key);
                case "OverrideTransferOptions":
                    return QueryByKey<IImplHeatTransferOptions>(klrvrytide7olomr(OdtDataSource.StarfishMetaModel, StarfishQueryFactory), key);
                case "Section":
                    return QueryByKey<IImplPipe>(p1j5vb0vtd59ex5o(OdtDataSource.StarfishMetaModel, StarfishQueryFactory), key);
                default:
                    return null;
            }
        }

        private T QueryByKey<T>(ISelectQuery query, object key) where T : class, Infrastructure.Hosting.Bridge.IDomainObjectImpl, Infrastructure.Data.INuIdentifiable
        {
            return QueryEntity<T>(
                (ISimpleTableReference)query.TableReference,
                query,
                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(key, QueryDataTypes.INTEGER, "RID")));
        }

        // A deleted referenced object or collection member drops the cache that holds it.
        private static void OnOverrideCorrelationDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => ((FlowlineSeabedImpl)e.TargetObject).UncacheFlowCorrelation(true);

        private static void my_fp_fxcgh6vmanan8gtkmch0q__lq5vckuvicq42ul59820(object sender, ObjectDeletedDispatchedEventArgs e) => ((FlowlineSeabedImpl)e.TargetObject).UncacheDetailedGeographicSurveys(true);

        private static void vnw52hn_brlbwjuisxiz0y982tze5z_9bq5r68cc(object sender, ObjectDeletedDispatchedEventArgs e) => ((FlowlineSeabedImpl)e.TargetObject).UncacheBasicDeviationSurveys(true);

        private static void is22ihpno4mqw9y9tugtzitoswkx3novdl(object sender, ObjectDeletedDispatchedEventArgs e) => ((FlowlineSeabedImpl)e.TargetObject).UncacheFlowlineGeothermalSurveys(true);

        private static void aab_crovxpsmviu6cn6805mqnth5e64n6_ods_fk_94pmtv(object sender, ObjectDeletedDispatchedEventArgs e) => ((FlowlineSeabedImpl)e.TargetObject).UncacheSimpleGeographicSurveys(true);

        private static void x41wueapczuaycls_4q11zdq4fsohyig6bd1dpn7hz3ejzxxdzv2s(object sender, ObjectDeletedDispatchedEventArgs e) => ((FlowlineSeabedImpl)e.TargetObject).UncacheDeWaardCorrosionModel(true);

        private static void k88y3pfssj89sfjf36t76tf78dk8cg8zfcrd4cb2p(object sender, ObjectDeletedDispatchedEventArgs e) => ((FlowlineSeabedImpl)e.TargetObject).UncacheMAOPModel(true);

        private static void jjj1so5mxu5jy71oeienj_w6ndkfn80r39mnpi5bzx9ftki(object sender, ObjectDeletedDispatchedEventArgs e) => ((FlowlineSeabedImpl)e.TargetObject).UncacheHeatTransferOptions(true);

        private static void iz1u_1xd7tdircnoap2csd67ib_9yytnll3tjrs64rewuakzl(object sender, ObjectDeletedDispatchedEventArgs e) => ((FlowlineSeabedImpl)e.TargetObject).UncacheTpaCorrosionModel(true);

        private static void bona98e5gl6b2atbjtucdpfs4936hra(object sender, ObjectDeletedDispatchedEventArgs e) => ((FlowlineSeabedImpl)e.TargetObject).UncachePipe(true);

        private void nayosa7ip1oi9p7dg2i2ymxa0aqqtahsu6owbkcpdr(object deletedObject, EventArgs e) => UncacheDeWaardCorrosionModel(true);

        private void axd4jruo0mdummd8ab5bx357qrgv9e(object deletedObject, EventArgs e) => UncacheMAOPModel(true);

        private void egxo1bjkyj3gfygft0_81xndtno36an3luvb7w(object deletedObject, EventArgs e) => UncacheTpaCorrosionModel(true);

        private void zuv6y5ipyk6850sdy4oj415h87jrbshg8n0y(object deletedObject, EventArgs e) => UncacheHeatTransferOptions(true);

        private void bm89anubkz1d6t93xt6x(object deletedObject, EventArgs e) => UncachePipe(true);
    }
}
