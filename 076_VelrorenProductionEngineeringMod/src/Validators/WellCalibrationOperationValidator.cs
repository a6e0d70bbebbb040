/*
 * Checks well calibration operations and records every problem it finds in a shared concurrent
 * issue dictionary instead of returning them. The batch Validate wraps the whole pass in a
 * duration logger and a priming scope, then calls the static Validate for each item. That method
 * first checks the artificial lift setup, then the flow correlation, then the calibration
 * parameter factors, and last the test data. Each check builds a nested display path, tags its
 * issues as data matching, and adds them with TryAdd. Because TryAdd is used, the first issue
 * stored under a key stays and later ones with the same key are dropped.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Validator for <see cref="WellCalibrationOperation"/>.
    /// </summary>
    public class WellCalibrationOperationValidator : OperationGroupValidator<WellCalibrationOperation>, IOperationStatusProvider<WellCalibrationOperation>
    {
        /// <summary>
        /// The returned sequence is always ValidationIssue.None. Callers read the findings from
        /// legacyCruft.Issues, which every nested check fills in place.
        /// </summary>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            // Both disposables wrap the whole loop, so the timing covers every item and the
            // priming scope stays open until the last item has been validated.
            using (new DurationLogger(true))
            {
                using (Infrastructure.Toolkit.Common.FacadeAccessor.StartPriming())
                {
                    // The input is materialised once before the loop, so a lazy sequence is
                    // enumerated only a single time.
                    var itemList = items.ToList();
                    foreach (var item in itemList)
                    {
                        // The `as` cast gives null when the target is some other type, and that
                        // null goes straight on to the static Validate.
                        var wellCalibrationOperation = item.TargetObject as WellCalibrationOperation;
                        Validate(wellCalibrationOperation, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)(object)item.RootObject);
                    }
                }
            }

            return ValidationIssue.None;
        }

        /// <summary>
        /// Validates the specified well calibration operation.
        /// </summary>
        /// <param name="wellCalibrationOperation">The well calibration operation.</param>
        /// <param name="issues">The validation issues dictionary.</param>
        /// <param name="rules">The validation rules dictionary.</param>
        /// <param name="path">The validation issue path.</param>
        /// <param name="rootItem">The validation model root.</param>
        public static void Validate(WellCalibrationOperation wellCalibrationOperation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            // When the wellhead's artificial lift setup fails this check, a single issue is stored
            // and the method returns, so none of the flow correlation, parameter factor or test
            // data checks run for this operation.
            if (!wellCalibrationOperation.WellHead.ValidArtificialLiftSetupForWellCalibration())
            {
                // multiple artificial lift
                var validationIssue = new ValidationIssue(path, rootItem, CruftStrings.Model01004, wellCalibrationOperation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_WellCalibration_MultipleActiveArtificialLift)
                {
                    ExtraInfo = CalibrationProcessType.DataMatching,
                };
                // This issue's key is built from the whole issue, while most other checks in this
                // class build the key from the root item, the property owner and the property.
                issues.TryAdd(new ValidationIssueKey(validationIssue), validationIssue);
                return;
            }

            // The order fixes which issue wins when two checks produce the same key, because
            // TryAdd keeps the first one stored.
            ValidateFlowCorrelation(wellCalibrationOperation, issues, rules, path, rootItem);
            ValidateCalibrationParameterFactors(wellCalibrationOperation, issues, rootItem, path);
            ValidateTestDataParameter(wellCalibrationOperation, issues, rootItem, path);
        }

        private static void ValidateFlowCorrelation(WellCalibrationOperation wellCalibrationOperation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            // Every path below this point is nested under the operation path followed by the flow
            // correlation segment, for example path → flow correlation → swap angle.
            var operationFlowCorrelationPath = GetPath(new List<string> { path, CoreResourceStrings.Validation_SimulationSettings_FlowCorrelation });
            var flowCorrelationSwapAnglePath = GetPath(operationFlowCorrelationPath, CoreResourceStrings.Validation_FlowCorrelationSwapAngel);
            // Swap angle validation
            var swapAngleValidationError = FlowCorrelationValidator.ValidateSwapAngle(wellCalibrationOperation.FlowCorrelation, rules, flowCorrelationSwapAnglePath, rootItem);
            // A null result means the swap angle passed. Only this issue gets the data matching
            // tag here, because the multiphase validators below write their own issues straight
            // into the dictionary.
            if (swapAngleValidationError != null)
            {
                swapAngleValidationError.ExtraInfo = CalibrationProcessType.DataMatching;
                var swapAngleKey = new ValidationIssueKey(swapAngleValidationError.RootItem, swapAngleValidationError.PropertyOwner, swapAngleValidationError.Property);
                // The key names the issue's owner and property, so a second swap angle issue for
                // the same owner is ignored.
                issues.TryAdd(swapAngleKey, swapAngleValidationError);
            }

            // FlowCorrelations validation
            var flowCorrelation = wellCalibrationOperation.FlowCorrelation;

            var verticalFlowCorrelationPath = GetPath(operationFlowCorrelationPath, CoreResourceStrings.Validation_VerticalFlowCorrelation);
            // Vertical and horizontal correlations go through the same validator with the same
            // dictionary and rules. Only the path segment differs, so their issues can be told
            // apart.
            MultiPhaseFlowCorrelationValidator.Validate(flowCorrelation.VerticalFlowCorrelation, issues, rules, verticalFlowCorrelationPath, rootItem);
            var horizontalFlowCorrelationPath = GetPath(operationFlowCorrelationPath, CoreResourceStrings.Validation_HorizontalFlowCorrelation);

            MultiPhaseFlowCorrelationValidator.Validate(flowCorrelation.HorizontalFlowCorrelation, issues, rules, horizontalFlowCorrelationPath, rootItem);
        }

        private static void ValidateTestDataParameter(WellCalibrationOperation wellCalibrationOperation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, ModelItem rootItem, string path)
        {
            // Test parameter issues are nested as path → test parameter segment → test name →
            // property.
            var testDataPath = GetPath(path, CoreResourceStrings.Validation_WellCalibration_TestParameter);
            // Inactive tests are skipped here. Later in this method they also count as absent for
            // the at-least-one-active check and for the measured temperature check.
            foreach (var testData in wellCalibrationOperation.TestData.Where(t => t.IsActive))
            {
                var testPath = GetPath(testDataPath, testData.GetTestName());
                // This collects the points that already failed their rule in this test.
                // ValidateGaugeMD uses it to treat those points as having no usable value.
                var issueParameters = new List<WellCalibrationScalarItem>();
                foreach (var item in testData.ApplicableTestDataPoints())
                {
                    // The operation supplies the default rule for the point. The switch below may
                    // replace it, or copy it with a different Required flag, for three specific
                    // keys.
                    var rule = wellCalibrationOperation.GetValidationRuleForTestParameter(item);
                    var key = item.ParameterKey;
                    switch (key)
                    {
                        case WellCalibrationPropertyKey.DownholeGaugeParameterKey:
                            // The gauge depth range rule replaces the default only when a value
                            // has been entered. An empty gauge depth keeps the operation's own
                            // rule.
                            if (item.DoubleValue.IsNotNaN())
                                rule = GetDownHoleGaugeRule(wellCalibrationOperation.WellHead);

                            break;
                        case WellCalibrationPropertyKey.WellheadParameterKey:
                            // An injector whose branch start and end match the wellhead must
                            // supply wellhead data. A producer whose branch differs from the
                            // wellhead is released from the requirement. Any other combination
                            // keeps the default rule unchanged.
                            if (wellCalibrationOperation.WellHead.IsInjection && wellCalibrationOperation.IsBranchStartOrEndDifferentFromWellHead is false)
                                rule = new ValidationRule(rule) { Required = true };
                            else if (wellCalibrationOperation.WellHead.IsInjection is false && wellCalibrationOperation.IsBranchStartOrEndDifferentFromWellHead)
                                rule = new ValidationRule(rule)
                                {
                                    Required = false
                                }; // disable required rule for producer
                            break;
                        case WellCalibrationPropertyKey.WellheadTemperatureParameterKey:
                            // The two halves of this condition together reduce to the branch flag
                            // alone. Whenever the branch start or end differs from the wellhead,
                            // the wellhead temperature becomes optional for injectors and
                            // producers alike.
                            if ((wellCalibrationOperation.WellHead.IsInjection && wellCalibrationOperation.IsBranchStartOrEndDifferentFromWellHead)
                                || (wellCalibrationOperation.WellHead.IsInjection is false && wellCalibrationOperation.IsBranchStartOrEndDifferentFromWellHead))
                                rule = new ValidationRule(rule) { Required = false };
                            break;
                    }

                    // A point without any rule is not checked and cannot end up in the skip list.
                    if (rule != null)
                    {
                        var propertyPath = GetPath(testPath, rule, key);
                        var validationError = item.ValidatePropertyWithRule(WellCalibrationScalarItem.WellCalibrationScalarItemParameterPropertyKey, rule, propertyPath, wellCalibrationOperation);
                        if (validationError != null)
                        {
                            validationError.ExtraInfo = CalibrationProcessType.DataMatching;
                            validationError.RedirectTo = testData;
                            // The key is the point plus the fixed scalar parameter property key,
                            // so each data point holds at most one issue.
                            var key1 = new ValidationIssueKey(rootItem, item, WellCalibrationScalarItem.WellCalibrationScalarItemParameterPropertyKey);
                            issues.TryAdd(key1, validationError);
                            issueParameters.Add(item);
                        }
                    }
                }
                // The gauge cross-checks run once per active test, after every point of that test
                // has been checked against its rule.
                ValidateGaugeMD(testData, issues, rootItem, testPath, issueParameters);
            }

            // These two checks look at the whole operation, so each adds at most one issue no
            // matter how many tests exist.
            ValidateAtLeastOneActiveTestData(wellCalibrationOperation, issues, rootItem, testDataPath);
            var validationIssue = ValidateAtLeaseOneMeasuredTemperatureWhenUValueIsCalibrated(wellCalibrationOperation, rootItem, testDataPath);
            if (validationIssue != null)
            {
                var key = new ValidationIssueKey(validationIssue);
                issues.TryAdd(key, validationIssue);
            }
        }

        /// <summary>
        /// The allowed gauge depth runs from the wellhead depth to the total tubing string length.
        /// For example, with a wellhead depth of 30 and a tubing length of 2500, a gauge depth of
        /// 2600 is rejected and 1200 passes.
        /// </summary>
        private static ValidationRule GetDownHoleGaugeRule(WellHead wellHead)
        {
            var totalWellBoreLength = wellHead.DefaultBorehole.TubingWellString.CalcTotalLength(true);
            return new ValidationRule
            {
                DisplayPropertyName = CoreStrings.WellCalibrationParameter_Downhole_Gauge_MD,
                GreaterThanOrEqualTo = wellHead.WellheadDepth,
                NumberOfSignificantDigits = 8,
                LessThanOrEqualTo = totalWellBoreLength,
                Required = false,
                UnitMeasurement = UnitMeasurementStrings.LengthA
            };
        }

        /// <summary>
        /// The three points are looked up by key as the gauge depth, the gauge temperature and the
        /// gauge pressure, matching the keys used earlier in the test data check. If any of the
        /// three is missing from the test, no cross-check runs.
        /// </summary>
        private static void ValidateGaugeMD(WellCalibrationTestData testData, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, ModelItem rootItem, string path, List<WellCalibrationScalarItem> skipedTestDataPoints)
        {
            var downholePraSME = testData.GetCalibrationScalarItemFromKey(WellCalibrationPropertyKey.DownholeGaugeParameterKey);
            var downholePvtSME = testData.GetCalibrationScalarItemFromKey(WellCalibrationPropertyKey.DownholeGaugeTemperatureParameterKey);
            var downHolePtSME = testData.GetCalibrationScalarItemFromKey(WellCalibrationPropertyKey.DownholeGaugePressureParameterKey);
            if (downholePraSME == null || downHolePtSME == null || downholePvtSME == null)
            {
                return;
            }
            // Counts as set only when the value is a number and the point did not already fail its
            // own rule. A flagged point is treated like an empty one.
            var downHoleOrPressureTempWasTuned = IsValid(downholePraSME, skipedTestDataPoints);
            var downHoleWasMeasuredPressure = IsValid(downHolePtSME, skipedTestDataPoints);
            var downHoleMeasuredTemperature = IsValid(downholePvtSME, skipedTestDataPoints);
            // A gauge depth with neither a pressure nor a temperature reading is flagged on both
            // readings. For example, depth 1500 with both readings empty gives two issues. This
            // check uses the raw NaN test and ignores the skip list.
            if (downHoleOrPressureTempWasTuned && downHolePtSME.DoubleValue.IsNaN()
                                               && downholePvtSME.DoubleValue.IsNaN())
            {
                AddIssue(issues, rootItem, downholePvtSME, path, CoreResourceStrings.Validation_WellCalibration_Missing_Gauge_Parameter);
                AddIssue(issues, rootItem, downHolePtSME, path, CoreResourceStrings.Validation_WellCalibration_Missing_Gauge_Parameter);
            }

            // A pressure or temperature reading without a gauge depth flags the depth. For
            // example, pressure 200 with an empty depth gives one missing depth issue.
            if ((downHoleMeasuredTemperature || downHoleWasMeasuredPressure)
                && downholePraSME.DoubleValue.IsNaN())
            {
                AddIssue(issues, rootItem, downholePraSME, path, CoreResourceStrings.Validation_WellCalibration_Missing_Gauge_MD);
            }
        }

        /// <summary>
        /// A point is usable only when its value is not NaN and it is absent from the skip list.
        /// </summary>
        private static bool IsValid(WellCalibrationScalarItem wellCalibrationScalarItem, IEnumerable<WellCalibrationScalarItem> skipTestDataPoints)
        {
            return wellCalibrationScalarItem.DoubleValue.IsNotNaN() && skipTestDataPoints.Contains(wellCalibrationScalarItem) is false;
        }

        private static void AddIssue(ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, ModelItem rootItem, WellCalibrationScalarItem wellCalibrationScalar, string path, string message)
        {
            // The point's property name is found through its test and operation, and that name
            // becomes the last segment of the issue path.
            var wellCalibrationParameterProperty = wellCalibrationScalar.WellCalibrationTestData.WellCalibrationOperation.GetTestParameterProperty(wellCalibrationScalar);
            path = GetPath(path, wellCalibrationParameterProperty.Name);

            var validationIssue = new ValidationIssue(path, rootItem, WellCalibrationScalarItem.WellCalibrationScalarItemParameterPropertyKey, wellCalibrationScalar, null, ValidationMessageType.Others, message)
            {
                ExtraInfo = CalibrationProcessType.DataMatching,
                RedirectTo = wellCalibrationScalar.WellCalibrationTestData
            };

            // The owner here is the scalar point. If the rule check already stored an issue for
            // this point, that earlier issue stays and this one is dropped.
            var key1 = new ValidationIssueKey(validationIssue.RootItem, validationIssue.PropertyOwner, validationIssue.Property);
            issues.TryAdd(key1, validationIssue);
        }

        /// <summary>
        /// At least one test data is needed for well calibration.
        /// </summary>
        /// <param name="wellCalibrationOperation">The well calibration operation.</param>
        /// <param name="issues">The issues.</param>
        /// <param name="rootItem">The root item.</param>
        /// <param name="path">The path.</param>
        public static void ValidateAtLeastOneActiveTestData(WellCalibrationOperation wellCalibrationOperation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, ModelItem rootItem, string path)
        {
            // A null result means at least one test is active, so nothing is added.
            var validationError = CheckAtLeastOneActiveTest(wellCalibrationOperation, rootItem, path);
            if (validationError == null)
            {
                return;
            }

            var key1 = new ValidationIssueKey(validationError.RootItem, validationError.PropertyOwner, validationError.Property);
            issues.TryAdd(key1, validationError);
        }

        /// <summary>
        /// At least one measured temperature is needed when U value is calibrated.
        /// </summary>
        /// <param name="wellCalibrationOperation">The well calibration operation.</param>
        /// <param name="rootItem">The root item.</param>
        /// <param name="path">The path.</param>
        /// <returns>Return error.</returns>
        public static ValidationIssue ValidateAtLeaseOneMeasuredTemperatureWhenUValueIsCalibrated(WellCalibrationOperation wellCalibrationOperation, ModelItem rootItem, string path)
        {
            // Only a U value parameter marked for calibration triggers this check. SingleOrDefault
            // throws InvalidOperationException if more than one calibrated U value entry matches.
            var uValueParameter = wellCalibrationOperation.CalibrationParameters.SingleOrDefault(c => c.ParameterKey == WellCalibrationPropertyKey.UValueParameterKey && c.Calibrate);
            if (uValueParameter == null)
            {
                return null;
            }

            // The temperature keys are taken from the applicable test parameters measured in
            // temperature, leaving out the estimated U property. If there are none, there is
            // nothing to require.
            var checkTemperatureParameterKeyList = wellCalibrationOperation.ApplicableTestParameters().Where(p => p.PropertyKey != WellCalibrationPropertyKey.EstimatedU && p.Measurement == UnitMeasurementStrings.Temperature).Select(c => c.ParameterKey).ToList();
            if (!checkTemperatureParameterKeyList.Any())
            {
                return null;
            }

            foreach (var testData in wellCalibrationOperation.TestData.Where(t => t.IsActive))
            {
                var wellCalibrationScalarItems = testData.TestDataPoints.Where(t => checkTemperatureParameterKeyList.Contains(t.ParameterKey));
                // All returns true for an empty sequence, so an active test with no points under
                // these keys fails just like one whose temperature points are all NaN.
                if (wellCalibrationScalarItems.All(t => t.DoubleValue.IsNaN()))
                {
                    var validationIssue = new ValidationIssue(path, rootItem, ModelCruftNumbers.MinimumDurationMinutes, wellCalibrationOperation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_WellCalibration_Requires_AtLeast_Measured_Temperature)
                    {
                        ExtraInfo = CalibrationProcessType.DataMatching
                    };
                    // The method returns at the first failing active test, so the operation gets
                    // at most one issue however many tests fail.
                    return validationIssue;
                }
            }

            return null;
        }

        /// <summary>
        /// Checks at least one active test.
        /// </summary>
        /// <param name="wellCalibrationOperation">The well calibration operation.</param>
        /// <param name="rootItem">The root item.</param>
        /// <param name="path">The path.</param>
        /// <returns>Validation error.</returns>
        public static ValidationIssue CheckAtLeastOneActiveTest(WellCalibrationOperation wellCalibrationOperation, ModelItem rootItem, string path)
        {
            // A single active test is enough to pass. An empty test list fails just like a list of
            // inactive tests.
            if (wellCalibrationOperation.TestData.Any(t => t.IsActive))
            {
                return null;
            }

            var validationIssue = new ValidationIssue(path, rootItem, ModelCruftNumbers.MinimumDurationMinutes, wellCalibrationOperation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_WellCalibration_NoActive_TestData)
            {
                ExtraInfo = CalibrationProcessType.DataMatching
            };

            return validationIssue;
        }

        private static void ValidateCalibrationParameterFactors(WellCalibrationOperation wellCalibrationOperation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, ModelItem rootItem, string path)
        {
            // Parameter factor issues are nested as path → calibration parameter segment → test
            // name → property → min, max or initial value.
            path = GetPath(path, CoreResourceStrings.Validation_WellCalibration_CalibrationParameter);
            foreach (var testData in wellCalibrationOperation.TestData.Where(t => t.IsActive))
            {
                var testDataPath = GetPath(path, testData.GetTestName());
                foreach (var parameterFactor in testData.ParameterFactors)
                {
                    var key = parameterFactor.ParameterKey;

                    // missing initialvalue
                    if (CheckFalsePositiveMissingInitialValue(issues, testDataPath, rootItem, parameterFactor))
                        continue;

                    var calibrationParameter = wellCalibrationOperation.WellCalibrationParameterProvider.GetCalibrationParameterFromKey(key);
                    // A factor whose key has no matching calibration parameter, or whose parameter
                    // is not calibrated, gets no range checks.
                    if (calibrationParameter == null || calibrationParameter.Calibrate is false)
                        continue;

                    var hasValidationIssue = ValidatePropertyWithRule(wellCalibrationOperation, issues, testDataPath, rootItem, parameterFactor, CruftStrings.Model01001);
                    // The non-short-circuit `|=` means the max value is still checked after the
                    // min value fails, so both bounds can be reported in one pass.
                    hasValidationIssue |= ValidatePropertyWithRule(wellCalibrationOperation, issues, testDataPath, rootItem, parameterFactor, CruftStrings.Model01002);

                    // The initial value is compared with min and max only when both bounds passed
                    // their own rules, so it is never measured against a rejected bound.
                    if (hasValidationIssue is false)
                    {
                        ValidateInitialParameterFactor(wellCalibrationOperation, issues, rootItem, testDataPath, parameterFactor);
                    }
                }
            }

            // These two checks run once per operation, after all factors of all active tests, and
            // each adds at most one issue.
            var constantCOrSlopeNError = ConstantCAndSlopeNNotCombined(wellCalibrationOperation, rootItem, path);
            if (constantCOrSlopeNError != null)
            {
                var key = new ValidationIssueKey(constantCOrSlopeNError);
                issues.TryAdd(key, constantCOrSlopeNError);
            }

            ValidateAtLeastOneMaxTenCalibrateParameter(wellCalibrationOperation, issues, rootItem, path);
        }

        private static void ValidateAtLeastOneMaxTenCalibrateParameter(WellCalibrationOperation wellCalibrationOperation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, ModelItem rootItem, string path)
        {
            var constantCOrSlopeNError = CheckAtLeastOneMaxTenCalibrateParameter(wellCalibrationOperation, rootItem, path);
            if (constantCOrSlopeNError == null)
            {
                return;
            }

            var key1 = new ValidationIssueKey(constantCOrSlopeNError.RootItem, constantCOrSlopeNError.PropertyOwner, constantCOrSlopeNError.Property);
            issues.TryAdd(key1, constantCOrSlopeNError);
        }

        /// <summary>
        /// Checks at least one max ten calibrate parameter.
        /// </summary>
        /// <param name="wellCalibrationOperation">The well calibration operation.</param>
        /// <param name="rootItem">The root item.</param>
        /// <param name="path">The path.</param>
        /// <returns>Return error.</returns>
        public static ValidationIssue CheckAtLeastOneMaxTenCalibrateParameter(WellCalibrationOperation wellCalibrationOperation, ModelItem rootItem, string path)
        {
            var calibrateCount = wellCalibrationOperation.CalibrationParameters.Count(t => t.Calibrate);
            // Between one and ten calibrated parameters pass. For example, a count of 0 gives the
            // no tuning factor message and a count of 11 gives the maximum of ten message.
            if (calibrateCount > 0 && calibrateCount <= 10)
            {
                return null;
            }

            var message = calibrateCount == 0
                ? CoreResourceStrings.Validation_WellCalibration_No_TuningFactor_Calibrate
                : CoreResourceStrings.Validation_WellCalibration_Max_Ten_TuningFactor_Calibrate;
            var validationIssue = new ValidationIssue(path, rootItem, CruftStrings.Model01004, wellCalibrationOperation, null, ValidationMessageType.Others, message)
            {
                ExtraInfo = CalibrationProcessType.DataMatching
            };

            return validationIssue;
        }

        /// <summary>
        /// Constant C and Slope N should not be calibrated together.
        /// </summary>
        /// <param name="wellCalibrationOperation">The well calibration operation.</param>
        /// <param name="rootItem">The root item.</param>
        /// <param name="path">The path.</param>
        /// <returns>Return error.</returns>
        public static ValidationIssue ConstantCAndSlopeNNotCombined(WellCalibrationOperation wellCalibrationOperation, ModelItem rootItem, string path)
        {
            // These are the calibrated parameters whose key starts with the constant C prefix or
            // the slope N prefix.
            var parameters = wellCalibrationOperation.CalibrationParameters.Where(t =>
                t.Calibrate && (t.ParameterKey.StartsWith(WellCalibrationPropertyKey.ConstantCParameterKey) ||
                                t.ParameterKey.StartsWith(WellCalibrationPropertyKey.SlopeNParameterKey)))
                .ToList();
            // Each parameter is reduced to its named id, and the number of entries sharing that id
            // is counted. For example, constant C and slope N both calibrated for the same named
            // id give a count of 2 and raise the issue. Constant C for one id and slope N for
            // another give counts of 1 each and pass.
            var isParametersCombined = parameters
                .Select(WellCalibrationPropertyKey.GetNamedIdFromParameterKey)
                .Select(namedId => parameters.Count(p => WellCalibrationPropertyKey.GetNamedIdFromParameterKey(p) == namedId))
                .Any(count => count > 1);
            if (isParametersCombined)
            {
                var validationIssue = new ValidationIssue(path, rootItem, CruftStrings.Model01004, wellCalibrationOperation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_WellCalibration_CannotCombineConstantCAndSlopeN)
                {
                    ExtraInfo = CalibrationProcessType.DataMatching
                };

                return validationIssue;
            }

            return null;
        }

        private static void ValidateInitialParameterFactor(WellCalibrationOperation wellCalibrationOperation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, ModelItem rootItem, string path, WellCalibrationParameterFactor parameterFactor)
        {
            // When either bound is NaN there is no range to test the initial value against, so
            // nothing is reported.
            if (parameterFactor.MinValue.IsNaN() || parameterFactor.MaxValue.IsNaN())
                return;
            // initial value
            var calibrationParameterRule = wellCalibrationOperation.WellCalibrationParameterProvider.GetCalibrationParameterValidationRule(parameterFactor);
            if (calibrationParameterRule == null)
                return;

            var wellCalibrationProperty = parameterFactor.GetWellCalibrationPropertyKey();
            if (wellCalibrationProperty == null)
                return;

            path = GetPath(path, wellCalibrationProperty.Name);

            // minValue <= testValue
            if (DataHelper.AlmostGreaterThan(parameterFactor.MinValue, parameterFactor.InitialValue, calibrationParameterRule.NumberOfSignificantDigits))
            {
                AddCalibrationParameterFactorIssue(issues, rootItem, parameterFactor, path, CruftStrings.Model01001, CoreResourceStrings.Validation_WellCalibration_Min_Initial_Parameter_Factor);
            }

            // maxValue >= testValue
            if (DataHelper.AlmostLessThanOrEqualTo(parameterFactor.InitialValue, parameterFactor.MaxValue, calibrationParameterRule.NumberOfSignificantDigits))
            {
                return;
            }

            AddCalibrationParameterFactorIssue(issues, rootItem, parameterFactor, path, CruftStrings.Model01002, CoreResourceStrings.Validation_WellCalibration_Max_Initial_Parameter_Factor);
        }

        private static void AddCalibrationParameterFactorIssue(ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, ModelItem rootItem, WellCalibrationParameterFactor parameterFactor, string path, string messageNumber, string messageParameter)
        {
            // The message number picks the final path segment, so min, max and initial value
            // issues end in their own display names.
            var propertyName = DisplayProperty(messageNumber);
            path = GetPath(path, propertyName);
            var validationIssue = new ValidationIssue(path, rootItem, messageNumber, parameterFactor, null, ValidationMessageType.Others, messageParameter)
            {
                ExtraInfo = CalibrationProcessType.DataMatching,
                RedirectTo = parameterFactor.WellCalibrationTestData
            };
            var key1 = new ValidationIssueKey(validationIssue.RootItem, validationIssue.PropertyOwner, validationIssue.Property);
            issues.TryAdd(key1, validationIssue);
        }

        private static string DisplayProperty(string property)
        {
            // Three message numbers map to the display names for the initial, min and max values.
            // The same codes are passed as the property argument elsewhere in this class.
            switch (property)
            {
                case CruftStrings.Model08006:
                    return CoreStrings.WellCalibrationParameter_InitialValue;
                case CruftStrings.Model01001:
                    return CoreStrings.WellCalibrationParameter_MinValue;
                case CruftStrings.Model01002:
                    return CoreStrings.WellCalibrationParameter_MaxValue;
                default:
                    return string.Empty;
            }
        }

        private static bool ValidatePropertyWithRule(WellCalibrationOperation wellCalibrationOperation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem, WellCalibrationParameterFactor parameterFactor, string property)
        {
            // A null rule or an unresolvable property ends the check with false, so the caller
            // goes on to the initial value check for that factor.
            var rule = GetValidationRuleForParameterFactor(wellCalibrationOperation, parameterFactor);
            if (rule == null)
                return false;
            var wellCalibrationProperty = parameterFactor.GetWellCalibrationPropertyKey();
            if (wellCalibrationProperty == null)
                return false;

            var testPath = GetPath(path, wellCalibrationProperty.Name);
            var numberPath = DisplayProperty(property);
            testPath = GetPath(testPath, numberPath);
            // Constant C factors are checked through ValidatePressureDrop against a unit-converted
            // constant. Every other factor is checked directly with the rule.
            var validationError = wellCalibrationProperty.PropertyKey == WellCalibrationPropertyKey.ConstantCParameterKey
                ? ValidatePressureDrop(parameterFactor, rule, testPath, property, rootItem)
                : parameterFactor.ValidatePropertyWithRule(property, rule, testPath, wellCalibrationOperation);

            if (validationError == null)
                return false;

            validationError.ExtraInfo = CalibrationProcessType.DataMatching;
            validationError.RedirectTo = parameterFactor.WellCalibrationTestData;
            // The key includes the property code, so a min issue and a max issue for the same
            // factor are stored separately.
            var key1 = new ValidationIssueKey(rootItem, parameterFactor, property);
            issues.TryAdd(key1, validationError);

            return true;
        }

        private static ValidationIssue ValidatePressureDrop(WellCalibrationParameterFactor parameterFactor, ValidationRule rule, string path, string property, ModelItem rootItem)
        {
            // Only completion properties backed by a back pressure completion model are checked.
            // Anything else returns null, and no issue is raised.
            if (parameterFactor.WellCalibrationParameterProperty is not CompletionParameterProperty completionParameterProperty)
                return null;
            if (completionParameterProperty.CompletionModel is not BackPressureCompletionModel compModel)
                return null;

            // The min value is used for the min code and the max value for any other property.
            var pressureDropSlug = property == CruftStrings.Model01001 ? parameterFactor.MinValue : parameterFactor.MaxValue;
            var oceanUnitsConverterFactory = ServiceDirectory.GetService<IOceanUnitsConverterServiceFactory>();
            var fieldUnitsConvertor = oceanUnitsConverterFactory.GetOceanUnitsConverter(rule.UnitMeasurement);
            // The bound is converted from SI to field units, with the model's slope N as an input
            // to the conversion.
            var slugConstant =
                fieldUnitsConvertor.ConvertBackPressureConstantFromSiToFieldUnit(pressureDropSlug, compModel.SlopeN);

            // The converted constant is passed, along with the rule and path, to the factor's
            // overload of ValidatePropertyWithRule.
            return parameterFactor.ValidatePropertyWithRule(property, rule, path, rootItem, true, slugConstant, false);
        }

        /// <summary>
        /// Checks the false positive missing initial value.
        /// </summary>
        /// <param name="issues">The validation issues.</param>
        /// <param name="path">The path.</param>
        /// <param name="rootItem">The root model item.</param>
        /// <param name="parameterFactor">The parameter factor.</param>
        /// <returns>True if false positive, otherwise false.</returns>
        private static bool CheckFalsePositiveMissingInitialValue(ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem, WellCalibrationParameterFactor parameterFactor)
        {
            // False is returned for a null factor, a factor without test data, an initial value
            // that is present, or a property that cannot be resolved. In each of these cases the
            // caller goes on with the normal checks.
            if (parameterFactor == null || parameterFactor.WellCalibrationTestData == null)
            {
                return false;
            }

            if (parameterFactor.InitialValue.IsNotNaN())
            {
                return false;
            }

            var wellCalibrationProperty = parameterFactor.GetWellCalibrationPropertyKey();

            if (wellCalibrationProperty == null)
            {
                return false;
            }

            path = GetPath(path, wellCalibrationProperty.Name);
            var message = CoreStrings.WellCalibration_InitialValueMissing_ValidationMessage;
            // The missing initial value issue is stored under the initial value code and takes the
            // initial value display name as its last path segment.
            AddCalibrationParameterFactorIssue(issues, rootItem, parameterFactor, path, CruftStrings.Model08006, message);
            return true;
        }

        private static ValidationRule GetValidationRuleForParameterFactor(WellCalibrationOperation wellCalibrationOperation, WellCalibrationParameterFactor parameterFactor)
        {
            // A rule is returned only when the provider has one and the factor resolves to a
            // property.
            var rule = wellCalibrationOperation.WellCalibrationParameterProvider.GetCalibrationParameterValidationRule(parameterFactor);
            var wellCalibrationProperty = parameterFactor.GetWellCalibrationPropertyKey();
            if (rule == null || wellCalibrationProperty == null)
            {
                return null;
            }
            // For these three properties the upper bound comes from the distributed completion's
            // calculated length instead of a fixed value. If the factor is not on a distributed
            // completion, null is returned and the factor goes unchecked.
            if (wellCalibrationProperty.PropertyKey == WellCalibrationPropertyKey.DistributedCompletionLength
                || wellCalibrationProperty.PropertyKey == WellCalibrationPropertyKey.PowerSpec
                || wellCalibrationProperty.PropertyKey == WellCalibrationPropertyKey.VerticalPlume)
            {
                if (parameterFactor.WellCalibrationParameterProperty is not CompletionParameterProperty completionParameterProperty)
                    return null;

                if (completionParameterProperty.Perforation?.CompModel is not DistributedCompletionModel distributedModel)
                    return null;

                // This assignment changes the rule object that the provider returned.
                rule.LessThanOrEqualTo = distributedModel.CalculatedCompletionLength();
            }

            return rule;
        }

        /// <summary>
        /// Gets the status of the well calibration operation.
        /// </summary>
        /// <param name="operation">The well calibration operation.</param>
        /// <returns>The well calibration operation status.</returns>
        public OperationStatus GetOperationStatus(WellCalibrationOperation operation)
        {
            // The status is built from the same fixed arguments for every call. Only the operation
            // reference changes, and nothing about the operation's state is examined.
            var opStatus = new OperationStatus(true, 0, string.Empty, (TaskExecution)null, operation, default(Guid));
            return opStatus;
        }
    }
}
