/*
 * Validates black-oil fluids and writes every finding into a shared issue dictionary. The group
 * entry primes fluid, emulsion, thermal and calibration data in batches, runs the static per-fluid
 * check on each item, and returns ValidationIssue.None, so results travel only through
 * legacyCruft.Issues. The per-fluid check first clears this validator's earlier issues for the
 * fluid and runs the ratio-combination checks. It then picks the scalar properties implied by the
 * selected ratio types and correlations and checks each one that has a rule. Thermal data, the
 * dead-oil viscosity table, emulsion data and multi-point calibration are checked after that.
 * Issue paths are built by adding segments to a root-path prefix.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators {
    public class BlackOilFluidValidator : GroupValidator<BlackOilFluid> {
        /// <summary>
        /// Minimum number of rows the dead-oil viscosity table needs when the UserTable correlation
        /// is chosen; it is a public mutable static, so changing it affects every fluid.
        /// </summary>
        public static int MinimumViscosityPoints = 3;
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft) {
            // The list is built once so the priming calls below all receive the same fluids.
            IEnumerable<BlackOilFluid> fluids = items.Select(x => x.TargetObject).Cast<BlackOilFluid>().ToList();
            using (FacadeAccessor.PrimeProperties(fluids, null)) {
                BlackOilFluidAccessor.PrimeEmulsionData(fluids);
                BlackOilFluidAccessor.PrimeThermalData(fluids);
                // The calibrations returned here are filtered to single-point ones for the next
                // round of priming.
                var calibrations = BlackOilFluidAccessor.PrimeCalibrationData(fluids);
                SinglePointCalibrationAccessor.PrimeCalibrationData(calibrations.OfType<SinglePointCalibration>());
                foreach (var item in items) {
                    var fluid = (BlackOilFluid)item.TargetObject;
                    Validate(fluid, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }
            // Issues are delivered through legacyCruft.Issues rather than through this return
            // value.
            return ValidationIssue.None;
        }
        public static void Validate(BlackOilFluid blackOilFluid, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem) {
            // Find all previously created validation issues from this validator
            var issueKeys = issues.Keys.Where(x => x.RootItem == blackOilFluid && x.Validator is BlackOilFluidValidator && !(x.PropertyOwner is CalibrationPoint)).ToList();

            // Clean up previous validation issues so we don't show duplicates
            foreach (var issueKey in issueKeys) {
                // TryAdd below never overwrites, so without this removal an issue from an earlier
                // run would stay after its value was corrected; issues owned by a CalibrationPoint
                // are left alone.
                issues.TryRemove(issueKey, out _);
            }

            var stringBuilder = new StringBuilder();
            // A null path falls back to the anonymous-object label for the scalar, thermal and
            // viscosity paths.
            var rootPath = path ?? CoreResourceStrings.Validation_AnonymousObject;

            // The ratio-combination checks run before the property checks, using the values read
            // at this moment.
            ValidateWarningIssue(blackOilFluid, issues, rootPath, rootItem);

            var validationProperties = new List<string>();
            // At most one gas-ratio property is added, chosen by UseGasRatio; a value not matched
            // here adds none, and the water-ratio chain below works the same way.
            if (blackOilFluid.UseGasRatio == GasOilRatioType.NoGOR) {
                validationProperties.Add(nameof(BlackOilFluid.GOR));
            }
            else if (blackOilFluid.UseGasRatio == GasOilRatioType.GOR) {
                validationProperties.Add(nameof(BlackOilFluid.GLR));
            }
            else if (blackOilFluid.UseGasRatio == GasOilRatioType.LGR) {
                validationProperties.Add(nameof(BlackOilFluid.LGR));
            }
            else if (blackOilFluid.UseGasRatio == GasOilRatioType.OGR) {
                validationProperties.Add(nameof(BlackOilFluid.OGR));
            }
            if (blackOilFluid.UseWaterRatio == GasWaterRatioType.GWR) {
                validationProperties.Add(nameof(BlackOilFluid.GWR));
            }
            else if (blackOilFluid.UseWaterRatio == GasWaterRatioType.NoGWR) {
                validationProperties.Add(nameof(BlackOilFluid.WaterCut));
            }
            else if (blackOilFluid.UseWaterRatio == GasWaterRatioType.WGR) {
                validationProperties.Add(nameof(BlackOilFluid.WGR));
            }
            // Exactly one of dead-oil density or API gravity is checked.
            if (blackOilFluid.UseDeadOilDensity) {
                validationProperties.Add(nameof(BlackOilFluid.DeadOilDensity));
            }
            else {
                validationProperties.Add("OilApi");
            }
            // Viscosities at T1 and T2 are checked for every correlation except UserTable, which
            // gets the table checks further down instead.
            if (blackOilFluid.DeadOilViscosityCorr != DeadOilViscosityCorrelation.UserTable) {
                validationProperties.Add("ViscosityAtT1");
                validationProperties.Add("ViscosityAtT2");
            }
            if (blackOilFluid.DeadOilViscosityCorr == DeadOilViscosityCorrelation.User2Point) {
                validationProperties.Add("ViscosityAtAPI1");
                validationProperties.Add("ViscosityAtAPI2");
            }
            if (blackOilFluid.LiquidViscosityCalc == EmulsionViscosityMethod.VandUser) {
                validationProperties.Add(nameof(BlackOilFluid.ViscosityRef));
                validationProperties.Add(nameof(BlackOilFluid.WaterCutRef));
            }
            if (blackOilFluid.LiquidViscosityCalc == EmulsionViscosityMethod.Richardson) {
                validationProperties.Add("PhaseInversionWatercut");
                validationProperties.Add("EmulsionOffset");
            }
            if (blackOilFluid.UndersaturatedOilViscosityCorr == UndersaturatedOilViscosityCorrelation.Kouzel) {
                validationProperties.Add("OilViscAtThreshPressure");
                validationProperties.Add("PressureViscosityCoefficient");
            }
            // These water, gas and contaminant properties are checked whatever options are
            // selected.
            validationProperties.Add("WaterSalinity");
            validationProperties.Add("WaterDensity");
            validationProperties.Add("WaterViscosity");
            validationProperties.Add("GasSG");
            validationProperties.Add("Co2Content");
            validationProperties.Add("H2sContent");
            
            stringBuilder.Clear();
            stringBuilder.Append(rootPath);
            stringBuilder.Append(CoreResourceStrings.Validation_PathSeparator);
            // For a root path "P", the prefix becomes "P" followed by the separator, and each
            // property's display name is appended to it.
            var basePropertyPath = stringBuilder.ToString();

            foreach (var propertyName in validationProperties) {
                // A property with no rule in rules is skipped; a rule's DisplayPropertyName, when
                // set, replaces the property name in the path.
                if (blackOilFluid.HasValidationRule(propertyName, rules, out var rule)) {
                    var displayPath = basePropertyPath + (string.IsNullOrEmpty(rule.DisplayPropertyName) ? propertyName : rule.DisplayPropertyName);
                    var propertyValidationIssue = blackOilFluid.ValidatePropertyWithRule(propertyName, rule, displayPath, blackOilFluid, false);
                    if (propertyValidationIssue != null) {
                        // The fluid is both root and owner, so the property name alone tells these
                        // keys apart.
                        var key = new ValidationIssueKey(blackOilFluid, blackOilFluid, propertyName);
                        issues.TryAdd(key, propertyValidationIssue);
                    }
                }
            }

            // In case GOR/GLR and WGR/WaterCut are defined by Braun & Ullman, no additional validation is required
            if (!blackOilFluid.UseBraunerUllmanEquation && blackOilFluid.LiquidViscosityCalc != EmulsionViscosityMethod.OilWaterVolumeRatio) {
                WatercutOffValidatorHelper.ValidateWatercutOff(blackOilFluid, issues, rules, basePropertyPath);
            }

            // Thermal Data

            stringBuilder.Clear();
            stringBuilder.Append(rootPath);
            stringBuilder.Append(CoreResourceStrings.Validation_PathSeparator);
            stringBuilder.Append(CoreResourceStrings.ThermalData);
            stringBuilder.Append(CoreResourceStrings.Validation_PathSeparator);
            // Thermal paths take the form root, separator, thermal-data label, separator, and then
            // the property.
            basePropertyPath = stringBuilder.ToString();

            var thermalProperties = new List<string> {
                "RefTempCond",
                "RefTempSpecHeat",
                "RefTempOilViscosityAndLatent",
                "CondAtRefTemp",
                "SpecHeatAtRefTemp",
                "RefTempOilViscosityAndLatent"
            };

            // RefTemp is checked only with the 2009 enthalpy method.
            if (blackOilFluid.ThermalData.EnthalpyCalcMethod == EnthalpyCalculationMethod.Method2009) {
                thermalProperties.Add("RefTemp");
            }

            foreach (var propertyName in thermalProperties) {
                if (blackOilFluid.ThermalData.HasValidationRule(propertyName, rules, out var rule)) {
                    var displayPath = basePropertyPath + (string.IsNullOrEmpty(rule.DisplayPropertyName) ? propertyName : rule.DisplayPropertyName);
                    var propertyValidationIssue = blackOilFluid.ThermalData.ValidatePropertyWithRule(propertyName, rule, displayPath, blackOilFluid, false);
                    if (propertyValidationIssue != null) {
                        // ThermalData is the owner, so these keys stay apart from fluid-level keys
                        // with the same property name.
                        var key = new ValidationIssueKey(blackOilFluid, blackOilFluid.ThermalData, propertyName);
                        issues.TryAdd(key, propertyValidationIssue);
                    }
                }
            }

            // Viscosity
            stringBuilder.Clear();
            stringBuilder.Append(rootPath);
            stringBuilder.Append(CoreResourceStrings.Validation_PathSeparator);
            stringBuilder.Append(CoreResourceStrings.Validation_BOFluid_ViscosityData);
            // No trailing separator is added yet: the count and monotonicity issues point at the
            // section itself, and the separator is added before the column names.
            basePropertyPath = stringBuilder.ToString();
            if (blackOilFluid.DeadOilViscosityCorr == DeadOilViscosityCorrelation.UserTable) {
                // With two rows and the default minimum of 3, one issue is added under a key named
                // after UserTable.
                if (blackOilFluid.ViscosityData.Count < MinimumViscosityPoints) {
                    var viscosityDataMinimumPointsIssue = new ValidationIssue(basePropertyPath, blackOilFluid, blackOilFluid.ViscosityData.GetType().Name, blackOilFluid, null, ValidationMessageType.Others) {
                        Message = CoreResourceStrings.Validation_BOFluid_ViscosityPointUserTable
                    };
                    var key = new ValidationIssueKey(blackOilFluid, blackOilFluid, nameof(DeadOilViscosityCorrelation.UserTable));
                    issues.TryAdd(key, viscosityDataMinimumPointsIssue);
                }
                // Monotonicity is checked even when there are too few rows, and its issue is
                // stored only when the fail flag is set.
                var (issue, issueKey, monotonicFail) = CheckMonotonicity(blackOilFluid, basePropertyPath);
                if (monotonicFail) {
                    issues.TryAdd(issueKey, issue);
                }
                stringBuilder.Append(CoreResourceStrings.Validation_PathSeparator);
                basePropertyPath = stringBuilder.ToString();
                // Column checks work on a copy of the rows as a ModelItem list.
                var viscosityData = new List<ModelItem>(blackOilFluid.ViscosityData);
                var viscosityDataTableViscosityPath = basePropertyPath + CoreResourceStrings.Validation_BOFluid_ViscosityData_DeadOilTable_Temperature;
                ValidationExtensions.ValidateColumn(blackOilFluid, issues, rules, viscosityData, SchemaLabels.Temperature, viscosityDataTableViscosityPath, null, null, true);
                var viscosityDataTableTemperaturePath = basePropertyPath + CoreResourceStrings.Validation_BOFluid_ViscosityData_DeadOilTable_Viscosity;
                ValidationExtensions.ValidateColumn(blackOilFluid, issues, rules, viscosityData, SchemaLabels.ViscosityVsTemp, viscosityDataTableTemperaturePath, null, null, true);
            }

            //Emulsion Data
            if (blackOilFluid.LiquidViscosityCalc == EmulsionViscosityMethod.UserTable) {
                // The emulsion path is built from path, not rootPath, so the anonymous-object
                // fallback does not apply here.
                var basePath = GroupValidator<BlackOilFluid>.GetPath(path, CoreResourceStrings.Validation_BOFluid_EmulsionData);
                EmulsionDataValidator.ValidationEmulsionDataTable(blackOilFluid, issues, basePath);
                EmulsionDataValidator.ValidateEmulsionPoint(blackOilFluid, issues, rules, basePath);
            }

            // Is Multipoint calibration selected?
            if (blackOilFluid.CalibrationData is SinglePointCalibration singlePointCalibration && singlePointCalibration.IsMultiPointCalibration) {
                ValidateMultiPointCalibration(blackOilFluid, singlePointCalibration, path, issues, rootItem);
            }
        }
        private static void ValidateMultiPointCalibration(BlackOilFluid fluid, SinglePointCalibration singlePointCalibration, string path, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, ModelItem rootItem) {
            // Since Multi-point calibration only supports oil pressure currently, no need to continue validating if given value is empty
            if (!fluid.UndersaturatedOilViscosityCorr.Equals(UndersaturatedOilViscosityCorrelation.None)) {
                return;
            }

            // Only Oil pressure is supported in multi-point calibration currently, so if the value is empty, then we have to flag it in error
            var underSaturatedPath = GroupValidator<BlackOilFluid>.GetPath(new List<string> { path, Properties.CoreStrings.Calibration, Properties.CoreStrings.Correlation_Selection, Properties.CoreStrings.CalibrationOilViscosityAboveLabel });

            // Create validation issue
            var issue = new ValidationIssue(underSaturatedPath, rootItem, nameof(BlackOilFluid.UndersaturatedOilViscosityCorr), singlePointCalibration, null, ValidationMessageType.Others, CoreResourceStrings.Validation_UnsupportedValueForUndersaturatedOilViscosityCorrelation);
            var key = new ValidationIssueKey(issue.RootItem, issue.PropertyOwner, nameof(BlackOilFluid.UndersaturatedOilViscosityCorr));

            // Add the issue
            issues?.TryAdd(key, issue);
        }
        /// <summary>
        /// Each ratio value is read once, and every case helper receives both selected ratio types
        /// together with its pair of values.
        /// </summary>
        private static void ValidateWarningIssue(BlackOilFluid blackOilFluid, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string rootPath, ModelItem rootItem, bool showMessage = true) {
            var gorType = blackOilFluid.UseGasRatio;
            var wgrType = blackOilFluid.UseWaterRatio;
            var glr = blackOilFluid.GLR;
            var lgr = blackOilFluid.LGR;
            var gwr = blackOilFluid.GWR;
            var wgr = blackOilFluid.WGR;
            var waterCut = blackOilFluid.WaterCut;
            var gor = blackOilFluid.GOR;

            OverrideFluidSourceValidator.ValidateCaseGLR_GWR(gorType, wgrType, glr, gwr, blackOilFluid, showMessage, issues, rootPath, rootItem);
            OverrideFluidSourceValidator.ValidateCaseLGR_GWR(gorType, wgrType, lgr, gwr, blackOilFluid, showMessage, issues, rootPath, rootItem);
            OverrideFluidSourceValidator.ValidateCaseGLR_WGR(gorType, wgrType, glr, wgr, blackOilFluid, showMessage, issues, rootPath, rootItem);
            OverrideFluidSourceValidator.ValidateCaseLGR_WGR(gorType, wgrType, lgr, wgr, blackOilFluid, showMessage, issues, rootPath, rootItem);
            OverrideFluidSourceValidator.ValidateCaseGOR_WGR(gorType, wgrType, gor, wgr, blackOilFluid, showMessage, issues, rootPath, rootItem);
            OverrideFluidSourceValidator.ValidateCaseGOR_WaterCut(gorType, wgrType, waterCut, blackOilFluid, showMessage, issues, rootPath, rootItem);
            OverrideFluidSourceValidator.ValidateCaseOGR_WaterCut(gorType, wgrType, waterCut, blackOilFluid, showMessage, issues, rootPath, rootItem);
            OverrideFluidSourceValidator.ValidateCaseGOR_GWR(gorType, wgrType, gor, gwr, blackOilFluid, showMessage, issues, rootPath, rootItem);
        }
        /// <summary>
        /// Checks the Temperature column of the viscosity table for strict monotonicity with no
        /// required direction; it returns the issue, its key and a fail flag for the caller to act
        /// on.
        /// </summary>
        public static (ValidationIssue, ValidationIssueKey, bool) CheckMonotonicity(BlackOilFluid fluid, string propertyPath) =>
            StrictlyMonotonicValidator.CheckMonotonicity(fluid, propertyPath, fluid.ViscosityData, SchemaLabels.Temperature, CoreResourceStrings.Validation_BOFluid_ViscosityData, StrictlyMonotonicValidator.OrderType.None);
    }
}
