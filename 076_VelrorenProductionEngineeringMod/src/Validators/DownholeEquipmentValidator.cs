/*
 * Checks the measured depth of downhole equipment and measurement points against the depth range
 * their well string allows. ValidateDownholeLocationMD resolves the location, well string,
 * borehole and wellhead. It rejects packer and tubing-plug placements that sit above an active ESP
 * with a separator, then narrows a minimum–maximum depth range for casing, gas-lift and
 * concentric-tubing cases and checks it with a generated rule. A range failure can be retried
 * against the tail-pipe range, and two type-keyed tables decide which tubing each nodal-point
 * equipment type may sit on and which message it gets. ValidateNodalAnalysisDownholeLocationMD
 * runs that check first, then adds an upper bound when flow goes up.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using Extension.FlowPathNodes;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Properties;

    public static class DownholeEquipmentValidator
    {
        /// <summary>
        /// Equipment types that may not sit on the tail pipe. A tubing-range failure for one of
        /// these is reported at once, and IsEquipmentOnTrailPipe returns false for them. Contains
        /// compares the exact runtime type, so a subclass of a listed type is not matched.
        /// </summary>
        private static readonly IEnumerable<Type> notCanBeOnShallowestEquipments = new List<Type>
        {
            typeof(ESP),
            typeof(PCP),
            typeof(RodPump),
            typeof(GasLiftInjection),
            typeof(SinglephaseSeparator)
        };

        /// <summary>
        /// Returns the first issue found for the TopMD or BottomMD depth of an Equipment or
        /// MeasurementPoint. It returns null when the depth is valid or when the item has no
        /// downhole location, well string, borehole or wellhead. When issues is given, every
        /// returned issue is also offered to it with TryAdd.
        /// </summary>
        public static ValidationIssue ValidateDownholeLocationMD(
            ModelItem modelItem,
            bool isTopMD,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues = null,
            string path = null,
            ModelItem rootItem = null)
        {
            DownholeLocation location = null;
            WellString wellString = null;
            var equipment = modelItem as Equipment;

            if (equipment != null)
            {
                location = equipment.Location as DownholeLocation;
                wellString = equipment.WellString;
            }
            else if (modelItem is MeasurementPoint measurementPoint)
            {
                location = measurementPoint.Location as DownholeLocation;
                wellString = measurementPoint.WellString;
            }

            if (location == null || wellString == null)
            {
                return null;
            }

            // Set only when the item is a Perforation. The local function below captures this
            // variable, so it sees the value assigned further down, before its first call.
            Perforation perforation = null;
            var propertyName = isTopMD ? "TopMD" : "BottomMD";
            var displayPropertyName = isTopMD
                ? CoreResourceStrings.Validation_DownholeLocation_TopMD
                : CoreResourceStrings.Validation_DownholeLocation_BottomMD;
            ValidationRule specialRule;
            // Keys every issue from one call on root item, location and property name. TryAdd
            // therefore keeps whichever issue was stored first for that depth, and without a
            // dictionary nothing is recorded.
            void AddIssue(ValidationIssue addIssue)
            {
                if (issues == null)
                {
                    return;
                }

                var key = new ValidationIssueKey(rootItem, location, propertyName);
                issues.TryAdd(key, addIssue);
            }

            // Builds a required length rule with the given inclusive bounds and one significant
            // digit, then validates the location's property against it, returning the issue or
            // null. Surface-entry perforations use the completion MD label instead of the
            // top/bottom label, and that label also goes into the issue path.
            ValidationIssue AddSpecialRule(double pGreaterThanOrEqualTo, double pLessThanOrEqualTo)
            {
                specialRule = new ValidationRule
                {
                    DisplayPropertyName = displayPropertyName
                };
                if (perforation != null && perforation.FluidEntryType == FluidEntryType.Surface)
                {
                    specialRule.DisplayPropertyName = CoreResourceStrings.Validation_Completion_MD;
                }

                specialRule.GreaterThanOrEqualTo = pGreaterThanOrEqualTo;
                specialRule.NumberOfSignificantDigits = 1;
                specialRule.Required = true;
                specialRule.UnitMeasurement = "Length";
                specialRule.LessThanOrEqualTo = pLessThanOrEqualTo;
                var rulePath = ValidationPathHelper.GetPath(path, specialRule.DisplayPropertyName);
                return location.ValidatePropertyWithRule(propertyName, specialRule, rulePath, rootItem);
            }

            var borehole = wellString.Borehole;
            if (borehole == null)
            {
                return null;
            }

            var wellhead = borehole.WellHead;
            if (wellhead == null)
            {
                return null;
            }

            if (modelItem is FluidLink fluidLink)
            {
                perforation = fluidLink as Perforation;
            }

            // The default range runs from the wellhead depth down to the tubing-only length of the
            // longest tubing string. The steps below may replace either bound, and a later step
            // overrides an earlier one.
            var pGreaterThanOrEqualTo = wellhead.WellheadDepth;
            var pLessThanOrEqualTo = borehole.GetLongestTubingString().CalcTotalLengthTubingOnly();
            if (wellString.IsCasingString)
            {
                if (modelItem is Packer packer)
                {
                    // On an advanced wellhead, a packer on casing is rejected when any active
                    // tubing string holds an active ESP with a separator below the packer. This
                    // returns before any depth range is checked.
                    if (wellhead.IsAdvancedType() && borehole.GetActiveWellString().Any(wellString => wellString.IsActiveESPWithSeparatorBelowDepth(packer.Location)))
                    {
                        var addIssue = CreateIssueWithCustomMessage(rootItem, packer, path, CoreResourceStrings.Validation_ESP_AbovePacker_Exist);
                        AddIssue(addIssue);
                        return addIssue;
                    }
                }
                else
                {
                    // Casing equipment other than a packer may go as deep as the casing string's
                    // own total length. A packer that passes the ESP check keeps the tubing bound.
                    pLessThanOrEqualTo = wellString.CalcTotalLength(true);
                }
            }

            if (wellString.IsConcentricTubing && wellString.IsOuterString)
            {
                // In concentric tubing, a plug on the outer string is rejected when the inner
                // string has an active ESP with a separator below the plug.
                if (modelItem is TubingPlug tubingPlug && (GetConcentricInnerWellString(borehole).Any(wellString => wellString.IsActiveESPWithSeparatorBelowDepth(tubingPlug.Location))))
                {
                    var addIssue = CreateIssueWithCustomMessage(rootItem, tubingPlug, path, CoreResourceStrings.Validation_ESP_In_Outer_AboveTubinPlug_In_Concentric);
                    AddIssue(addIssue);
                    return addIssue;
                }
            }

            // In a two-tubing well, gas-lift injection is bounded by the shortest tubing when gas
            // goes down the outer string of a concentric pair. Otherwise it is bounded by its own
            // string's tubing length.
            if (wellhead.IsTwoTubingConfiguration() && modelItem is GasLiftInjection)
            {
                if (wellhead.IsConcentricTubing() && wellhead.IsInjectionThroughOuterTubing)
                {
                    pLessThanOrEqualTo = borehole.GetShortestTubingString().CalcTotalLengthTubingOnly();
                }
                else
                {
                    pLessThanOrEqualTo = wellString.CalcTotalLengthTubingOnly();
                }
            }

            // In concentric tubing, IsEquipmentOnBothTubing is false only for types whose table
            // entry has a false first flag (sliding sleeve, flow control valve). Those types get
            // the bottom of the shortest tubing as their shallowest allowed depth, while unlisted
            // types keep the wellhead depth.
            if (wellhead.IsConcentricTubing() && !IsEquipmentOnBothTubing(wellhead, equipment))
            {
                pGreaterThanOrEqualTo = borehole.GetShortestTubingString().CalcTotalLengthTubingOnly();
            }

            var issueTvd = AddSpecialRule(pGreaterThanOrEqualTo, pLessThanOrEqualTo);
            // A pass is final unless the type is placed on a tubing it is restricted from. In that
            // case control falls through with issueTvd null, so a type-specific message can be
            // built further down.
            if (issueTvd == null && !IsEquipmentOnRestrictedTubing(wellhead, equipment))
            {
                return null;
            }

            if (issueTvd != null)
            {
                var userEquipment = modelItem as UserEquipment;
                bool isUserEquipmentArgumentLift = userEquipment != null && userEquipment.UserEquipmentType == UserEquipmentType.ArtificialLift;

                // The tubing failure is final on a simple wellhead, for a type barred from the
                // tail pipe, for user-defined artificial lift, or for a MustBeSpecified or Others
                // message. Only the remaining failures on advanced wellheads go on to the
                // tail-pipe check.
                if (!wellhead.IsAdvancedType() || notCanBeOnShallowestEquipments.Contains(modelItem?.GetType()) || isUserEquipmentArgumentLift || issueTvd.MessageType == ValidationMessageType.MustBeSpecified || issueTvd.MessageType == ValidationMessageType.Others)
                {
                    AddIssue(issueTvd);
                    return issueTvd;
                }
            }

            ValidationIssue issueTrailpipe = null;
            // When the main tubing has a tail pipe, the depth is checked again from the first tail
            // pipe's top MD to the tail-pipe string's total length. Passing there clears the item
            // only if its type may sit on the tail pipe.
            if (borehole.TubingWellString.HasTailPipe)
            {
                var pGreaterThanOrEqualToTrailPipe = borehole.TubingWellString.FirstTailPipe.TopMeasuredDepth;
                var pLessThanOrEqualToTrailPipe = borehole.TubingWellString.CalcTotalLengthTailPipeString();
                issueTrailpipe = AddSpecialRule(pGreaterThanOrEqualToTrailPipe, pLessThanOrEqualToTrailPipe);
                if (issueTrailpipe == null && IsEquipmentOnTrailPipe(wellhead, modelItem))
                {
                    return null;
                }
            }

            // Both messages are formatted before either one is returned or merged.
            if (issueTvd != null)
            {
                ValidationIssueMessageHelper.FormatValidationMessage(issueTvd);
            }

            if (issueTrailpipe != null)
            {
                ValidationIssueMessageHelper.FormatValidationMessage(issueTrailpipe);
            }

            if (issueTrailpipe != null)
            {
                // A tail-pipe failure of type MustBeSpecified or Others takes precedence over the
                // tubing result and is returned on its own.
                if (issueTrailpipe.MessageType == ValidationMessageType.MustBeSpecified || issueTrailpipe.MessageType == ValidationMessageType.Others)
                {
                    AddIssue(issueTrailpipe);
                    return issueTrailpipe;
                }
            }

            // What is left is a range failure, possibly on both ranges, or a restricted placement.
            // GetValidationIssue turns these into a type-specific or merged message.
            return GetValidationIssue(wellhead, modelItem, issues, rootItem, location, propertyName, path, issueTvd, issueTrailpipe);
        }

        /// <summary>
        /// Returns a one-element set holding the inner string when the wellhead is concentric, and
        /// an empty set otherwise. Outside concentric wells, the tubing-plug check therefore never
        /// matches.
        /// </summary>
        private static IEnumerable<WellString> GetConcentricInnerWellString(Borehole borehole)
        {
            if (!borehole.WellHead.IsConcentricTubing())
            {
                return new HashSet<WellString>();
            }

            return new HashSet<WellString>
            {
                borehole.InnerWellString
            };
        }

        /// <summary>
        /// Lists the tubing strings treated as active for the packer check. A non-advanced wellhead
        /// uses only the main tubing; otherwise the tubing configuration decides: main for single,
        /// main plus secondary for dual, outer for concentric. Any other configuration value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static IEnumerable<WellString> GetActiveWellString(this Borehole borehole)
        {
            var well = borehole.WellHead;
            if (well.IsAdvancedType() == false)
            {
                var workingWellString = new HashSet<WellString>
                {
                    borehole.TubingWellString
                };
                return workingWellString;
            }

            switch (borehole.TubingConfig)
            {
                case TubingConfigType.SingleString:
                    {
                        var workingWellString = new HashSet<WellString>
                        {
                            borehole.TubingWellString
                        };
                        return workingWellString;
                    }

                case TubingConfigType.DualString:
                    {
                        var workingWellString = new HashSet<WellString>
                        {
                            borehole.TubingWellString,
                            borehole.SecondaryTubingWellString
                        };
                        return workingWellString;
                    }

                case TubingConfigType.ConcentricTubing:
                    {
                        var workingWellString = new HashSet<WellString>
                        {
                            borehole.OuterWellString
                        };
                        return workingWellString;
                    }

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Dual-string rules per type: the first flag allows the type on the long string, the
        /// second on the short string, and the text is its message. Unlisted types are allowed on
        /// both strings. Example: a flow control valve (true, false) may sit on the long string but
        /// not the short one.
        /// </summary>
        private static readonly Dictionary<Type, (bool, bool, string)> DualStringNodalPointEquipmentCheckDictionary = new Dictionary<Type, (bool, bool, string)>
        {
            { typeof(SlidingSleeve), (false, false, CoreResourceStrings.Validation_Sliding_Sleeve_Can_Only_Be_Placed_On_Tail_Pipe) },
            { typeof(FlowControlValve), (true, false, CoreResourceStrings.Validation_FlowControlValve_Can_Only_Be_Placed_On_LongTubing_And_Tail_Pipe) }
        };

        /// <summary>
        /// Concentric rules per type: the first flag allows depths within both tubings, and the
        /// second allows depths reached only by the longest tubing (see
        /// IsEquipmentOnRestrictedTubing). A null text means no type-specific message, so
        /// GetValidationIssue falls back to the merged message.
        /// </summary>
        private static readonly Dictionary<Type, (bool, bool, string)> ConcentricNodalPointEquipmentCheckDictionary = new Dictionary<Type, (bool, bool, string)>
        {
            { typeof(SlidingSleeve), (false, false, CoreResourceStrings.Validation_Sliding_Sleeve_Can_Only_Be_Placed_On_Tail_Pipe) },
            { typeof(FlowControlValve), (false, true, null) }
        };

        /// <summary>
        /// In a dual-string well a listed type gets its table message, and in a concentric well a
        /// listed type gets its table message when that message is non-null. Both of these return
        /// before issueTVD is read. Otherwise the tubing and tail-pipe messages are merged, which
        /// relies on issueTVD being set. The modelItem parameter receives the caller's
        /// DownholeLocation.
        /// </summary>
        private static ValidationIssue GetValidationIssue(
            WellHead wellHead,
            ModelItem specialEquipment,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            ModelItem rootItem,
            IValidation modelItem,
            string propertyName,
            string path,
            ValidationIssue issueTVD,
            ValidationIssue issueTrailpipe)
        {
            if (wellHead.IsDualString())
            {
                var found = DualStringNodalPointEquipmentCheckDictionary.TryGetValue(specialEquipment.GetType(), out var validationTuple);
                if (found)
                {
                    var equipmentRelatedIssue = CreateIssueWithCustomMessage(rootItem, modelItem, path, validationTuple.Item3);
                    AddIssue(equipmentRelatedIssue);

                    return equipmentRelatedIssue;
                }
            }

            if (wellHead.IsConcentricTubing())
            {
                var found = ConcentricNodalPointEquipmentCheckDictionary.TryGetValue(specialEquipment.GetType(), out var validationTuple);
                if (found && validationTuple.Item3 != null)
                {
                    var equipmentRelatedIssue = CreateIssueWithCustomMessage(rootItem, modelItem, path, validationTuple.Item3);
                    AddIssue(equipmentRelatedIssue);
                    return equipmentRelatedIssue;
                }
            }

            // The tail-pipe message is cut to start at its first ordinal "or" and appended after
            // the tubing message. Example: "A" and "B or C" give "A or C". The tail-pipe text must
            // contain "or".
            var message = issueTrailpipe == null ? issueTVD.Message : issueTVD.Message + " " + issueTrailpipe.Message.Substring(issueTrailpipe.Message.IndexOf("or", StringComparison.Ordinal));

            // mergedErrorMessage
            var equipmentIssue = new ValidationIssue(issueTVD.Path, issueTVD.RootItem, issueTVD.Property, issueTVD.PropertyOwner, issueTVD.Rule, ValidationMessageType.Others, message);
            AddIssue(equipmentIssue);
            return equipmentIssue;

            // Uses the same key as the caller's AddIssue, so this issue is stored only if nothing
            // is yet recorded for that location and property.
            void AddIssue(ValidationIssue issue)
            {
                if (issues == null)
                {
                    return;
                }

                var key = new ValidationIssueKey(rootItem, modelItem, propertyName);
                issues.TryAdd(key, issue);
            }
        }

        /// <summary>
        /// Every custom-message issue is filed under TopMD, with a TopMD path and no rule, even
        /// when BottomMD was being checked.
        /// </summary>
        private static ValidationIssue CreateIssueWithCustomMessage(ModelItem rootItem, IValidation modelItem, string path, string customMessage)
        {
            var issue = new ValidationIssue(ValidationPathHelper.GetPath(path, CoreResourceStrings.Validation_DownholeLocation_TopMD), rootItem, "TopMD", modelItem, null, ValidationMessageType.Others, customMessage);
            return issue;
        }

        /// <summary>
        /// Only applies to tubing-string equipment in a two-tubing well. A type allowed on neither
        /// option, such as a sliding sleeve, is always restricted. Example: a dual-string flow
        /// control valve on the short string gives !false, so true, and is restricted; on the long
        /// string it passes through its long-string flag.
        /// </summary>
        private static bool IsEquipmentOnRestrictedTubing(WellHead wellhead, Equipment equipment)
        {
            if (!wellhead.IsTwoTubingConfiguration() || !equipment.WellString.IsTubingString)
            {
                return false;
            }

            if (!HasEquipmentExclusiveRelationship(wellhead, equipment))
            {
                return true;
            }

            if (wellhead.IsDualString())
            {
                if (!DualStringNodalPointEquipmentCheckDictionary.ContainsKey(equipment.GetType()))
                {
                    return false;
                }

                if (equipment.WellString.IsLongString)
                {
                    return !IsEquipmentOnLongString(wellhead, equipment) && !IsEquipmentOnTrailPipe(wellhead, equipment);
                }

                return !IsEquipmentOnShortString(wellhead, equipment);
            }

            if (wellhead.IsConcentricTubing())
            {
                if (!ConcentricNodalPointEquipmentCheckDictionary.ContainsKey(equipment.GetType()))
                {
                    return false;
                }

                // Concentric placement is judged by depth. Depths within both tubings need the
                // first flag, and depths within the longest tubing only need the second.
                var lengthHelper = new WellStringLengthHelper(wellhead.DefaultBorehole);
                var depth = equipment.Location.Depth;
                if (lengthHelper.IsDepthWithinBothTubing(depth) && !IsEquipmentOnBothTubing(wellhead, equipment))
                {
                    return true;
                }

                if (lengthHelper.IsDepthWithinLongestTubingOnly(depth) && !IsEquipmentOnShortestTubing(wellhead, equipment))
                {
                    return true;
                }
            }

            return false;
        }

        private static bool IsEquipmentOnLongString(WellHead wellhead, ModelItem equipment)
        {
            return IsEquipmentActiveForDualString(wellhead, equipment, true);
        }

        private static bool IsEquipmentOnShortString(WellHead wellhead, ModelItem equipment)
        {
            return IsEquipmentActiveForDualString(wellhead, equipment, false);
        }

        /// <summary>
        /// Reads the long-string or short-string flag. Types outside the table, and any wellhead
        /// that is not dual string, count as allowed.
        /// </summary>
        private static bool IsEquipmentActiveForDualString(WellHead wellhead, ModelItem equipment, bool isLongString)
        {
            if (!wellhead.IsDualString())
            {
                return true;
            }

            var found = DualStringNodalPointEquipmentCheckDictionary.TryGetValue(equipment.GetType(), out var validationTuple);
            if (found)
            {
                return isLongString ? validationTuple.Item1 : validationTuple.Item2;
            }

            return true;
        }

        /// <summary>
        /// Tail-pipe placement needs an advanced wellhead and a type outside
        /// notCanBeOnShallowestEquipments.
        /// </summary>
        private static bool IsEquipmentOnTrailPipe(WellHead wellhead, ModelItem equipment)
        {
            if (!wellhead.IsAdvancedType())
            {
                return false;
            }

            return !notCanBeOnShallowestEquipments.Contains(equipment.GetType());
        }

        private static bool IsEquipmentOnBothTubing(WellHead wellhead, ModelItem equipment)
        {
            return IsEquipmentActiveForTubing(wellhead, equipment, true);
        }

        private static bool IsEquipmentOnShortestTubing(WellHead wellhead, ModelItem equipment)
        {
            return IsEquipmentActiveForTubing(wellhead, equipment, false);
        }

        /// <summary>
        /// Reads the both-tubing or longest-only flag from the concentric table. Unlisted types and
        /// non-concentric wellheads count as allowed.
        /// </summary>
        private static bool IsEquipmentActiveForTubing(WellHead wellhead, ModelItem equipment, bool isBothTubing)
        {
            if (!wellhead.IsConcentricTubing())
            {
                return true;
            }

            var found = ConcentricNodalPointEquipmentCheckDictionary.TryGetValue(equipment.GetType(), out var validationTuple);
            if (found)
            {
                return isBothTubing ? validationTuple.Item1 : validationTuple.Item2;
            }

            return true;
        }

        /// <summary>
        /// Returns false only when the type's table entry allows neither option of the
        /// configuration. Wellheads that are neither dual string nor concentric return true.
        /// </summary>
        private static bool HasEquipmentExclusiveRelationship(WellHead wellHead, ModelItem equipment)
        {
            if (wellHead.IsDualString())
            {
                return IsEquipmentOnLongString(wellHead, equipment) || IsEquipmentOnShortString(wellHead, equipment);
            }

            if (wellHead.IsConcentricTubing())
            {
                return IsEquipmentOnBothTubing(wellHead, equipment) || IsEquipmentOnShortestTubing(wellHead, equipment);
            }

            return true;
        }

        /// <summary>
        /// The general check runs first, and its issue is returned unchanged. Only when that check
        /// passes and flow goes up is the depth also held at or above the point from
        /// FindNewNodalPointLocation.
        /// </summary>
        public static ValidationIssue ValidateNodalAnalysisDownholeLocationMD(
            MeasurementPoint measurementPoint,
            bool isTopMD,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues = null,
            string path = null,
            ModelItem rootItem = null,
            bool flowDirectionGoingUp = false)
        {
            var issueTvd = ValidateDownholeLocationMD(measurementPoint, isTopMD, issues, path, rootItem);
            if (issueTvd != null)
            {
                return issueTvd;
            }

            var downholeLocation = measurementPoint.Location as DownholeLocation;
            var wellString = measurementPoint.WellString;
            if (downholeLocation == null || wellString == null)
            {
                return null;
            }

            var borehole = wellString.Borehole;
            if (borehole == null)
            {
                return null;
            }

            var wellhead = borehole.WellHead;
            if (wellhead == null)
            {
                return null;
            }

            // With flowDirectionGoingUp at its default of false, the nodal-point bound is skipped
            // and the passing general result stands.
            if (!flowDirectionGoingUp)
            {
                return null;
            }

            var propertyName = isTopMD ? "TopMD" : "BottomMD";

            var rule = new ValidationRule();
            rule.DisplayPropertyName = isTopMD
                ? CoreResourceStrings.Validation_DownholeLocation_TopMD
                : CoreResourceStrings.Validation_DownholeLocation_BottomMD;
            rule.GreaterThanOrEqualTo = wellhead.WellheadDepth;
            FlowPathNode shallowestNode = null;
            // The node reported through the ref argument is not used here.
            rule.LessThanOrEqualTo = borehole.WellHead.FindNewNodalPointLocation(ref shallowestNode);
            rule.Required = true;
            // Eight significant digits here, against one in the general rule.
            rule.NumberOfSignificantDigits = 8;
            rule.UnitMeasurement = "Length";
            var path2 = ValidationPathHelper.GetPath(path, rule.DisplayPropertyName);
            issueTvd = downholeLocation.ValidatePropertyWithRule(propertyName, rule, path2, rootItem);
            if (issueTvd != null)
            {
                // The general check passed, so nothing was stored under this location-and-property
                // key in this call. That leaves this conditional-level issue free to be recorded.
                issueTvd.setValidationIssueLevel(ValidationIssueLevel.ValidationErrorConditional);
                if (issues != null)
                {
                    var key = new ValidationIssueKey(rootItem, downholeLocation, propertyName);
                    issues.TryAdd(key, issueTvd);
                }
            }

            return issueTvd;
        }
    }
}
