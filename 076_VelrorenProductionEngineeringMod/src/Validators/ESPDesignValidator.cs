/*
 * Checks ESP design operations for errors and writes the problems it finds into a shared issue
 * dictionary. The public Validate override primes facade properties for the ESP operations among
 * the items, then runs the private Validate on each one. That pass checks, in order: the producer,
 * the well VPC, whether the producer is active, the property rules, perforation depths, boundary
 * pairs and pump depth. The static helpers return either an empty message or a Tuple whose (true,
 * null) means no problem, so they can be used outside a validation run. Issues go in through
 * TryAdd, so under a given key the first issue stays and later ones are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class ESPDesignValidator : GroupValidator<ESPDesignOperation>
    {
        
        #region Static Methods

        /// <summary>
        /// Returns the message for the first check that fails, or string.Empty when the rate is
        /// acceptable. A NaN operating rate or AOFP skips that check. Example: with a design rate
        /// of 500, an operating rate of 500 gives the at-or-above message; an operating rate of 400
        /// with an AOFP of 450 gives the above-AOFP message.
        /// </summary>
        public static string ValidateDesignProductionRate(ESPDesignOperation operation, double operatingFlowRate, double aofp)
        {
            // The comparison is <=, so a design rate equal to the current operating rate is also
            // rejected.
            if (!double.IsNaN(operatingFlowRate) && (operation.DesignProductionRate <= operatingFlowRate))
            {
                return CoreResourceStrings.Validation_WellProducingAboveOrAtDesginRate;
            }
            
            if (!double.IsNaN(aofp) && operation.DesignProductionRate > aofp)
            {
                return CoreResourceStrings.Validation_DesignRateAboveAOFP;
            }

            return string.Empty;
        }
        
        
        /// <summary>
        /// Decides whether enough inputs are set to pick a pump, treating NaN as unset. Boundary
        /// conditions must pass, and outlet pressure, pump depth, design rate and design frequency
        /// must all be numbers.
        /// </summary>
        public static bool CanSelectPump(ESPDesignOperation operation)
        {
            if (!ESPDesignOperationLogicBase.CheckBoundaryConditions(operation))
            {
                return false;
            }

            if (double.IsNaN(operation.OutletPressure))
            {
                return false;
            }

            if (double.IsNaN(operation.PumpDepth))
            {
                return false;
            }

            if (double.IsNaN(operation.DesignProductionRate))
            {
                return false;
            }

            if (double.IsNaN(operation.DesignFrequency))
            {
                return false;
            }

            // Gas separator efficiency is only required when a gas separator is present.
            if (operation.HasGasSeparator && double.IsNaN(operation.GasSeparatorEfficiency))
            {
                return false;
            }

            return true;
        }
        

        
        /// <summary>
        /// A pump counts as selected only when all three identity strings are non-blank, catalog
        /// data is present and all four numeric pump fields are non-NaN. Any single gap means not
        /// selected.
        /// </summary>
        public static bool HasPumpBeenSelected(ESPDesignOperation operation)
        {
            if (string.IsNullOrWhiteSpace(operation.PumpReference) ||
                string.IsNullOrWhiteSpace(operation.PumpManufacturer) ||
                string.IsNullOrWhiteSpace(operation.PumpModel) ||
                operation.PumpCatalogData == null ||
                double.IsNaN(operation.PumpMinFlowRate) ||
                double.IsNaN(operation.PumpMaxFlowRate) ||
                double.IsNaN(operation.PumpBaseFrequency) ||
                double.IsNaN(operation.PumpOperatingFrequency)
            )
            {
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Reports a problem only when a pump could be selected but has not been. When
        /// CanSelectPump is false, this returns (true, null) even though no pump is set.
        /// </summary>
        public static Tuple<bool, ValidationIssue> ValidatePumpSelection(ESPDesignOperation operation, string validationPath)
        {
            if (CanSelectPump(operation))
            {
                if (!HasPumpBeenSelected(operation))
                {
                    // A blank path falls back to the operation name, so the issue path reads
                    // "<name><separator><Pump>".
                    if (string.IsNullOrWhiteSpace(validationPath))
                    {
                        validationPath = operation.Name;
                    }

                    StringBuilder sb = new StringBuilder();
                    sb.Append(validationPath);
                    sb.Append(CoreResourceStrings.Validation_PathSeparator);
                    sb.Append(ResourceStrings.Validation_Pump);

                    var issue = new ValidationIssue(sb.ToString(), operation, ResourceStrings.Validation_Pump, operation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_MustBeSpecified);
                    return new Tuple<bool, ValidationIssue>(false, issue);
                }
            }

            return new Tuple<bool, ValidationIssue>(true, null);
        }
        
        /// <summary>
        /// Runs up to three depth checks and returns the first failure. The tubing checks need a
        /// WellHead producer and a set pump depth. The duplicate-pump check needs only a WellHead
        /// and ReplacePumps being false.
        /// </summary>
        public static Tuple<bool, ValidationIssue> ValidatePumpDepth(ESPDesignOperation operation, string validationPath)
        {
            WellHead wellHead = operation.Producer as WellHead;
            if (wellHead != null && !double.IsNaN(operation.PumpDepth))
            {
                bool isValidTubingDepth = false;
                // Only the first well string marked as valid tubing is used, searched across all
                // boreholes of the well.
                var wellString = wellHead.Boreholes.SelectMany(bore => bore.WellStrings).FirstOrDefault(wellStr => wellStr.IsValidTubing);

                if (wellString != null)
                {
                    // A null result means the pump depth is not covered by any tubing section,
                    // which becomes the no-tubing issue below.
                    var pipeSec = wellString.GetTubingAtDepth(operation.PumpDepth);
                    if (pipeSec != null)
                    {
                        isValidTubingDepth = true;
                    }
                }

                if (!isValidTubingDepth)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(validationPath);
                    sb.Append(CoreResourceStrings.Validation_PathSeparator);
                    sb.Append(ResourceStrings.Validation_PumpDepth);
                    var issue = new ValidationIssue(sb.ToString(), operation, ResourceStrings.Validation_PumpDepth, operation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_InvalidPumpDepth_NoTubing);
                    return new Tuple<bool, ValidationIssue>(false, issue);
                }
                else
                {
                    // Even when tubing exists at that depth, the depth is rejected if both the
                    // TubingOne and Annulus flow paths are open, or if the default borehole is not
                    // solvable. Both cases share one message.
                    if (HasTubingAndAnnulusFlow(wellHead) || !wellHead.DefaultBorehole.IsSolvable)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append(validationPath);
                        sb.Append(CoreResourceStrings.Validation_PathSeparator);
                        sb.Append(ResourceStrings.Validation_PumpDepth);
                        var issue = new ValidationIssue(sb.ToString(), operation, ResourceStrings.Validation_PumpDepth, operation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_InvalidPumpDepth_TubingAndAnnulusFlow);
                        return new Tuple<bool, ValidationIssue>(false, issue);
                    }
                }
            }

            // When existing pumps are kept, the new pump may not sit at the top measured depth of
            // an ESP already in the well, compared with AlmostEqual rather than exact equality.
            // The first such pump found is named in the issue.
            if (!operation.ReplacePumps && wellHead != null)
            {
                 var sb = new System.Text.StringBuilder();
                sb.Clear();
                sb.Append(validationPath);
                
                foreach (var pump in wellHead.Find<ESP>())
                {
                    var downholeLocation = pump.Location as DownholeLocation;
                    if (downholeLocation == null)
                    {
                        // An ESP whose location is not downhole throws instead of producing an
                        // issue, and the exception propagates out of the whole validation run.
                        throw new Exception("DownholeLocation is Null!");
                    }

                    if (DataHelper.AlmostEqual(downholeLocation.TopMeasuredDepth, operation.PumpDepth))
                    {
                        sb.Append(CoreResourceStrings.Validation_PathSeparator);
                        sb.Append(ResourceStrings.Validation_PumpDepth);
                        var issue = new ValidationIssue(sb.ToString(), operation, ResourceStrings.Validation_PumpDepth, operation, null, ValidationMessageType.Others, string.Format(CoreResourceStrings.Validation_MultiplePumpsAtSameDepth, pump.Name));
                        return new Tuple<bool, ValidationIssue>(false, issue);
                    }
                }
            }

            return new Tuple<bool, ValidationIssue>(true, null);
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Issues are written into legacyCruft.Issues through the private Validate, so the returned
        /// sequence is always empty.
        /// </summary>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            // The items are materialized once because they are walked twice: by the ESP filter
            // passed to PrimeProperties and by the loop below.
            List<ValidationItem> rootItems = items.ToList();
            var esps = rootItems.Select(x => x.TargetObject).OfType<ESPDesignOperation>();
            // Priming covers the whole loop and is disposed after the last item. Items whose
            // target is not an ESPDesignOperation are skipped here and in the loop.
            using (FacadeAccessor.PrimeProperties(esps))
            {
                foreach (var item in rootItems)
                {
                    var esp = item.TargetObject as ESPDesignOperation;
                    if (esp != null)
                    {
                        Validate(esp, item.PathToTargetObject, legacyCruft.Issues, legacyCruft.Rules);
                    }
                }
            }
            return Enumerable.Empty<ValidationIssue>();  
        }
        
        
        /// <summary>
        /// Adds every problem found for one operation to the issues dictionary. None of the checks
        /// returns early, so all of them run even after an earlier one has reported something.
        /// </summary>
        private void Validate(ESPDesignOperation operation, string validationPath, System.Collections.Concurrent.ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules)
        {
            if (string.IsNullOrWhiteSpace(validationPath))
            {
                validationPath = operation.Name;
            }

             
            var wellHead = operation.Producer as WellHead;
            // A missing producer or an injection well is reported, but execution still continues
            // to the later checks.
            if (wellHead == null || wellHead.IsInjection)
            {
                var validationIssue = new ValidationIssue(validationPath, operation, ResourceStrings.Validation_ESPD_Producer, operation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_ESPDWellHead);
                issues.TryAdd(validationIssue.GetKey(this), validationIssue);
            }

            ValidationExtensions.ValidateWellVpc(operation, issues);

            if (!operation.Producer.IsActive)
            {
                var validationIssue = new ValidationIssue(validationPath, operation, CoreResourceStrings.Validation_Operation_ProducerInactive, operation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Operation_ProducerInactive);
                issues.TryAdd(validationIssue.GetKey(this), validationIssue);
            }

            // Keeps only the rules whose ItemType string resolves through Type.GetType to
            // ESPDesignOperation. A string that does not resolve yields null and is excluded.
            var esdpRules = rules.Where(r => Type.GetType(r.Key.ItemType) == typeof(ESPDesignOperation)).ToList();

            foreach (var rule in esdpRules )
            {
                // The pump depth rule applies only when a gas separator is present, and the pump
                // rule applies only when CanSelectPump holds. All other rules pass both gates.
                if (!rule.Key.PropertyName.Equals(ResourceStrings.Validation_PumpDepth) || operation.HasGasSeparator)
                {
                    if (!rule.Key.PropertyName.Equals(ResourceStrings.Validation_Pump) || CanSelectPump(operation))
                    {
                        // A set design rate is checked with the custom rate logic instead of its
                        // generic rule. A NaN design rate falls through to the generic rule check.
                        if (rule.Key.PropertyName.Equals(ResourceStrings.Validation_DesignProductionRate) && !double.IsNaN(operation.DesignProductionRate))
                        {
                            ValidateDesignProductionRate(operation, validationPath, issues);
                        }
                        else
                        {
                            // The path uses the rule's display name when it has one and the raw
                            // property name otherwise, e.g. "Well1" + separator + "Pump Depth".
                            var newValidationPath = validationPath + CoreResourceStrings.Validation_PathSeparator + (string.IsNullOrEmpty(rule.Value.DisplayPropertyName) ? rule.Key.PropertyName : rule.Value.DisplayPropertyName);

                            var issue = ValidationExtensions.ValidatePropertyWithRule(operation, rule.Key.PropertyName, rule.Value, newValidationPath, operation);

                            if (issue != null)
                            {
                                // The key is built from the operation and the property name, so
                                // each operation gets at most one rule issue per property.
                                var key = new ValidationIssueKey(operation, operation, rule.Key.PropertyName);
                                issues.TryAdd(key, issue);
                            }
                        }
                    }
                }
            }

            // These three checks run whatever the rule loop reported.
            ValidateESPDoesPumpSatisfyWellRate(operation, validationPath, issues);

            ValidateBoundaryPair(operation, validationPath, issues, rules);

            ValidatePumpDepth(operation, validationPath, issues);
        }
        /// <summary>
        /// Requires at least one active boundary pair whose node is not a Zone. If none exists, it
        /// adds a single issue. Otherwise it checks every pair, including Zone and inactive ones,
        /// for the supported ratio types and passes each pair to BoundaryPairValidator.
        /// </summary>
        private void ValidateBoundaryPair(ESPDesignOperation operation, string validationPath, System.Collections.Concurrent.ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules)
        {
            WellHead wellHead = operation.Producer as WellHead;
            if (wellHead != null)
            {
                StringBuilder sb = new StringBuilder();
                sb.Clear();
                sb.Append(validationPath);
                sb.Append(CoreResourceStrings.Validation_PathSeparator);
                sb.Append(CoreResourceStrings.Validation_BoundaryConditions);
                var fieldValidationPath = sb.ToString();

                var boundaryPairs = new List<BoundaryPair>(operation.BoundaryConditions);
                // Zone nodes never count toward the active requirement, so a well whose only
                // active pairs are Zones gets the at-least-one-active issue.
                var atLeastOneBoundaryPairActive = boundaryPairs.Any(x => !(x.BoundaryNode is Zone) && x.IsActive);

                if (!atLeastOneBoundaryPairActive)
                {
                    var boundaryIssue = new ValidationIssue(fieldValidationPath, operation, ResourceStrings.Validation_BoundaryCondition, operation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_BC_AtLeastOneActive);
                    var key = new ValidationIssueKey(operation, operation, ResourceStrings.Validation_BoundaryCondition);
                    issues.TryAdd(key, boundaryIssue);
                }

                if(atLeastOneBoundaryPairActive)
                {
                    foreach (var boundaryPair in operation.BoundaryConditions)
                    {
                        // Only GOR is accepted as the gas ratio type and only WaterCut as the
                        // water ratio type. Each mismatch is reported with the pair name and the
                        // type that was found.
                        if (boundaryPair.UseGasRatio != GasOilRatioType.GOR)
                        {
                            var boundaryIssue = new ValidationIssue(fieldValidationPath, operation, ResourceStrings.Validation_BoundaryCondition, operation, null, ValidationMessageType.Others, string.Format(CoreResourceStrings.Validation_UnSupportedGasOilRatioType, boundaryPair.UseGasRatio, boundaryPair.Name));
                            issues.TryAdd(boundaryIssue.GetKey(this), boundaryIssue);
                        }

                        if (boundaryPair.UseWaterRatio != GasWaterRatioType.WaterCut)
                        {
                            var boundaryIssue = new ValidationIssue(fieldValidationPath, operation, ResourceStrings.Validation_BoundaryCondition, operation, null, ValidationMessageType.Others, string.Format(CoreResourceStrings.Validation_UnSupportedGasWaterRatioType, boundaryPair.UseWaterRatio, boundaryPair.Name));
                            issues.TryAdd(boundaryIssue.GetKey(this), boundaryIssue);
                        }

                        // This flag depends only on the operation and its model, not on the pair,
                        // so it is the same for every iteration.
                        bool hasGasFields = operation.UsePhaseRatio && operation.Model.AllowOverrideRatios();

                        var newValidationPath = fieldValidationPath + CoreResourceStrings.Validation_PathSeparator;

                        BoundaryPairValidator.ValidateAndAddIssuesForDownholeBCs(boundaryPair, issues, rules, newValidationPath, operation, hasGasFields, true);
                    }
                }
            }
        }

        /// <summary>
        /// Reports every inflow whose top measured depth is less than the pump depth, meaning the
        /// perforation starts above the pump. Example: with a pump at 2000 and an inflow top at
        /// 1800, an issue is added that names the inflow and both depths.
        /// </summary>
        private void ValidateESPDoesPumpSatisfyWellRate(ESPDesignOperation operation, string validationPath, System.Collections.Concurrent.ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
        {
            var wellHead = operation.Producer as WellHead;
            if (wellHead != null)
            {
                var sb = new System.Text.StringBuilder();
                sb.Clear();
                sb.Append(validationPath);
                var newValidationPath = sb.ToString();

                foreach (var bore in wellHead.Boreholes)
                {
                    foreach (var inflow in bore.GetInflows())
                    {
                        var downholeLocation = inflow.Location as DownholeLocation;
                        if (downholeLocation == null)
                        {
                            // An inflow without a downhole location throws instead of being
                            // reported.
                            throw new Exception("DownholeLocation is Null!");
                        }

                        if (downholeLocation.TopMeasuredDepth < operation.PumpDepth)
                        {
                            sb.Append(CoreResourceStrings.Validation_PathSeparator);
                            sb.Append(ResourceStrings.Validation_PerforationInterval);
                            var perforationIntervalIssue = new ValidationIssue(newValidationPath, operation, ResourceStrings.Validation_PerforationInterval, operation, null, ValidationMessageType.Others, string.Format(CoreResourceStrings.Validation_InvalidPerforationDepth, inflow.Name, operation.PumpDepth, downholeLocation.TopMeasuredDepth));
                            issues.TryAdd(perforationIntervalIssue.GetKey(this), perforationIntervalIssue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adapts the static pump depth check to the dictionary and adds the issue only when the
        /// check failed.
        /// </summary>
        private void ValidatePumpDepth(ESPDesignOperation operation, string validationPath, System.Collections.Concurrent.ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
        {
            var result = ValidatePumpDepth(operation, validationPath);
            if (!result.Item1)
            {
                issues.TryAdd(result.Item2.GetKey(this), result.Item2);
            }
        }

        /// <summary>
        /// Adapts the static design rate check using the pre-nodal operating flow rate and AOFP. An
        /// empty message means nothing is added.
        /// </summary>
        private void ValidateDesignProductionRate(ESPDesignOperation operation, string validationPath, System.Collections.Concurrent.ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
        {
            // nameof gives the literal "DesignProductionRate", which is used for both the key and
            // the issue property. The path uses the resource display string instead.
            const string propertyName = nameof(operation.DesignProductionRate);
            string path = validationPath + CoreResourceStrings.Validation_PathSeparator + ResourceStrings.Validation_DesignProductionRate;

            var designProductionIssueMessage = ValidateDesignProductionRate(operation, operation.PreNodalOperatingFlowRate, operation.AOFP);
            if (string.IsNullOrEmpty(designProductionIssueMessage))
            {
                return;
            }

            var key = new ValidationIssueKey(operation, operation, propertyName);
            var issue = new ValidationIssue(path, operation, propertyName, operation, null, ValidationMessageType.Others, designProductionIssueMessage);

            issues.TryAdd(key, issue);
        }

        /// <summary>
        /// True only when both the TubingOne and Annulus flags are set. Either flag alone returns
        /// false.
        /// </summary>
        public static bool HasTubingAndAnnulusFlow(WellHead wellHead)
        {
            var flowPathValue = wellHead.FlowPathOpenClosedType;

            return flowPathValue.HasFlag(WellHead.FlowPathOpenTypes.TubingOne) && flowPathValue.HasFlag(WellHead.FlowPathOpenTypes.Annulus);
        }

        /// <summary>
        /// Takes the longest flow path with the most nodes and returns true as soon as two
        /// neighbouring nodes belong to different parent strings. Nodes with no parent string are
        /// skipped in that comparison. Example: nodes with parents [T, T, C] return true at the
        /// T-to-C step.
        /// </summary>
        public static bool HasCrossingFlowPaths(WellHead wellHead)
        {
            var paths = wellHead.FlowPaths;
            if (!paths.Any())
            {
                return false;
            }

            var tubingFlowPath = FlowPathBuilder.FindLongestFlowPathWithMostNode(paths);
            if (tubingFlowPath == null)
            {
                return false;
            }

            // The loop stops at Count - 1 so index + 1 stays in range. A path with a single node
            // never compares anything and returns false.
            for (int index = 0; index < tubingFlowPath.Count - 1; index++)
            {
                FlowPathNode currentFlowPathNode = tubingFlowPath[index];
                FlowPathNode nextFlowPathNode = tubingFlowPath[index + 1];

                if (currentFlowPathNode.ParentString != null && nextFlowPathNode.ParentString != null &&
                    currentFlowPathNode.ParentString != nextFlowPathNode.ParentString)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion
    }
}
