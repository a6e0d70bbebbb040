// Written for the build: the implementation class that ModelCalibrationOperationSeabedImplAccessor creates is missing. It is
// written in the pattern of the implementations present: values in the root part's column of the
// property's name, references and collections through the association of the property's name.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    public abstract class ModelCalibrationOperationSeabedImpl : SingleBranchOperationSeabedImpl, IImplModelCalibrationOperation
    {
        internal ModelCalibrationOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal ModelCalibrationOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplModelCalibrationOperation);

        public DefaultProfilePlot DefaultProfilePlotOption
        {
            get { return (DefaultProfilePlot)GetInt(GetRootPart(EntityCreateOption.Never), "DefaultProfilePlotOption"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "DefaultProfilePlotOption", (int)value, false); }
        }

        public bool EnableOverrideSurveyData
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "EnableOverrideSurveyData") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "EnableOverrideSurveyData", value ? 1 : 0, false); }
        }

        public bool EnableOverrideTransferOptions
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "EnableOverrideTransferOptions") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "EnableOverrideTransferOptions", value ? 1 : 0, false); }
        }

        public string FlowlineSurveyDataGuid
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "FlowlineSurveyDataGuid"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "FlowlineSurveyDataGuid", value, false, 0); }
        }

        public FlowRateType FlowRateType
        {
            get { return (FlowRateType)GetInt(GetRootPart(EntityCreateOption.Never), "FlowRateType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "FlowRateType", (int)value, false); }
        }

        public string FlSurveyComment
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "FlSurveyComment"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "FlSurveyComment", value, false, 0); }
        }

        public DateTime FlSurveyDate
        {
            get { return GetDate(GetRootPart(EntityCreateOption.Never), "FlSurveyDate"); }
            set { PutDate(GetRootPart(EntityCreateOption.IfMissing), "FlSurveyDate", value, false); }
        }

        public double FlSurveyGasRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "FlSurveyGasRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "FlSurveyGasRate", value, false); }
        }

        public string FlSurveyName
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "FlSurveyName"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "FlSurveyName", value, false, 0); }
        }

        public double FlSurveyOilRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "FlSurveyOilRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "FlSurveyOilRate", value, false); }
        }

        public string FlSurveyPhase
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "FlSurveyPhase"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "FlSurveyPhase", value, false, 0); }
        }

        public string FlSurveyType
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "FlSurveyType"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "FlSurveyType", value, false, 0); }
        }

        public double FlSurveyWaterGasRatio
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "FlSurveyWaterGasRatio"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "FlSurveyWaterGasRatio", value, false); }
        }

        public double FlSurveyWaterOilRatio
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "FlSurveyWaterOilRatio"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "FlSurveyWaterOilRatio", value, false); }
        }

        public double FlSurveyWaterRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "FlSurveyWaterRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "FlSurveyWaterRate", value, false); }
        }

        public double GasFlowRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GasFlowRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GasFlowRate", value, false); }
        }

        public double InletPressure
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "InletPressure"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "InletPressure", value, false); }
        }

        public double LiquidFlowRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "LiquidFlowRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "LiquidFlowRate", value, false); }
        }

        public double MassFlowRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MassFlowRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MassFlowRate", value, false); }
        }

        public double OutletPressure
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "OutletPressure"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "OutletPressure", value, false); }
        }

        public double SwapAngle
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "SwapAngle"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "SwapAngle", value, false); }
        }

        public bool UseFlSurveyData
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseFlSurveyData") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseFlSurveyData", value ? 1 : 0, false); }
        }

        public bool UseWellSurveyData
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseWellSurveyData") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseWellSurveyData", value ? 1 : 0, false); }
        }

        public string WellLevelSurveyDataGuid
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "WellLevelSurveyDataGuid"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "WellLevelSurveyDataGuid", value, false, 0); }
        }

        public string WellSurveyComment
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "WellSurveyComment"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "WellSurveyComment", value, false, 0); }
        }

        public DateTime WellSurveyDate
        {
            get { return GetDate(GetRootPart(EntityCreateOption.Never), "WellSurveyDate"); }
            set { PutDate(GetRootPart(EntityCreateOption.IfMissing), "WellSurveyDate", value, false); }
        }

        public double WellSurveyGasRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "WellSurveyGasRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "WellSurveyGasRate", value, false); }
        }

        public string WellSurveyName
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "WellSurveyName"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "WellSurveyName", value, false, 0); }
        }

        public double WellSurveyOilRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "WellSurveyOilRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "WellSurveyOilRate", value, false); }
        }

        public string WellSurveyPhase
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "WellSurveyPhase"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "WellSurveyPhase", value, false, 0); }
        }

        public string WellSurveyType
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "WellSurveyType"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "WellSurveyType", value, false, 0); }
        }

        public double WellSurveyWaterGasRatio
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "WellSurveyWaterGasRatio"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "WellSurveyWaterGasRatio", value, false); }
        }

        public double WellSurveyWaterOilRatio
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "WellSurveyWaterOilRatio"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "WellSurveyWaterOilRatio", value, false); }
        }

        public double WellSurveyWaterRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "WellSurveyWaterRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "WellSurveyWaterRate", value, false); }
        }

        public IImplHeatTransferOptions OverrideFlowlineTransferOptions
        {
            get { return GetHalfAssocParent<IImplHeatTransferOptions>(GetRootPart(EntityCreateOption.Never), "OverrideFlowlineTransferOptions"); }
            set { SetAssocParent(GetRootPart(EntityCreateOption.IfMissing), value == null ? null : ((AbstractDOGObject)(object)value).GetRootPart(EntityCreateOption.Never), "OverrideFlowlineTransferOptions"); }
        }

        public IImplHeatTransferOptions OverrideWellTransferOptions
        {
            get { return GetHalfAssocParent<IImplHeatTransferOptions>(GetRootPart(EntityCreateOption.Never), "OverrideWellTransferOptions"); }
            set { SetAssocParent(GetRootPart(EntityCreateOption.IfMissing), value == null ? null : ((AbstractDOGObject)(object)value).GetRootPart(EntityCreateOption.Never), "OverrideWellTransferOptions"); }
        }

        public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplMeasuredDataPoint> FlowlineMeasuredData
        {
            get { return GetAssocChildren<IImplMeasuredDataPoint>(GetRootPart(EntityCreateOption.Never), "FlowlineMeasuredData"); }
        }

        public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplMultiPhaseFlowCorrelation> HorizontalFlowCorrelations
        {
            get { return GetAssocChildren<IImplMultiPhaseFlowCorrelation>(GetRootPart(EntityCreateOption.Never), "HorizontalFlowCorrelations"); }
        }

        public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplMultiPhaseFlowCorrelation> VerticalFlowCorrelations
        {
            get { return GetAssocChildren<IImplMultiPhaseFlowCorrelation>(GetRootPart(EntityCreateOption.Never), "VerticalFlowCorrelations"); }
        }

        public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplMeasuredDataPoint> WellLevelMeasuredData
        {
            get { return GetAssocChildren<IImplMeasuredDataPoint>(GetRootPart(EntityCreateOption.Never), "WellLevelMeasuredData"); }
        }

        // The related collections (well bore and flowline data, flow correlations) are read from the
        // parts on each access; a change to one of them drops what this operation has cached.
        internal void UncacheWellBoreOperation(bool notify) { Uncache(); }
        internal void UncacheObservedData(bool notify) { Uncache(); }
        internal void RaiseReferencedObjectChanged(bool notify) { Uncache(); }
        internal void OutdateModelDependentCaches(bool notify) { Uncache(); }

        bool IEquatable<IImplModelCalibrationOperation>.Equals(IImplModelCalibrationOperation other) => Equals((object)other);
    }
}
