/*
 * Validates perforation analysis operations in batches and records every problem in a shared issue
 * dictionary instead of returning it. The public Validate copies the items to a list, then runs a
 * fixed sequence on each operation: name check, range checks on wellbore fields, range checks on
 * rock data fields, per-tubing-section field checks, gun checks, a limit on the number of tubing
 * sections, and a duplicate-perforation check. Range rules come from the supplied rules
 * dictionary, except perforation depth, which gets a rule built from the well head when none is
 * registered. Every issue is added with TryAdd, so the first issue stored under a key is kept and
 * later ones with an equal key are dropped. Many checks need the operation's Context to be a
 * WellHead and quietly do nothing otherwise.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Toolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

#pragma warning disable 169
#pragma warning disable 1591
#pragma warning disable 1572
#pragma warning disable 1573
namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>Perforation analysis operation validator.</summary>
    /// <remarks>DCS. Tested.</remarks>
    public class PerforationAnalysisOperationValidator : OperationGroupValidator<PerforationAnalysisOperation>
    {
        /// <summary>Gets max valid perforation depth.</summary>
        /// <param name="perforationAnalysisOperation">The perforation analysis operation.</param>
        /// <returns>The maximum valid perforation depth.</returns>
        public static double GetMaxValidPerforationDepth(PerforationAnalysisOperation perforationAnalysisOperation)
        {
            // Returns -1 when the context is not a WellHead or when the default borehole has no
            // well strings; LookupRule treats any negative result as "no upper limit available".
            WellHead wellHead = perforationAnalysisOperation.Context as WellHead;
            double maxLimit = -1;

            if (wellHead == null)
            {
                return maxLimit;
            }

            // The limit is the larger of two lengths: the first string that is not valid tubing,
            // measured with CalcTotalLength(false), and the first valid tubing string, measured
            // with CalcTotalLength(true). For example, lengths of 3000 and 2500 give 3000, and a
            // tubing string alone at 2500 gives Math.Max(-1, 2500) = 2500.
            WellString nonTubing = wellHead.DefaultBorehole.WellStrings
                .FirstOrDefault(x => !x.IsValidTubing);

            if (nonTubing != null)
            {
                maxLimit = nonTubing.CalcTotalLength(false);
            }

            WellString tubing = wellHead.DefaultBorehole.WellStrings
                .FirstOrDefault(x => x.IsValidTubing);

            if (tubing != null)
            {
                maxLimit = Math.Max(maxLimit, tubing.CalcTotalLength(true));
            }

            return maxLimit;
        }

        /// <inheritdoc />
        public override int MaximumBatchSize
        {
            get { return 250; }
        }

        /// <inheritdoc />
        public override IEnumerable<ValidationIssue> Validate(
            IEnumerable<ValidationItem> items,
            ILegacyValidationCruft legacyCruft)
        {
            // Both scopes cover the whole batch. The priming scope is disposed before the duration
            // logger, once the last item has been validated.
            using (new DurationLogger(true))
            {
                using (Toolkit.Common.FacadeAccessor.StartPriming())
                {
                    // The sequence is copied once so that it is enumerated a single time.
                    // Reassigning the parameter does not change the caller's sequence.
                    items = items.ToList();
                    foreach (var validationItem in items)
                    {
                        // An `as` cast gives null when the target is of another type.
                        var wellbore = validationItem.TargetObject as PerforationAnalysisOperation;

                        // RootObject is cast directly, so a root that is not a ModelItem throws
                        // InvalidCastException rather than being skipped.
                        Validate(
                            wellbore,
                            legacyCruft.Issues,
                            legacyCruft.Rules,
                            validationItem.PathToTargetObject,
                            (ModelItem)validationItem.RootObject);
                    }
                }
            }

            // Every issue found has already been written into legacyCruft.Issues, so callers must
            // read that dictionary; the returned sequence carries nothing.
            return ValidationIssue.None;
        }

        /// <summary>
        /// Runs every check for one operation in a fixed order. Because issues are added with
        /// TryAdd, an earlier check wins when two checks produce the same key.
        /// </summary>
        private static void Validate(
            PerforationAnalysisOperation perforationAnalysisOperation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules,
            string path,
            ModelItem rootItem)
        {
            ValidateNameIsNotEmpty(perforationAnalysisOperation, issues, path);

            // Property names come from lambdas, so renaming a property keeps these lists in step.
            // One list is reused for both field groups.
            List<string> fieldNameList = new List<string>();

            fieldNameList.Add(Expressions.GetPropertyName(() => perforationAnalysisOperation.BoreholeFluidDensity));
            fieldNameList.Add(Expressions.GetPropertyName(() => perforationAnalysisOperation.PerforationDepth));

            // The wellbore group covers fluid density and perforation depth. Perforation depth can
            // get a rule built by LookupRule, while every other field needs a registered rule.
            ValidateValuesUsingRanges(
                perforationAnalysisOperation,
                fieldNameList,
                GetPath(path, CoreResourceStrings.Validation_PerforationAnalysis_Wellbore),
                issues,
                rules);

            // The list must be cleared here, or the wellbore fields would be validated a second
            // time under the rock data path.
            fieldNameList.Clear();
            fieldNameList.Add(Expressions.GetPropertyName(() => perforationAnalysisOperation.BulkDensity));
            fieldNameList.Add(Expressions.GetPropertyName(() => perforationAnalysisOperation.Porosity));
            fieldNameList.Add(Expressions.GetPropertyName(() => perforationAnalysisOperation.RockStrength));
            // Only one of the two vertical stress fields is checked. When CalculateVerticalStress
            // is true the gradient is validated, otherwise the stress value is.
            fieldNameList.Add(perforationAnalysisOperation.CalculateVerticalStress ? Expressions.GetPropertyName(() => perforationAnalysisOperation.VerticalStressGradient) : Expressions.GetPropertyName(() => perforationAnalysisOperation.VerticalStress));
            fieldNameList.Add(Expressions.GetPropertyName(() => perforationAnalysisOperation.PorePressure));
            fieldNameList.Add(Expressions.GetPropertyName(() => perforationAnalysisOperation.DamagedZoneThickness));

            ValidateValuesUsingRanges(
                perforationAnalysisOperation,
                fieldNameList,
                GetPath(path, CoreResourceStrings.Validation_PerforationAnalysis_Rock_Data),
                issues,
                rules);

            // The per-section field checks and the gun checks run before the section count check
            // and the duplicate-depth check.
            ValidateTubingSeciton(perforationAnalysisOperation, issues, path);
            ValidatePerforationGuns(perforationAnalysisOperation, issues, path, rules);

            // Validation to check maximum 5 tubing section
            ValidateTubingSection(perforationAnalysisOperation, issues, path, rootItem);

            // Validation to check Perforation is already exists on the well
            ValidatePerforation(perforationAnalysisOperation, issues, path, rootItem);
        }

        /// <summary>
        /// Flags only more than five sections, so exactly five passes. The count includes every
        /// entry in PositionedTubingSections, even duplicates and nulls, and at most one issue is
        /// raised.
        /// </summary>
        private static void ValidateTubingSection(PerforationAnalysisOperation perforationAnalysisOperation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            string path,
            ModelItem rootItem)
        {
            // The issue path is the operation path, then the wellbore segment, then the
            // collection's property name.
            if (perforationAnalysisOperation.PositionedTubingSections.Count > 5)
            {
                string propertyName = Expressions.GetPropertyName(() => perforationAnalysisOperation.PositionedTubingSections);

                var issue = new ValidationIssue(
                    GetPath(
                        new List<string>
                        {
                            path,
                            CoreResourceStrings.Validation_PerforationAnalysis_Wellbore,
                            propertyName
                        }),
                    rootItem, propertyName,
                    perforationAnalysisOperation, null, ValidationMessageType.Others,
                    CoreResourceStrings.Validation_Maximum_Tubing_Sections_PerforationAnalysis);

                var key = new ValidationIssueKey(rootItem, perforationAnalysisOperation, propertyName);

                issues.TryAdd(key, issue);
            }
        }

        /// <summary>
        /// Looks for an existing perforation at the same depth. The check runs only for an
        /// operation not yet tied to a perforation and only when the context is a WellHead.
        /// </summary>
        private static void ValidatePerforation(PerforationAnalysisOperation perforationAnalysisOperation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            string path,
            ModelItem rootItem)
        {
            // An operation that already has an associated perforation is not compared against the
            // well's perforations.
            if (perforationAnalysisOperation.AssociatedPerforation != null)
            {
                return;
            }

            var wellHead = perforationAnalysisOperation.Context as WellHead;

            if (wellHead == null)
            {
                return;
            }

            // The generic overload takes the property name from the type, not from an instance,
            // and it produces the same name used elsewhere for PerforationDepth.
            string propertyName = Expressions.GetPropertyName<PerforationAnalysisOperation, double>(param => param.PerforationDepth);
            string depthPath = GetPath(path, propertyName);
            // Only perforations of the default borehole are scanned. Perforations whose location
            // is not a DownholeLocation are ignored.
            foreach (Perforation perforaton in wellHead.GetPerforations(wellHead.DefaultBorehole))
            {
                var downholeLocation = perforaton.Location as DownholeLocation;

                // The depths are compared with AlmostEqual rather than ==, so tiny floating-point
                // differences still count as the same depth.
                if (downholeLocation != null &&
                    DataHelper.AlmostEqual(downholeLocation.TopMeasuredDepth, perforationAnalysisOperation.PerforationDepth))
                {
                    var key = new ValidationIssueKey(rootItem, perforationAnalysisOperation, propertyName);

                    var issue = new ValidationIssue(
                        depthPath,
                        rootItem, propertyName,
                        perforationAnalysisOperation, null, ValidationMessageType.Others,
                        CoreResourceStrings.ValidationPerforationAlreadyExists);

                    issues.TryAdd(key, issue);
                    // One match is enough; the first matching perforation ends the scan.
                    break;
                }
            }
        }

        /// <summary>
        /// Checks each named field against a rule. A field without a rule, registered or built, is
        /// skipped without an issue.
        /// </summary>
        private static void ValidateValuesUsingRanges(
            PerforationAnalysisOperation wellbore,
            IEnumerable<string> fields,
            string path,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules)
        {
            foreach (var field in fields)
            {
                ValidationRule rule;

                // LookupRule may build a rule for perforation depth even when none is registered.
                if (!LookupRule(wellbore, field, rules, out rule))
                {
                    continue;
                }

                var fieldPath = GetPath(path, rule, field);

                // A null result means the value passed the rule.
                var issue = wellbore.ValidatePropertyWithRule(
                    field,
                    rule,
                    fieldPath,
                    wellbore);

                if (issue != null)
                {
                    // The operation is passed as both parts of the key, where other checks use the
                    // root item. Two fields of the same operation always get different keys.
                    ValidationIssueKey key = new ValidationIssueKey(wellbore, wellbore, field);
                    issues.TryAdd(key, issue);
                }
            }
        }

        /// <summary>Lookup validation rule.</summary>
        /// <param name="perfOperation">The Perforation operation.</param>
        /// <param name="name">The property name.</param>
        /// <param name="rules">The rules.</param>
        /// <param name="rule">The rule.</param>
        /// <returns>The result.</returns>
        private static bool LookupRule(
            PerforationAnalysisOperation perfOperation,
            string name,
            Dictionary<ValidationRuleKey, ValidationRule> rules,
            out ValidationRule rule)
        {
            // if property has a validation rule skip.
            if (ValidationExtensions.HasValidationRule(perfOperation.GetType(), name, rules, out rule))
            {
                return true;
            }

            // Only perforation depth gets a fallback rule. It is built only when the operation has
            // no associated perforation and its context is a WellHead.
            if (name == Expressions.GetPropertyName(() => perfOperation.PerforationDepth))
            {
                if (perfOperation.AssociatedPerforation == null)
                {
                    WellHead wellHead = perfOperation.Context as WellHead;

                    if (wellHead != null)
                    {
                        // The depth must lie between the well head depth and the longest well
                        // string. For example, a well head depth of 20 and a string length of 3000
                        // give the range [20, 3000].
                        rule = new ValidationRule();
                        rule.DisplayPropertyName = CoreResourceStrings.Validation_Completion_Depth;
                        rule.GreaterThanOrEqualTo = wellHead.WellheadDepth;
                        rule.NumberOfSignificantDigits = 1;

                        double maxLimit = GetMaxValidPerforationDepth(perfOperation);

                        // When no upper limit is available, the method returns false. The out
                        // parameter still holds the partly filled rule, but the false result makes
                        // the caller skip it.
                        if (maxLimit >= 0)
                        {
                            rule.LessThanOrEqualTo = maxLimit;

                            // currently set the depth always mandatory.
                            rule.Required = true;
                            rule.UnitMeasurement = "m";

                            return true;
                        }
                    }
                }
            }

            // Reached when no rule is registered and no fallback can be built. The caller then
            // skips the field.
            return false;
        }

        /// <summary>Validates the tubing sections.</summary>
        /// <param name="perfOperation">The Perforation operation.</param>
        /// <param name="issues">The issues.</param>
        /// <param name="path">The path.</param>
        private static void ValidateTubingSeciton(
            PerforationAnalysisOperation perfOperation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            string path)
        {
            // Sort the tubing seciton based on its OD in Descending order.
            Func<PositionedTubingSection, double> funcSort = x => x != null ? x.GetOuterDiameter() : 0;
            // Null entries sort as 0 and so come last. After sorting, index 0 is the section with
            // the largest outer diameter, and each later section sits inside the one before it.
            List<PositionedTubingSection> sortedPositionedTubingSections =
                perfOperation.PositionedTubingSections.OrderByDescending(funcSort).ToList();
            // The list is sorted before this check, but no section is validated when the context
            // is not a WellHead.
            WellHead wellHead = perfOperation.Context as WellHead;
            if (wellHead == null)
            {
                return;
            }

            // The five field checks run for every section. For the outermost section only, the
            // borehole diameter is checked, and collar OD and stand-off are validated only when
            // that diameter is present. Inner sections skip the borehole check because of
            // short-circuit evaluation, and they are always checked against the previous, larger
            // section. For example, with A at OD 0.24 and B at OD 0.18, A is checked against the
            // borehole and B against A's inner diameter.
            for (int tubingIndex = 0; tubingIndex < sortedPositionedTubingSections.Count; tubingIndex++)
            {
                // Grad
                ValidateGrade(wellHead, sortedPositionedTubingSections[tubingIndex].TubingSection, perfOperation, issues);

                // Density
                ValidateDensity(wellHead, sortedPositionedTubingSections[tubingIndex].TubingSection, perfOperation, issues);

                // Cement Top
                ValidateCementTop(wellHead, sortedPositionedTubingSections[tubingIndex].TubingSection, perfOperation, issues);

                // Cement Density
                ValidateCementDensity(wellHead, sortedPositionedTubingSections[tubingIndex].TubingSection, perfOperation, issues);

                // Annulus
                ValidateAnnulus(wellHead, sortedPositionedTubingSections[tubingIndex].TubingSection, perfOperation, issues);

                // validates Section Hole Diameter of Tubing Section
                if (tubingIndex != 0 || !ValidateBoreholeDiameter(wellHead, sortedPositionedTubingSections[tubingIndex].TubingSection, perfOperation, issues))
                {
                    // Stand off and Collar OD
                    ValidateCollarOdAndStandOff(
                        sortedPositionedTubingSections[tubingIndex],
                        tubingIndex > 0 ? sortedPositionedTubingSections[tubingIndex - 1] : null,
                        perfOperation,
                        issues,
                        path);
                }
            }
        }

        /// <summary>validates Grade field</summary>
        /// <param name="wellHead">Well head</param>
        /// <param name="tubingSection">Tubing section</param>
        /// <param name="perfOperation">Perforation operation</param>
        /// <param name="issues">issues List</param>
        private static void ValidateGrade(
            WellHead wellHead,
            TubingSection tubingSection,
            PerforationAnalysisOperation perfOperation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
        {
            // Grad
            if (tubingSection.SectionType != SectionType.OpenHole && String.IsNullOrWhiteSpace(tubingSection.Grade))
            {
                // Open-hole sections are exempt. A null, empty or whitespace-only grade counts as
                // missing.
                string propertyName = Expressions.GetPropertyName(() => tubingSection.Grade);
                AddValidationIssuesTo(wellHead, tubingSection, perfOperation, propertyName, issues,
                    CoreResourceStrings.Validation_Tubulars_Grade);
            }
        }

        /// <summary>validates Density field</summary>
        /// <param name="wellHead">Well head</param>
        /// <param name="tubingSection">Tubing section</param>
        /// <param name="perfOperation">Perforation operation</param>
        /// <param name="issues">issues List</param>
        private static void ValidateDensity(
            WellHead wellHead,
            TubingSection tubingSection,
            PerforationAnalysisOperation perfOperation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
        {
            // Density
            if (tubingSection.SectionType != SectionType.OpenHole && DataHelper.IsNaN(tubingSection.Density))
            {
                // NaN marks an unset density. Open-hole sections are exempt.
                string propertyName = Expressions.GetPropertyName(() => tubingSection.Density);
                AddValidationIssuesTo(wellHead, tubingSection, perfOperation, propertyName, issues,
                    CoreResourceStrings.Validation_Tubulars_Density);
            }
        }

        /// <summary>validates Cement Top field</summary>
        /// <param name="wellHead">Well head</param>
        /// <param name="tubingSection">Tubing section</param>
        /// <param name="perfOperation">Perforation operation</param>
        /// <param name="issues">issues List</param>
        private static void ValidateCementTop(
            WellHead wellHead,
            TubingSection tubingSection,
            PerforationAnalysisOperation perfOperation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
        {
            // Cement Top
            if (tubingSection.SectionType == SectionType.Casing || tubingSection.SectionType == SectionType.Liner)
            {
                // Cement top is required only for casing and liner sections. Every other section
                // type is exempt.
                if (DataHelper.IsNaN(tubingSection.CementTop))
                {
                    string propertyName = Expressions.GetPropertyName(() => tubingSection.CementTop);
                    AddValidationIssuesTo(wellHead, tubingSection, perfOperation, propertyName, issues,
                        CoreResourceStrings.Validation_Tubulars_Cement_Top);
                }
            }
        }

        /// <summary>validates CementDensity field</summary>
        /// <param name="wellHead">Well head</param>
        /// <param name="tubingSection">Tubing section</param>
        /// <param name="perfOperation">Perforation operation</param>
        /// <param name="issues">issues List</param>
        private static void ValidateCementDensity(
            WellHead wellHead,
            TubingSection tubingSection,
            PerforationAnalysisOperation perfOperation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
        {
            // Cement Density
            if (tubingSection.SectionType == SectionType.Casing || tubingSection.SectionType == SectionType.Liner)
            {
                // Like cement top, cement density is required only for casing and liner sections,
                // and NaN marks it as unset.
                if (DataHelper.IsNaN(tubingSection.CementDensity))
                {
                    string propertyName = Expressions.GetPropertyName(() => tubingSection.CementDensity);
                    AddValidationIssuesTo(wellHead, tubingSection, perfOperation, propertyName, issues,
                        CoreResourceStrings.Validation_Tubulars_Cement_Density);
                }
            }
        }

        /// <summary>validates Annulus filed</summary>
        /// <param name="wellHead">Well head</param>
        /// <param name="tubingSection">Tubing section</param>
        /// <param name="perfOperation">Perforation operation</param>
        /// <param name="issues">issues List</param>
        private static void ValidateAnnulus(
            WellHead wellHead,
            TubingSection tubingSection,
            PerforationAnalysisOperation perfOperation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
        {
            // Annulus material density is required in three cases: the section is tubing, its
            // cement top is unset, or the cement top lies deeper than the section's top measured
            // depth, which leaves annulus above the cement.
            if (tubingSection.IsTubing || DataHelper.IsNaN(tubingSection.CementTop) || tubingSection.CementTop > tubingSection.TopMeasuredDepth)
            {
                if (DataHelper.IsNaN(tubingSection.AnnulusMaterialDensity))
                {
                    string propertyName = Expressions.GetPropertyName(() => tubingSection.AnnulusMaterialDensity);
                    AddValidationIssuesTo(wellHead, tubingSection, perfOperation, propertyName, issues,
                        CoreResourceStrings.Validation_Tubulars_Annulus_Material_Density);
                }
            }
        }

        /// <summary>Validate the borehole diameter</summary>
        /// <param name="wellHead">Well head</param>
        /// <param name="tubingSection">Tubing section</param>
        /// <param name="perfOperation">Perforation operation</param>
        /// <param name="issues">issues List</param>
        /// <returns>it return true when there is some issues</returns>
        private static bool ValidateBoreholeDiameter(
            WellHead wellHead,
            TubingSection tubingSection,
            PerforationAnalysisOperation perfOperation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
        {
            // Borehole Diameter
            if (DataHelper.IsNaN(tubingSection.BoreholeDiameter))
            {
                // Returning true tells ValidateTubingSeciton to skip the collar OD and stand-off
                // check for the outermost section, because its container diameter is missing.
                string propertyName = Expressions.GetPropertyName(() => tubingSection.BoreholeDiameter);
                AddValidationIssuesTo(wellHead, tubingSection, perfOperation, propertyName, issues,
                    CoreResourceStrings.Validation_Tubulars_Borehole_Diameter);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Records a "must be specified" issue for one tubing section field, with no custom
        /// message. The messageType argument is used as the last path segment, not as a message.
        /// </summary>
        private static void AddValidationIssuesTo(
            WellHead wellHead,
            TubingSection tubingSection,
            PerforationAnalysisOperation perfOperation,
            string propertyName,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            string messageType)
        {
            string path = GetPathForTubingSectionAndGrade(wellHead, tubingSection, messageType);
            // The operation is the model item and the tubing section is the target. A section that
            // appears twice in the list therefore gets only one issue per field.
            var issue = new ValidationIssue(path, perfOperation, propertyName, tubingSection, null, ValidationMessageType.MustBeSpecified, null);
            var key = new ValidationIssueKey(perfOperation, tubingSection, propertyName);
            issues.TryAdd(key, issue);
        }

        /// <summary>Gets the path to a tubing section field of the well.</summary>
        /// <param name="wellHead">Well head</param>
        /// <param name="tubingSection">Tubing section</param>
        /// <param name="messageType">Message type</param>
        /// <returns>The path.</returns>
        private static string GetPathForTubingSectionAndGrade(WellHead wellHead, TubingSection tubingSection, string messageType)
        {
            // The path starts from the well name, not from the operation path. For example: the
            // "Well" label with ": " and the well head name, then the tubulars label, the section
            // name and the field label.
            string wellName = CoreResourceStrings.Validation_Well + ": " + wellHead.Name;
            return GetPath(new List<string>
                   {
                       wellName,
                       CoreResourceStrings.Validation_Tubulars,
                       tubingSection.Name,
                       messageType
                   });
        }

        /// <summary>Validates collar OD and stand off.</summary>
        /// <param name="positionedTubingSection">The positioned tubing section.</param>
        /// <param name="prevPositionedTubingSection">The previous positioned tubing section.</param>
        /// <param name="perfOperation">The perf operation.</param>
        /// <param name="issues">The issues.</param>
        /// <param name="path">The path.</param>
        private static void ValidateCollarOdAndStandOff(
            PositionedTubingSection positionedTubingSection,
            PositionedTubingSection prevPositionedTubingSection,
            PerforationAnalysisOperation perfOperation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            string path)
        {
            // Both branches build their path from the operation path, the wellbore segment and the
            // section name. Position types other than the two handled cases get no check.
            string fieldPath = GetPath(new List<string>
            {
                path,
                CoreResourceStrings.Validation_PerforationAnalysis_Wellbore,
                positionedTubingSection.TubingSection.Name,
            });

            switch (positionedTubingSection.PositionType)
            {
                case TubingSectionPositionType.Positioned:
                    {
                        double maxValue;

                        // The containing diameter is the operation's borehole diameter for the
                        // outermost section, or the previous section's inner diameter otherwise.
                        // For example, a borehole of 0.311 and a section OD of 0.244 allow a
                        // stand-off from 0 to 0.067.
                        if (prevPositionedTubingSection == null)
                        {
                            // This branch takes the outer diameter from the positioned section
                            // itself. The not-positioned branch takes it from the underlying
                            // tubing section.
                            maxValue = perfOperation.BoreholeDiameter - positionedTubingSection.GetOuterDiameter();
                        }
                        else
                        {
                            maxValue = prevPositionedTubingSection.TubingSection.InnerDiameter -
                                       positionedTubingSection.GetOuterDiameter();
                        }

                        string standOffPath = GetPath(fieldPath, CoreResourceStrings.Validation_Tubular_StandOff);

                        string propertyName =
                            Expressions.GetPropertyName(() => positionedTubingSection.StandOff);

                        var rule = CreateValidationRuleForStandOff(maxValue);

                        var issue =
                            positionedTubingSection.ValidatePropertyWithRule(
                                propertyName,
                                rule,
                                standOffPath,
                                perfOperation);

                        if (issue != null)
                        {
                            var key = new ValidationIssueKey(
                                perfOperation,
                                positionedTubingSection,
                                propertyName);

                            issues.TryAdd(key, issue);
                        }
                    }

                    break;
                case TubingSectionPositionType.NotPositioned:
                    {
                        // A collar OD must be at least the section's outer diameter and at most
                        // the containing diameter. For example, with OD 0.178 inside a casing with
                        // ID 0.22, the allowed range is [0.178, 0.22].
                        double lowerBoundValue = positionedTubingSection.TubingSection.GetOuterDiameter();
                        double upperBoundValue = prevPositionedTubingSection == null
                            ? perfOperation.BoreholeDiameter
                            : prevPositionedTubingSection.TubingSection.InnerDiameter;

                        string collarODPath =
                            GetPath(fieldPath, CoreResourceStrings.Validation_Tubular_CollarOD);

                        string propertyName = Expressions.GetPropertyName(() => positionedTubingSection.CollarOD);

                        var rule = CreateValidationRuleForBoreholeDiameter(
                            lowerBoundValue,
                            upperBoundValue);

                        var issue =
                            positionedTubingSection.ValidatePropertyWithRule(
                                propertyName,
                                rule,
                                collarODPath,
                                perfOperation);

                        if (issue != null)
                        {
                            var key = new ValidationIssueKey(
                                perfOperation,
                                positionedTubingSection,
                                propertyName);

                            issues.TryAdd(key, issue);
                        }
                    }

                    break;
            }
        }

        /// <summary>Validates the perforation guns.</summary>
        /// <param name="perfOperation">The Perforation operation.</param>
        /// <param name="issues">The issues.</param>
        /// <param name="path">The path.</param>
        /// <param name="rules">The rules.</param>
        private static void ValidatePerforationGuns(
        PerforationAnalysisOperation perfOperation,
        ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
        string path,
        Dictionary<ValidationRuleKey, ValidationRule> rules)
        {
            // Gun checks need a WellHead context. Without one, no gun is validated, not even its
            // registered property rules.
            WellHead wellHead = perfOperation.Context as WellHead;

            if (wellHead == null)
            {
                return;
            }

            Func<PositionedTubingSection, double> funcSortByInnerDiameter = x => x != null ? x.TubingSection.InnerDiameter : 0;

            // Sorting by descending inner diameter and taking the last entry picks the smallest
            // inner diameter. A null entry sorts as 0 and is picked, as is null for an empty list;
            // either way the fit and stand-off checks are skipped.
            var innermostTubingSection = perfOperation.PositionedTubingSections.OrderByDescending(funcSortByInnerDiameter).LastOrDefault();

            foreach (var gun in perfOperation.Guns)
            {
                PerforationGun carrier = gun;

                List<string> field = new List<string>();
                field.Add(Expressions.GetPropertyName(() => carrier.OpenPerforations));
                field.Add(Expressions.GetPropertyName(() => carrier.ShotDensity));
                field.Add(Expressions.GetPropertyName(() => carrier.OffsetAngle));
                field.Add(Expressions.GetPropertyName(() => carrier.PhaseAngleType));
                field.Add(Expressions.GetPropertyName(() => carrier.PenetrationModelType));
                field.Add(Expressions.GetPropertyName(() => carrier.API19BToRP43));
                field.Add(Expressions.GetPropertyName(() => carrier.ModifiedAPIPenetration));
                field.Add(Expressions.GetPropertyName(() => carrier.ModifiedAPIEntranceHoleDiameter));

                // Registered rules for the listed gun properties are applied first, through
                // ValidatePropertyList.
                ValidationExtensions.ValidatePropertyList(carrier, 
                    issues,
                    rules,
                    path,
                    perfOperation,
                    field);

                // The gun checks below use the operation path, then the gun systems segment, then
                // the carrier name.
                string fieldPath = GetPath(new List<string> { path, CoreResourceStrings.Validation_PerforationAnalysis_Gun_Systems, carrier.CarrierName });

                // The explicit range check runs only when a value looks suspect: density unset,
                // density above nominal, density not positive, or nominal unset. Whether an issue
                // is raised still depends on the rule result.
                if (DataHelper.IsNaN(carrier.ShotDensity) || carrier.ShotDensity > carrier.NominalShotDensity || carrier.ShotDensity <= 0 || Double.IsNaN(carrier.NominalShotDensity))
                {
                    var shotDensityPath = GetPath(fieldPath, CoreResourceStrings.Validation_PerforationGun_ShotDensity);
                    // The name is written as a literal rather than taken with GetPropertyName, so
                    // it must match the property name exactly.
                    string shotDensityPropertyName = "ShotDensity";

                    // modification for the case when NominalRhoAvg is NaN
                    // maximum Shot Density should be handled properly
                    double rhoAvg = Double.IsNaN(carrier.NominalShotDensity) ? 164.042 : carrier.NominalShotDensity;

                    // The upper limit is the nominal shot density, or the fixed fallback above
                    // when the nominal is NaN.
                    var rangeValidationRule = CreateValidationRuleForShotDensity(rhoAvg);

                    var issue =
                        carrier.ValidatePropertyWithRule(
                            shotDensityPropertyName,
                            rangeValidationRule,
                            shotDensityPath,
                            perfOperation);

                    if (issue != null)
                    {
                        var key = new ValidationIssueKey(
                            perfOperation,
                            carrier,
                            shotDensityPropertyName);

                        issues.TryAdd(key, issue);
                    }
                }

                if (innermostTubingSection == null || innermostTubingSection.TubingSection == null)
                {
                    continue;
                }

                // A gun is too wide when its diameter plus 20% exceeds the smallest inner
                // diameter. For example, a 0.1 gun needs more than 0.12 of room, so an inner
                // diameter of 0.11 raises an issue. Stand-off is checked only for a gun that fits.
                if (carrier.Diameter + (0.2 * carrier.Diameter) > innermostTubingSection.TubingSection.InnerDiameter)
                {
                    var propertyPath
                        = GetPath(fieldPath, CoreResourceStrings.Validation_PerforationGun_Diameter);

                    string propertyName = Expressions.GetPropertyName(() => carrier.Diameter);

                    var issue = new ValidationIssue(
                        propertyPath,
                        perfOperation,
                        propertyName,
                        carrier,
                        null,
                        ValidationMessageType.Others,
                        string.Format(CoreResourceStrings.Validation_PerforationGun_TooWideToFitInside, carrier.CarrierName, innermostTubingSection.TubingSection.Name));

                    var key = new ValidationIssueKey(
                        perfOperation,
                        carrier,
                        propertyName);

                    issues.TryAdd(key, issue);
                }
                else if (carrier.PositionType == GunPositionType.Positioned || carrier.PositionType == GunPositionType.Eccentered)
                {
                    // if the gun diameter is not too wide, validate the stand off.
                    double maxStandOff = innermostTubingSection.TubingSection.InnerDiameter - carrier.Diameter;
                    // Only positioned and eccentered guns have a stand-off limit. The maximum is
                    // the smallest inner diameter minus the gun diameter, so an ID of 0.15 and a
                    // gun of 0.1 allow 0 to 0.05.
                    string standOffPath = GetPath(fieldPath, CoreResourceStrings.Validation_PerforationGun_StandOff);

                    string standOffPropertyName = Expressions.GetPropertyName(() => carrier.StandOff);

                    var rule = CreateValidationRuleForStandOff(maxStandOff);

                    var issue =
                        carrier.ValidatePropertyWithRule(
                            standOffPropertyName,
                            rule,
                            standOffPath,
                            perfOperation);

                    if (issue != null)
                    {
                        var key = new ValidationIssueKey(
                            perfOperation,
                            carrier,
                            standOffPropertyName);

                        issues.TryAdd(key, issue);
                    }
                }
            }
        }
        /// <summary>
        /// Builds a required stand-off rule with a range of [0, maxValue] in metres and eight
        /// significant digits. Both tubing sections and guns use it.
        /// </summary>
        private static ValidationRule CreateValidationRuleForStandOff(double maxValue)
        {
            return new ValidationRule()
            {
                DisplayPropertyName = CoreResourceStrings.Validation_Tubular_StandOff,
                GreaterThanOrEqualTo = 0,
                NumberOfSignificantDigits = 8,
                LessThanOrEqualTo = maxValue,
                Required = true,
                UnitMeasurement = "m"
            };
        }

        /// <summary>
        /// Builds a required rule with a range of [minValue, maxValue] in metres and three
        /// significant digits. It is used for collar OD, while its display name is the stand-off
        /// label.
        /// </summary>
        private static ValidationRule CreateValidationRuleForBoreholeDiameter(double minValue, double maxValue)
        {
            return new ValidationRule()
            {
                DisplayPropertyName = CoreResourceStrings.Validation_Tubular_StandOff,
                GreaterThanOrEqualTo = minValue,
                NumberOfSignificantDigits = 3,
                LessThanOrEqualTo = maxValue,
                Required = true,
                UnitMeasurement = "m"
            };
        }

        /// <summary>
        /// Shot density must be strictly greater than 0 and at most maxValue, in shots per metre,
        /// with three significant digits. A value of exactly zero therefore fails.
        /// </summary>
        private static ValidationRule CreateValidationRuleForShotDensity(double maxValue)
        {
            return new ValidationRule()
            {
                DisplayPropertyName = CoreResourceStrings.Validation_PerforationGun_ShotDensity,
                GreaterThan = 0,
                NumberOfSignificantDigits = 3,
                LessThanOrEqualTo = maxValue,
                Required = true,
                UnitMeasurement = "1/m"
            };
        }
    }
}
