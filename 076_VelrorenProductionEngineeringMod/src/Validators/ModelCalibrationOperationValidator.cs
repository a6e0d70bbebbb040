/*
 * Validates model calibration operations. The group entry point takes a batch of validation items
 * and, for each target, runs six checks in a fixed sequence: the name check, the producer, whether
 * a well or flowline target exists, the property rules, the licensing of selected flow
 * correlations, and whether at least one correlation exists. Every check writes into the
 * concurrent issue dictionary supplied by the legacy validation object, keyed by
 * ValidationIssueKey, so the public method itself returns no issues. All work runs inside a
 * duration logger and a facade priming scope, and both are disposed once the batch completes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Expressions = Velroren.Production.Engineering.Model.Infrastructure.Expressions;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Group validator for ModelCalibrationOperation items; all checking is done by static helpers,
    /// so the instance keeps no state between batches.
    /// </summary>
    public class ModelCalibrationOperationValidator : OperationGroupValidator<ModelCalibrationOperation>
    {
        /// <summary>
        /// Each item's target is cast to ModelCalibrationOperation and checked against the rule
        /// table and issue store held by legacyCruft, with the item's path and root object used to
        /// place any reported issue.
        /// </summary>
        public override IEnumerable<ValidationIssue> Validate(
            IEnumerable<ValidationItem> items,
            ILegacyValidationCruft legacyCruft)
        {
            DurationLogger durationLogger = (DurationLogger)new DurationLogger(true);
            using (durationLogger)
            {
                // The priming scope wraps the whole loop, so every item in the batch is validated
                // while priming is active.
                IDisposable facadeAccessor = FacadeAccessor.StartPriming();
                using (facadeAccessor)
                {
                    // Materialises the incoming sequence so that any deferred query behind it is
                    // evaluated once, inside the priming scope.
                    items = (IEnumerable<ValidationItem>)items.ToList<ValidationItem>();
                    foreach (ValidationItem validationItem in items)
                    {
                        ModelCalibrationOperation targetObject = validationItem.TargetObject as ModelCalibrationOperation;
                        ModelCalibrationOperationValidator.Validate(targetObject, legacyCruft.Issues, legacyCruft.Rules, validationItem.PathToTargetObject, (ModelItem)validationItem.RootObject);
                    }
                    // Callers receive the results only through legacyCruft.Issues; the returned
                    // sequence is always ValidationIssue.None.
                    return (IEnumerable<ValidationIssue>)ValidationIssue.None;
                }
            }
        }

        /// <summary>
        /// The checks are independent and none of them returns early for the others, so one
        /// operation can collect issues from several checks in a single pass.
        /// </summary>
        private static void Validate(
            ModelCalibrationOperation modelCalibrationOperation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules,
            string path,
            ModelItem rootItem)
        {
            ModelCalibrationOperationValidator.ValidateNameIsNotEmpty(modelCalibrationOperation, issues, path);
            ModelCalibrationOperationValidator.ValidateProducer(modelCalibrationOperation, issues, rootItem, path);
            ModelCalibrationOperationValidator.ValidateTarget(modelCalibrationOperation, issues, rootItem, path);
            ModelCalibrationOperationValidator.ValidateOperationPropertiesRules(modelCalibrationOperation, issues, rules, rootItem, path);
            ModelCalibrationOperationValidator.ValidateSelectedFlowCorrelations(modelCalibrationOperation, issues, rootItem, path);
            ModelCalibrationOperationValidator.ValidateFlowCorrelationCount(modelCalibrationOperation, issues, rootItem, path);
        }

        /// <summary>
        /// An entry point with a null or empty RequiredLicenseFeature counts as licensed; otherwise
        /// the license service decides for that feature.
        /// </summary>
        private static bool HasValidLicense([NotNull] FlowCorrelationEntryPoint entryPoint) => string.IsNullOrEmpty(entryPoint.RequiredLicenseFeature) || LicenseServiceValidator.Instance.LicenseIsValid(entryPoint.RequiredLicenseFeature);

        private static void ValidateProducer(
            ModelCalibrationOperation modelCalibrationOperation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            ModelItem rootItem,
            string path)
        {
            // A missing producer is reported against the operation, while an inactive producer is
            // reported against the producer object itself; an active producer adds nothing.
            if (modelCalibrationOperation.Producer == null)
                ValidationExtensions.AddNewIssue(new ValidationIssue(path, rootItem, CoreResourceStrings.Validation_Operation_NoProducer, (IValidation)modelCalibrationOperation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Operation_NoProducer), issues);
            else if (!modelCalibrationOperation.Producer.IsActive)
                ValidationExtensions.AddNewIssue(new ValidationIssue(path, rootItem, CoreResourceStrings.Validation_Operation_ProducerInactive, (IValidation)modelCalibrationOperation.Producer, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Operation_ProducerInactive), issues);
        }

        private static void ValidateTarget(
            ModelCalibrationOperation modelCalibrationOperation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            ModelItem rootItem,
            string path)
        {
            // Having either a well or a flowline is enough; only when both are absent is an issue
            // added, under the path extended with the branch-end segment.
            if (modelCalibrationOperation.HasWell() || modelCalibrationOperation.HasFlowline())
                return;
            ValidationExtensions.AddNewIssue(new ValidationIssue(GroupValidator<ModelCalibrationOperation>.GetPath(path, CoreResourceStrings.Validation_BranchEnd), rootItem, CoreResourceStrings.Validation_ModelCalibrationFlowPathInvalid, (IValidation)modelCalibrationOperation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_ModelCalibrationFlowPathInvalid), issues);
        }

        private static void ValidateOperationPropertiesRules(
            ModelCalibrationOperation modelCalibrationOperation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules,
            ModelItem rootItem,
            string path)
        {
            // Collects the names of the input properties whose validation rules apply; the
            // property selected as the calculated variable is left out.
            List<string> propertyNames = new List<string>();
            // For example, with CalculationVariableType set to calcOutletPressure, InletPressure
            // is added, OutletPressure is skipped, the flow-rate branch runs, and SwapAngle is
            // added at the end.
            if (modelCalibrationOperation.CalculationVariableType != CalcVariableType.calcInletPressure)
                propertyNames.Add(Expressions.GetPropertyName((Expression<Func<object>>)(() => (object)modelCalibrationOperation.InletPressure)));
            if (modelCalibrationOperation.CalculationVariableType != CalcVariableType.calcOutletPressure)
                propertyNames.Add(Expressions.GetPropertyName((Expression<Func<object>>)(() => (object)modelCalibrationOperation.OutletPressure)));
            if (modelCalibrationOperation.CalculationVariableType != CalcVariableType.calcFlowrate)
            {
                // Only the three listed FlowRateType values add an entry; any other value adds
                // nothing for the flow rate.
                switch (modelCalibrationOperation.FlowRateType)
                {
                    case FlowRateType.GasFlowRate:
                        propertyNames.Add("");
                        break;
                    case FlowRateType.LiquidFlowRate:
                        propertyNames.Add("");
                        break;
                    case FlowRateType.MassFlowRate:
                        propertyNames.Add("");
                        break;
                }
            }
            // SwapAngle is checked whatever variable is calculated.
            propertyNames.Add(Expressions.GetPropertyName((Expression<Func<object>>)(() => (object)modelCalibrationOperation.SwapAngle)));
            foreach (string propertyName in propertyNames)
            {
                ValidationRule validationRule;
                // Properties without a rule in the rule table are skipped silently.
                if (((ModelItem)modelCalibrationOperation).HasValidationRule(propertyName, rules, out validationRule))
                {
                    string path1 = GroupValidator<ModelCalibrationOperation>.GetPath(path, validationRule, propertyName);
                    // A null result means the property satisfies its rule.
                    ValidationIssue validationIssue = ((IValidation)modelCalibrationOperation).ValidatePropertyWithRule(propertyName, validationRule, path1, (IValidation)rootItem, false, double.NaN, false);
                    if (validationIssue != null)
                    {
                        // The key pairs the operation with the property name, and TryAdd keeps an
                        // issue already stored under that key instead of replacing it.
                        ValidationIssueKey key = new ValidationIssueKey((IValidation)modelCalibrationOperation, (IValidation)modelCalibrationOperation, propertyName);
                        issues.TryAdd(key, validationIssue);
                    }
                }
            }
        }

        private static void ValidateSelectedFlowCorrelations(
            ModelCalibrationOperation modelCalibrationOperation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            ModelItem rootItem,
            string path)
        {
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues1 = issues;
            ModelCalibrationOperation calibrationOperation = modelCalibrationOperation;
            // Entry points are looked up in both the built-in plugin service and the general
            // IPluginService.
            List<IPluginService> list = new IPluginService[2]
            {
                ServiceDirectory.GetService<BuiltinPluginService>(),
                ServiceDirectory.GetService<IPluginService>()
            }.ToList<IPluginService>();

            // ToList forces the two lazy queries in GetUnlicensedEntryPointIssues to run here,
            // vertical entry points first and then horizontal ones.
            List<ValidationIssue> list2 = Enumerable.Concat(
                ModelCalibrationOperationValidator.GetUnlicensedEntryPointIssues(calibrationOperation, list, rootItem, path, FlowCorrelationEntryPointType.VerticalFlow, CoreResourceStrings.Vertical_flow_correlation),
                ModelCalibrationOperationValidator.GetUnlicensedEntryPointIssues(calibrationOperation, list, rootItem, path, FlowCorrelationEntryPointType.HorizontalFlow, CoreResourceStrings.Horizontal_flow_correlation)
            ).ToList();
            // Each issue is keyed by its own path, which ends with the entry point's display name,
            // so each unlicensed entry point gets a separate entry; a repeated path keeps the
            // first issue.
            list2.ForEach((Action<ValidationIssue>)(issue => issues1.TryAdd(new ValidationIssueKey((IValidation)calibrationOperation, (IValidation)calibrationOperation, issue.Path), issue)));
        }

        private static void ValidateFlowCorrelationCount(
            ModelCalibrationOperation modelCalibrationOperation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            ModelItem rootItem,
            string path)
        {
            // One vertical or one horizontal correlation is enough; the issue is raised only when
            // both collections are empty.
            if (Enumerable.Any(modelCalibrationOperation.VerticalFlowCorrelations) || Enumerable.Any(modelCalibrationOperation.HorizontalFlowCorrelations))
                return;
            ValidationExtensions.AddNewIssue(new ValidationIssue(GroupValidator<ModelCalibrationOperation>.GetPath(path, CoreResourceStrings.Header_FlowCorrelations), rootItem, CoreResourceStrings.Header_FlowCorrelations, (IValidation)modelCalibrationOperation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_AtLeastOneFlowCorrelation), issues);
        }

        private static IEnumerable<ValidationIssue> GetUnlicensedEntryPointIssues(
            ModelCalibrationOperation modelCalibrationOperation,
            IEnumerable<IPluginService> pluginServices,
            ModelItem rootItem,
            string path,
            FlowCorrelationEntryPointType entryPointType,
            string typeName)
        {
            // Filters the operation's entry points of the given type down to those failing
            // HasValidLicense and turns each into an issue whose path joins the operation path,
            // the type label and the entry point's display name; the result is lazy until
            // enumerated.
            return Enumerable.Select(
                Enumerable.Where(modelCalibrationOperation.GetEntryPoints(pluginServices, entryPointType), entryPoint => !ModelCalibrationOperationValidator.HasValidLicense(entryPoint)),
                entryPoint => new ValidationIssue(GroupValidator<ModelCalibrationOperation>.GetPath(new List<string> { path, typeName, entryPoint.DisplayName }), rootItem, typeName, (IValidation)modelCalibrationOperation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_NoValidLicense));
        }
    }
}
