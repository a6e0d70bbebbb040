// Written for the build: constants that callers read on these classes and that the classes do not
// declare. Each holds its own name (the names of the Seabed model are hidden).
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    partial class EngineConstants
    {
        internal const string TEMPERATURE = "TEMPERATURE";
    }

    partial class EngineKeywordTags
    {
        internal const string Arraylus_C = "Arraylus_C";
        internal const string CPerDegree_C = "CPerDegree_C";
        internal const string CoatingThicknessK_C = "CoatingThicknessK_C";
        internal const string EnvironmentItem_Format = "EnvironmentItem_Format";
        internal const string Flowline_C = "Flowline_C";
        internal const string Flowline_Format = "Flowline_Format";
        internal const string GroundConductivity_C = "GroundConductivity_C";
        internal const string HeatTransferCoefficientUOption_C = "HeatTransferCoefficientUOption_C";
        internal const string HeatTransferCoefficientU_C = "HeatTransferCoefficientU_C";
        internal const string HeatTransferEnvironment_C = "HeatTransferEnvironment_C";
        internal const string InnerPipeOD_C = "InnerPipeOD_C";
        internal const string InputLine_UID_C = "InputLine_UID_C";
        internal const string MeasuredLiquidHoldup_C = "MeasuredLiquidHoldup_C";
        internal const string MeasuredPressure_C = "MeasuredPressure_C";
        internal const string MeasuredTemperature_C = "MeasuredTemperature_C";
        internal const string Media_C = "Media_C";
        internal const string NodeLineWithU_Format = "NodeLineWithU_Format";
        internal const string NodeLine_Format = "NodeLine_Format";
        internal const string OuterPipeID_C = "OuterPipeID_C";
        internal const string PipeBurialDepth_C = "PipeBurialDepth_C";
        internal const string PipeConductivity_C = "PipeConductivity_C";
        internal const string PipeInnerDiameter_C = "PipeInnerDiameter_C";
        internal const string PipeWallThickness_C = "PipeWallThickness_C";
        internal const string Pipe_C = "Pipe_C";
        internal const string RiserEndNode_Format = "RiserEndNode_Format";
        internal const string RiserFlowline_C = "RiserFlowline_C";
        internal const string Riser_C = "Riser_C";
        internal const string Roughness_C = "Roughness_C";
        internal const string SubseaWaterVelocity_C = "SubseaWaterVelocity_C";
        internal const string SurroundingAirVelocity_C = "SurroundingAirVelocity_C";
        internal const string ThermalConductivity_C = "ThermalConductivity_C";
        internal const string Thickness_C = "Thickness_C";
        internal const string UCalculated_C = "UCalculated_C";
        internal const string Unit_Length = "Unit_Length";
        internal const string Unit_Pressure = "Unit_Pressure";
        internal const string Unit_Roughness = "Unit_Roughness";
        internal const string Unit_Thickness = "Unit_Thickness";
        internal const string Unit_Velocity = "Unit_Velocity";
        internal const string Unit_VolHeatTransCoeff = "Unit_VolHeatTransCoeff";
        internal const string XHorizontalDistance_C = "XHorizontalDistance_C";
        internal const string YElevation_C = "YElevation_C";
        internal const string IncludeInsideFilmCoeff_C = "IncludeInsideFilmCoeff_C";
        internal const string IgnoreInsideFilmCoeff_C = "IgnoreInsideFilmCoeff_C";
    }
}
