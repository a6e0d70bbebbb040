namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    /// <summary>
    /// The model's relations: the queries that load each related object or collection, and the
    /// handlers that drop a cache when its related part is deleted.
    /// </summary>
    public partial class ModelSeabedImpl
    {
        private static ISelectQuery jtlwyiywo3ji87gp514, juv25lcy3klcf_if9rk, ps5nv73lutdv3xwyn5z;

        private static void DispatchUnitSetDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((ModelSeabedImpl)e.TargetObject).OnUnitSetStateChanged(e.DeletedObject, null);
        }

        private static void DispatchUserProfileDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((ModelSeabedImpl)e.TargetObject).OnUserProfileStateChanged(e.DeletedObject, null);
        }

        private static void DispatchRiskIndexLimits4Deleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((ModelSeabedImpl)e.TargetObject).OnRiskIndexLimits4StateChanged(e.DeletedObject, null);
        }

        private static void DispatchWellHeadDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((ModelSeabedImpl)e.TargetObject).OnWellHeadStateChanged(e.DeletedObject, null);
        }

        private static bool IsDeletedPart(object sender)
        {
            return (((int)((IDictionaryObjectEx)sender).State) & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted;
        }

        private void OnRiskIndexLimits1StateChanged(object sender, EventArgs e) { if (IsDeletedPart(sender)) UncacheRiskIndexLimits1(true); }
        private void OnRiskIndexLimits2StateChanged(object sender, EventArgs e) { if (IsDeletedPart(sender)) UncacheRiskIndexLimits2(true); }
        private void OnDeWaardCorrosionModelStateChanged(object sender, EventArgs e) { if (IsDeletedPart(sender)) UncacheDeWaardCorrosionModel(true); }
        private void OnFlowCorrelationStateChanged(object sender, EventArgs e) { if (IsDeletedPart(sender)) UncacheFlowCorrelation(true); }
        private void OnHeatTransferOptionsStateChanged(object sender, EventArgs e) { if (IsDeletedPart(sender)) UncacheHeatTransferOptions(true); }
        private void OnMaopModelStateChanged(object sender, EventArgs e) { if (IsDeletedPart(sender)) UncacheMaopModel(true); }
        private void OnTpaCorrosionModelStateChanged(object sender, EventArgs e) { if (IsDeletedPart(sender)) UncacheTpaCorrosionModel(true); }

        private IImplRiskIndexLimits LoadErosionLimits()
        {
            IImplRiskIndexLimits result = null;
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.None);
            object value = rootPart != null ? rootPart.Get("ErosionLimits") : DBNull.Value;
            if (value != DBNull.Value)
            {
                ISelectQuery query = CreateRiskIndexLimitsQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                result = QueryEntity<IImplRiskIndexLimits>((ISimpleTableReference)query.TableReference, query,
                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(value, QueryDataTypes.INTEGER, "System.Int32")));
            }
            SubscribeToObjectDeleted(result, this, DispatchRiskIndexLimits2Deleted);
            return result;
        }

        private static ISelectQuery CreateMAOPModelQuery(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "MAOPModel", "Id");
        private static ISelectQuery CreateRiskIndexLimitsQuery(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "RiskIndexLimits", "Id");
        private static ISelectQuery CreateFluidComponentQuery(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "FluidComponent", "ModelId");
        private static ISelectQuery CreateFluidQuery(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "Fluid", "ModelId");
        private static ISelectQuery CreateProductQuery(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "Product", "ModelId");
        private static ISelectQuery CreateAmbientQuery(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "Ambient", "ModelId");
        private static ISelectQuery CreateWaterQuery(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "Water", "ModelId");
        private static ISelectQuery CreateGasQuery(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "Gas", "ModelId");
        private static ISelectQuery CreateGISBookmarkQuery(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "GISBookmark", "ModelId");
        private static ISelectQuery CreateGISLayerPropertyQuery(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "GISLayerProperty", "ModelId");
        private static ISelectQuery CreateGISSettingsQuery(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "GISSettings", "Id");
        private static ISelectQuery CreateModelPropertiesQuery(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "ModelProperty", "ModelId");
        private static ISelectQuery CreateModelPropNetworksQuery(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "Network", "ModelId");
        private static ISelectQuery CreateOperationQuery0(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "CompositionalFluidTuningOperation", "ModelId");
        private static ISelectQuery CreateOperationQuery1(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "DataComparisonOperation", "ModelId");
        private static ISelectQuery CreateOperationQuery2(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "ESPDesignOperation", "ModelId");
        private static ISelectQuery CreateOperationQuery3(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "FluidFlashOperation", "ModelId");
        private static ISelectQuery CreateOperationQuery4(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "GLDesignOperation", "ModelId");
        private static ISelectQuery CreateOperationQuery5(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "GLDiagnosticsOperation", "ModelId");
        private static ISelectQuery CreateOperationQuery6(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "GLDipOperation", "ModelId");
        private static ISelectQuery CreateOperationQuery7(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "GLResponseOperation", "ModelId");
        private static ISelectQuery CreateOperationQuery8(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "ModelCalibrationOperation", "ModelId");
        private static ISelectQuery CreateOperationQuery9(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "NetworkSimOperation", "ModelId");
        private static ISelectQuery CreateOperationQuery10(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "NodalAnalysisOperation", "ModelId");
        private static ISelectQuery CreateOperationQuery11(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "PerforationAnalysisOperation", "ModelId");
        private static ISelectQuery CreateOperationQuery12(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "PressureTempProfileOperation", "ModelId");
        private static ISelectQuery CreateOperationQuery13(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "SystemAnalysisOperation", "ModelId");
        private static ISelectQuery CreateOperationQuery14(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "SystemPerformanceOperation", "ModelId");
        private static ISelectQuery CreateOperationQuery15(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "VFPTablesOperation", "ModelId");
        private static ISelectQuery CreateOperationQuery16(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "WellCalibrationOperation", "ModelId");
        private static ISelectQuery CreateOperationQuery17(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "WellCurvesOperation", "OperationType", "ModelId");
        private static ISelectQuery CreateOperationQuery18(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "WellOptimizerOperation", "OperationType", "ModelId");
        private static ISelectQuery CreateQuerySeawaterGeothermalSurveyBySeabedId(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "SeawaterGeothermalSurvey", "SurveyType", "Name", "ModelId");
        private static ISelectQuery CreateQueryObjectsBySeabedId(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "WellHead", "ModelId");
        private static ISelectQuery CreateQueryRiskIndexLimitsBySeabedId(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "RiskIndexLimits", "Id");
        private static ISelectQuery CreateQueryUnitSetBySeabedId(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "UnitSet", "Id");
        private static ISelectQuery CreateQueryUserProfileBySeabedId(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "UserProfile", "Id");
        private static ISelectQuery SelectQueryModelFluidBinaryCoefficient(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "FluidBinaryCoefficient", "ModelId");
        private static ISelectQuery SelectQueryModelDeWaardCorrosionModel(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "DeWaardCorrosionModel", "Id");
        private static ISelectQuery SelectQueryModelFlowCorrelation(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "FlowCorrelation", "Id");
        private static ISelectQuery CreateOptionCollectionQuery(IModel model, IStructuredQueryFactory factory) => SelectByKey(model, factory, "OptionCollection", "Id");
    }
}
