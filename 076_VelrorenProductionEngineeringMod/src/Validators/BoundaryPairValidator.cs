/*
 * Checks boundary conditions on network operations and records any problems in a shared issue
 * dictionary instead of returning them. The group entry point primes the properties of the pairs,
 * their boundary nodes, the well strings of fluid-link nodes and their equipment, then validates
 * each item in turn. Per item, a downhole pass picks a node-specific check by the runtime type
 * name of the boundary node, and a surface pass checks pressure, flow rate and temperature rules
 * plus optimizer ranges. Most checks build a list of property names, hand it to
 * ValidationExtensions.ValidatePropertyList with the rules, and may follow with a phase-ratio
 * check. Issues are keyed by root item, boundary pair and a property or unit name, and are added
 * with TryAdd, so the first issue stored under a key stays.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Transactions;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Group validator for BoundaryPair targets; its static members are internal so that other
    /// validators can run the single-pair checks directly with their own issue dictionary and
    /// rules.
    /// </summary>
    public class BoundaryPairValidator : GroupValidator<BoundaryPair>
    {

        /// <summary>
        /// Validates the specified items.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="legacyCruft">The legacy validation cruft.</param>
        /// <returns>Any validation issues we found.</returns>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            // Materialised once because the item list is read twice: to collect the boundary pairs
            // for priming and again for the validation loop.
            var itemSearchList = items.ToList();
            // The cast throws if any target object is not a BoundaryPair, so the group must hold
            // only boundary pairs.
            var boundaryPairList = itemSearchList.Select(x => x.TargetObject).Cast<BoundaryPair>().ToList();
            // The priming handle spans the whole validation loop, so primed property values are in
            // place while each pair is checked.
            using (FacadeAccessor.PrimeProperties(boundaryPairList))
            {
                // Get Equipment details used for redundant validation
                IEnumerable<ModelItem> boundaryNodeList = boundaryPairList.Select(i => i.BoundaryNode).ToList();
                // The handle for the boundary nodes is disposed straight away, unlike the outer
                // one that wraps the loop.
                FacadeAccessor.PrimeProperties(boundaryNodeList).Dispose();
                // Only FluidLink nodes take part in the well-string and location priming; other
                // node types are primed just by the call above.
                var connectionLinkList = boundaryNodeList.OfType<FluidLink>().ToList();
                var wellStringList = connectionLinkList.Select(i => i.WellString).ToList();

                // Downhole equipment and location are loaded ahead of the loop so the per-pair
                // checks can read them.
                WellStringAccessor.PrimeDownholeEquipment(wellStringList);
                EquipmentAccessor.PrimeLocation(connectionLinkList);

                foreach (ValidationItem validationItem in itemSearchList)
                {
                    var item = (BoundaryPair)validationItem.TargetObject;
                    // Every item writes into the same legacyCruft.Issues dictionary, and the
                    // item's root object decides which checks apply.
                    Validate(item, legacyCruft.Issues, legacyCruft.Rules, validationItem.PathToTargetObject, (ModelItem)validationItem.RootObject);
                }
            }

            // The result is always empty; callers read the found issues from legacyCruft.Issues.
            return ValidationIssue.None;
        }

        /// <summary>
        /// Runs the downhole and then the surface checks for one pair. validateWithPhaseRatio
        /// overrides the operation's own UsePhaseRatio setting when it is not null.
        /// </summary>
        internal static void Validate(BoundaryPair boundaryPair,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path,
            ModelItem rootItem, bool? validateWithPhaseRatio = null)
        {
            var simOpn = rootItem as NetworkSimOperation;
            // Roots that are not network operations yield no issues at all, even when they are
            // null.
            if (!(rootItem is INetworkOperation))
            {
                return;
            }

            // This cast throws if a root implements INetworkOperation but is not an Operation.
            var op = (Operation)rootItem;
            // Surface boundary conditions count as used only for a NetworkSimOperation whose
            // UseSurfaceBoundaryConditions is set. Any other network operation leaves this false.
            bool surfaceBCIsUsed = false;

            if (simOpn != null)
            {
                surfaceBCIsUsed = simOpn.UseSurfaceBoundaryConditions;
            }

            // The downhole pass may return early by its own rules, but the surface pass below
            // still runs for the same pair.
            ValidateAndAddIssuesForDownholeBCs(boundaryPair, issues, rules, path, op, validateWithPhaseRatio ?? op.UsePhaseRatio, surfaceBCIsUsed);
            ValidateAndAddIssuesForSurfaceBCs(boundaryPair, issues, rules, path, rootItem);
        }

        /// <summary>
        /// Validates an active pair against the rules for its boundary node type. It returns
        /// without issues for a null root, an inactive pair, or a pair whose surface flag does not
        /// match the operation's surface setting.
        /// </summary>
        internal static void ValidateAndAddIssuesForDownholeBCs(BoundaryPair boundaryPair,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path,
            ModelItem rootItem, bool validateWithPhaseRatio, bool surfaceBCIsUsed)
        {
            if (rootItem == null)
            {
                return;
            }

            if (!boundaryPair.IsActive)
            {
                return;
            }

            bool performanceOp = boundaryPair.Operation is SystemPerformanceOperation;
            // Example: with surface BCs in use outside a system performance operation, a
            // non-surface pair is skipped; inside a system performance operation it is still
            // checked. With surface BCs not in use, any surface pair is skipped whatever the
            // operation.
            if ((!performanceOp && surfaceBCIsUsed && !boundaryPair.IsSurfaceCondition) || (!surfaceBCIsUsed && boundaryPair.IsSurfaceCondition))
            {
                return;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(path);
            sb.Append(CoreResourceStrings.Validation_PathSeparator);
            // The node checks get this path with the separator appended, and they append each
            // property's display name to it.
            string propertyName = sb.ToString();

            // Phase ratios are checked only when the caller asks for them and the model allows
            // override ratios.
            bool checkForDefaultPhaseRatio = validateWithPhaseRatio && boundaryPair.Operation.Model.AllowOverrideRatios();
            // Example: a system performance operation, a well-stream node and a production well
            // string make IsPerfDefaultValidationRequired true, and that turns the phase-ratio
            // check off.
            checkForDefaultPhaseRatio &= !IsPerfDefaultValidationRequired(boundaryPair);

            // The match is on the exact runtime type name, so a derived type with another name
            // matches no case and gets no downhole checks.
            string boundaryNodeType = boundaryPair.BoundaryNode.GetType().Name;

            switch (boundaryNodeType)
            {
                case "SystemPerformanceWellHead":
                    ValidateForRedundantSystemPerfWellhead(boundaryPair, issues, rules, propertyName, rootItem, checkForDefaultPhaseRatio, performanceOp);
                    break;

                case nameof(Perforation):
                    ValidateForPerforation(boundaryPair, issues, rules, propertyName, rootItem, checkForDefaultPhaseRatio, performanceOp);
                    break;

                case "NodalAnalysisWellHead":
                    // The nodal-analysis wellhead reuses the system-performance wellhead check
                    // with isSysPerfOp forced to false, so it never gets the stricter adjusted
                    // rules.
                    ValidateForRedundantSystemPerfWellhead(boundaryPair, issues, rules, propertyName, rootItem, checkForDefaultPhaseRatio, false);
                    break;

                case "FluidTank":
                    ValidateForFluidTank(boundaryPair, issues, rules, propertyName, rootItem);
                    break;

                // Fluid tanks never get the phase-ratio check because no flag is passed to them.
                case "PiperFlowBoundaryNode":
                    ValidateForPiperFlow(boundaryPair, issues, rules, propertyName, rootItem, checkForDefaultPhaseRatio);
                    break;

                case "PressureDropConnection":
                    ValidateForPressureDropConnection(boundaryPair, issues, rules, propertyName, rootItem, checkForDefaultPhaseRatio);
                    break;
            }
        }

        /// <summary>
        /// True only when the operation is a system performance operation, the pair is a
        /// well-stream node, and the well string found from that node on the wellhead's default
        /// borehole has production flow. A well string that is not found gives false.
        /// </summary>
        private static bool IsPerfDefaultValidationRequired(BoundaryPair boundaryPair)
        {
            var op = boundaryPair.Operation as SystemPerformanceOperation;
            if (op == null)
            {
                return false;
            }

            if (!boundaryPair.IsWellStreamNode)
            {
                return false;
            }

            var wellString = op.WellHead.DefaultBorehole.GetWellStringFromSource(boundaryPair.WellStreamNode);

            return wellString != null && wellString.FlowDirectionType == FlowDirectionType.Production;
        }

        /// <summary>
        /// Appends the allow-override property name that matches the pair's flow-rate type: GLR for
        /// gas, LGR for liquid and WGR for mass flow. Any other flow-rate type appends nothing.
        /// </summary>
        private static void AddAdditionalValidationCheckForFlowRateBC(BoundaryPair boundaryPair, List<string> allowOverrideWithPhaseRatioValue)
        {
            switch (boundaryPair.FlowRateType)
            {
                case FlowRateType.GasFlowRate:
                    allowOverrideWithPhaseRatioValue.Add(CoreResourceStrings.Validation_BC_AllowOverride_GLR);
                    break;
                case FlowRateType.LiquidFlowRate:
                    allowOverrideWithPhaseRatioValue.Add(CoreResourceStrings.Validation_BC_AllowOverride_LGR);
                    break;
                case FlowRateType.MassFlowRate:
                    allowOverrideWithPhaseRatioValue.Add(CoreResourceStrings.Validation_BC_AllowOverride_WGR);
                    break;
            }
        }

        /// <summary>
        /// Builds the property list for a wellhead boundary from the pressure-not-used flag and the
        /// boundary condition, validates it, and may follow with the phase-ratio check. A
        /// non-surface pair on a WellHead node is skipped unless the operation is a system
        /// performance operation.
        /// </summary>
        private static void ValidateForRedundantSystemPerfWellhead(BoundaryPair boundaryPair, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem, bool allowOverrideWithPhaseRatio, bool isSysPerfOp = false)
        {
            var validationProperties = new List<string>();

            if (!isSysPerfOp && !boundaryPair.IsSurfaceCondition && boundaryPair.BoundaryNode is WellHead)
            {
                return;
            }
            // Starts as true, so every pair except a system-performance well-stream node on a
            // production well string has the pressure-not-used property checked.
            bool isPressureSpecifiedNotUsed = true;
            // The indirect links might be production in nature. when SPO is run in top down approach.
            if (boundaryPair.IsWellStreamNode)
            {
                var sysPerfOp = boundaryPair.Operation as SystemPerformanceOperation;
                if (sysPerfOp != null)
                {
                    WellString wellString = sysPerfOp.WellHead.DefaultBorehole.GetWellStringFromSource(boundaryPair.WellStreamNode);
                    // Production well strings clear the flag: in that case the specified pressure
                    // is treated as used.
                    isPressureSpecifiedNotUsed = wellString.FlowDirectionType != FlowDirectionType.Production;
                }
            }

            if (isPressureSpecifiedNotUsed)
            {
                validationProperties.Add(CoreResourceStrings.Validation_PressureSpecifiedNotUsed);
            }

            // Example: a flowrate condition with a gas flow-rate type and no PQ curve adds only
            // the GLR allow-override name, while a pressure plus flowrate condition adds the
            // flow-rate rule as well. When UsePQCurve is set, none of these are added.
            switch (boundaryPair.GetBoundaryCondition())
            {
                case BoundarySpec.conditionPressure:
                    if (!boundaryPair.UsePQCurve)
                    {
                        validationProperties.Add(CoreResourceStrings.BC_FlowRateValidation);
                    }
                    break;
                case BoundarySpec.conditionFlowrate:
                    if (!boundaryPair.UsePQCurve)
                    {
                        AddAdditionalValidationCheckForFlowRateBC(boundaryPair, validationProperties);
                    }
                    break;
                case BoundarySpec.conditionPressureFlowrate:
                    {
                        if (!boundaryPair.UsePQCurve)
                        {
                            validationProperties.Add(CoreResourceStrings.BC_FlowRateValidation);
                            AddAdditionalValidationCheckForFlowRateBC(boundaryPair, validationProperties);
                        }
                        break;
                    }

                // With no boundary condition, the flow-rate rule is checked only under a system
                // performance operation.
                case BoundarySpec.conditionNone:
                    if (isSysPerfOp)
                    {
                        validationProperties.Add(CoreResourceStrings.BC_FlowRateValidation);
                    }
                    break;
            }

            // The property list is validated only when it has entries, and system performance
            // operations use the copy of the rules in which flow rate and temperature are
            // required.
            if (validationProperties.Count > 0)
            {
                ValidationExtensions.ValidatePropertyList(boundaryPair, issues,
                           isSysPerfOp ? AdjustValidationRulesForPhaseRatioValidation(rules) : rules,
                           path,
                           rootItem, validationProperties);
            }

            // The phase-ratio check uses the unadjusted rules, whatever the operation type.
            if (allowOverrideWithPhaseRatio)
            {
                ValidatePhaseRatioApplicability(boundaryPair, issues, rules, path, rootItem);
            }
        }

        /// <summary>
        /// Builds and validates the property list for a perforation boundary. The result depends on
        /// whether the perforation's wellhead is multilayered and whether the pair has a linked
        /// zone. Surface pairs are skipped outside system performance operations, and so is a
        /// perforation whose wellhead is missing or inactive.
        /// </summary>
        private static void ValidateForPerforation(BoundaryPair boundaryPair, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem, bool allowOverrideWithPhaseRatio, bool isSysPerfOp = false)
        {
            if (boundaryPair.IsSurfaceCondition && !isSysPerfOp)
            {
                return;
            }

            var validationProperties = new List<string>();

            var perforation = (Perforation)boundaryPair.BoundaryNode;
            // The chain from perforation to well string, borehole and wellhead must hold; only the
            // wellhead itself is checked for null.
            var wellHead = perforation.WellString.Borehole.WellHead;

            if (wellHead == null || !wellHead.IsActive)
            {
                return;
            }

            // On a multilayered wellhead, a pair without a linked zone gets the flow-rate and
            // pressure-not-used checks. A pair with a linked zone gets no property checks here.
            if (wellHead.IsMultilayered())
            {
                if (boundaryPair.LinkedZone == null)
                {
                    validationProperties.Add(CoreResourceStrings.BC_FlowRateValidation);
                    validationProperties.Add(CoreResourceStrings.Validation_PressureSpecifiedNotUsed);
                }
            }
            else if (boundaryPair.LinkedZone != null)
            {
                switch (boundaryPair.GetBoundaryCondition())
                {
                    case BoundarySpec.conditionFlowrate:
                    case BoundarySpec.conditionPressureFlowrate:
                        AddAdditionalValidationCheckForFlowRateBC(boundaryPair, validationProperties);
                        break;
                }
            }
            else
            {
                // Without a linked zone on a single-layer wellhead, the pressure-not-used property
                // is always checked and the condition decides what else is added.
                validationProperties.Add(CoreResourceStrings.Validation_PressureSpecifiedNotUsed);

                switch (boundaryPair.GetBoundaryCondition())
                {
                    case BoundarySpec.conditionPressure:
                        validationProperties.Add(CoreResourceStrings.BC_FlowRateValidation);
                        break;
                    case BoundarySpec.conditionFlowrate:
                        AddAdditionalValidationCheckForFlowRateBC(boundaryPair, validationProperties);
                        break;
                    case BoundarySpec.conditionPressureFlowrate:
                        validationProperties.Add(CoreResourceStrings.BC_FlowRateValidation);
                        AddAdditionalValidationCheckForFlowRateBC(boundaryPair, validationProperties);
                        break;
                    case BoundarySpec.conditionNone:
                        if (isSysPerfOp)
                        {
                            validationProperties.Add(CoreResourceStrings.BC_FlowRateValidation);
                        }
                        break;
                }

                // This runs for every condition, pressure and none included, so the allow-override
                // name for the flow-rate type is in the list whatever the condition is.
                AddAdditionalValidationCheckForFlowRateBC(boundaryPair, validationProperties);
            }

            var adjustedValidationRuleForPerforation = isSysPerfOp ? AdjustValidationRulesForPhaseRatioValidation(rules) : rules;

            // Unlike the wellhead check, this call runs even when the list is empty, as happens
            // with a linked zone on a multilayered wellhead.
            ValidationExtensions.ValidatePropertyList(boundaryPair, issues, adjustedValidationRuleForPerforation, path, rootItem, validationProperties);

            if (allowOverrideWithPhaseRatio)
            {
                ValidatePhaseRatioApplicability(boundaryPair, issues, rules, path, rootItem);
            }
        }

        /// <summary>
        /// Returns a new dictionary and leaves the caller's rules untouched. The flow-rate and
        /// temperature rules for BoundaryPair, when present, are replaced by copies marked Required
        /// with their display names set to the rule names. Missing rules stay missing.
        /// </summary>
        private static Dictionary<ValidationRuleKey, ValidationRule> AdjustValidationRulesForPhaseRatioValidation(Dictionary<ValidationRuleKey, ValidationRule> rules)
        {
            var adjustedRules = new Dictionary<ValidationRuleKey, ValidationRule>(rules);
            ValidationRuleKey flowRateRuleKey = new ValidationRuleKey(typeof(BoundaryPair).FullName, CoreResourceStrings.BC_FlowRateValidation);
            ValidationRuleKey tempRuleKey = new ValidationRuleKey(typeof(BoundaryPair).FullName, CoreResourceStrings.BC_TemperatureValidation);
            ValidationRule ruleOfFlowRate, ruleOfTemp;

            if (rules.TryGetValue(flowRateRuleKey, out ruleOfFlowRate))
            {
                // The entry is removed before the copy is added because Dictionary.Add throws when
                // the key already exists.
                adjustedRules.Remove(flowRateRuleKey);
                var validationRule = new ValidationRule(ruleOfFlowRate) { Required = true, DisplayPropertyName = CoreResourceStrings.BC_FlowRateValidation };
                adjustedRules.Add(flowRateRuleKey, validationRule);
            }

            if (rules.TryGetValue(tempRuleKey, out ruleOfTemp))
            {
                adjustedRules.Remove(tempRuleKey);
                var validationRule = new ValidationRule(ruleOfTemp) { Required = true, DisplayPropertyName = CoreResourceStrings.BC_TemperatureValidation };
                adjustedRules.Add(tempRuleKey, validationRule);
            }

            return adjustedRules;
        }

        /// <summary>
        /// A fluid tank gets the flow-rate rule for pressure conditions and the allow-override name
        /// for flow-rate conditions. With no condition the list stays empty.
        /// </summary>
        private static void ValidateForFluidTank(BoundaryPair boundaryPair, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            var validationProperties = new List<string>();
            switch (boundaryPair.GetBoundaryCondition())
            {
                case BoundarySpec.conditionPressure:
                    validationProperties.Add(CoreResourceStrings.BC_FlowRateValidation);
                    break;
                case BoundarySpec.conditionFlowrate:
                    AddAdditionalValidationCheckForFlowRateBC(boundaryPair, validationProperties);
                    break;
                case BoundarySpec.conditionPressureFlowrate:
                    validationProperties.Add(CoreResourceStrings.BC_FlowRateValidation);
                    AddAdditionalValidationCheckForFlowRateBC(boundaryPair, validationProperties);
                    break;
            }

            ValidationExtensions.ValidatePropertyList(boundaryPair, issues, rules, path, rootItem, validationProperties);
        }

        /// <summary>
        /// A PiperFlow boundary always has its temperature checked, plus the allow-override name
        /// for its flow-rate type, whatever the boundary condition.
        /// </summary>
        private static void ValidateForPiperFlow(BoundaryPair boundaryPair, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem, bool allowOverrideWithPhaseRatio)
        {
            var validationProperties = new List<string> { CoreResourceStrings.BC_TemperatureValidation };

            AddAdditionalValidationCheckForFlowRateBC(boundaryPair, validationProperties);

            ValidationExtensions.ValidatePropertyList(boundaryPair, issues, rules, path, rootItem, validationProperties);

            if (allowOverrideWithPhaseRatio)
            {
                ValidatePhaseRatioApplicability(boundaryPair, issues, rules, path, rootItem);
            }
        }

        /// <summary>
        /// A pressure-drop connection always has temperature and flow rate checked, plus the
        /// allow-override name for its flow-rate type.
        /// </summary>
        private static void ValidateForPressureDropConnection(BoundaryPair boundaryPair, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem, bool allowOverrideWithPhaseRatio)
        {
            var validationProperties = new List<string> { CoreResourceStrings.BC_TemperatureValidation, CoreResourceStrings.BC_FlowRateValidation };

            AddAdditionalValidationCheckForFlowRateBC(boundaryPair, validationProperties);

            ValidationExtensions.ValidatePropertyList(boundaryPair, issues, rules, path, rootItem, validationProperties);

            if (allowOverrideWithPhaseRatio)
            {
                ValidatePhaseRatioApplicability(boundaryPair, issues, rules, path, rootItem);
            }
        }

        /// <summary>
        /// Checks up to two phase-ratio properties: one picked by the gas ratio type and one by the
        /// water ratio type. Enum values with no case add nothing, so both may be absent and the
        /// list is validated empty.
        /// </summary>
        private static void ValidatePhaseRatioApplicability(BoundaryPair boundaryPair, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            var validationProperties = new List<string>();

            switch (boundaryPair.UseGasRatio)
            {
                case GasOilRatioType.GLR:
                    validationProperties.Add(CoreResourceStrings.PhaseRatioGLR);
                    break;
                case GasOilRatioType.GOR:
                    validationProperties.Add(CoreResourceStrings.PhaseRatioGOR);
                    break;
                case GasOilRatioType.LGR:
                    validationProperties.Add(CoreResourceStrings.PhaseRatioLGR);
                    break;
                case GasOilRatioType.OGR:
                    validationProperties.Add(CoreResourceStrings.PhaseRatioOGR);
                    break;
            }

            switch (boundaryPair.UseWaterRatio)
            {
                case GasWaterRatioType.GWR:
                    validationProperties.Add(CoreResourceStrings.PhaseRatioGWR);
                    break;
                case GasWaterRatioType.WaterCut:
                    validationProperties.Add(CoreResourceStrings.PhaseRatioWaterCut);
                    break;
                case GasWaterRatioType.WGR:
                    validationProperties.Add(CoreResourceStrings.PhaseRatioWGR);
                    break;
            }

            ValidationExtensions.ValidatePropertyList(boundaryPair, issues, rules, path, rootItem, validationProperties);
        }

        /// <summary>
        /// Validates an active boundary condition of a single-branch operation: its pressure unless the
        /// operation solves for it, then its temperature and, where ratios may be overridden, its phase
        /// ratios as for nodal analysis.
        /// </summary>
        internal static void ValidateImpl(BoundaryPair boundaryPair,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path,
            ModelItem rootItem, bool allowOverrideWithPhaseRatio, bool validatePressure)
        {
            // The pressure check also needs a root and an active pair here, because
            // ValidateTemperatureForNodalAnalysis applies those guards only to itself.
            if (validatePressure && rootItem != null && boundaryPair.IsActive)
            {
                ValidationExtensions.ValidatePropertyList(boundaryPair, issues, rules, path, rootItem,
                    new List<string> { CoreResourceStrings.BC_PressureValidation });
            }

            // Passing false leaves the flow-rate rule out, so only temperature and the optional
            // phase ratios are checked here.
            ValidateTemperatureForNodalAnalysis(boundaryPair, issues, rules, path, rootItem, allowOverrideWithPhaseRatio, false);
        }

        /// <summary>
        /// Checks temperature and, by default, flow rate with copies of the matching rules marked
        /// Required. It may then check phase ratios. The node-name path built below is not used;
        /// issue paths come from path plus the display name.
        /// </summary>
        internal static void ValidateTemperatureForNodalAnalysis(BoundaryPair boundaryPair,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path,
            ModelItem rootItem, bool allowOverrideWithPhaseRatio, bool lumpedValidatePhaseRatio = true)
        {
            if (rootItem == null)
            {
                return;
            }

            if (!boundaryPair.IsActive)
            {
                return;
            }

            var sb = new StringBuilder();

            var validationProperties = new List<string>();
            var boundaryNode = boundaryPair.BoundaryNode;
            string boundaryNodeName = boundaryNode != null ? boundaryNode.Name : CoreResourceStrings.Validation_NA_BC_AnonymousBoundaryNode;

            sb.Clear();
            sb.Append(path);
            sb.Append(boundaryNodeName);
            sb.Append(CoreResourceStrings.Validation_PathSeparator);


            validationProperties.Add(CoreResourceStrings.BC_TemperatureValidation);

            if (lumpedValidatePhaseRatio)
            {
                // Callers that handle flow rate themselves pass false to keep it out of this
                // check.
                validationProperties.Add(CoreResourceStrings.BC_FlowRateValidation);
            }

            foreach (string propertyName in validationProperties)
            {
                ValidationRule rule;
                // A property with no rule, or with a null rule, is skipped without an issue.
                if (boundaryPair.HasValidationRule(propertyName, rules, out rule) && rule != null)
                {
                    // The rule is copied so that setting Required and the bounds does not change
                    // the shared rule dictionary.
                    var validationRule = new ValidationRule(rule) { Required = true };
                    if (propertyName == CoreResourceStrings.BC_TemperatureValidation)
                    {
                        // Temperature must be strictly above 273.15. NaN clears any inclusive
                        // lower bound so that only the strict bound applies.
                        validationRule.GreaterThan = 273.15;
                        validationRule.GreaterThanOrEqualTo = double.NaN;
                    }

                    // Example: a path ending in the separator, with no display name on the rule,
                    // gives that path followed by the property name.
                    string validationPath = path + (string.IsNullOrEmpty(validationRule.DisplayPropertyName)
                        ? propertyName : validationRule.DisplayPropertyName);

                    var validationIssue = boundaryPair.ValidatePropertyWithRule(propertyName, validationRule, validationPath, rootItem);

                    if (validationIssue != null)
                    {
                        var issueKey = new ValidationIssueKey(rootItem, boundaryPair, propertyName);
                        // TryAdd keeps an issue already stored for the same root, pair and
                        // property, so an earlier check's issue wins.
                        issues.TryAdd(issueKey, validationIssue);
                    }
                }
            }

            if (allowOverrideWithPhaseRatio)
            {
                ValidatePhaseRatioApplicability(boundaryPair, issues, rules, path, rootItem);
            }
        }

        /// <summary>
        /// Same as the nodal-analysis temperature check but without the temperature bound change,
        /// and flow rate is always checked. Under a NodalAnalysisOperation root, only one side of
        /// the pair is validated.
        /// </summary>
        internal static void ValidateTemperatureForSystemPerformance(BoundaryPair boundaryPair,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path,
            ModelItem rootItem, bool allowOverrideWithPhaseRatio)
        {
            if (rootItem == null)
            {
                return;
            }

            if (!boundaryPair.IsActive)
            {
                return;
            }

            // Example: at an injection wellhead only the surface pair is checked; at any other
            // node only the non-surface pair is checked.
            if (rootItem is NodalAnalysisOperation)
            {
                var wh = boundaryPair.BoundaryNode as WellHead;
                if (wh != null && wh.IsInjection)
                {
                    if (!boundaryPair.IsSurfaceCondition)
                    {
                        return;
                    }
                }
                else if (boundaryPair.IsSurfaceCondition)
                {
                    return;
                }
            }

            var sb = new StringBuilder();

            var validationProperties = new List<string>();
            var boundaryNode = boundaryPair.BoundaryNode;
            string boundaryNodeName = boundaryNode != null ? boundaryNode.Name : CoreResourceStrings.Validation_NA_BC_AnonymousBoundaryNode;


            sb.Clear();
            sb.Append(path);
            sb.Append(boundaryNodeName);
            sb.Append(CoreResourceStrings.Validation_PathSeparator);


            validationProperties.Add(CoreResourceStrings.BC_TemperatureValidation);

            validationProperties.Add(CoreResourceStrings.BC_FlowRateValidation);


            foreach (string propertyName in validationProperties)
            {
                ValidationRule rule;
                if (boundaryPair.HasValidationRule(propertyName, rules, out rule) && rule != null)
                {
                    // The rule keeps its own bounds; only Required is forced.
                    var validationRule = new ValidationRule(rule) { Required = true };

                    string validationPath = path + (string.IsNullOrEmpty(validationRule.DisplayPropertyName)
                        ? propertyName : validationRule.DisplayPropertyName);

                    var validationIssue = boundaryPair.ValidatePropertyWithRule(propertyName, validationRule, validationPath, rootItem);

                    if (validationIssue != null)
                    {
                        var issueKey = new ValidationIssueKey(rootItem, boundaryPair, propertyName);
                        issues.TryAdd(issueKey, validationIssue);
                    }
                }
            }

            if (allowOverrideWithPhaseRatio)
            {
                ValidatePhaseRatioApplicability(boundaryPair, issues, rules, path, rootItem);
            }
        }

        /// <summary>
        /// Checks pressure-not-used, flow rate, temperature and pressure against the rules as they
        /// are, without forcing Required. It then runs the optimizer range checks.
        /// </summary>
        internal static void ValidateAndAddIssuesForSurfaceBCs(BoundaryPair boundaryPair,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path,
            ModelItem rootItem)
        {
            if (rootItem == null)
            {
                return;
            }

            if (!boundaryPair.IsActive)
            {
                return;
            }

            var sb = new StringBuilder();

            var validationProperties = new List<string>();


            sb.Clear();
            sb.Append(path);
            sb.Append(CoreResourceStrings.Validation_PathSeparator);
            // Reassigning path here also makes the range checks below use the path with the
            // separator.
            path = sb.ToString();

            validationProperties.Add(CoreResourceStrings.Validation_PressureSpecifiedNotUsed);
            validationProperties.Add(CoreResourceStrings.BC_FlowRateValidation);
            validationProperties.Add(CoreResourceStrings.BC_TemperatureValidation);
            validationProperties.Add(CoreResourceStrings.BC_PressureValidation);


            foreach (string propertyName in validationProperties)
            {
                ValidationRule rule;
                if (boundaryPair.HasValidationRule(propertyName, rules, out rule) && rule != null)
                {
                    // The copy keeps the rule's own Required setting, unlike the downhole checks.
                    var validationRule = new ValidationRule(rule);

                    string validationPath = path + (string.IsNullOrEmpty(validationRule.DisplayPropertyName)
                        ? propertyName : validationRule.DisplayPropertyName);

                    var validationIssue = boundaryPair.ValidatePropertyWithRule(propertyName, validationRule, validationPath, rootItem);

                    if (validationIssue != null)
                    {
                        var issueKey = new ValidationIssueKey(rootItem, boundaryPair, propertyName);
                        issues.TryAdd(issueKey, validationIssue);
                    }
                }
            }

            ValidateBouandaryConditionsForESPPump(boundaryPair, issues, path, rootItem);
        }

        /// <summary>
        /// Applies only when the root is a WellOptimizerOperation. It checks the ESP frequency,
        /// gas-lift injection rate, PCP speed and bean size of the pair against the operation's
        /// per-well minimum and maximum.
        /// </summary>
        private static void ValidateBouandaryConditionsForESPPump(BoundaryPair boundaryPair,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            string path,
            ModelItem rootItem)
        {
            var espOpState = rootItem as WellOptimizerOperation;
            if (espOpState == null)
            {
                return;
            }

            #region "esp frequency"
            double freq = boundaryPair.ESPOperatingFrequency;
            double minFreq = espOpState.MinFrequencyPerWell;
            double maxFreq = espOpState.MaxFrequencyPerWell;
            string Caption = CoreResourceStrings.OptimizerInitialESP_Frequency;
            string Unit = Units.Measurements.Frequency;
            string minMessage = CoreResourceStrings.ValidationOptimizerMinEspFreq;
            string maxMessage = CoreResourceStrings.ValidationOptimizerMaxEspFreq;
            // The message is built from the caption and the minimum and maximum messages through
            // the shared range format string.
            string message = string.Format(CoreResourceStrings.ValidationOptimizerInitValueWithinRange, Caption, minMessage, maxMessage);

            ValidateRange(boundaryPair, issues, path, rootItem, freq, minFreq, maxFreq, Caption, message, Unit);
            #endregion

            #region "GasLift"
            double injectionRate = boundaryPair.InjectionRate;
            double minInjectionRate = espOpState.MinGasliftPerWell;
            double maxInjectionRate = espOpState.MaxGasliftPerWell;
            string caption = CoreResourceStrings.OptimizerInitialInjectionGas;
            string UnitGasRate = Units.Measurements.MassFlowrate;
            string _message1 = CoreResourceStrings.ValidationOptimizerMinGasLift;
            string _message2 = CoreResourceStrings.ValidationOptimizerMaxGaslift;
            string GasLiftMessage = string.Format(CoreResourceStrings.ValidationOptimizerInitValueWithinRange, caption, _message1, _message2);

            // Each range check is independent, so one out-of-range value does not stop the others
            // from being checked.
            ValidateRange(boundaryPair, issues, path, rootItem, injectionRate, minInjectionRate, maxInjectionRate, caption, GasLiftMessage, UnitGasRate);
            #endregion

            #region "pcp operating speed validation"
            double speed = boundaryPair.PCPOperatingSpeed;
            double minSpeed = espOpState.MinSpeedPerWell;
            double maxSpeed = espOpState.MaxSpeedPerWell;
            string _caption = CoreResourceStrings.OptimizerInitialPCP_Speed;
            string Unitspeed = Units.Measurements.Frequency;
            string _minMessage = CoreResourceStrings.ValidationOptimizerMinPcpSpeed;
            string _maxMessage = CoreResourceStrings.ValidationOptimizerMaxPcpSpeed;
            string _message = string.Format(CoreResourceStrings.ValidationOptimizerInitValueWithinRange, _caption, _minMessage, _maxMessage);

            ValidateRange(boundaryPair, issues, path, rootItem, speed, minSpeed, maxSpeed, _caption, _message, Unitspeed);
            #endregion

            #region  "natural flow with choke size "  "lift gas with choke size"
            double beanSize = boundaryPair.BeanSize;
            double minBeanSize = espOpState.MinBeanSizePerWell;
            double maxBeanSize = espOpState.MaxBeanSizePerWell;
            string _beanCaption = CoreResourceStrings.OptimizerInitialChokeSize;
            string UnitBeanSize = Units.Measurements.Length;
            string _beanMinMessage = CoreResourceStrings.ValidationOptimizerMinChokeSize;
            string _beanMaxMessage = CoreResourceStrings.ValidationOptimizerMaxChokeSize;
            string _beanMessage = string.Format(CoreResourceStrings.ValidationOptimizerInitValueWithinRange, _beanCaption, _beanMinMessage, _beanMaxMessage);

            ValidateRange(boundaryPair, issues, path, rootItem, beanSize, minBeanSize, maxBeanSize, _beanCaption, _beanMessage, UnitBeanSize);
            #endregion
        }

        /// <summary>
        /// Adds an issue when the value lies outside the inclusive range from valueMin to valueMax.
        /// Nothing is checked if the value or either bound is NaN.
        /// </summary>
        private static void ValidateRange(BoundaryPair boundaryPair, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem, double valueToCheck, double valueMin, double valueMax, string caption, string message, string Unit)
        {
            if (!DataHelper.IsNotNaN(valueToCheck) || !DataHelper.IsNotNaN(valueMin) || !DataHelper.IsNotNaN(valueMax))
            {
                return;
            }

            // Example: with bounds 30 and 60, a value of 60 passes and 65 adds an issue.
            if (!(valueToCheck < valueMin) && !(valueToCheck > valueMax))
            {
                return;
            }

            // The issue path is the path followed by the caption, and its message type is Others.
            ValidationIssue issue = new ValidationIssue(path + caption, rootItem, Unit, boundaryPair, null, ValidationMessageType.Others, message);
            // The key uses the unit string rather than a property name, and TryAdd keeps an issue
            // already stored under an equal key.
            var issueKey = new ValidationIssueKey(rootItem, boundaryPair, Unit);
            issues.TryAdd(issueKey, issue);
        }
    }
}
