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
        private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;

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

        private static ISelectQuery SelectDetailedGeographicSurveyById(IModel model, IStructuredQueryFactory queryFactory) => SelectByKey(model, queryFactory, "DetailedGeographicSurvey", "ID");

        private static ISelectQuery SelectBasicDeviationSurveyById(IModel model, IStructuredQueryFactory queryFactory) => SelectByKey(model, queryFactory, "BasicDeviationSurvey", "ID");

        private static ISelectQuery SelectFlowlineGeothermalSurveyById(IModel model, IStructuredQueryFactory queryFactory) => SelectByKey(model, queryFactory, "FlowlineGeothermalSurvey", "ID");

        private static ISelectQuery SelectSimpleGeographicSurveysByFlowlineOid(IModel model, IStructuredQueryFactory queryFactory) => SelectByKey(model, queryFactory, "SimpleGeographicSurvey", "FlowlineOID");

        private static ISelectQuery SelectFlowCorrelationById(IModel model, IStructuredQueryFactory queryFactory) => SelectByKey(model, queryFactory, "FlowCorrelation", "ID");

        private static ISelectQuery SelectDeWaardCorrosionModelByRid(IModel model, IStructuredQueryFactory queryFactory) => SelectByKey(model, queryFactory, "DeWaardCorrosionModel", "RID");

        private static ISelectQuery SelectMAOPModelByRid(IModel model, IStructuredQueryFactory queryFactory) => SelectByKey(model, queryFactory, "MAOPModel", "RID");

        private static ISelectQuery SelectHeatTransferOptionsByRid(IModel model, IStructuredQueryFactory queryFactory) => SelectByKey(model, queryFactory, "HeatTransferOptions", "RID");

        private static ISelectQuery SelectTpaCorrosionModelByRid(IModel model, IStructuredQueryFactory queryFactory) => SelectByKey(model, queryFactory, "TpaCorrosionModel", "RID");

        private static ISelectQuery SelectPipeByRid(IModel model, IStructuredQueryFactory queryFactory) => SelectByKey(model, queryFactory, "Pipe", "RID");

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
                    return QueryByKey<IImplDeWaardCorrosionModel>(SelectDeWaardCorrosionModelByRid(OdtDataSource.StarfishMetaModel, StarfishQueryFactory), key);
                case "OverrideMAOPModel":
                    return QueryByKey<IImplMAOPModel>(SelectMAOPModelByRid(OdtDataSource.StarfishMetaModel, StarfishQueryFactory), key);
                case "OverrideTpaCorrosionModel":
                    return QueryByKey<IImplTpaCorrosionModel>(SelectTpaCorrosionModelByRid(OdtDataSource.StarfishMetaModel, StarfishQueryFactory), key);
                case "OverrideTransferOptions":
                    return QueryByKey<IImplHeatTransferOptions>(SelectHeatTransferOptionsByRid(OdtDataSource.StarfishMetaModel, StarfishQueryFactory), key);
                case "Section":
                    return QueryByKey<IImplPipe>(SelectPipeByRid(OdtDataSource.StarfishMetaModel, StarfishQueryFactory), key);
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

        private static void UncacheDetailedGeographicSurveysOnDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e) => ((FlowlineSeabedImpl)e.TargetObject).UncacheDetailedGeographicSurveys(true);

        private static void UncacheBasicDeviationSurveysOnDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e) => ((FlowlineSeabedImpl)e.TargetObject).UncacheBasicDeviationSurveys(true);

        private static void UncacheFlowlineGeothermalSurveysOnDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e) => ((FlowlineSeabedImpl)e.TargetObject).UncacheFlowlineGeothermalSurveys(true);

        private static void UncacheSimpleGeographicSurveysOnDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e) => ((FlowlineSeabedImpl)e.TargetObject).UncacheSimpleGeographicSurveys(true);

        private static void UncacheDeWaardCorrosionModelOnDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e) => ((FlowlineSeabedImpl)e.TargetObject).UncacheDeWaardCorrosionModel(true);

        private static void UncacheMAOPModelOnDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e) => ((FlowlineSeabedImpl)e.TargetObject).UncacheMAOPModel(true);

        private static void UncacheHeatTransferOptionsOnDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e) => ((FlowlineSeabedImpl)e.TargetObject).UncacheHeatTransferOptions(true);

        private static void UncacheTpaCorrosionModelOnDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e) => ((FlowlineSeabedImpl)e.TargetObject).UncacheTpaCorrosionModel(true);

        private static void UncachePipeOnDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e) => ((FlowlineSeabedImpl)e.TargetObject).UncachePipe(true);

        private void UncacheDeWaardCorrosionModelOnDeleted(object deletedObject, EventArgs e) => UncacheDeWaardCorrosionModel(true);

        private void UncacheMAOPModelOnDeleted(object deletedObject, EventArgs e) => UncacheMAOPModel(true);

        private void UncacheTpaCorrosionModelOnDeleted(object deletedObject, EventArgs e) => UncacheTpaCorrosionModel(true);

        private void UncacheHeatTransferOptionsOnDeleted(object deletedObject, EventArgs e) => UncacheHeatTransferOptions(true);

        private void UncachePipeOnDeleted(object deletedObject, EventArgs e) => UncachePipe(true);
    }
}
