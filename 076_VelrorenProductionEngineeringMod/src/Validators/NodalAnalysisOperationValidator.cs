/*
 * Validates nodal analysis operations. For each item whose target is a NodalAnalysisOperation, it
 * runs a fixed sequence of checks: name, producer presence and activity, TPA and flow correlation,
 * well VPC, the acid schedule rule, limit values, boundary conditions, the measurement point and
 * the gas-lift diagnostics type. The checks write into one shared issue dictionary. Where TryAdd
 * is used, an issue already stored under the same key is kept. Issue paths are built from the
 * operation path plus a group label, except for the diagnostics issue, whose path runs through the
 * well's artificial lift equipment.
 */
using System;
using System.Linq;
using JetBrains.Annotations;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Velroren.Production.Engineering.Model.Infrastructure;
using Toolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class NodalAnalysisOperationValidator : OperationGroupValidator<NodalAnalysisOperation>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            // Priming on the facade accessor stays open for the whole loop and is disposed
            // together with the logger when the method returns.
            using (new DurationLogger(true))
            using (Toolkit.Common.FacadeAccessor.StartPriming())
            {
                // The input is listed once so it is enumerated a single time.
                items = items.ToList();

                foreach (ValidationItem item in items)
                {
                    NodalAnalysisOperation operation = item.TargetObject as NodalAnalysisOperation;
                    // Items whose target is not a NodalAnalysisOperation are skipped and produce
                    // no issue.
                    if (operation != null)
                    {
                        Validate(operation, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                    }
                }

                return ValidationIssue.None;
            }
        }

        private static void Validate(NodalAnalysisOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            string groupPath = OperationPath(path, CoreResourceStrings.Validation_NAOperation);

            // Name
            ValidateNameIsNotEmpty(operation, issues, groupPath);

            //Validation on Producer
            if (operation.Producer == null)
            {
                // A missing producer and an inactive producer produce different messages, and the
                // activity check runs only when a producer exists.
                ValidationIssue issue = new ValidationIssue(groupPath, rootItem, CoreResourceStrings.Validation_Operation_NoProducer, operation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Operation_NoProducer);
                issue.AddNewIssue(issues);
            }
            else if (!operation.Producer.IsActive)
            {
                ValidationIssue issue = new ValidationIssue(groupPath, rootItem, CoreResourceStrings.Validation_Operation_ProducerInactive, operation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Operation_ProducerInactive);
                issue.AddNewIssue(issues);
            }

            //Validation on Tpa and FlowCorrelation 
            OperationTpaValidator.ValidateTpaAndFlowCorrelation(operation, issues);
            // VPC validations, if applicable
            ValidationExtensions.ValidateWellVpc(operation, issues);

            // AcidSchedule Property validation
            string propPath = "AcidSchedule";
            ValidationRule acidInjScheduleRule;
            // The acid schedule is checked only when a rule is registered for it, and any issue is
            // keyed with the operation as both root and owner.
            if (operation.HasValidationRule(propPath, rules, out acidInjScheduleRule))
            {
                string acidInjSchedulePropPath = GetPath(groupPath, acidInjScheduleRule, propPath);
                ValidationIssue issue = operation.ValidatePropertyWithRule(propPath, acidInjScheduleRule, acidInjSchedulePropPath, operation);
                if (issue != null)
                {
                    ValidationIssueKey key = new ValidationIssueKey(operation, operation, propPath);
                    issues.TryAdd(key, issue);
                }
            }

            // LimitsValidation
            ValidateLimits(operation, issues, rules, groupPath);

            // ValidateBoundaryNodes
            ValidateBoundaryNodes(operation, issues, rules, groupPath);

            // ValidateMeasurementPoint
            ValidateMeasurementPointOnOperation(operation, issues, groupPath);
            
            // ValidatePointOfInterest
            ValidatePointOfInterest(operation, issues);
        }

        /// <summary>
        /// With no measurement point, an issue is raised and redirected to the producer when it is
        /// a WellHead. With a point set, an issue is raised only when all of these hold: the
        /// producer is a multi-pointing WellHead, the location is downhole, the point has a well
        /// string that is valid tubing, and the producer has at least one gas-lift injection. Any
        /// failed condition returns without an issue.
        /// </summary>
        private static void ValidateMeasurementPointOnOperation(NodalAnalysisOperation nodalAnalysisOperation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string groupPath)
        {
            MeasurementPoint measurementPoint = nodalAnalysisOperation.MeasurementPoint;
            // The as cast gives null for a producer that is not a WellHead, and both branches
            // allow for that.
            WellHead producer = nodalAnalysisOperation.Producer as WellHead;
            if (measurementPoint is null)
            {
                // NodePoint is not chosen
                var issue = new ValidationIssue(groupPath, nodalAnalysisOperation, nameof(NodalAnalysisOperation.MeasurementPoint), nodalAnalysisOperation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_NA_NoNodalPointInBranch);
                if (producer != null)
                {
                    issue.RedirectTo = producer;
                }
                var key = new ValidationIssueKey(nodalAnalysisOperation, nodalAnalysisOperation, nameof(NodalAnalysisOperation.MeasurementPoint));
                issues.TryAdd(key, issue);
            }
            else
            {
                if(producer == null || !producer.IsMultiPointing)
                {
                    return; // nodal point validation only makes sense for multi-point architecture
                }

                if (!(measurementPoint.Location is DownholeLocation))
                {
                    return; //not downhole
                }

                if (measurementPoint.WellString is null)
                {
                    return;
                }

                if (!measurementPoint.WellString.IsValidTubing)
                {
                    return;
                }

                if (!producer.GasliftInjections.Any())
                {
                    return; // no injection point found
                }

                // The issue's owner is the measurement point itself, but the key still uses the
                // operation, so it shares a key with the no-point issue.
                var issue = new ValidationIssue(groupPath, nodalAnalysisOperation, nameof(NodalAnalysisOperation.MeasurementPoint), measurementPoint, null, ValidationMessageType.Others, CoreResourceStrings.Validation_NA_NodalPointInTubing);
                issue.RedirectTo = producer;
                var key = new ValidationIssueKey(nodalAnalysisOperation, nodalAnalysisOperation, nameof(NodalAnalysisOperation.MeasurementPoint));
                issues.TryAdd(key, issue);
            }
        }

        /// <summary>
        /// Builds the limit names to check: MinBHP, at most one max-flow name chosen by
        /// MaxFlowRateType, then MinTHP and MaxTemperature. For example, LiquidFlowRate gives
        /// MinBHP, MaxLiquidFlowRate, MinTHP and MaxTemperature. A flow type that no case matches
        /// adds no max-flow name, which leaves three.
        /// </summary>
        private static void ValidateLimits(NodalAnalysisOperation nodalAnalysisOperation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string groupPath)
        {
            List<string> propertyNamesOnLimits = new List<string>();

            propertyNamesOnLimits.Add("MinBHP");

            // Validate 'MaxFlowRate' given the selected MaxFlowRateType
            FlowRateType flowType = nodalAnalysisOperation.Limits.MaxFlowRateType;
            switch (flowType)
            {
                case FlowRateType.GasFlowRate:
                    propertyNamesOnLimits.Add("MaxGasFlowRate");
                    break;
                case FlowRateType.LiquidFlowRate:
                    propertyNamesOnLimits.Add("MaxLiquidFlowRate");
                    break;
                case FlowRateType.MassFlowRate:
                    propertyNamesOnLimits.Add("MaxMassFlowRate");
                    break;
            }

            propertyNamesOnLimits.Add("MinTHP");
            propertyNamesOnLimits.Add("MaxTemperature");

            foreach (string propertyName in propertyNamesOnLimits)
            {
                ValidationRule rule;
                // Only names with a registered rule on the Limits object are checked; issues are
                // keyed by operation and limit name.
                if (nodalAnalysisOperation.Limits.HasValidationRule(propertyName, rules, out rule))
                {
                    string propertyPath = GetPath(groupPath, rule, propertyName);
                    ValidationIssue issue = nodalAnalysisOperation.Limits.ValidatePropertyWithRule(propertyName, rule, propertyPath, nodalAnalysisOperation);

                    if (issue is not null)
                    {
                        ValidationIssueKey key = new ValidationIssueKey(nodalAnalysisOperation, nodalAnalysisOperation, propertyName);
                        issues.TryAdd(key, issue);
                    }
                }
            }
        }

        private static void ValidatePointOfInterest(NodalAnalysisOperation nodalAnalysisOperation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
        {
            // Only gas-lifted wells with VPC or multi-pointing are checked for a supported diagnostics type
            var wellHead = nodalAnalysisOperation.Producer as WellHead;
            // The property pattern fails for a null or non-WellHead producer, so those cases
            // return here as well.
            if (wellHead is not { UseGasliftValve: true } || !wellHead.VpcOrMultiPointing())
            {
                return;
            }

            // FixedPressure is the only accepted diagnostics type. FixedInjection gets its own
            // message, and every other value gets the message for both.
            if (wellHead.DiagnosticsType.Equals(GLDiagnosticType.FixedPressure))
            {
                return; // valid
            }

            // Invalid
            string message = wellHead.DiagnosticsType.Equals(GLDiagnosticType.FixedInjection) ? CoreResourceStrings.Validation_NodalAnalysisNotSupportFixedInjectionRate : CoreResourceStrings.Validation_NodalAnalysisNotSupportFixedBoth;

            var oglPath = BuildLegacyGLPath(wellHead);
            var redirectToObj = wellHead;
            // Only this issue is marked TaskSpecific; because the owner is the well head, its key
            // differs from the operation-owned keys above.
            ValidationIssue issue = new(oglPath, nodalAnalysisOperation, "DiagnosticsType", redirectToObj, null, ValidationMessageType.Others, message) { TaskSpecific = true };
            var key = new ValidationIssueKey(issue.RootItem, issue.PropertyOwner, issue.Property);
            issues.TryAdd(key, issue);
        }

        /// <summary>
        /// The path parts are the well path, the artificial lift equipment label, the first
        /// gas-lift injection's name (or the anonymous-equipment text when there is none), and the
        /// diagnostic type label.
        /// </summary>
        private static string BuildLegacyGLPath(WellHead wellHead)
        {
            var allGls = wellHead.AllGasliftInjections;
            string oglName = allGls.Any() ? allGls.First().Name : CoreResourceStrings.Validation_AnonymousEquipment;     
            return GetPath(new List<string> { WellPath(wellHead), CoreResourceStrings.Validation_ArtificialLiftEquipment, oglName, CoreResourceStrings.Validation_DiagnosticType });
        }

        /// <summary>
        /// Requires at least one active boundary pair whose node is not a Zone. If there is none,
        /// one issue is added and no pair is validated. Otherwise each non-null pair is passed to
        /// BoundaryPairValidator under a separator-terminated path.
        /// </summary>
        private static void ValidateBoundaryNodes(NodalAnalysisOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string groupPath)
        {
            string propertyPath = GetPath(groupPath, CoreResourceStrings.Validation_BoundaryConditions);
            var allBoundaryConditions = new List<BoundaryPair>(operation.BoundaryConditions);
            bool isInActiveBC = allBoundaryConditions.Any(x => x.BoundaryNode is not Zone && x.IsActive);
            if (!isInActiveBC)
            {
                var issue = new ValidationIssue(propertyPath, operation, "BoundaryConditions", operation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_BC_AtLeastOneActive);
                var key = new ValidationIssueKey(operation, operation, "BoundaryConditions");
                issues.TryAdd(key, issue);
                return;
            }
            allBoundaryConditions.ForEach(delegate (BoundaryPair bc) 
            {
                if(bc is not null)
                {
                    // Phase ratios are overridden only when the operation uses phase ratio and its
                    // model allows overriding ratios; the value is worked out again for each pair.
                    bool overridePhaseRatio = operation.UsePhaseRatio && operation.Model.AllowOverrideRatios();
                    string boundaryConditionPath = GroupValidator<NodalAnalysisOperation>.AddSeparatorToThePathEnd(propertyPath);
                    BoundaryPairValidator.Validate(bc, issues, rules, boundaryConditionPath, operation, overridePhaseRatio);
                }
            });
        }
    }
}
