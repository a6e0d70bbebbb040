namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

    public partial class ResultMapping : ResultConstants
    {
        /// <summary>Initializes the default mappings.</summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502", Justification = "Fixing needs big change so now suppressing it")]
        private static void InitializeDefaultMappings()
        {
            // Open only once even if many threads tries to call this method.
            lock (ei5c26l7pk69vgny7xv)
            {
                if (e0e352hhnuei7wd != null)
                {
                    return;
                }

                var mappings = new Dictionary<string, ResultVariableInfo>();

                // Injector
                AddMapping(DerivativeForJacobian, DerivativeForJacobian, CoreResourceStrings.DerivativeForJacobian, string.Empty, GeneralCategory, true, mappings, typeof(double), typeof(Injector));
                AddMapping(DerivativeForJacobian, DerivativeForJacobian, CoreResourceStrings.DerivativeForJacobian, string.Empty, GeneralCategory, true, mappings, typeof(string), typeof(Injector));
                AddMapping(InputResultVariables.ElevationPressureDifference, InputResultVariables.ElevationPressureDifference, CoreResourceStrings.ElevationPressureDifference, string.Empty, PressureDifferenceCategory, true, mappings, typeof(string), typeof(Injector));
                AddMapping(InputOutputResultVariables.Head_ft, InputOutputResultVariables.Head_ft, CoreResourceStrings.Head, string.Empty, PumpCurveCategory, true, mappings, typeof(double), typeof(Injector));
                AddMapping(InputOutputResultVariables.FrictionPressureDifference_psi, InputOutputResultVariables.FrictionPressureDifference_psi, CoreResourceStrings.FrictionPressureDifference, string.Empty, PumpCurveCategory, true, mappings, typeof(double), typeof(Injector));
                AddMapping(InputOutputResultVariables.pwr_hp, InputOutputResultVariables.pwr_hp, CoreResourceStrings.Power, string.Empty, PowerCategory, true, mappings, typeof(double), typeof(Injector));
                AddMapping(InputOutputResultVariables.rpm, InputOutputResultVariables.rpm, CoreResourceStrings.Speed, string.Empty, SpeedCategory, true, mappings, typeof(double), typeof(Injector));
                AddMapping(InputOutputResultVariables.sg,
                        InputOutputResultVariables.sg,
                        ResultPossibleDecoratedUnits.VariableNamesAndUnits[InputOutputResultVariables.sg].ResultVariableName,
                        ResultPossibleDecoratedUnits.VariableNamesAndUnits[InputOutputResultVariables.sg].DecoratedUnits,
                        SpecificGravityCategory, true, mappings, typeof(double), typeof(Injector));
                AddMapping(InputOutputResultVariables.TotalPressureDifference_psi, InputOutputResultVariables.TotalPressureDifference_psi, CoreResourceStrings.TotalPressureDifference, string.Empty, PressureDifferenceCategory, true, mappings, typeof(double), typeof(Injector));
                AddMapping(InputOutputResultVariables.PowerViscosityCorrectionFactor, InputOutputResultVariables.PowerViscosityCorrectionFactor, CoreResourceStrings.ViscosityCorrelationFactorForPower, string.Empty, PowerCorrectionCategory, true, mappings, typeof(double), typeof(Injector));
                AddMapping(InputOutputResultVariables.Stages, InputOutputResultVariables.Stages, CoreResourceStrings.Stages, string.Empty, PumpCurveCategory, true, mappings, typeof(double), typeof(Injector));
                AddMapping(InputOutputResultVariables.FlowRateBeyondCurveMaxRate, InputOutputResultVariables.FlowRateBeyondCurveMaxRate, CoreResourceStrings.FlowRateBeyondCurveMaxRate, string.Empty, GeneralCategory, true, mappings, typeof(double), typeof(Injector));
                AddMapping(InputOutputResultVariables.PressureReductionPerStage_psi, InputOutputResultVariables.PressureReductionPerStage_psi, CoreResourceStrings.PressureReductionPerStage, string.Empty, GeneralCategory, true, mappings, typeof(double), typeof(Injector));
                AddMapping(InputOutputResultVariables.EfficiencyViscosityCorrectionFactor, InputOutputResultVariables.EfficiencyViscosityCorrectionFactor, CoreResourceStrings.ViscosityCorrelationFactorForEfficiency, string.Empty, PumpCurveCategory, true, mappings, typeof(double), typeof(Injector));
                AddMapping(InputOutputResultVariables.PressureBelowInletChoke_psia, InputOutputResultVariables.PressureBelowInletChoke_psia, CoreResourceStrings.SuctionPressureDownstreamOfInletChoke, string.Empty, PumpCurveCategory, true, mappings, typeof(double), typeof(Injector));
                AddMapping(InputOutputResultVariables.FlowRateViscosityCorrectionFactor, InputOutputResultVariables.FlowRateViscosityCorrectionFactor, CoreResourceStrings.ViscosityCorrelationFactorForFlowrate, string.Empty, FlowRateCorrectionCategory, true, mappings, typeof(double), typeof(Injector));
                AddMapping(InputOutputResultVariables.HeadViscosityCorrectionFactor, InputOutputResultVariables.HeadViscosityCorrectionFactor, CoreResourceStrings.ViscosityCorrelationFactorForHead, string.Empty, PerformanceCategory, true, mappings, typeof(double), typeof(Injector));
                AddMapping(InputOutputResultVariables.SelfCalculatedEfficiency, InputOutputResultVariables.SelfCalculatedEfficiency, CoreResourceStrings.Efficiency, string.Empty, PerformanceCategory, true, mappings, typeof(double), typeof(Injector));
                AddMapping(InputOutputResultVariables.CurveName,
                                InputOutputResultVariables.CurveName,
                                CoreResourceStrings.Handle,
                                string.Empty,
                                GeneralCategory, true, mappings, typeof(string), typeof(Injector));

                // GL Diagnostics valve
                AddMapping(InputResultVariables.GL_Valve_GasRatePerValve,
                                InputResultVariables.GL_Valve_GasRatePerValve,
                                CoreResourceStrings.Valve_GasRateTooltip,
                                CoreResourceStrings.Valve_GasRate, GasRateCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));

                AddMapping(InputOutputResultVariables.GL_ValveRatedGasFlowRate_STMSCFD, InputOutputResultVariables.GL_ValveRatedGasFlowRate_STMSCFD, CoreResourceStrings.Valve_RatedGasFlowRateTooltip, CoreResourceStrings.Valve_RatedGasFlowRate, RatedGasFlowRateCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                AddMapping(InputOutputResultVariables.ValveStatus, InputOutputResultVariables.ValveStatus, CoreResourceStrings.Efficiency, string.Empty, GeneralCategory, true, mappings, typeof(string), typeof(GLDiagnosticsOperation));
                AddMapping(InputOutputResultVariables.gaslift_valve_status, InputOutputResultVariables.gaslift_valve_status, CoreResourceStrings.Efficiency, string.Empty, GeneralCategory, true, mappings, typeof(string), typeof(GLDiagnosticsOperation));
                AddMapping(InputResultVariables.GL_UpstreamTemperature,
                        InputResultVariables.GL_UpstreamTemperature,
                        ResultPossibleDecoratedUnits.VariableNamesAndUnits[InputResultVariables.GL_UpstreamTemperature].ResultVariableName,
                        string.Empty,
                        GeneralCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                AddMapping(InputOutputResultVariables.device_efficiency, InputOutputResultVariables.device_efficiency, CoreResourceStrings.Efficiency, string.Empty, GeneralCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                AddMapping(InputOutputResultVariables.device_efficiency, InputOutputResultVariables.device_efficiency, CoreResourceStrings.Efficiency, string.Empty, PerformanceCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                AddMapping(InputResultVariables.DomePressure_psi,
                        InputResultVariables.DomePressure_psi,
                        CoreResourceStrings.Valve_DomePressureTooltip,
                        CoreResourceStrings.Valve_DomePressure,
                        PerformanceCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                AddMapping(InputResultVariables.OpeningPressure_dpsi,
                        InputResultVariables.OpeningPressure_dpsi,
                        CoreResourceStrings.Valve_OpeningPressureTooltip,
                        CoreResourceStrings.Valve_OpeningPressure,
                        PerformanceCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                AddMapping(InputOutputResultVariables.ClosingPressureThreshold, InputOutputResultVariables.ClosingPressureThreshold, CoreResourceStrings.Valve_ClosingPressureTooltip, CoreResourceStrings.Valve_ClosingPressure, PerformanceCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                AddMapping(InputOutputResultVariables.ConditionCalculatedUsingLiftData, InputOutputResultVariables.ConditionCalculatedUsingLiftData, CoreResourceStrings.Valve_ConditionTooltip, CoreResourceStrings.Valve_Condition, GeneralCategory, true, mappings, typeof(string), typeof(GLDiagnosticsOperation));
                AddMapping(InputOutputResultVariables.ValveEfficiency, InputOutputResultVariables.ValveEfficiency, CoreResourceStrings.Efficiency, string.Empty, GasRateCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                AddMapping(InputOutputResultVariables.DownstreamTemperature, InputOutputResultVariables.DownstreamTemperature, CoreResourceStrings.Efficiency, string.Empty, GasRateCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                AddMapping(InputOutputResultVariables.PipelineEfficiency, InputOutputResultVariables.PipelineEfficiency, CoreResourceStrings.Efficiency, string.Empty, GeneralCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                AddMapping(InputResultVariables.TemperaturedegF,
                                InputResultVariables.TemperaturedegF,
                                CoreResourceStrings.Valve_TemperatureTooltip,
                                CoreResourceStrings.Valve_Temperature, PumpCurveCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                AddMapping(InputOutputResultVariables.OpenCloseStatus,
                                InputOutputResultVariables.OpenCloseStatus,
                                CoreResourceStrings.Valve_OpenCloseStatusTooltip,
                                CoreResourceStrings.Valve_OpenCloseStatus, GeneralCategory, true, mappings, typeof(string), typeof(GLDiagnosticsOperation));
                AddMapping(InputResultVariables.InjectionPressure_psi,
                                InputResultVariables.InjectionPressure_psi,
                                CoreResourceStrings.Valve_InjectionPressureTooltip,
                                CoreResourceStrings.Valve_InjectionPressure, PerformanceCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                AddMapping(InputResultVariables.ProductionPressure_psi,
                                InputResultVariables.ProductionPressure_psi,
                                CoreResourceStrings.Valve_ProductionPressureTooltip,
                                CoreResourceStrings.Valve_ProductionPressure, PerformanceCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                AddMapping(InputOutputResultVariables.openingForce_Psi,
                                InputOutputResultVariables.openingForce_Psi,
                                CoreResourceStrings.Valve_SpringPressureTooltip,
                                CoreResourceStrings.Valve_SpringPressure, PerformanceCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));

                e0e352hhnuei7wd = mappings;
            }
        }
    }
}
