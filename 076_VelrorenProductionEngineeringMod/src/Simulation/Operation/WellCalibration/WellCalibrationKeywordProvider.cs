/*
 * Builds the text fragments a simulation keyword writer needs from the current well calibration
 * test: pressure and temperature per node depth, inlet, static-pressure and temperature lines,
 * fluid-ratio override lines, and "subCode =value" keywords for completions, pumps, gas lift and
 * the wellhead. Every state it reads comes through the WellCalibrationOperation given to the
 * constructor: the current test writer, the wellhead, the opt key map and the results provider. A
 * value is taken first from the opt key map, then from the test's scalar items or calibration
 * parameters. The normalized subclass reads normalized results instead and falls back to test
 * data. The remaining classes connect event handlers to calibration result publishers and to the
 * operation's refresh event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.WellCalibration;
using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration
{
    /// <summary>
    /// Most public methods return an empty string, and the numeric helpers return NaN, when the
    /// input item or the current test writer is missing, so callers can concatenate the results
    /// without checks.
    /// </summary>
    public class WellCalibrationKeywordProvider
    {
        // Internal Fields
        ////////////////////////////////////////////////////////////
        protected readonly WellCalibrationOperation _operation;
        /// <summary>
        /// May be null when no test is being written; the entry points check it before reading any
        /// test data.
        /// </summary>
        protected ICalibrationTestDataKeywordWriter CurrentKeywordWriterTest
        {
            get { return _operation.CurrentKeywordWriterTest; }
        }

        private WellHead WellHead
        {
            get { return _operation.WellHead; }
        }

        protected WellCalibrationKeyCounter CurrentOptKeyMap
        {
            get { return _operation.CurrentOptKeyMap; }
        }

        protected IWellCalibrationNormalizedResultsProvider ResultsManager
        {
            get
            {
                return _operation.ResultsProvider;
            }
        }

        // keywords consts
        protected readonly Dictionary<string, string> _keywordSubCodeToPropertyKey = new Dictionary<string, string>()
        {
            {
                "csv", WellCalibrationPropertyKey.DoubleTubeLiquidGasFluidRatioKey
            }, {
                "wsv", WellCalibrationPropertyKey.DoubleTubeTubingLiquidGasFluidRatioKey
            }, {
                "glr", WellCalibrationPropertyKey.GasLiquidRatioKey
            }, {
                "wlr", WellCalibrationPropertyKey.WaterGasRatioKey
            }, {
                "qw", WellCalibrationPropertyKey.DoubleTubeLiquidWaterFluidRatioKey
            }, {
                "wgr", WellCalibrationPropertyKey.DoubleTubeTubingLiquidWaterFluidRatioKey
            }, {
                "qo", WellCalibrationPropertyKey.WaterLiquidRatioKey
            }
        };

        // Constructors
        ////////////////////////////////////////////////////////////
        public WellCalibrationKeywordProvider(WellCalibrationOperation operation)
        {
            _operation = operation;
        }

        // Library Methods (Public)
        ////////////////////////////////////////////////////////////
        public IEnumerable<double> GetExtraNodeDepthsForKeywordWriter()
        {
            // Iterator: nothing is read until enumeration. It yields the bottom-hole depth first
            // and then the wellhead depth, skipping any that is NaN, so the sequence holds zero,
            // one or two depths.
            var bottomHoleDepth = PullCalibrationScalarWithKeyValue(WellCalibrationPropertyKey.BottomHoleDepthKey);
            if (bottomHoleDepth.IsNotNaN()) yield return bottomHoleDepth;
            if (WellHead.WellheadDepth.IsNotNaN()) yield return WellHead.WellheadDepth;
        }

        /// <summary>
        /// Temperature text is appended before pressure text, each only when its value is not NaN,
        /// so a depth with no calibration data yields an empty string.
        /// </summary>
        public string GetNodePressureAndTemperatureForKeywordWriter(double md, bool isInletOutletEquipment)
        {
            var calTestKeywordWriter = CurrentKeywordWriterTest;
            if (calTestKeywordWriter == null) return string.Empty;

            // The depth decides which pair of keys is read; see
            // GetPressureAndTemperatureForKeywordWriter for the order in which the wellhead,
            // bottom hole and pumps are matched.
            var (Pressure, Temperature) = GetPressureAndTemperatureForKeywordWriter(md, isInletOutletEquipment);
            var stringBuilder = new StringBuilder();

            if (Temperature.IsNotNaN())
            {
                var txtTemp = EngineHelper.Format(LayoutKeywords.Temperature, EngineMeasurement.Temperature, Temperature, true);
                stringBuilder.Append(txtTemp);
            }

            if (Pressure.IsNotNaN())
            {
                var txtPressure = EngineHelper.Format(LayoutKeywords.Pressure, EngineMeasurement.Pressure, Pressure, true);
                stringBuilder.Append(txtPressure);
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Inlet text is built from the deepest completion's inlet pressure and temperature, and
        /// the item's name is quoted in the result.
        /// </summary>
        public string InletLine(NamedItem deepestCompletion)
        {
            return PullInletText(deepestCompletion);
        }

        public string GetPwStaticLine(NamedItem completion)
        {
            return PullPwStaticText(completion);
        }

        public string GetTemperatureLine(NamedItem completion)
        {
            return PullTemperatureText(completion);
        }

        public string GetCompletionModelKeywordText(NamedItem completion, string subCode)
        {
            // Only a Perforation with a completion model yields text; any other item gives an
            // empty string.
            if (completion != null) return CreateKeywordTextForCompletionModel(completion, subCode);

            return string.Empty;
        }

        public string GetEspKeywordText(IImplESPDescription espDescription, string subCode)
        {
            if (espDescription == null) return string.Empty;

            // The ESP is resolved from the description's DurableId, and that resolved object
            // supplies both the sub-code mapping and the parameter-key item.
            var esp = FacadeAccessor.Resolve<ESP>(espDescription.DurableId);
            return CreateKeywordText(esp, subCode);
        }

        public string GetPcpKeywordText(PCP pcp, string subCode)
        {
            if (pcp != null) return CreateKeywordText(pcp, subCode);

            return string.Empty;
        }

        public string GetGLPortKeywordText(GasLiftInjection gasLiftInjection, string subCode)
        {
            if (gasLiftInjection != null) return CreateKeywordText(gasLiftInjection, gasLiftInjection, subCode);

            return string.Empty;
        }

        public string GetKeywordText(NamedItem namedItem, string subCode)
        {
            // An item that does not implement IParameterKeyFromSubCode becomes null here, and
            // CreateKeywordText then returns an empty string for it.
            if (namedItem != null) return CreateKeywordText(namedItem as IParameterKeyFromSubCode, namedItem, subCode);

            return string.Empty;
        }

        public string GetGLInjectionValveSystemKeywordText(WellHead well, string subCode)
        {
            // The wellhead serves both as the source of the sub-code mapping and as the item whose
            // name builds the parameter key.
            if (well != null) return CreateKeywordText(well, well, subCode);
            return string.Empty;
        }

        /// <summary>
        /// An override line is produced only when the source is a NamedItem and the test holds a
        /// scalar item for at least one gas-ratio key and at least one water-ratio key.
        /// </summary>
        public string GetFluidOverrideLine(IFluidSource fluidSource)
        {
            var fluidSourceAsNameItem = fluidSource as NamedItem;
            if (fluidSourceAsNameItem == null) return string.Empty;

            //We try to identify which keyword type are used
            var propertyGasWithKeyword = PropertyForGasFluidRatio(fluidSourceAsNameItem);
            var propertyWaterWithKeyword = PropertyForWaterFluidRatio(fluidSourceAsNameItem);
            // If either phase has no ratio in the test the whole line is dropped, because the line
            // always carries both a gas and a water term.
            if (string.IsNullOrEmpty(propertyGasWithKeyword) || string.IsNullOrEmpty(propertyWaterWithKeyword)) return string.Empty;

            //retrieve the values to be put
            var valueGasKeyWordValue = PropertyTextValueForKeyword(propertyGasWithKeyword, fluidSourceAsNameItem, true);
            var valueWaterKeyWordValue = PropertyTextValueForKeyword(propertyWaterWithKeyword, fluidSourceAsNameItem, true);

            var line = GetRateLine(
                propertyGasWithKeyword,
                propertyWaterWithKeyword,
                valueGasKeyWordValue,
                valueWaterKeyWordValue);

            return line;
        }


        // Library Methods (Protected)
        ////////////////////////////////////////////////////////////
        protected string GetRateLine(
            string gasPhaseRatio,
            string waterPhaseRatio,
            string gasPhaseRatioValue,
            string waterPhaseRatioValue)
        {
            // The sub-code table is inverted on every call so a property key can be mapped back to
            // its sub-code; ToDictionary throws if two sub-codes ever map to the same property
            // key.
            var propertyKeyToSubCodeDictionary = _keywordSubCodeToPropertyKey.ToDictionary(x => x.Value, x => x.Key);

            // A property key missing from the table leaves the sub-code null, which concatenates
            // as empty text.
            propertyKeyToSubCodeDictionary.TryGetValue(gasPhaseRatio, out string subCodeGas);
            propertyKeyToSubCodeDictionary.TryGetValue(waterPhaseRatio, out string subCodeWater);

            // Example: gas key GasLiquidRatioKey and water key WaterLiquidRatioKey with values "a"
            // and "b" give "pipeline glr =a qo =b"; unlike the inlet line, no newline is appended.
            return "pipeline " + subCodeGas + " =" + gasPhaseRatioValue + " " + subCodeWater + " =" + waterPhaseRatioValue;
        }


        protected string GetInletLine(NamedItem namedItem, string temperatureText, string pressureText)
        {
            // Output form: " inlet k=<temperature> p=<pressure> "_<name>"" followed by the case
            // newline; the item name is quoted and prefixed with an underscore.
            return " inlet k=" + temperatureText + " p=" + pressureText + @" ""_" + namedItem.Name + @"""" + CaseKeywords.NL;
        }

        protected string PropertyForGasFluidRatio(NamedItem fluidSource)
        {
            // The order of this list matters: GetFluidRatioType returns the first key for which
            // the test holds a scalar item, so earlier keys win when several are present.
            var fluidRatioTypeList = new List<string>()
            {
                WellCalibrationPropertyKey.DoubleTubeLiquidGasFluidRatioKey,
                WellCalibrationPropertyKey.DoubleTubeTubingLiquidGasFluidRatioKey,
                WellCalibrationPropertyKey.GasLiquidRatioKey,
                WellCalibrationPropertyKey.WaterGasRatioKey
            };

            return GetFluidRatioType(fluidSource, fluidRatioTypeList);
        }

        protected string PropertyForWaterFluidRatio(NamedItem fluidSource)
        {
            // As with gas, the first listed key that has a scalar item in the test is the one
            // used.
            var fluidRatioTypeList = new List<string>()
            {
                WellCalibrationPropertyKey.DoubleTubeLiquidWaterFluidRatioKey,
                WellCalibrationPropertyKey.DoubleTubeTubingLiquidWaterFluidRatioKey,
                WellCalibrationPropertyKey.WaterLiquidRatioKey
            };

            return GetFluidRatioType(fluidSource, fluidRatioTypeList);
        }

        /// <summary>
        /// Lookup order: an entry in the opt key map wins and is returned verbatim, without
        /// formatting; otherwise the value is formatted from the test data.
        /// </summary>
        protected virtual string PropertyTextValueForKeyword(string propertyKey, NamedItem namedItem, bool fromScalarItem)
        {
            if (CurrentKeywordWriterTest == null) return string.Empty;
            // The parameter key combines the property key with the item, so the same property on
            // two items looks up two different entries.
            var key = WellCalibrationPropertyKey.GenerateParameterKey(propertyKey, namedItem);
            if (CurrentOptKeyMap.TryGetValue(key, out var optPropValue)) return optPropValue;
            return PropertyTextValueFromTestDataForKeyword(propertyKey, namedItem, fromScalarItem);
        }

        protected string PropertyTextValueFromTestDataForKeyword(string propertyKey, NamedItem namedItem, bool fromScalarItem)
        {
            // fromScalarItem picks the source: a scalar item's DoubleValue, or a calibration
            // parameter's initial value.
            return fromScalarItem ? PropertyTextValueFromScalarItemForKeyword(propertyKey, namedItem) : PropertyTextValueFromFactorForKeyword(propertyKey, namedItem);
        }

        // Method from scalar item
        private string PropertyTextValueFromScalarItemForKeyword(string propertyKey, NamedItem namedItem)
        {
            var scalarItem = CurrentKeywordWriterTest.GetCalibrationScalarItemFromPropertyKeyAndNamedItem(propertyKey, namedItem);
            if (scalarItem != null)
            {
                // Formatted in the measurement of the scalar item's own parameter property; a
                // missing scalar item gives an empty string.
                return EngineHelperFormatKeywordValue(scalarItem.DoubleValue, scalarItem.WellCalibrationParameterProperty.Measurement);
            }

            return string.Empty;
        }

        // Method from factor
        private string PropertyTextValueFromFactorForKeyword(string propertyKey, NamedItem namedItem)
        {
            var parameterKey = WellCalibrationPropertyKey.GenerateParameterKey(propertyKey, namedItem);
            var parameter = CurrentKeywordWriterTest.GetCalibrationParameterFromKey(parameterKey);

            // For this key the value is the first element of the test data's constant C tuple,
            // formatted as normalized rather than in the parameter's measurement.
            if (propertyKey == WellCalibrationPropertyKey.C5tVolumeKey) // constant c
            {
                var (value, _, _) = parameter.WellCalibrationTestData.ConstantCValue(namedItem);

                return EngineHelperFormatKeywordValue(value,
                     EngineMeasurement.Normalized);
            }

            // Every other factor is written as the parameter's initial value in its own
            // measurement.
            return EngineHelperFormatKeywordValue(
                    parameter.InitialValue,
                    parameter.Measurement);
        }

        protected string EngineHelperFormatKeywordValue(double value, string measurement)
        {
            // Every keyword value goes through the LayoutValue layout with false as the last
            // argument, while node temperature and pressure pass true.
            return EngineHelper.Format(LayoutKeywords.LayoutValue, measurement, value, false);
        }

        // Methods for inlet
        private string PullPwStaticText(NamedItem completion)
        {
            // When the completion exists, the " Pw= ... " frame is returned even if the pressure
            // text is empty.
            if (completion == null) return string.Empty;

            var pressureText = PullPressureValue(completion);
            return @" Pw= " + pressureText + @" ";
        }

        private string PullTemperatureText(NamedItem completion)
        {
            // As with Pw, the " k=" prefix is returned even when no temperature value is found.
            if (completion == null) return string.Empty;

            var temperatureText = PullTemperatureValue(completion);
            return @" k=" + temperatureText;
        }

        private string GetFluidRatioType(NamedItem fluidSource, IEnumerable<string> fluidRatioTypeList)
        {
            // FirstOrDefault returns null when no key has a scalar item, and GetFluidOverrideLine
            // treats that null as a missing ratio.
            var propertyTypeValueNotNaN = fluidRatioTypeList.FirstOrDefault(fluidRatioType =>
            {
                var calibrationScalarItem = CurrentKeywordWriterTest.GetCalibrationScalarItemFromPropertyKeyAndNamedItem(fluidRatioType, fluidSource);
                return calibrationScalarItem != null;
            });

            return propertyTypeValueNotNaN;
        }

        private string PullInletText(NamedItem deepestCompletion)
        {
            if (deepestCompletion == null) return string.Empty;

            // Both values come through PropertyTextValueForKeyword, so opt-map entries and, in the
            // normalized subclass, normalized results apply here too.
            var pressureText = PullPressureValue(deepestCompletion);
            var temperatureText = PullTemperatureValue(deepestCompletion);
            return GetInletLine(deepestCompletion, temperatureText, pressureText);
        }

        private double PullCalibrationScalarWithKeyValue(string key)
        {
            // NaN marks a missing value; callers test it with IsNotNaN before using the number.
            if (CurrentKeywordWriterTest == null) return double.NaN;

            // Looked up by property key alone, with no item, so one test-wide value such as the
            // bottom-hole depth is returned.
            var scalarItem = CurrentKeywordWriterTest.GetCalibrationScalarItemFromPropertyKey(key);

            if (scalarItem != null)
                return scalarItem.DoubleValue;

            return double.NaN;
        }

        private string PullPressureValue(NamedItem completion)
        {
            return PropertyTextValueForKeyword(WellCalibrationPropertyKey.InletPressureKey, completion, true);
        }

        private string PullTemperatureValue(NamedItem completion)
        {
            return PropertyTextValueForKeyword(WellCalibrationPropertyKey.InletTemperatureKey, completion, true);
        }

        // Create Keywords
        private string CreateKeywordTextForCompletionModel(NamedItem namedItem, string subCode)
        {
            // The completion model supplies the sub-code mapping, while the perforation is the
            // named item used to build the parameter key.
            var perfo = namedItem as Perforation;
            if (perfo == null || perfo.CompModel == null) return string.Empty;
            return CreateKeywordText(perfo.CompModel, perfo, subCode);
        }

        private string CreateKeywordText(ESP esp, string subCode)
        {
            return CreateKeywordText(esp, esp, subCode);
        }

        private string CreateKeywordText(PCP pcp, string subCode)
        {
            return CreateKeywordText(pcp, pcp, subCode);
        }

        private string CreateKeywordText(IParameterKeyFromSubCode itemWithCalibrationReadyParam, NamedItem namedItem, string subCode)
        {
            // An empty sub-code or an item without a sub-code mapping yields an empty string.
            if (string.IsNullOrEmpty(subCode) || itemWithCalibrationReadyParam == null) return string.Empty;

            // The item maps the sub-code to a property key and tells whether its value comes from
            // a scalar item or a calibration parameter.
            var (propertyKey, fromScalarItem) = itemWithCalibrationReadyParam.GetPropertyKeyFromSubCode(subCode);
            if (string.IsNullOrEmpty(propertyKey)) return string.Empty;

            var keyValue = PropertyTextValueForKeyword(propertyKey, namedItem, fromScalarItem);

            // A sub-code with no value gives no text at all, so a bare "subCode =" is never
            // written.
            if (string.IsNullOrEmpty(keyValue)) return string.Empty;

            // Example: sub-code "qo" with value text "12" gives "qo =12 "; the trailing space
            // separates it from the next keyword.
            return subCode + @" =" + keyValue + " ";
        }

        private (string, string) GetInletBottomHolePressureAndTemperatureKeys(bool isInletOutletEquipment)
        {
            // At the wellhead depth, inlet/outlet equipment uses inlet keys for a producing well
            // and outlet keys for an injection well; other equipment uses bottom-hole keys.
            if (isInletOutletEquipment)
            {
                if (!WellHead.IsInjection)
                    return (WellCalibrationPropertyKey.InletPressureKey, WellCalibrationPropertyKey.InletTemperatureKey);

                return (WellCalibrationPropertyKey.OutletPressureKey, WellCalibrationPropertyKey.OutletTemperatureKey);
            }

            return (WellCalibrationPropertyKey.BottomHolePressureKey, WellCalibrationPropertyKey.BottomHoleTemperatureKey);
        }

        private (double Pressure, double Temperature) GetPressureAndTemperatureForKeywordWriter(double md, bool isInletOutletEquipment)
        {
            // Depths are matched in order: wellhead, then bottom hole, then pump. If the wellhead
            // and bottom-hole depths coincide, the wellhead branch wins.
            if (md.AlmostEqual(WellHead.WellheadDepth))
            {
                var (pressureKeyword, ratioTemperatureKeyword) = GetInletBottomHolePressureAndTemperatureKeys(isInletOutletEquipment);

                // Passing false leaves the test's IsIntake flag untouched for wellhead nodes.
                return TryReturnPressureAndTemperature(pressureKeyword, ratioTemperatureKeyword, false);
            }

            var bottomHoleDepth = PullCalibrationScalarWithKeyValue(WellCalibrationPropertyKey.BottomHoleDepthKey);

            // The NaN check comes first, so a test with no bottom-hole depth never matches here.
            if (bottomHoleDepth.IsNotNaN() && bottomHoleDepth.AlmostEqual(md))
            {
                return TryReturnPressureAndTemperature(WellCalibrationPropertyKey.BottomHolePressureKey, WellCalibrationPropertyKey.BottomHoleTemperatureKey);
            }

            // Pumps are tried only when a single ESP or PCP exists; any other depth gets NaN for
            // both values.
            if (WellHead.SingleEsp != null || WellHead.SinglePcp != null)
                return ReturnPressureAndTemperatureFromPump(md);

            return (double.NaN, double.NaN);
        }

        private (double, double) ReturnPressureAndTemperatureFromPump(double md)
        {
            var esp = WellHead.SingleEsp;
            // The ESP is checked before the PCP, so if both sit at this depth the ESP keys are
            // used.
            if (esp != null && esp.Location.Depth.AlmostEqual(md))
            {
                // IsIntake picks intake or discharge keys, and TryReturnPressureAndTemperature
                // then flips the flag. Trace: with IsIntake false, the first call at the pump
                // depth reads discharge values and sets the flag true; the next call reads intake
                // values and sets it false again.
                if (CurrentKeywordWriterTest.IsIntake)
                    return TryReturnPressureAndTemperature(WellCalibrationPropertyKey.EspIntakePressureKey, WellCalibrationPropertyKey.EspIntakeTemperatureKey, true);

                return TryReturnPressureAndTemperature(WellCalibrationPropertyKey.EspDischargePressureKey, WellCalibrationPropertyKey.EspDischargeTemperatureKey, true);
            }

            var pcp = WellHead.SinglePcp;

            // Same intake/discharge alternation as for the ESP, applied to the PCP's keys.
            if (pcp != null && pcp.Location.Depth.AlmostEqual(md))
            {
                if (CurrentKeywordWriterTest.IsIntake)
                    return TryReturnPressureAndTemperature(WellCalibrationPropertyKey.PcpIntakePressureKey, WellCalibrationPropertyKey.PcpIntakeTemperatureKey, true);

                return TryReturnPressureAndTemperature(WellCalibrationPropertyKey.PcpDischargePressureKey, WellCalibrationPropertyKey.PcpDischargeTemperatureKey, true);
            }

            return (double.NaN, double.NaN);
        }

        private (double, double) TryReturnPressureAndTemperature(string pressureKeyword, string ratioTemperatureKeyword, bool switchValueBasedOnIsIntake = false)
        {
            // toggle the IsIntake flag of the current test
            if (switchValueBasedOnIsIntake)
                CurrentKeywordWriterTest.IsIntake = !CurrentKeywordWriterTest.IsIntake;

            return (PullCalibrationScalarWithKeyValue(pressureKeyword), PullCalibrationScalarWithKeyValue(ratioTemperatureKeyword));
        }
    }

    /// <summary>
    /// Variant that writes normalized result values instead of raw test values, and falls back to
    /// test data when a normalized value is missing.
    /// </summary>
    public class WellCalibrationNormalizedKeywordProvider : WellCalibrationKeywordProvider
    {
        // Constructors
        ////////////////////////////////////////////////////////////
        public WellCalibrationNormalizedKeywordProvider(WellCalibrationOperation operation) : base(operation) { }

        // Library Methods (Protected)
        ////////////////////////////////////////////////////////////
        protected override string PropertyTextValueForKeyword(string propertyKey, NamedItem namedItem, bool fromScalarItem)
        {
            // Text is produced only when there is a current test, a results provider, and
            // normalized results for the test's result name.
            if (CurrentKeywordWriterTest == null || ResultsManager == null) return string.Empty;
            var result = ResultsManager.GetNormalizedResults(CurrentKeywordWriterTest.GetResultTestName());
            if (result != null) return PropertyTextNormalizedValueForKeyword(propertyKey, namedItem, result, fromScalarItem);
            else return string.Empty;
        }

        private string PropertyTextNormalizedValueForKeyword(string propertyKey, NamedItem namedItem, WellCalibrationScalarResults results, bool fromScalarItem)
        {
            var key = WellCalibrationPropertyKey.GenerateParameterKey(propertyKey, namedItem);
            // Unlike the base class, a key found in the opt key map gives an empty string here, so
            // such parameters produce no keyword text in this variant.
            if (CurrentOptKeyMap.TryGetValue(key, out var optPropValue)) return string.Empty;

            // The flag decides whether the key resolves to a scalar item or a calibration
            // parameter; if the result does not implement
            // IParameterWithCalibrationParameterProperty the cast gives null and the method
            // returns empty.
            var parameter = fromScalarItem ? CurrentKeywordWriterTest.GetCalibrationScalarItemFromKey(key) as IParameterWithCalibrationParameterProperty : CurrentKeywordWriterTest.GetCalibrationParameterFromKey(key) as IParameterWithCalibrationParameterProperty;
            if (parameter?.WellCalibrationParameterProperty == null) return string.Empty;

            var parameterProperty = parameter.WellCalibrationParameterProperty;
            var parameterName = parameterProperty.Name;
            // Results are indexed by the parameter property's name and the Normalized result
            // column.
            var item = results[parameterName, WellCalibrationResultConstants.Normalized];
            if (item != null)
                return EngineHelperFormatKeywordValue(item.DoubleValue, parameterProperty.Measurement);
            // When no normalized value exists, the base class's test-data path is used, but the
            // opt-map check is skipped because it was done above.
            return PropertyTextValueFromTestDataForKeyword(propertyKey, namedItem, fromScalarItem);
        }
    }

    /// <summary>
    /// Passes the base the lambdas that add and remove the handler on NormalizedVisibilityChanged,
    /// along with the weak-delegate flag.
    /// </summary>
    public class WellCalibrationNormalizedVisibilitySubscription: StandardEventSubscription<IWellCalibrationResultsHelper, EventArgs>
    {
        public WellCalibrationNormalizedVisibilitySubscription(IWellCalibrationResultsHelper eventPublisher, EventHandler<EventArgs> eventHandler, bool useWeakDelegate = false)
            : base(eventPublisher, eventHandler,
                (x, y) => x.NormalizedVisibilityChanged += y,
                (x, y) => x.NormalizedVisibilityChanged -= y,
                useWeakDelegate)
        {
        }
    }

    public class WellCalibrationOperationCaseFinishedSubscription : StandardEventSubscription<IWellCalibrationResultManager, CaseFinishedEventArgs>
    {
        public WellCalibrationOperationCaseFinishedSubscription(IWellCalibrationResultManager eventPublisher, EventHandler<CaseFinishedEventArgs> eventHandler, bool useWeakDelegate = false)
            : base(eventPublisher, eventHandler,
                (x, y) => x.CaseFinished += y,
                (x, y) => x.CaseFinished -= y,
                useWeakDelegate)
        {
            // Runs after the base constructor has been given the CaseFinished add and remove
            // lambdas, and broadcasts the cases already loaded; none of the other subscription
            // classes makes such a call.
            eventPublisher.BroadcastCurrentLoadedCases();
        }
    }

    public class WellCalibrationOperationFinishedSubscription: StandardEventSubscription<IWellCalibrationResultManager, EventArgs>
    {
        /// <summary>
        /// Same pattern as above, bound to the result manager's RunFinished event.
        /// </summary>
        public WellCalibrationOperationFinishedSubscription(IWellCalibrationResultManager eventPublisher, EventHandler<EventArgs> eventHandler, bool useWeakDelegate = false)
            : base(eventPublisher, eventHandler,
                (x, y) => x.RunFinished += y,
                (x, y) => x.RunFinished -= y,
                useWeakDelegate)
        {
        }
    }

    /// <summary>
    /// Same pattern, bound to the operation's own OperationRefreshed event.
    /// </summary>
    public class WellCalibrationOperationRefreshedSubscription : StandardEventSubscription<WellCalibrationOperation, EventArgs>
    {
        public WellCalibrationOperationRefreshedSubscription(WellCalibrationOperation eventPublisher, EventHandler<EventArgs> eventHandler, bool useWeakDelegate = false)
            : base(eventPublisher, eventHandler,
                (x, y) => x.OperationRefreshed += y,
                (x, y) => x.OperationRefreshed -= y,
                useWeakDelegate)
        {
        }
    }
}
