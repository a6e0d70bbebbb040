/*
 * Builds, once per process, a static lookup from result variable names to ResultVariableInfo
 * entries for injector results and for gas-lift diagnostics valve results.
 * InitializeInjectorVarMap takes the s_syncRoot18 lock and returns early when injectorVarMap is
 * already set. Otherwise it fills a fresh local dictionary through a series of Add calls and only
 * then stores it in injectorVarMap. Every Add call passes the variable name twice, a display text,
 * a second text or units string, a category constant, the flag true, the target dictionary, the
 * value type of the result and the type the result belongs to. Because the field is assigned only
 * after the last Add, it is either null or refers to the complete set of entries.
 */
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
        private static void InitializeInjectorVarMap()
        {
            // Open only once even if many threads tries to call this method.
            lock (s_syncRoot18)
            {
                // The null check sits inside the lock so that a thread that waited on s_syncRoot18
                // while another thread built the map sees the stored field and does no second
                // build; a check made only outside the lock would let two threads both build.
                if (injectorVarMap != null)
                {
                    // Leaving here keeps the existing dictionary untouched, so once a map has been
                    // stored this method never rebuilds or extends it.
                    return;
                }

                // Entries go into a local dictionary rather than straight into injectorVarMap, so
                // the field never refers to a half-filled map; if any Add call throws, the field
                // stays null and the next call starts over with a new dictionary.
                var mappings = new Dictionary<string, ResultVariableInfo>();

                // Injector
                Add(DerivativeForJacobian, DerivativeForJacobian, CoreResourceStrings.DerivativeForJacobian, string.Empty, GeneralCategory, true, mappings, typeof(double), typeof(Injector));
                Add(DerivativeForJacobian, DerivativeForJacobian, CoreResourceStrings.DerivativeForJacobian, string.Empty, GeneralCategory, true, mappings, typeof(string), typeof(Injector));
                Add(InputResultVariables.ElevationPressureDifference, InputResultVariables.ElevationPressureDifference, CoreResourceStrings.ElevationPressureDifference, string.Empty, PressureDifferenceCategory, true, mappings, typeof(string), typeof(Injector));
                // Injector results pass typeof(Injector) as the last argument and string.Empty as
                // the fourth, so no separate label or unit text is supplied; most carry
                // typeof(double), while ElevationPressureDifference, CurveName and one of the two
                // DerivativeForJacobian entries carry typeof(string).
                Add(InputOutputResultVariables.Head_ft, InputOutputResultVariables.Head_ft, CoreResourceStrings.Head, string.Empty, PumpCurveCategory, true, mappings, typeof(double), typeof(Injector));
                Add(InputOutputResultVariables.FrictionPressureDifference_psi, InputOutputResultVariables.FrictionPressureDifference_psi, CoreResourceStrings.FrictionPressureDifference, string.Empty, PumpCurveCategory, true, mappings, typeof(double), typeof(Injector));
                Add(InputOutputResultVariables.pwr_hp, InputOutputResultVariables.pwr_hp, CoreResourceStrings.Power, string.Empty, PowerCategory, true, mappings, typeof(double), typeof(Injector));
                Add(InputOutputResultVariables.rpm, InputOutputResultVariables.rpm, CoreResourceStrings.Speed, string.Empty, SpeedCategory, true, mappings, typeof(double), typeof(Injector));
                // Unlike its neighbours, the specific gravity entry takes both its display name
                // and its decorated units from ResultPossibleDecoratedUnits.VariableNamesAndUnits,
                // looked up by the same variable name, so editing that table changes how this
                // result is labelled; the table is read here, while the lock is held and the map
                // is being built.
                Add(InputOutputResultVariables.sg,
                        InputOutputResultVariables.sg,
                        ResultPossibleDecoratedUnits.VariableNamesAndUnits[InputOutputResultVariables.sg].ResultVariableName,
                        ResultPossibleDecoratedUnits.VariableNamesAndUnits[InputOutputResultVariables.sg].DecoratedUnits,
                        SpecificGravityCategory, true, mappings, typeof(double), typeof(Injector));
                Add(InputOutputResultVariables.TotalPressureDifference_psi, InputOutputResultVariables.TotalPressureDifference_psi, CoreResourceStrings.TotalPressureDifference, string.Empty, PressureDifferenceCategory, true, mappings, typeof(double), typeof(Injector));
                // The four viscosity correction factors for power, efficiency, flow rate and head
                // are given different category constants: PowerCorrectionCategory here,
                // PumpCurveCategory, FlowRateCorrectionCategory and PerformanceCategory further
                // down.
                Add(InputOutputResultVariables.PowerViscosityCorrectionFactor, InputOutputResultVariables.PowerViscosityCorrectionFactor, CoreResourceStrings.ViscosityCorrelationFactorForPower, string.Empty, PowerCorrectionCategory, true, mappings, typeof(double), typeof(Injector));
                Add(InputOutputResultVariables.Stages, InputOutputResultVariables.Stages, CoreResourceStrings.Stages, string.Empty, PumpCurveCategory, true, mappings, typeof(double), typeof(Injector));
                Add(InputOutputResultVariables.FlowRateBeyondCurveMaxRate, InputOutputResultVariables.FlowRateBeyondCurveMaxRate, CoreResourceStrings.FlowRateBeyondCurveMaxRate, string.Empty, GeneralCategory, true, mappings, typeof(double), typeof(Injector));
                Add(InputOutputResultVariables.PressureReductionPerStage_psi, InputOutputResultVariables.PressureReductionPerStage_psi, CoreResourceStrings.PressureReductionPerStage, string.Empty, GeneralCategory, true, mappings, typeof(double), typeof(Injector));
                Add(InputOutputResultVariables.EfficiencyViscosityCorrectionFactor, InputOutputResultVariables.EfficiencyViscosityCorrectionFactor, CoreResourceStrings.ViscosityCorrelationFactorForEfficiency, string.Empty, PumpCurveCategory, true, mappings, typeof(double), typeof(Injector));
                Add(InputOutputResultVariables.PressureBelowInletChoke_psia, InputOutputResultVariables.PressureBelowInletChoke_psia, CoreResourceStrings.SuctionPressureDownstreamOfInletChoke, string.Empty, PumpCurveCategory, true, mappings, typeof(double), typeof(Injector));
                Add(InputOutputResultVariables.FlowRateViscosityCorrectionFactor, InputOutputResultVariables.FlowRateViscosityCorrectionFactor, CoreResourceStrings.ViscosityCorrelationFactorForFlowrate, string.Empty, FlowRateCorrectionCategory, true, mappings, typeof(double), typeof(Injector));
                Add(InputOutputResultVariables.HeadViscosityCorrectionFactor, InputOutputResultVariables.HeadViscosityCorrectionFactor, CoreResourceStrings.ViscosityCorrelationFactorForHead, string.Empty, PerformanceCategory, true, mappings, typeof(double), typeof(Injector));
                Add(InputOutputResultVariables.SelfCalculatedEfficiency, InputOutputResultVariables.SelfCalculatedEfficiency, CoreResourceStrings.Efficiency, string.Empty, PerformanceCategory, true, mappings, typeof(double), typeof(Injector));
                // CurveName is registered as a string result and uses the Handle resource text as
                // its display string.
                Add(InputOutputResultVariables.CurveName,
                                InputOutputResultVariables.CurveName,
                                CoreResourceStrings.Handle,
                                string.Empty,
                                GeneralCategory, true, mappings, typeof(string), typeof(Injector));

                // GL Diagnostics valve
                Add(InputResultVariables.GL_Valve_GasRatePerValve,
                                InputResultVariables.GL_Valve_GasRatePerValve,
                                CoreResourceStrings.Valve_GasRateTooltip,
                                CoreResourceStrings.Valve_GasRate, GasRateCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));

                // From the gas rate entry above onward, every entry passes
                // typeof(GLDiagnosticsOperation) as its owning type; many pair a tooltip resource
                // in the third argument with the matching short label resource in the fourth,
                // where the injector entries passed string.Empty.
                Add(InputOutputResultVariables.GL_ValveRatedGasFlowRate_STMSCFD, InputOutputResultVariables.GL_ValveRatedGasFlowRate_STMSCFD, CoreResourceStrings.Valve_RatedGasFlowRateTooltip, CoreResourceStrings.Valve_RatedGasFlowRate, RatedGasFlowRateCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                // ValveStatus, gaslift_valve_status, ConditionCalculatedUsingLiftData and
                // OpenCloseStatus are the valve results registered with typeof(string); every
                // other entry in the valve block uses typeof(double).
                Add(InputOutputResultVariables.ValveStatus, InputOutputResultVariables.ValveStatus, CoreResourceStrings.Efficiency, string.Empty, GeneralCategory, true, mappings, typeof(string), typeof(GLDiagnosticsOperation));
                Add(InputOutputResultVariables.gaslift_valve_status, InputOutputResultVariables.gaslift_valve_status, CoreResourceStrings.Efficiency, string.Empty, GeneralCategory, true, mappings, typeof(string), typeof(GLDiagnosticsOperation));
                // The upstream temperature entry reads only its display name from
                // ResultPossibleDecoratedUnits.VariableNamesAndUnits and passes string.Empty as
                // the fourth argument, whereas the specific gravity entry also takes its decorated
                // units from that table.
                Add(InputResultVariables.GL_UpstreamTemperature,
                        InputResultVariables.GL_UpstreamTemperature,
                        ResultPossibleDecoratedUnits.VariableNamesAndUnits[InputResultVariables.GL_UpstreamTemperature].ResultVariableName,
                        string.Empty,
                        GeneralCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                Add(InputOutputResultVariables.device_efficiency, InputOutputResultVariables.device_efficiency, CoreResourceStrings.Efficiency, string.Empty, GeneralCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                Add(InputOutputResultVariables.device_efficiency, InputOutputResultVariables.device_efficiency, CoreResourceStrings.Efficiency, string.Empty, PerformanceCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                // Dome, opening and closing pressure share PerformanceCategory, and each pairs a
                // Valve_...Tooltip resource with the matching label resource.
                Add(InputResultVariables.DomePressure_psi,
                        InputResultVariables.DomePressure_psi,
                        CoreResourceStrings.Valve_DomePressureTooltip,
                        CoreResourceStrings.Valve_DomePressure,
                        PerformanceCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                Add(InputResultVariables.OpeningPressure_dpsi,
                        InputResultVariables.OpeningPressure_dpsi,
                        CoreResourceStrings.Valve_OpeningPressureTooltip,
                        CoreResourceStrings.Valve_OpeningPressure,
                        PerformanceCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                Add(InputOutputResultVariables.ClosingPressureThreshold, InputOutputResultVariables.ClosingPressureThreshold, CoreResourceStrings.Valve_ClosingPressureTooltip, CoreResourceStrings.Valve_ClosingPressure, PerformanceCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                Add(InputOutputResultVariables.ConditionCalculatedUsingLiftData, InputOutputResultVariables.ConditionCalculatedUsingLiftData, CoreResourceStrings.Valve_ConditionTooltip, CoreResourceStrings.Valve_Condition, GeneralCategory, true, mappings, typeof(string), typeof(GLDiagnosticsOperation));
                Add(InputOutputResultVariables.ValveEfficiency, InputOutputResultVariables.ValveEfficiency, CoreResourceStrings.Efficiency, string.Empty, GasRateCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                Add(InputOutputResultVariables.DownstreamTemperature, InputOutputResultVariables.DownstreamTemperature, CoreResourceStrings.Efficiency, string.Empty, GasRateCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                Add(InputOutputResultVariables.PipelineEfficiency, InputOutputResultVariables.PipelineEfficiency, CoreResourceStrings.Efficiency, string.Empty, GeneralCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                Add(InputResultVariables.TemperaturedegF,
                                InputResultVariables.TemperaturedegF,
                                CoreResourceStrings.Valve_TemperatureTooltip,
                                CoreResourceStrings.Valve_Temperature, PumpCurveCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                Add(InputOutputResultVariables.OpenCloseStatus,
                                InputOutputResultVariables.OpenCloseStatus,
                                CoreResourceStrings.Valve_OpenCloseStatusTooltip,
                                CoreResourceStrings.Valve_OpenCloseStatus, GeneralCategory, true, mappings, typeof(string), typeof(GLDiagnosticsOperation));
                // Injection pressure, production pressure and the openingForce_Psi entry, which is
                // shown with the Valve_SpringPressure texts, also go into PerformanceCategory.
                Add(InputResultVariables.InjectionPressure_psi,
                                InputResultVariables.InjectionPressure_psi,
                                CoreResourceStrings.Valve_InjectionPressureTooltip,
                                CoreResourceStrings.Valve_InjectionPressure, PerformanceCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                Add(InputResultVariables.ProductionPressure_psi,
                                InputResultVariables.ProductionPressure_psi,
                                CoreResourceStrings.Valve_ProductionPressureTooltip,
                                CoreResourceStrings.Valve_ProductionPressure, PerformanceCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));
                Add(InputOutputResultVariables.openingForce_Psi,
                                InputOutputResultVariables.openingForce_Psi,
                                CoreResourceStrings.Valve_SpringPressureTooltip,
                                CoreResourceStrings.Valve_SpringPressure, PerformanceCategory, true, mappings, typeof(double), typeof(GLDiagnosticsOperation));

                // Storing the finished dictionary is the last step inside the lock, so the early
                // return above applies to every later call; the reference itself is assigned here,
                // so code that reads injectorVarMap shares this one dictionary instance.
                injectorVarMap = mappings;
            }
        }
    }
}
