// Written for the build: the schema names that FluidLinkSeabedImpl reads through its alias StC and
// the query-language names read through LC; each schema name stands as its own name (the model's
// names are hidden).
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    internal static class StarfishSchemaConstants
    {
        internal const string BlackOilFluid = "BlackOilFluid";
        internal const string BlackOilFluidName = "BlackOilFluidName";
        internal const string Completion = "Completion";
        internal const string CompletionName = "CompletionName";
        internal const string CompositionalFluid = "CompositionalFluid";
        internal const string CompositionalFluidName = "CompositionalFluidName";
        internal const string CustomFinite = "CustomFinite";
        internal const string DimensionalPrimaryKey = "DimensionalPrimaryKey";
        internal const string DownhillDownstreamFlowPath = "DownhillDownstreamFlowPath";
        internal const string DownhillFlowPath = "DownhillFlowPath";
        internal const string DownhillUpstreamFlowPath = "DownhillUpstreamFlowPath";
        internal const string DownstreamFlowPath = "DownstreamFlowPath";
        internal const string EnableGaugeLiftedFluidTemperature = "EnableGaugeLiftedFluidTemperature";
        internal const string EnablePressureModelling = "EnablePressureModelling";
        internal const string FluidMeasurementPoint = "FluidMeasurementPoint";
        internal const string FutureTraceName = "FutureTraceName";
        internal const string GasMeasurementPoint = "GasMeasurementPoint";
        internal const string GravelPack = "GravelPack";
        internal const string GravelPackName = "GravelPackName";
        internal const string INJCompletionInletLocation = "INJCompletionInletLocation";
        internal const string IsTrackingFluid = "IsTrackingFluid";
        internal const string MFLFluid = "MFLFluid";
        internal const string MFLFluidName = "MFLFluidName";
        internal const string SubschematicFirstFlowPath = "SubschematicFirstFlowPath";
        internal const string SubschematicHostFlowPath = "SubschematicHostFlowPath";
        internal const string SubschematicHostFlowPathName = "SubschematicHostFlowPathName";
        internal const string UphillDownstreamFlowPath = "UphillDownstreamFlowPath";
        internal const string UphillDownstreamFlowPathName = "UphillDownstreamFlowPathName";
        internal const string UphillFlowPath = "UphillFlowPath";
        internal const string UphillFlowPathName = "UphillFlowPathName";
        internal const string UphillUpstreamFlowPath = "UphillUpstreamFlowPath";
        internal const string UphillUpstreamFlowPathName = "UphillUpstreamFlowPathName";
        internal const string UpstreamFlowPath = "UpstreamFlowPath";
        internal const string UpstreamFlowPathName = "UpstreamFlowPathName";
        internal const string UseAdvancedWellRateCalculation = "UseAdvancedWellRateCalculation";
        internal const string UseGlobalReservoirStreamProperties = "UseGlobalReservoirStreamProperties";
        internal const string UseVLPTemperatureProfile = "UseVLPTemperatureProfile";
        internal const string UseWetGasCorrectionFactor = "UseWetGasCorrectionFactor";
        internal const string WaterMeasurementPoint = "WaterMeasurementPoint";
        internal const string WellheadTestMeasurementPoint = "WellheadTestMeasurementPoint";
        internal const string WellheadTestMeasurementPointName = "WellheadTestMeasurementPointName";
    }
}

namespace Velroren.Production.Engineering.Model.Infrastructure.Interfaces.Query
{
    internal static class QueryLanguageConstants
    {
        internal static class AttributeNames
        {
            // The id attribute, as the accessors read ids (AbstractDOGObject.IdEntityAttribute).
            internal const string NU_ID = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.IdEntityAttribute;
        }
    }
}
