/*
 * Builds the engine input text for a gas-lift diagnostics operation. GenerateOperationInput first
 * collects multi-case keywords for the sensitivities that the diagnostics line does not handle. It
 * then assembles the inline lines: trim lines, an optional extra-inputs line, the multi-case
 * lines, and finally the gas-lift diagnostics line, and hands them to
 * SingleBranchInputFormatWriter. The diagnostics line is built from a dictionary of fragments
 * keyed by engine sub-code, filled from operation values, valve-system keyword text or fixed
 * defaults. Active sensitivities on special objects replace a fragment with a multi-case
 * reference. Public static helpers map property names to sub-codes and report which boundary
 * variables carry sensitivity values.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Handles GLDiagnosticsOperation for the engine. Validate accepts every operation, and
    /// GenerateOperationInput produces the input text; the public static members also accept any
    /// SingleBranchOperation.
    /// </summary>
    internal class GLDiagnosticsOperationWriter : OperationHandler<GLDiagnosticsOperation>
    {
        /// <summary>
        /// Maps property names to the engine sub-codes used in valve mode, and supplies the
        /// "subcode=" prefix for every formatted fragment. Lookups through the indexer throw
        /// KeyNotFoundException for names not listed, such as ValveDiameter.
        /// </summary>
        private static readonly Dictionary<string, string> SubCodeMap = new Dictionary<string, string>
                                                                                                          {
                                                                                                              { SurfaceGasTemperature, TemperatureSubCode },
                                                                                                              { SurfaceGasPressure, PressureSubCode },
                                                                                                              { TargetInjectionRate, InjectionRateSubCode },
                                                                                                              { MinValveInjectionDP, DpSubCode },
                                                                                                              { GasSpecificGravity, GasGravitySubCode },
                                                                                                              { TuningFactor, TuningFactorSubCode },
                                                                                                              { MinimumInjectionRate, MinFlowRateSubCode },
                                                                                                              { MaximumInjectionRate, MaxFlowRateSubCode },
                                                                                                          };

        /// <summary>
        /// Used when isValve is false. Temperature, pressure and gravity map to ConstantStrings
        /// keywords, while injection rate and DP share the valve sub-codes. The min and max rates
        /// and the tuning factor are absent, so asking for them here throws.
        /// </summary>
        private static readonly Dictionary<string, string> NonValveSubCodeMap = new Dictionary<string, string>
                                                                                                          {
                                                                                                              { SurfaceGasTemperature, ConstantStrings.GlDiagnosticsValveTemperatureCorrection },
                                                                                                              { SurfaceGasPressure, ConstantStrings.GlDiagnosticsValveFixedPressure },
                                                                                                              { TargetInjectionRate, InjectionRateSubCode },
                                                                                                              { MinValveInjectionDP, DpSubCode },
                                                                                                              { GasSpecificGravity, ConstantStrings.GlDiagnosticsValveGasGravity },
                                                                                                          };

        /// <summary>
        /// These are compile-time constants, so declaring them after the maps that use them does
        /// not affect the maps' contents.
        /// </summary>
        private const string TemperatureSubCode = "temperature";
        public const string SurfaceGasTemperature = "SurfaceGasTemperature";
        private const string PressureSubCode = "CHP";
        public const string SurfaceGasPressure = "SurfaceGasPressure";
        private const string InjectionRateSubCode = "FLOWRATE";
        public const string TargetInjectionRate = "TargetInjectionRate";
        private const string GasGravitySubCode = "sggas";
        public const string GasSpecificGravity = "GasSpecificGravity";
        private const string DpSubCode = "DP";
        public const string MinValveInjectionDP = "MinValveInjectionDP";
        private const string MinFlowRateSubCode = "minflowrate";
        public const string MinimumInjectionRate = "MinimumInjectionRate";
        private const string MaxFlowRateSubCode = "maxflowrate";
        public const string MaximumInjectionRate = "MaximumInjectionRate";
        private const string TuningFactorSubCode = "TUNINGFACTOR";
        public const string TuningFactor = "TuningFactor";
        public const string ValveDiameter = "ValveDiameter";

        /// <summary>
        /// Uses the indexer, so an unmapped name throws. For example, (MaximumInjectionRate, true)
        /// returns "maxflowrate", while (MaximumInjectionRate, false) throws KeyNotFoundException.
        /// </summary>
        public static string GetEngineSubcode(string propertyName, bool isValve)
        {
            return isValve ? SubCodeMap[propertyName] : NonValveSubCodeMap[propertyName];
        }

        /// <summary>
        /// In non-valve mode this returns the same keyword as GetEngineMaincode; only valve mode
        /// distinguishes the main operation code from the main code.
        /// </summary>
        public static string GetEngineMainOperationcode(bool isValve)
        {
            return isValve ? ConstantStrings.GL_DIAGNOSTICS_1PH_MAIN_OPERATION_CODE : ConstantStrings.LineGasLiftDiagFixedGRKwd;
        }

        public static string GetEngineMaincode(bool isValve)
        {
            return isValve ? ConstantStrings.GL_DIAGNOSTICS_1PH_MAIN_CODE : ConstantStrings.LineGasLiftDiagFixedGRKwd;
        }

        /// <summary>
        /// Starts with seven keys set to false and flips a key to true when any sensitivity with
        /// that property name has at least one non-NaN value. The set uses the ConstantStrings
        /// max-flow-rate property rather than MaximumInjectionRate and has no minimum-rate key.
        /// Names outside the set are ignored, a key once true stays true for duplicate
        /// sensitivities, and a null sequence makes Where throw ArgumentNullException.
        /// </summary>
        public static Dictionary<string, bool> IsBoundaryVariableSensetized(IEnumerable<ISensitivityVariableExtension> sens)
        {
            var boundaryVariables = new Dictionary<string, bool>
                                    {
                                        { SurfaceGasTemperature, false },
                                        { SurfaceGasPressure, false },
                                        { TargetInjectionRate, false },
                                        { MinValveInjectionDP, false },
                                        { GasSpecificGravity, false },
                                        { ConstantStrings.GL_DIAGNOSTICS_VALVE_MAX_FLOW_RATE_PROPERTY, false },
                                        { TuningFactor, false },
                                    };

            // Sensitivities with a null or empty property name are skipped before the lookup, so
            // they can never match a key.
            foreach (var sen in sens.Where(s => !string.IsNullOrEmpty(s.PropertyName)))
            {
                if (boundaryVariables.ContainsKey(sen.PropertyName))
                {
                    // An all-NaN list leaves the flag false; for example, values {NaN, NaN} keep
                    // false, while {NaN, 5} sets true.
                    if (sen.ValuesList.Any(
                        v => v.Value.IsNotNaN()))
                    {
                        boundaryVariables[sen.PropertyName] = true;
                    }
                }
            }
            return boundaryVariables;
        }

        /// <summary>
        /// Reports success with a zero code for any operation and any sensitivities; no check is
        /// made here.
        /// </summary>
        protected override OperationStatus Validate(GLDiagnosticsOperation operation,
            IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            return new OperationStatus(true, 0, CoreResourceStrings.OperationStatus_All_Fine, null, operation, default(Guid));
        }

        /// <summary>
        /// The steps must run in this order: the multi-case dictionary and lines come first because
        /// both feed later steps, and output variables are added before the writer captures them.
        /// </summary>
        protected override OperationInput GenerateOperationInput(GLDiagnosticsOperation operation,
            string currentWorkingDirectory, IEnumerable<ISensitivityVariableExtension> sensitivities,
            IEnumerable<IBoundaryPairExtension> boundaries)
        {
            IDictionary<string, string> multiCases = new Dictionary<string, string>();
            // Fills multiCases as a side effect and returns any system-data line. That string is
            // embedded unchanged in the inline sensitivity lines.
            string multiCaseLines = GetMultiCaseLines(operation, operation.Model.DefaultNetwork, multiCases);

            string inlineSenLines = GetInlineSensitivityLines(operation, multiCaseLines);

            // Must precede the writer construction, because the writer receives
            // this.OutputVariables at that point.
            AddOutputVariables(operation.AdditionalOutputVariables);
            var writer = new SingleBranchInputFormatWriter(operation,
                multiCases.AsReadOnly(), this.OutputVariables, false)
                             {
                                 CurrentWorkingDirectory = currentWorkingDirectory
                             };
            string lines = writer.GenerateSingleBranchInputLines(inlineSenLines, true);

            // The keyword map and referenced files are read from the writer after
            // GenerateSingleBranchInputLines, so they reflect what that call produced.
            OperationInput operationInput = new OperationInput(writer.KeywordInfoMap, writer.RefrencedFiles, lines);
            return operationInput;
        }

        private string GetInlineSensitivityLines(GLDiagnosticsOperation operation, string multiCaseLines)
        {
            var network = operation.Model.DefaultNetwork;
            // With no default network, no trim, extra-input or gas-lift lines are produced, and
            // the writer gets an empty inline block.
            if (network == null)
            {
                return string.Empty;
            }

            return LocalInlineSensitivityLines(operation, multiCaseLines);
        }

        /// <summary>
        /// Maps the well's nitrogen temperature correction to its keyword; any enum value other
        /// than the two listed throws ArgumentException.
        /// </summary>
        private static string TestRackFormat3(NitrogenTemperatureCorrectionType d)
        {
            switch (d)
            {
                case NitrogenTemperatureCorrectionType.WrinklerEades1966:
                    return ConstantStrings.NITROGEN_1;
                case NitrogenTemperatureCorrectionType.WrinklerEades1989:
                    return ConstantStrings.NITROGEN_2;
            }
            throw new System.ArgumentException("Invalid NitrogenTemperatureCorrectionType encountered.");
        }

        /// <summary>
        /// Maps each of the three diagnostic types to its keyword; any other value throws
        /// ArgumentException.
        /// </summary>
        private static string DiagnosticFormat(GLDiagnosticType i)
        {
            switch (i)
            {
                case GLDiagnosticType.FixedPressure:
                    return ConstantStrings.Type1GLDiagnosticKeyword;
                case GLDiagnosticType.FixedInjection:
                    return ConstantStrings.Type2GLDiagnosticKeyword;
                case GLDiagnosticType.FixedBoth:
                    return ConstantStrings.Type3GLDiagnosticKeyword;
            }
            throw new System.ArgumentException("Invalid GLDiagnosticType encountered.");
        }

        /// <summary>
        /// Only On and Off are accepted; any other value throws ArgumentOutOfRangeException naming
        /// parameter "m".
        /// </summary>
        private static string ThrottlingFormat(Throttling m)
        {
            switch (m)
            {
                case Throttling.On:
                    return ConstantStrings.ThrottlingOn;
                case Throttling.Off:
                    return ConstantStrings.ThrottlingOff;
                default:
                    throw new ArgumentOutOfRangeException("m", m, Strings.Error_UnspecifiedThrottlingOption);
            }
        }

        /// <summary>
        /// Lines are written in a fixed order: two trim-line parameter lines, the trim line
        /// formatted with the operation's outlet pressure, the optional extra-inputs line, the
        /// multi-case lines, and the gas-lift line last.
        /// </summary>
        private string LocalInlineSensitivityLines(GLDiagnosticsOperation operation, string multiCaseLines)
        {
            var builder = new StringBuilder();
            string trimLine = ConstantStrings.TrimLineParameter;
            builder.AppendLine(trimLine);
            const string trimLineNameEqualsEng = ConstantStrings.TrimLineParameterNameEqualsEng;
            builder.AppendLine(trimLineNameEqualsEng);
            var s = EngineHelper.Format(ConstantStrings.TrimLine4GLDiagnosticsForm, ConstantStrings.FLE_Fmt, operation.OutletPressure);

            builder.AppendLine(s);
            var sysWidgetLine = GetGLDiagnosticsVariableWidgetSensitivityLines(operation);
            if (!string.IsNullOrEmpty(sysWidgetLine))
            {
                builder.AppendLine(sysWidgetLine);
            }

            // Appended without adding a line break, so any break between these lines and the
            // gas-lift line must already be in multiCaseLines.
            if (!string.IsNullOrEmpty(multiCaseLines))
            {
                builder.Append(multiCaseLines);
            }

            trimLine = GasLiftLine(operation);
            builder.AppendLine(trimLine);
            return builder.ToString();
        }

        /// <summary>
        /// Passes NaN for both injection limits, so the min/max fragments written for this
        /// operation always use the built-in defaults.
        /// </summary>
        private string GasLiftLine(GLDiagnosticsOperation operation)
        {
            return GasLiftLine(operation, operation.DiagnosticsType, operation.ThrottlingOption,
                operation.PressureGradientType, operation.SurfaceGasTemperature, operation.SurfaceGasPressure, operation.TargetInjectionRate,
                operation.GasSpecificGravity, double.NaN, double.NaN);
        }

        /// <summary>
        /// Starts from the keyword line built from the filtered sensitivities. It appends the
        /// throttling keyword only when VPC is inactive. Only a WellHead context adds the test-rack
        /// temperature and, again only when VPC is inactive, the nitrogen correction keyword; other
        /// contexts get neither.
        /// </summary>
        public static string GasLiftLine(SingleBranchOperation operation, GLDiagnosticType diagnosticsType, Throttling throttlingOption,
            PressureGradientType pressureGradientType, double surfaceGasTemperature, double surfaceGasPressure, double targetInjectionRate,
            double gasSpecificGravity, double minInjectionRate, double maxInjectionRate)
        {
            var egl = GasLiftLine(operation, GetInlineSenForGLDiagnostics(operation), diagnosticsType,
                surfaceGasTemperature, surfaceGasPressure, targetInjectionRate, gasSpecificGravity, minInjectionRate, maxInjectionRate);
            if (!VpcFlag.IsVpcActive())
            {
                egl += ConstantStrings.NewLine + ThrottlingFormat(throttlingOption);
            }
            WellHead well = operation.Context as WellHead;
            if (well != null)
            {
                // With a measured pressure gradient, a fixed diagnostic text is appended directly
                // after the preceding content.
                if (pressureGradientType == PressureGradientType.Measured)
                {
                    egl += ("_Diagnosis for GLR specialist: - PGRAD IS SET TO MEASURED AND THIS REQUIRES FIXED INJECTION GAS RATE NOW INSTEAD OF GLR FIXED");
                }
                egl += EngineHelper.Format(ConstantStrings.GLDiagnosticsTestRckForm, ConstantStrings.LineTemperature, well.TestRackTemperature);
                if (!VpcFlag.IsVpcActive())
                {
                    egl += (ConstantStrings.NewLine + TestRackFormat3(well.NitrogenCorrectionType));
                }
            }

            return egl;
        }

        /// <summary>
        /// A lazy iterator: it keeps sensitivities that have a base object, a non-blank property
        /// name, a variable type other than varNone, and at least one non-NaN value. Each
        /// enumeration walks SensitivityList again.
        /// </summary>
        private static IEnumerable<SensitivityVariable> GetInlineSenForGLDiagnostics(SingleBranchOperation operation)
        {
            foreach (var s in operation.SensitivityList)
            {
                if (s.BaseObject == null || string.IsNullOrWhiteSpace(s.PropertyName) || s.VariableType == SensitivityVariableType.varNone || !s.ValuesList.Any(v => v.Value.IsNotNaN()))
                {
                    continue;
                }
                yield return s;
            }
        }

        /// <summary>
        /// Each fragment is stored under its engine sub-code, so a sub-code appears at most once
        /// and a later write replaces an earlier one. When the context is not a WellHead, the
        /// gas-gravity and tuning-factor fragments are left out.
        /// </summary>
        private static Dictionary<string, string> BuildOtherKeysForGLDiagnosticsLine(SingleBranchOperation operation, GLDiagnosticType diagnosticsType, double surfaceGasTemperature, double surfaceGasPressure,
            double targetInjectionRate, double gasSpecificGravity, double minInjectionRate, double maxInjectionRate)
        {
            var otherKeys = new Dictionary<string, string>();
            HandleAndAddTemperatureKeywordToGasLiftDiagnosticsLine(surfaceGasTemperature, otherKeys);
            HandleAndAddFixedPressureKeywordToGasLiftDiagnosticsLine(operation, diagnosticsType, surfaceGasPressure, otherKeys);
            HandleAndAddFixedInjectionRateKeywordToGasLiftDiagnosticsLine(operation, diagnosticsType,
               targetInjectionRate, otherKeys);

            HandleAndAddMinMaxInjectionLimitKeywordToGasLiftDiagnosticsLine(diagnosticsType, minInjectionRate, maxInjectionRate, otherKeys);
            var wellHead = operation.Context as WellHead;

            HandleAndAddGasSpecificGravityKeywordToGasLiftDiagnosticsLine(operation, gasSpecificGravity, wellHead, otherKeys);
            HandleAndAddTuningFactorKeywordToGasLiftDiagnosticsLine(wellHead, otherKeys);
            return otherKeys;
        }

        /// <summary>
        /// Written for FixedInjection only when the rate is a number, but always for FixedBoth,
        /// even with a NaN rate. FixedPressure never writes it. The valve-system keyword text is
        /// preferred over the formatted value.
        /// </summary>
        private static void HandleAndAddFixedInjectionRateKeywordToGasLiftDiagnosticsLine(SingleBranchOperation operation,
            GLDiagnosticType diagnosticsType, double targetInjectionRate,
            IDictionary<string, string> otherKeys)

        {
            if ((!double.IsNaN(targetInjectionRate) && diagnosticsType == GLDiagnosticType.FixedInjection) ||
                diagnosticsType == GLDiagnosticType.FixedBoth)
            {
                otherKeys[InjectionRateSubCode] =
                    GetSubCodeAndValueFromOperation(operation, TargetInjectionRate,
                        targetInjectionRate, ConstantStrings.FLE_7_EFmt);
            }
        }

        /// <summary>
        /// Mirrors the injection-rate rule: FixedPressure needs a non-NaN pressure, FixedBoth
        /// always writes, and FixedInjection never writes this fragment.
        /// </summary>
        private static void HandleAndAddFixedPressureKeywordToGasLiftDiagnosticsLine(SingleBranchOperation operation,
            GLDiagnosticType diagnosticsType, double surfaceGasPressure,
            IDictionary<string, string> otherKeys)
        {
            if ((!double.IsNaN(surfaceGasPressure) && diagnosticsType == GLDiagnosticType.FixedPressure) ||
                diagnosticsType == GLDiagnosticType.FixedBoth)
            {
                otherKeys[PressureSubCode] =
                    GetSubCodeAndValueFromOperation(operation, SurfaceGasPressure,
                        surfaceGasPressure, ConstantStrings.FLE_Fmt);
            }
        }

        /// <summary>
        /// Prefers the valve-system keyword text from the operation. If that is empty, or the
        /// operation is null, it falls back to the SubCodeMap sub-code, the equals symbol and the
        /// formatted value. An unmapped property throws at the indexer.
        /// </summary>
        private static string GetSubCodeAndValueFromOperation(SingleBranchOperation operation, string property,
            double value, string format)
        {
            var result = GetSubCodeAndValueFromOperation(operation, property);
            if (operation != null && !string.IsNullOrEmpty(result))
            {
                return result;
            }
            var key = SubCodeMap[property] + ConstantStrings.EqualSymbol;
            return EngineHelper.Format(key, format, value);
        }
        
        /// <summary>
        /// For an unmapped property, TryGetValue leaves subCode null, and that null is still passed
        /// to the valve keyword lookup. A null operation short-circuits through ?. and yields an
        /// empty string, as does a null keyword, so callers only need IsNullOrEmpty.
        /// </summary>
        public static string GetSubCodeAndValueFromOperation(SingleBranchOperation operation, string property)
        {
            string subCode;
            SubCodeMap.TryGetValue(property, out subCode);
            string validveKeyword = operation?.GetGLInjectionValveSystemKeywordText(operation.Context as WellHead, subCode);
            if (string.IsNullOrEmpty(validveKeyword))
            {
                return string.Empty;
            }
            return validveKeyword;
        }

        private static void HandleAndAddTemperatureKeywordToGasLiftDiagnosticsLine(double surfaceGasTemperature,
            IDictionary<string, string> otherKeys)
        {
            // A NaN temperature adds no fragment. Otherwise the value is written with the line
            // temperature format after "temperature=".
            if (!double.IsNaN(surfaceGasTemperature))
            {
                var template = SubCodeMap[SurfaceGasTemperature] + ConstantStrings.EqualSymbol;
                otherKeys[TemperatureSubCode] =
                    EngineHelper.Format(template, ConstantStrings.LineTemperature, surfaceGasTemperature);
            }
        }

        /// <summary>
        /// Applies only to WellHead contexts in black-oil mode. When the well associates an
        /// existing fluid, that fluid's gas gravity replaces the passed value, and the fluid must
        /// be a BlackOilFluid or this throws. If the chosen gravity is NaN, no fragment is written.
        /// </summary>
        private static void HandleAndAddGasSpecificGravityKeywordToGasLiftDiagnosticsLine(SingleBranchOperation operation,
            double gasSpecificGravity, WellHead wellHead,
            IDictionary<string, string> otherKeys)
        {
            if (wellHead != null)
            {
                // The associated fluid is fetched before the fluid-mode check, so the lookup runs
                // even when the model is not black oil.
                BlackOilFluid blackOilFluid = wellHead.GetAssociatedFluid(operation.Model) as BlackOilFluid;
                if (operation.Model.FluidType == FluidMode.fluidBlackOil)
                {
                    double gasGravity = gasSpecificGravity;
                    if (wellHead.GasLiftInputOption == GasLiftInputOption.AssociateExistingFluid)
                    {
                        if (blackOilFluid == null)
                        {
                            throw new ArgumentException("Unexpected error, the associated fluid for well head of type Black Oil is not of type Black Oil Fluid");
                        }
                        gasGravity = blackOilFluid.GasSpecificGravity;
                    }
                    if (gasGravity.IsNotNaN())
                    {
                        otherKeys[GasGravitySubCode] =
                            EngineHelper.Format(SubCodeMap[GasSpecificGravity] + ConstantStrings.EqualSymbol, ConstantStrings.FLE_Fmt, gasGravity);
                    }
                }
            }
        }

        private static void HandleAndAddTuningFactorKeywordToGasLiftDiagnosticsLine(WellHead wellHead, IDictionary<string, string> otherKeys)
        {
            if (wellHead != null)
            {
                // A NaN tuning factor is written as 1. The null operation skips the valve keyword
                // lookup, so this is always "TUNINGFACTOR=" followed by the value in the
                // FLE_5_4_EFmt format.
                var tuningValue = double.IsNaN(wellHead.TuningFactor) ? 1d : wellHead.TuningFactor;
                otherKeys[TuningFactorSubCode] =
                    GetSubCodeAndValueFromOperation(operation: null, property: TuningFactor,
                        value: tuningValue, format: ConstantStrings.FLE_5_4_EFmt);
            }
        }

        /// <summary>
        /// Always writes both limits. Supplied values are used only for FixedPressure and only when
        /// they are not NaN; otherwise the fixed defaults are written. For example, FixedInjection
        /// with a minimum of 0.1 still writes the minimum default.
        /// </summary>
        private static void HandleAndAddMinMaxInjectionLimitKeywordToGasLiftDiagnosticsLine(GLDiagnosticType diagnosticsType,
            double minInjectionRate, double maxInjectionRate, IDictionary<string, string> otherKeys)
        {
            double minValue = diagnosticsType == GLDiagnosticType.FixedPressure && !DataHelper.IsNaN(minInjectionRate) ? minInjectionRate : .03277413;

            double maxValue =
                diagnosticsType == GLDiagnosticType.FixedPressure && !DataHelper.IsNaN(maxInjectionRate) ? maxInjectionRate : 4.9161192;
            otherKeys[MinFlowRateSubCode] =
                EngineHelper.Format(SubCodeMap[MinimumInjectionRate] + ConstantStrings.EqualSymbol, ConstantStrings.FLE_7_EFmt, minValue);

            otherKeys[MaxFlowRateSubCode] =
                EngineHelper.Format(SubCodeMap[MaximumInjectionRate] + ConstantStrings.EqualSymbol, ConstantStrings.FLE_7_EFmt, maxValue);
        }

        /// <summary>
        /// Returns empty when no sensitivity passes the inline filter, or when every one formats to
        /// blank values. Otherwise it returns the extra-inputs header followed by one
        /// invariant-culture item per sensitivity with values, pairing its multi-case reference
        /// with its value text.
        /// </summary>
        private static string GetGLDiagnosticsVariableWidgetSensitivityLines(GLDiagnosticsOperation operation)
        {
            var line = string.Empty;

            var wellheadSensitivityList = GetInlineSenForGLDiagnostics(operation);
            if (!wellheadSensitivityList.Any())
            {
                return line;
            }

            line = ConstantStrings.MultipleCaseExtraInputsLine;
            var bAmongSens = false;
            foreach (var sen in wellheadSensitivityList)
            {
                // The engine identifier is the base object's name and the property name joined by
                // the sensitivity delimiter.
                var keywords = sen.BaseObject.Name + ConstantStrings.SensitivityDelimeterComma + sen.PropertyName;

                var andRan = EngineHelper.FormatSensitivityValuesEng(sen, keywords);

                if (!string.IsNullOrWhiteSpace(andRan))
                {
                    bAmongSens = true;
                    line += (string.Format(CultureInfo.InvariantCulture, ConstantStrings.MultipleCaseExtraInputsItemForm,
                        GetSubCodeForMultiCaseKeyword(operation, sen.PropertyName), andRan));
                }
            }
            if (!bAmongSens) { return string.Empty; }
            return line;
        }
        /// <summary>
        /// Gets the subcode from variable name (propert name) for multi case keyword.
        /// </summary>
        /// <param name="sen">The sen.</param>
        /// <returns>the subcode</returns>
        private static string GetSubCodeFromVariableNameForMultiCaseKeyword(SensitivityVariable sen)
        {
            if (sen == null || sen.BaseObject == null || string.IsNullOrWhiteSpace(sen.DisplayName) ||
                sen.VariableType == SensitivityVariableType.varNone)
            {
                return string.Empty;
            }

            // The property owner, not the base object, must be a SpecialSensObject; sensitivities
            // on other owners get no sub-code and go through GetMultiCaseLines instead.
            if (sen.PropertyOwner is SpecialSensObject == false)
            {
                return string.Empty;
            }

            // A name outside SubCodeMap, such as ValveDiameter, yields an empty string instead of
            // throwing.
            if (!SubCodeMap.ContainsKey(sen.PropertyName))
            {
                return string.Empty;
            }
            return SubCodeMap[sen.PropertyName];
        }

        /// <summary>
        /// Begins with the lookup key and, on a new line, the diagnostic-type keyword, then appends
        /// each fragment preceded by the keyword separator. For example, an active sensitivity on
        /// SurfaceGasTemperature replaces the "temperature=" fragment with "temperature", the value
        /// separator and its quoted multi-case reference, wrapped in keyword separators.
        /// </summary>
        private static string GasLiftLine(SingleBranchOperation operation, IEnumerable<SensitivityVariable> sensitivities, GLDiagnosticType diagnosticsType,
            double surfaceGasTemperature, double surfaceGasPressure, double targetInjectionRate,
            double gasSpecificGravity, double minInjectionRate, double maxInjectionRate)
        {
            var egl = ConstantStrings.GL_DIAGNOSTICS_LOOKUP_KEY;

            egl += (ConstantStrings.NewLine + DiagnosticFormat(diagnosticsType));

            var otherKeys = BuildOtherKeysForGLDiagnosticsLine(operation, diagnosticsType, surfaceGasTemperature, surfaceGasPressure, targetInjectionRate,
                gasSpecificGravity, minInjectionRate, maxInjectionRate);

            // Inactive sensitivities are skipped, so their fixed fragments stay in place.
            foreach (var sensitivity in sensitivities.Where(sen => sen.IsActive))
            {
                var subCode = GetSubCodeFromVariableNameForMultiCaseKeyword(sensitivity);
                if (string.IsNullOrEmpty(subCode))
                {
                    continue;
                }

                // The sensitivity reference replaces any fixed value under the same sub-code, so
                // the engine gets one entry per sub-code.
                if (otherKeys.ContainsKey(subCode))
                {
                    otherKeys.Remove(subCode);
                }
                otherKeys[subCode] = ConstantStrings.KeywordSeparator + subCode + ConstantStrings.SubCodeValueSeparator +
                                        GetSubCodeForMultiCaseKeyword(operation, sensitivity.PropertyName) + ConstantStrings.KeywordSeparator;
            }

            if (otherKeys.Count == 0)
            {
                return egl;
            }

            foreach (var keyValuePair in otherKeys)
            {
                egl += (ConstantStrings.KeywordSeparator + keyValuePair.Value);
            }

            var well = operation.Context as WellHead;
            // The dummy temperature tuning text is added only for WellHead contexts that allow a
            // temperature correction.
            if (well != null && well.CanWriteTemperatureCorrection())
            {
                egl += ConstantStrings.DUMMY_TEMPERATURE_TUNNING;
            }
            return egl;
        }

        /// <summary>
        /// Handles sensitivities that the diagnostics line does not. Helper supplies the main and
        /// sub codes, and a sensitivity is skipped when Helper rejects it or its values format to
        /// blank. TwoPhaseSeparator sensitivities add only a sub-code keyword to multiCases.
        /// System-data special objects produce the returned line, fluid special objects produce
        /// nothing, and all others add both a sub-code keyword and a sensitivity sub-code keyword.
        /// </summary>
        private string GetMultiCaseLines(GLDiagnosticsOperation operation, Network network,
            IDictionary<string, string> multiCases)
        {
            var lines = string.Empty;
            // The caller always passes a dictionary. A null argument would send the results into a
            // local dictionary the caller never sees.
            multiCases = multiCases ?? new Dictionary<string, string>();
            foreach (SensitivityVariable sen in operation.SensitivityList)
            {
                // Only varSensitivity entries with a base object and display name are handled, and
                // those that map to a diagnostics sub-code are left to the gas-lift line.
                if (sen.BaseObject == null || string.IsNullOrWhiteSpace(sen.DisplayName) || !string.IsNullOrEmpty(GetSubCodeFromVariableNameForMultiCaseKeyword(sen)) ||
                    sen.VariableType != SensitivityVariableType.varSensitivity)
                {
                    continue;
                }
                string mainCode;
                string subCode;
                if (!Helper.GetEngineKeywords(sen, network, out mainCode, out subCode))
                {
                    continue;
                }

                var keywords = sen.BaseObject.Name + ConstantStrings.SensitivityDelimeterComma + sen.PropertyName;

                var andRan = EngineHelper.FormatSensitivityValuesEng(sen, keywords);

                if (!string.IsNullOrWhiteSpace(andRan))
                {
                    if (sen.BaseObject is TwoPhaseSeparator)
                    {
                        multiCases.AddSubCodeKeyword(sen.BaseObject.Id, sen.UnitMeasurementName, mainCode, subCode,
                                                    GetSubCodeForMultiCaseKeyword(operation, subCode));

                        continue;
                    }

                    var summaryvarible = false;
                    var fluidProperty = false;
                    var specialSensible = sen.BaseObject as SpecialSensObject;
                    if (specialSensible != null && specialSensible.SensitivityType == SpecialSensObjectType.SystemData)
                    {
                        summaryvarible = true;
                    }

                    if (specialSensible != null && specialSensible.SensitivityType == SpecialSensObjectType.Fluid)
                    {
                        fluidProperty = true;
                    }

                    if (summaryvarible)
                    {
                        // This assigns rather than appends, so the returned string holds the line
                        // of the last system-data sensitivity processed.
                        lines = string.Format(ConstantStrings.LocalMultiCaeLineForTypicalVariable, mainCode, subCode,
                            GetSubCodeForMultiCaseKeyword(operation, subCode), Helper.GetEngineDisplaySymbol(sen.UnitMeasurementName));
                    }

                    if (!summaryvarible && !fluidProperty)
                    {
                        multiCases.AddSubCodeKeyword(sen.BaseObject.Id, sen.UnitMeasurementName, mainCode, subCode,
                                                    GetSubCodeForMultiCaseKeyword(operation, subCode));
                        OperationExtensions.AddSensitivitySubCodeKeyword(operation, sen, multiCases, mainCode, subCode,
                                                    GetSubCodeForMultiCaseKeyword(operation, subCode));
                    }
                }
            }

            return lines;
        }

        /// <summary>
        /// Prefixes the opening quote to the operation's multi-case keyword for the given name;
        /// callers pass either a property name or an engine sub-code.
        /// </summary>
        private static string GetSubCodeForMultiCaseKeyword(SingleBranchOperation operation, string s)
        {
            return ConstantStrings.BeginQuotes + operation.MultiCaseKeyword(s);
        }
    }
}
