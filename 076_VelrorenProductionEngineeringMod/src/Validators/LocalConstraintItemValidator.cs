/*
 * Checks a batch of local constraint items that belong to a well optimizer operation and records
 * any errors in the shared concurrent issue dictionary held by the legacy validation object. The
 * public Validate turns the input into a list and primes the constraints, their boundary nodes,
 * well strings, downhole equipment and locations in bulk. It then runs the static per-item
 * Validate on each item. That method skips items that are out of scope, runs the rule-based
 * property checks and then a fixed sequence of cross-field min/max and configuration checks. Each
 * check builds a ValidationIssue with a target path, redirects it to the constraint's boundary
 * node, tags it as a validation error and stores it; the public method itself always returns
 * ValidationIssue.None.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Group validator for LocalConstraintItem: the whole group arrives in one call, so the
    /// property priming below is done once for all items rather than once per item.
    /// </summary>
    public class LocalConstraintItemValidator: GroupValidator<LocalConstraintItem>
    {
        /// <summary>
        /// Every item's TargetObject must be a LocalConstraintItem and every RootObject a
        /// ModelItem, or a cast throws. Found issues are not returned: they are written into
        /// legacyCruft.Issues, keyed by ValidationIssueKey.
        /// </summary>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            // Materialised once so the input is enumerated a single time and the same list drives
            // both the cast below and the per-item loop.
            List<ValidationItem> validationItems = items.ToList();
            // ToList forces the Cast at once, so a wrong target type throws InvalidCastException
            // here, before any check has run or any issue is stored.
            List<LocalConstraintItem> constraints = validationItems.Select(x => x.TargetObject).Cast<LocalConstraintItem>().ToList();
            // The scope returned for the constraints stays open until every item has been checked,
            // so the primed constraint properties are in place for the whole loop.
            using (FacadeAccessor.PrimeProperties(constraints))
            {
                // Materialised so the same boundary node list feeds both the priming call and the
                // FluidLink filter without running the projection twice.
                IEnumerable<ModelItem> boundaryNodes = constraints.Select(i => i.BoundaryNode).ToList();
                // Unlike the constraints' scope, the boundary nodes' scope is disposed at once,
                // right after priming.
                FacadeAccessor.PrimeProperties(boundaryNodes).Dispose();
                // Only boundary nodes that are FluidLink go on to have their well strings,
                // downhole equipment and location primed.
                IEnumerable<FluidLink> fluidLinks = boundaryNodes.OfType<FluidLink>().ToList();
                IEnumerable<WellString> wellStrings = fluidLinks.Select(i => i.WellString).ToList();
                WellStringAccessor.PrimeDownholeEquipment(wellStrings);
                EquipmentAccessor.PrimeLocation(fluidLinks);
                // Each item is checked against the same shared Issues and Rules dictionaries; only
                // the path and the root object differ from item to item.
                foreach (ValidationItem item in validationItems)
                {
                    LocalConstraintItem constraint = (LocalConstraintItem)item.TargetObject;
                    Validate(constraint, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }
            // Always None; callers read the results from legacyCruft.Issues.
            return ValidationIssue.None;
        }

        /// <summary>
        /// Runs the checks for one constraint in a fixed order: first the scope exits, then a
        /// rule-driven pass over the constraint's property names, then eleven specific checks, each
        /// of which decides for itself whether it applies. Several checks can report on the same
        /// property, for example both the flow-node check and the gas lift check look at a
        /// controlled gas lift well.
        /// </summary>
        static void Validate(LocalConstraintItem constraint, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            // Only a WellOptimizerOperation root is validated, and any other root yields no
            // issues. The cast result is passed to the checks that compare against the operation's
            // global settings.
            var woo = rootItem as WellOptimizerOperation;
            if (woo == null)
            {
                return;
            }
            if(woo.IgnoreLocalConstrains)
            {
                return;
            }
            // Only an inactive WellHead boundary is skipped; inactive boundaries of other types
            // are still checked.
            if (constraint.BoundaryNode is WellHead && !constraint.BoundaryNode.IsActive)
            {
                //If boundary is not active, not validate
                return;
            }

            // Only properties for which HasValidationRule finds a rule in the rules dictionary are
            // checked; the rest are passed over silently.
            IEnumerable<string> propertyNames = LocalConstraintItem.ConstraintPropertyNames(constraint);
            foreach (string prop in propertyNames)
            {
                ValidationRule rule;
                if (constraint.HasValidationRule(prop, rules, out rule))
                {
                    // The issue path is the item path, the separator and the rule's
                    // DisplayPropertyName, falling back to the raw property name when the display
                    // name is null or empty.
                    string pTto = path + CoreResourceStrings.Validation_PathSeparator + (string.IsNullOrEmpty(rule.DisplayPropertyName) ? prop : rule.DisplayPropertyName);
                    ValidationIssue issue = constraint.ValidatePropertyWithRule(prop, rule, pTto, rootItem);
                    if (null != issue)
                    {
                        // Redirect and extra info are set before the issue is stored. TryAdd keys
                        // on root, constraint and property, so a second issue for the same
                        // property of the same constraint is dropped and the first one kept.
                        issue.RedirectTo = constraint.BoundaryNode;
                        issue.ExtraInfo = constraint.GetTypeFromConstraint(prop);
                        ValidationIssueKey key = new ValidationIssueKey(rootItem, constraint, prop);
                        issues.TryAdd(key, issue);
                    }
                }
            }
            CheckAlhanatiCheck(constraint, issues, path, rootItem);
            CheckControlledForGasLift_MinGasliftRateBetweenGlobalMaxGaslift(constraint, issues, path, rootItem, woo);
            CheckControlledForChoke_MinBeanSizeBetweenGlobalMaxBeanSize(constraint, issues, path, rootItem, woo);
            CheckControlledForEsp_MinPowerBetweenGlobalMaxPower(constraint, issues, path, rootItem, woo);
            CheckControlledForFlowNode_MinTotalGasRateBetweenGlobalMax(constraint, issues, path, rootItem, woo);
            CheckControlledForGasLiftWell_MinGaslftRateBetweenControlledMax(constraint, issues, path, rootItem, woo);
            CheckControlledForEspWell_MinPowerBetweenGlobalMax(constraint, issues, path, rootItem, woo);
            CheckControlledForPcpWell_MinPowerBetweenGlobalMax(constraint, issues, path, rootItem, woo);
            CheckControlledForChokeWell_MinBeanSizeBetweenGlobalMax(constraint, issues, path, rootItem, woo);
            CheckControlledForWell_MinTotalGasRateBetweenGlobalMax(constraint, issues, path, rootItem, woo);
            CheckControlledForDualString(constraint, issues, path, rootItem);
        }

        /// <summary>
        /// Applies only when SiblingWellId is positive and the boundary is a good WellHead that
        /// does not use a gas lift valve. A constraint that is not gas lift is an error and stops
        /// the check. Otherwise the sibling well is looked up among the operation's local
        /// constraints, and its surface gas pressure, temperature and single-port valve diameter
        /// must all be known.
        /// </summary>
        private static void CheckControlledForDualString(LocalConstraintItem constraint, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem)
        {
            var localConstraintItem = constraint;
            if (localConstraintItem.SiblingWellId <= 0)
            {
                return;
            }

            var boundary = localConstraintItem.BoundaryNode as WellHead;
            if (boundary == null || !boundary.IsGood || boundary.UseGasliftValve)
            {
                return;
            }

            if (!constraint.IsGaslift)
            {
                string sourcePath = CoreResourceStrings.Validation_NoneGasliftDualConstraint;
                // The target path is the item path plus TYPE, with every occurrence of the
                // local-constraint-items segment and its separator removed, so the issue points
                // past that collection level.
                string targetPath = path + CoreResourceStrings.Validation_PathSeparator + CoreConstants.TYPE;
                string toRemove = CoreResourceStrings.Validation_LocalConstraintItems + CoreResourceStrings.Validation_PathSeparator;
                targetPath = targetPath.Replace(toRemove, string.Empty);
                var issue = new ValidationIssue(targetPath, rootItem, CoreConstants.TYPE, constraint, null, ValidationMessageType.Others, sourcePath);
                issue.RedirectTo = localConstraintItem.BoundaryNode;
                issue.ExtraInfo = localConstraintItem.ConstraintType;
                issue.setValidationIssueLevel(ValidationIssueLevel.ValidationError);
                issue.AddNewIssue(issues);
                return;
            }
            // Takes the boundary of the first local constraint whose boundary Id equals
            // SiblingWellId. If no constraint matches, or the matching boundary is not a WellHead,
            // the result is null and the check ends.
            var sibling = localConstraintItem.Operation.LocalConstraints
                .Where(c => c.BoundaryNode.Id == localConstraintItem.SiblingWellId)
                .Select(c => c.BoundaryNode)
                .FirstOrDefault() as WellHead;
            if (sibling == null)
            {
                return;
            }
            if (sibling.UseGasliftValve)
            {
                return;
            }
            // A NaN in either the surface gas pressure or the temperature gives one error. The
            // method does not return here, so the port size below can add a second issue for the
            // same constraint.
            if (DataHelper.IsNaN(sibling.SurfaceGasPressure) || DataHelper.IsNaN(sibling.SurfaceGasTemperature))
            {
                string sourcePath = CoreResourceStrings.Validation_DualStringPressureAndTemperature;
                // The target path points at the sibling well under the well optimizer path, not at
                // this constraint's path, while RedirectTo still points at this constraint's own
                // boundary node.
                string targetPath = CoreResourceStrings.ValidationWellOptimizer + CoreResourceStrings.Validation_PathSeparator + sibling.Name + CoreResourceStrings.Validation_PathSeparator + CoreConstants.TYPE;
                var issue = new ValidationIssue(targetPath, rootItem, CoreConstants.TYPE, constraint, null, ValidationMessageType.Others, sourcePath);
                issue.RedirectTo = localConstraintItem.BoundaryNode;
                issue.ExtraInfo = localConstraintItem.ConstraintType;
                issue.setValidationIssueLevel(ValidationIssueLevel.ValidationError);
                issue.AddNewIssue(issues);
            }

            GasLiftInjection port = sibling.SinglePort;
            if (port == null)
            {
                //DUAL allowed singlestring
                return;
            }
            if (DataHelper.IsNaN(port.ValveDiameter))
            {
                string sourcePath = CoreResourceStrings.Validation_DualStringPortSize;
                // Same sibling-based target as above, with the port name inserted before TYPE so
                // the issue points at the injection port itself.
                string targetPath = CoreResourceStrings.ValidationWellOptimizer + CoreResourceStrings.Validation_PathSeparator + sibling.Name + CoreResourceStrings.Validation_PathSeparator + port.Name + CoreResourceStrings.Validation_PathSeparator + CoreConstants.TYPE;
                var issue = new ValidationIssue(targetPath, rootItem, CoreConstants.TYPE, constraint, null, ValidationMessageType.Others, sourcePath);
                issue.RedirectTo = localConstraintItem.BoundaryNode;
                issue.ExtraInfo = localConstraintItem.ConstraintType;
                issue.setValidationIssueLevel(ValidationIssueLevel.ValidationError);
                issue.AddNewIssue(issues);
            }
            
        }

        /// <summary>
        /// Reports an error on ALHANATI_CHECK when the constraint asks for the check but its
        /// WellHead boundary has its own AlhanatiCheck switched off. If the flag is off or the
        /// boundary is not a WellHead, nothing is reported.
        /// </summary>
        private static void CheckAlhanatiCheck(LocalConstraintItem con,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem)
        {
            if (con.AlhanatiCheck)
            {
                var wellHead = con.BoundaryNode as WellHead;
                if (wellHead != null)
                {
                    if (wellHead.AlhanatiCheck)
                    {
                        return;
                    }
                    string src = CoreResourceStrings.Validation_LocalConstraintAlhanati;
                    string target = path + CoreResourceStrings.Validation_PathSeparator + CoreConstants.ALHANATI_CHECK;
                    var issue = new ValidationIssue(target, rootItem, CoreConstants.ALHANATI_CHECK, con, null, ValidationMessageType.Others, src);
                    issue.RedirectTo = con.BoundaryNode;
                    issue.ExtraInfo = con.GetTypeFromConstraint(CoreConstants.ALHANATI_CHECK);
                    issue.setValidationIssueLevel(ValidationIssueLevel.ValidationError);
                    issue.AddNewIssue(issues);
                }
            }
        }

        /// <summary>
        /// Applies only to a controlled constraint on a gas lift WellHead. First, when gas lift
        /// rate optimisation is on and both values are known, the local minimum must be below the
        /// global injection rate. For example, a minimum of 5 against a global rate of 5 is an
        /// error, because equality fails. Then the local minimum is compared with the per-well
        /// global maximum, and the local maximum with the per-well global minimum.
        /// </summary>
        private static void CheckControlledForGasLift_MinGasliftRateBetweenGlobalMaxGaslift(LocalConstraintItem constraint, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem, WellOptimizerOperation woo)
        {
            var wellHead = constraint.BoundaryNode as WellHead;
            if (wellHead == null)
            {
                return;
            }

            if (!wellHead.IsGasliftWell)
            {
                return;
            }

            if (!constraint.IsControlledWell)
            {
                return;
            }

            if (DataHelper.IsNotNaN(constraint.MinGasliftRate) && DataHelper.IsNotNaN(woo.GlobalInjectionRate) &&
                woo.GasliftRate && constraint.MinGasliftRate >= woo.GlobalInjectionRate)
            {
                // Fixed injection gas rate selects the gas lift rate label, and any other
                // injection type selects the per-well injection rate label for the message.
                string opt = woo.InjectionType == OptimizerInjectionGasrateTypes.FixedInjectionGasrate ? CoreResourceStrings.Spinner_ConGasliftRate : CoreResourceStrings.Spinner_ConGasInjRatePoW;
                string src = CoreResourceStrings.Validation_MinShouldLessThanMax + opt;
                string trg = path + CoreResourceStrings.Validation_PathSeparator + LocalConstraintItem.MIN_GAS_LIFT_RATE;
                var issue = new ValidationIssue(trg, rootItem, LocalConstraintItem.MIN_GAS_LIFT_RATE, constraint, null, ValidationMessageType.Others, src);
                issue.RedirectTo = constraint.BoundaryNode;
                issue.ExtraInfo = constraint.GetTypeFromConstraint(LocalConstraintItem.MIN_GAS_LIFT_RATE);
                issue.setValidationIssueLevel(ValidationIssueLevel.ValidationError);
                issue.AddNewIssue(issues);
            }

            //Min Between Global Max
            double myValue = constraint.MinGasliftRate;
            // Local minimum against the global per-well maximum: CheckMinMaxProperty reports when
            // the minimum is not strictly below it.
            double globalValue = woo.MaxGasliftPerWell;
            bool isMin = true;
            string messageTemplate = CoreResourceStrings.WellOptimizer_Gaslift;
            string messageCompare = LocalConstraintItem.MIN_GAS_LIFT_RATE;
            string prop = LocalConstraintItem.MIN_GAS_LIFT_RATE;
            CheckMinMaxProperty(constraint, issues, path, rootItem, myValue, globalValue, isMin, messageTemplate, messageCompare, prop);

            //Max Between Global Min
            myValue = constraint.MaxGasliftRate;
            // Local maximum against the global per-well minimum: it is reported when the maximum
            // is not strictly above it. The message template here is the bare MAX constant rather
            // than the gas lift label.
            globalValue = woo.MinGasliftPerWell;
            isMin = false;
            messageTemplate = CoreConstants.MAX;
            messageCompare = LocalConstraintItem.MAX_GAS_LIFT_RATE;
            prop = LocalConstraintItem.MAX_GAS_LIFT_RATE;
            CheckMinMaxProperty(constraint, issues, path, rootItem, myValue, globalValue, isMin, messageTemplate, messageCompare, prop);
        }

        /// <summary>
        /// Compares one local limit with one global limit and records an error when the required
        /// strict order fails; a NaN on either side skips the check. With isMin true, a min of 10
        /// against a global max of 12 passes but 10 against 10 fails. With isMin false, a max of 5
        /// against a global min of 3 passes but 3 against 3 fails.
        /// </summary>
        private static void CheckMinMaxProperty(LocalConstraintItem constraint, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem, double myValue, double globalValue, bool isMin, string messageTemplate, string messageCompare,
            string prop)
        {
            if (DataHelper.IsNaN(myValue) || DataHelper.IsNaN(globalValue))
            {
                return;
            }

            if (isMin)
            {
                if (myValue < globalValue)
                {
                    return;
                }
            }
            else
            {
                if (myValue > globalValue)
                {
                    return;
                }
            }

            string cask = isMin ? CoreConstants.MIN : CoreConstants.MAX;
            // The message is the template, then MIN or MAX, then the compared name, then MIN or
            // MAX again. The target path ends in messageCompare, while prop sets the issue
            // property and the extra info.
            string src = messageTemplate + cask + messageCompare + cask;
            string trg = path + CoreResourceStrings.Validation_PathSeparator + messageCompare;
            var issue = new ValidationIssue(trg, rootItem, prop, constraint, null, ValidationMessageType.Others, src);
            issue.RedirectTo = constraint.BoundaryNode;
            issue.ExtraInfo = constraint.GetTypeFromConstraint(prop);
            issue.setValidationIssueLevel(ValidationIssueLevel.ValidationError);
            issue.AddNewIssue(issues);
        }

        /// <summary>
        /// Applies to a controlled constraint marked IsChoke on a choke-well WellHead. The
        /// bean-size limits are then checked against the per-well global bean sizes, which the
        /// helper reads from the constraint's Operation.
        /// </summary>
        private static void CheckControlledForChoke_MinBeanSizeBetweenGlobalMaxBeanSize(LocalConstraintItem constraint, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem, WellOptimizerOperation woo)
        {
            var wellHead = constraint.BoundaryNode as WellHead;
            if (wellHead == null)
            {
                return;
            }

            if (!wellHead.IsChokeWell)
            {
                return;
            }

            if (!constraint.IsControlledWell)
            {
                return;
            }

            if (!constraint.IsChoke)
            {
                return;
            }

            CheckControlledForWell_MinBeanSizeBetweenGlobalMax(constraint, issues, path, rootItem);
        }

        /// <summary>
        /// Applies to a controlled constraint on an ESP or PCP WellHead, and only when the
        /// operation optimises ESP frequency or PCP speed. The minimum power must be below the
        /// global power when both are known. The frequency checks then run for an ESP constraint
        /// and the speed checks for a PCP constraint; both run if both flags are set.
        /// </summary>
        private static void CheckControlledForEsp_MinPowerBetweenGlobalMaxPower(LocalConstraintItem constraint, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem, WellOptimizerOperation woo)
        {
            var wellHead = constraint.BoundaryNode as WellHead;
            if (wellHead == null)
            {
                return;
            }

            bool isPumpWell = wellHead.IsEspWell || wellHead.IsPcpWell;
            if (!isPumpWell)
            {
                return;
            }

            bool isPumpOptimized = woo.ESPFrequency || woo.PCPSpeed;
            if (!isPumpOptimized)
            {
                return;
            }

            if (!wellHead.IsEspWell && !wellHead.IsPcpWell)
            {
                return;
            }

            if (!constraint.IsControlledWell)
            {
                return;
            }

            // Equality is an error here too: a minimum power of 50 against a global power of 50 is
            // reported.
            if (DataHelper.IsNotNaN(constraint.MinPower) && DataHelper.IsNotNaN(woo.GlobalPower) && woo.GlobalPower <= constraint.MinPower)
            {
                // Fixed power selects the fixed-power label, and any other power type selects the
                // minimum-power label.
                string powColName = woo.PowerType == OptimizerPowerTypes.FixedPower ? CoreResourceStrings.Spinner_FixedPower : CoreResourceStrings.Spinner_MinPower;
                MinLowerThanGlobalMaxPowerException(constraint, issues, path, rootItem, powColName);
            }

            if (constraint.IsEsp)
            {
                CheckControlledForEspWell_MinFreqBetweenGlobalMax(constraint, issues, path, rootItem);
            }

            if (constraint.IsPcp)
            {
                CheckControlledForPcpWell_MinSpeedBetweenGlobalMax(constraint, issues, path, rootItem);
            }
        }

        /// <summary>
        /// Records the minimum-power error with the min-should-be-less-than-max message, followed
        /// by the chosen power label, against the MIN_POWER property.
        /// </summary>
        private static void MinLowerThanGlobalMaxPowerException(LocalConstraintItem constraint,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem,
            string powColName)
        {
            string src = CoreResourceStrings.Validation_MinShouldLessThanMax + powColName;
            string trg = path + CoreResourceStrings.Validation_PathSeparator + CoreConstants.MIN_POWER;
            var issue = new ValidationIssue(trg, rootItem, CoreConstants.MIN_POWER, constraint, null, ValidationMessageType.Others, src);
            issue.RedirectTo = constraint.BoundaryNode;
            issue.ExtraInfo = constraint.GetTypeFromConstraint(CoreConstants.MIN_POWER);
            issue.setValidationIssueLevel(ValidationIssueLevel.ValidationError);
            issue.AddNewIssue(issues);
        }

        /// <summary>
        /// Compares the ESP frequency limits with the per-well global frequency limits taken from
        /// the constraint's own Operation: the minimum must lie below the global maximum and the
        /// maximum above the global minimum.
        /// </summary>
        private static void CheckControlledForEspWell_MinFreqBetweenGlobalMax(LocalConstraintItem constraint, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem)
        {
            WellOptimizerOperation woo = constraint.Operation;

            //Min Between Global Max
            double myValue = constraint.MinFrequency;
            double globalValue = woo.MaxFrequencyPerWell;
            bool isMin = true;
            string messageTemplate = CoreResourceStrings.WellOptimizer_ESP;
            string messageCompare = LocalConstraintItem.MIN_FREQ;
            string prop = LocalConstraintItem.MIN_FREQ;
            CheckMinMaxProperty(constraint, issues, path, rootItem, myValue, globalValue, isMin, messageTemplate, messageCompare, prop);

            //Max Between Global Min
            myValue = constraint.MaxFrequency;
            globalValue = woo.MinFrequencyPerWell;
            messageTemplate = CoreResourceStrings.WellOptimizer_ESP;
            messageCompare = LocalConstraintItem.MAX_FREQ;
            isMin = false;
            prop = LocalConstraintItem.MAX_FREQ;
            CheckMinMaxProperty(constraint, issues, path, rootItem, myValue, globalValue, isMin, messageTemplate, messageCompare, prop);
        }

        /// <summary>
        /// Compares the PCP speed limits with the per-well global speed limits from the
        /// constraint's Operation, using the same two strict comparisons as the frequency check.
        /// </summary>
        private static void CheckControlledForPcpWell_MinSpeedBetweenGlobalMax(LocalConstraintItem constraint, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem)
        {
            WellOptimizerOperation woo = constraint.Operation;

            //Min Between Global Max
            double myValue = constraint.MinSpeed;
            double globalValue = woo.MaxSpeedPerWell;
            bool isMin = true;
            string messageTemplate = CoreResourceStrings.WellOptimizer_PCP;
            string messageCompare = LocalConstraintItem.MIN_SPEED;
            string prop = LocalConstraintItem.MIN_SPEED;
            CheckMinMaxProperty(constraint, issues, path, rootItem, myValue, globalValue, isMin, messageTemplate, messageCompare, prop);

            //Max Between Global Min
            myValue = constraint.MaxSpeed;
            globalValue = woo.MinSpeedPerWell;
            messageTemplate = CoreResourceStrings.WellOptimizer_PCP;
            messageCompare = LocalConstraintItem.MAX_SPEED;
            isMin = false;
            prop = LocalConstraintItem.MAX_SPEED;
            CheckMinMaxProperty(constraint, issues, path, rootItem, myValue, globalValue, isMin, messageTemplate, messageCompare, prop);
        }

        /// <summary>
        /// Compares the bean-size limits with the per-well global bean sizes from the constraint's
        /// Operation: the minimum must lie below the global maximum and the maximum above the
        /// global minimum.
        /// </summary>
        private static void CheckControlledForWell_MinBeanSizeBetweenGlobalMax(LocalConstraintItem constraint, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem)
        {
            WellOptimizerOperation woo = constraint.Operation;

            //Min Between Global Max
            double myValue = constraint.MinBeanSize;
            double globalValue = woo.MaxBeanSizePerWell;
            bool isMin = true;
            string messageTemplate = CoreResourceStrings.WellOptimizer_Choke;
            string messageCompare = LocalConstraintItem.MIN_BEAN_SIZE;
            string prop = LocalConstraintItem.MIN_BEAN_SIZE;
            CheckMinMaxProperty(constraint, issues, path, rootItem, myValue, globalValue, isMin, messageTemplate, messageCompare, prop);

            //Max Between Global Min
            myValue = constraint.MaxBeanSize;
            globalValue = woo.MinBeanSizePerWell;
            // As in the gas lift check, the maximum comparison uses the bare MAX constant as the
            // message template instead of the choke label.
            messageTemplate = CoreConstants.MAX;
            messageCompare = LocalConstraintItem.MAX_BEAN_SIZE;
            isMin = false;
            prop = LocalConstraintItem.MAX_BEAN_SIZE;
            CheckMinMaxProperty(constraint, issues, path, rootItem, myValue, globalValue, isMin, messageTemplate, messageCompare, prop);
        }

        /// <summary>
        /// Any controlled constraint on a WellHead, whatever its lift type, must have its minimum
        /// total gas rate below its maximum and its minimum liquid rate below its maximum.
        /// </summary>
        private static void CheckControlledForFlowNode_MinTotalGasRateBetweenGlobalMax(LocalConstraintItem constraint, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem, WellOptimizerOperation woo)
        {
            var wellHead = constraint.BoundaryNode as WellHead;
            if (wellHead == null)
            {
                return;
            }

            if (!constraint.IsControlledWell)
            {
                return;
            }

            CheckControlledMinMax(constraint, issues, path, rootItem, constraint.MinTotalGasRate, constraint.MaxTotalGasRate, LocalConstraintItem.MIN_TOTAL_GAS_RATE, LocalConstraintItem.MAX_TOTAL_GAS_RATE, LocalConstraintItem.MIN_TOTAL_GAS_RATE);
            CheckControlledMinMax(constraint, issues, path, rootItem, constraint.MinLiquidRate, constraint.MaxLiquidRate, LocalConstraintItem.MIN_LIQUID_RATE, LocalConstraintItem.MAX_LIQUID_RATE, LocalConstraintItem.MIN_LIQUID_RATE);
        }

        /// <summary>
        /// For a controlled gas lift WellHead, the minimum gas lift rate must be strictly below the
        /// maximum gas lift rate, below the minimum total gas rate and below the maximum total gas
        /// rate. All three comparisons report against MIN_GAS_LIFT_RATE.
        /// </summary>
        private static void CheckControlledForGasLiftWell_MinGaslftRateBetweenControlledMax(LocalConstraintItem constraint, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem, WellOptimizerOperation woo)
        {
            var wellHead = constraint.BoundaryNode as WellHead;
            if (wellHead == null)
            {
                return;
            }

            if (!wellHead.IsGasliftWell)
            {
                return;
            }

            if (!constraint.IsControlledWell)
            {
                return;
            }

            //Gaslift
            CheckControlledMinMax(constraint, issues, path, rootItem, constraint.MinGasliftRate, constraint.MaxGasliftRate, LocalConstraintItem.MIN_GAS_LIFT_RATE, LocalConstraintItem.MAX_GAS_LIFT_RATE, LocalConstraintItem.MIN_GAS_LIFT_RATE);

            //TotalGas
            CheckControlledMinMax(constraint, issues, path, rootItem, constraint.MinGasliftRate, constraint.MinTotalGasRate, LocalConstraintItem.MIN_GAS_LIFT_RATE, LocalConstraintItem.MIN_TOTAL_GAS_RATE, LocalConstraintItem.MIN_GAS_LIFT_RATE);
            CheckControlledMinMax(constraint, issues, path, rootItem, constraint.MinGasliftRate, constraint.MaxTotalGasRate, LocalConstraintItem.MIN_GAS_LIFT_RATE, LocalConstraintItem.MAX_TOTAL_GAS_RATE, LocalConstraintItem.MIN_GAS_LIFT_RATE);
        }

        /// <summary>
        /// For a controlled ESP WellHead, the local minimum power and frequency must each be
        /// strictly below their local maximums; no global values are involved.
        /// </summary>
        private static void CheckControlledForEspWell_MinPowerBetweenGlobalMax(LocalConstraintItem constraint, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem, WellOptimizerOperation woo)
        {
            var wellHead = constraint.BoundaryNode as WellHead;
            if (wellHead == null)
            {
                return;
            }

            if (!wellHead.IsEspWell)
            {
                return;
            }

            if (!constraint.IsControlledWell)
            {
                return;
            }

            //Power
            CheckControlledMinMax(constraint, issues, path, rootItem, constraint.MinPower, constraint.MaxPower, CoreConstants.MIN_POWER, CoreConstants.MAX_POWER, CoreConstants.MIN_POWER);

            //Frequency
            CheckControlledMinMax(constraint, issues, path, rootItem, constraint.MinFrequency, constraint.MaxFrequency, LocalConstraintItem.MIN_FREQ, LocalConstraintItem.MAX_FREQ, LocalConstraintItem.MIN_FREQ);
        }

        /// <summary>
        /// For a controlled PCP WellHead, the local minimum power and speed must each be strictly
        /// below their local maximums.
        /// </summary>
        private static void CheckControlledForPcpWell_MinPowerBetweenGlobalMax(LocalConstraintItem constraint, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem, WellOptimizerOperation woo)
        {
            var wellHead = constraint.BoundaryNode as WellHead;
            if (wellHead == null)
            {
                return;
            }

            if (!wellHead.IsPcpWell)
            {
                return;
            }

            if (!constraint.IsControlledWell)
            {
                return;
            }

            //Power
            CheckControlledMinMax(constraint, issues, path, rootItem, constraint.MinPower, constraint.MaxPower, CoreConstants.MIN_POWER, CoreConstants.MAX_POWER, CoreConstants.MIN_POWER);

            //Speed
            CheckControlledMinMax(constraint, issues, path, rootItem, constraint.MinSpeed, constraint.MaxSpeed, LocalConstraintItem.MIN_SPEED, LocalConstraintItem.MAX_SPEED, LocalConstraintItem.MIN_SPEED);
        }

        /// <summary>
        /// For a controlled choke-well WellHead, the local minimum bean size must be strictly below
        /// the local maximum; unlike the choke check above, IsChoke is not required here.
        /// </summary>
        private static void CheckControlledForChokeWell_MinBeanSizeBetweenGlobalMax(LocalConstraintItem constraint, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem, WellOptimizerOperation woo)
        {
            var wellHead = constraint.BoundaryNode as WellHead;
            if (wellHead == null)
            {
                return;
            }

            if (!wellHead.IsChokeWell)
            {
                return;
            }

            if (!constraint.IsControlledWell)
            {
                return;
            }

            CheckControlledMinMax(constraint, issues, path, rootItem, constraint.MinBeanSize, constraint.MaxBeanSize, LocalConstraintItem.MIN_BEAN_SIZE, LocalConstraintItem.MAX_BEAN_SIZE, LocalConstraintItem.MIN_BEAN_SIZE);
        }

        /// <summary>
        /// Applies to Sink or Flowline boundaries without any controlled-well condition, and checks
        /// only that the minimum total gas rate is below the maximum.
        /// </summary>
        private static void CheckControlledForWell_MinTotalGasRateBetweenGlobalMax(LocalConstraintItem constraint, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem, WellOptimizerOperation woo)
        {
            bool isValidType = constraint.BoundaryNode is Sink || constraint.BoundaryNode is Flowline;

            if (!isValidType)
            {
                return;
            }

            CheckControlledMinMax(constraint, issues, path, rootItem, constraint.MinTotalGasRate, constraint.MaxTotalGasRate, LocalConstraintItem.MIN_TOTAL_GAS_RATE, LocalConstraintItem.MAX_TOTAL_GAS_RATE, LocalConstraintItem.MIN_TOTAL_GAS_RATE);
        }

        /// <summary>
        /// Records an error when both values are known and the minimum is not strictly below the
        /// maximum. A min of 3 with a max of 4 passes, 4 with 4 fails, and a NaN on either side
        /// skips the check. The message joins minName, the min/max phrase and maxName; the path
        /// ends in minName, and messageToMaxMin sets the issue property and the extra info.
        /// </summary>
        static void CheckControlledMinMax(LocalConstraintItem constraint, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem, double min, double max, string minName, string maxName, string messageToMaxMin)
        {
            if (DataHelper.IsNotNaN(min) && DataHelper.IsNotNaN(max))
            {
                if (min >= max)
                {
                    string src = minName + CoreConstants.Validation_MinMax + maxName;
                    string trg = path + CoreResourceStrings.Validation_PathSeparator + minName;
                    var issue = new ValidationIssue(trg, rootItem, messageToMaxMin, constraint, null, ValidationMessageType.Others, src);
                    issue.RedirectTo = constraint.BoundaryNode;
                    issue.ExtraInfo = constraint.GetTypeFromConstraint(messageToMaxMin);
                    issue.setValidationIssueLevel(ValidationIssueLevel.ValidationError);
                    issue.AddNewIssue(issues);
                }
            }
        }
    }
}
