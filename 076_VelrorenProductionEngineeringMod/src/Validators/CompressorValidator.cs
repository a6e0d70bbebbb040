/*
 * Checks compressor models during validation. The public Validate turns the items into a list and
 * runs the protected per-pump Validate on each one, inside a timing scope and a priming scope.
 * That per-pump pass runs the base pump checks first, then a list of compressor-level properties,
 * then the catalog and curve data. Which catalog properties and curve columns get checked depends
 * on UseCurves, IsReciprocating and ShowPower. Every issue goes into the shared concurrent
 * dictionary, keyed by root item, owner and property; TryAdd keeps whichever issue reached a key
 * first. GetCalculatedValue gives the operating-speed value of one curve point for a named
 * property.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Velroren.Production.Engineering.Model.Infrastructure;

    public class CompressorValidator : PumpValidator<Compressor>
    {
        /// <summary>
        /// Gives the value of one named property for a single curve point, taken at the operating
        /// speed. The catalog data must be compressor catalog data and the item must be a
        /// CompressorCurveData, because both are dereferenced or cast directly. A NaN
        /// OperatingSpeed falls back to BaseSpeed. For example, with OperatingSpeed NaN and
        /// BaseSpeed 3000, every Get call receives 3000 as both speeds.
        /// </summary>
        protected override double GetCalculatedValue(
            string propertyName,
            ModelItem collectionItem,
            BaseCatalogPumpData catalogData)
        {
            var compressorCatalogData = catalogData as CompressorCatalogData;
            // A NaN head factor counts as 1, so a head factor that was never set leaves the head
            // unscaled.
            double headFactor = double.IsNaN(compressorCatalogData.HeadFactor) ? 1 : compressorCatalogData.HeadFactor;
            double operatingSpeed = double.IsNaN(compressorCatalogData.OperatingSpeed) ? compressorCatalogData.BaseSpeed : compressorCatalogData.OperatingSpeed;
            var compressorCurveData = (CompressorCurveData)collectionItem;
            switch (propertyName)
            {
                case "Flowrate":
                    return compressorCurveData.GetOperationRate(operatingSpeed, compressorCatalogData.BaseSpeed);
                case "Head":
                    return compressorCurveData.GetOperationHead(operatingSpeed, compressorCatalogData.BaseSpeed, 1, headFactor);
                case nameof(IPump.Power):
                    return compressorCurveData.GetOperationPower(operatingSpeed, compressorCatalogData.BaseSpeed, 1);
                case nameof(IPump.Efficiency):
                    // A stored efficiency on the curve point wins. Only when it is NaN is
                    // efficiency derived, from rate, head and power computed with the same speeds
                    // and head factor as the other cases.
                    if (!double.IsNaN(compressorCurveData.Efficiency))
                    {
                        return compressorCurveData.Efficiency;
                    }

                    var flowrate = compressorCurveData.GetOperationRate(operatingSpeed, compressorCatalogData.BaseSpeed);
                    var head = compressorCurveData.GetOperationHead(operatingSpeed, compressorCatalogData.BaseSpeed, 1, headFactor);
                    var power = compressorCurveData.GetOperationPower(operatingSpeed, compressorCatalogData.BaseSpeed, 1);

                    return compressorCurveData.GetOperationEfficiency(power, head, flowrate);
            }

            // Any property name not handled above gives NaN.
            return double.NaN;
        }

        /// <summary>
        /// Issues are reported only through legacyCruft.Issues, so the return value is always
        /// ValidationIssue.None. An item whose target is not a Compressor is passed on as null.
        /// </summary>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger())
            {
                using (Infrastructure.Toolkit.Common.FacadeAccessor.StartPriming())
                {
                    // The list is built inside the priming scope, so the source sequence is
                    // evaluated once, while priming is active.
                    items = items.ToList();

                    foreach (var item in items)
                    {
                        var compressor = item.TargetObject as Compressor;
                        this.Validate(compressor, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                    }
                }
            }

            return ValidationIssue.None;
        }

        /// <summary>
        /// Adds one check to the base required checks: a non-reciprocating compressor with a NaN
        /// Efficiency gets a MustBeSpecified issue at path, separator, efficiency label. A
        /// reciprocating compressor never gets this issue. If an issue already exists for the same
        /// root, owner and property key, TryAdd leaves the existing one in place.
        /// </summary>
        protected override void ValidateRequiredPumpGenericProperties(Pump pump, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path = null, ModelItem rootItem = null)
        {
            base.ValidateRequiredPumpGenericProperties(pump, issues, rules, path, rootItem);

            var compressor = pump as Compressor;
            if (double.IsNaN(compressor.Efficiency) && !compressor.IsReciprocating)
            {
                var compressorEfficiencyEntryPath = path + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Validation_Pump_Efficiency;
                var invalidEntryIssue = new ValidationIssue(compressorEfficiencyEntryPath, rootItem, nameof(Compressor.Efficiency), compressor, null, ValidationMessageType.MustBeSpecified, CoreResourceStrings.Validation_MustBeSpecified);
                issues.TryAdd(new ValidationIssueKey(invalidEntryIssue.RootItem, invalidEntryIssue.PropertyOwner, invalidEntryIssue.Property), invalidEntryIssue);
            }
        }

        /// <summary>
        /// Order: base pump checks, then compressor-level properties, then catalog and curve data.
        /// </summary>
        protected override void Validate(Pump pump, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            var compressor = pump as Compressor;
            base.Validate(pump, issues, rules, path, rootItem);

            var properties = new List<string> { nameof(ModelItem.Label), "Category", "BaseSpeed", "HeadFactor" };

            // OperatingSpeed is skipped only when the compressor both uses curves and is
            // reciprocating. With UseCurves true and IsReciprocating false it is still checked.
            if (!compressor.UseCurves || !compressor.IsReciprocating)
            {
                properties.Add("OperatingSpeed");
            }

            ValidationExtensions.ValidatePropertyList(compressor, issues, rules, path, rootItem, properties);

            this.ValidateCompressorCurveData(compressor, issues, rules, path, rootItem);
        }

        /// <summary>
        /// Does nothing unless UseCurves is set and CatalogData is non-null. Four speed and head
        /// properties are common to both kinds. A reciprocating compressor adds four more and
        /// checks every performance curve; any other compressor adds three and checks its single
        /// curve table. The collected property names are validated against the catalog data at the
        /// end.
        /// </summary>
        private void ValidateCompressorCurveData(Compressor pdd, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path = null, ModelItem rootItem = null)
        {
            var properties = new List<string>();
            if (pdd.UseCurves && pdd.CatalogData != null)
            {
                properties.Add(nameof(CompressorCatalogData.BaseSpeed));
                properties.Add(nameof(CompressorCatalogData.HeadFactor));
                properties.Add("LowerSpeed");
                properties.Add("UpperSpeed");
                if (pdd.IsReciprocating)
                {
                    properties.Add("MXFactor");
                    properties.Add("MinSpeed");
                    properties.Add("Clearance");
                    properties.Add("UnloadVolumeFraction");
                    if (pdd.CatalogData is ReciprocatingCompressorCatalogData reciprocatingCatalogData)
                    {
                        // A null or empty PerformanceCurves collection skips all per-curve checks,
                        // while the catalog properties are still validated below.
                        if (reciprocatingCatalogData.PerformanceCurves is var source && source?.Count() > 0)
                        {
                            foreach (var curveData in source)
                            {
                                // Every curve gets the same path prefix (path, separator,
                                // performance curve, separator), so issues from different curves
                                // are told apart by their keys, not by their paths.
                                StringBuilder pathBuilder = new StringBuilder();
                                pathBuilder.Clear();
                                pathBuilder.Append(path);
                                pathBuilder.Append(CoreResourceStrings.Validation_PathSeparator);
                                pathBuilder.Append(CoreResourceStrings.Validation_Compressor_PerformanceCurve);
                                pathBuilder.Append(CoreResourceStrings.Validation_PathSeparator);
                                var curvePath = pathBuilder.ToString();
                                // Name is checked only when a rule exists for it. The issue path
                                // uses the rule's DisplayPropertyName if one is set, otherwise
                                // "Name". The key includes the curve, so each curve can keep its
                                // own Name issue.
                                if (curveData.HasValidationRule("Name", rules, out ValidationRule displayNameRule))
                                {
                                    var displayNamePath = curvePath + (string.IsNullOrEmpty(displayNameRule.DisplayPropertyName) ? "Name" : displayNameRule.DisplayPropertyName);
                                    var displayNameIssue = curveData.ValidatePropertyWithRule("Name", displayNameRule, displayNamePath, rootItem);
                                    if (displayNameIssue != null)
                                    {
                                        var validationIssuekey = new ValidationIssueKey(rootItem, curveData, "Name");
                                        issues.TryAdd(validationIssuekey, displayNameIssue);
                                    }
                                }

                                var inputDataColumns = new List<ModelItem>(curveData.PerformanceCurve);
                                ValidationExtensions.ValidateColumn(pdd, issues, rules, inputDataColumns, "Flowrate", curvePath + CoreResourceStrings.Validation_Compressor_PerformanceCurve_Flowrate);
                                ValidationExtensions.ValidateColumn(pdd, issues, rules, inputDataColumns, "SuctionPressure", curvePath + CoreResourceStrings.Validation_Compressor_PerformanceCurve_SuctionPressure);

                                // Only one of Power or Efficiency is checked per curve, chosen by
                                // ShowPower. Flowrate and SuctionPressure are always checked.
                                if (reciprocatingCatalogData.ShowPower)
                                {
                                    ValidationExtensions.ValidateColumn(pdd, issues, rules, inputDataColumns, "Power", curvePath + CoreResourceStrings.Validation_Compressor_PerformanceCurve_Power);
                                }
                                else
                                {
                                    ValidationExtensions.ValidateColumn(pdd, issues, rules, inputDataColumns, "Efficiency", curvePath + CoreResourceStrings.Validation_Compressor_PerformanceCurve_Efficiency);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Non-reciprocating branch: it checks a different set of catalog properties
                    // and a single curve table.
                    properties.Add("MaxPower");
                    properties.Add("RatedPower");
                    properties.Add("StagedFlowrateRange");
                    if (pdd.CatalogData is CompressorCatalogData compressorCatalogData)
                    {
                        var inputDataColumns = new List<ModelItem>(compressorCatalogData.PerformanceCurve);
                        // An empty curve table skips the column checks.
                        if (inputDataColumns.Count > 0)
                        {
                            StringBuilder pathBuilder = new StringBuilder();
                            pathBuilder.Clear();
                            pathBuilder.Append(path);
                            pathBuilder.Append(CoreResourceStrings.Validation_PathSeparator);
                            pathBuilder.Append(CoreResourceStrings.Validation_Compressor_PerformanceCurve);
                            pathBuilder.Append(CoreResourceStrings.Validation_PathSeparator);
                            var curvePath = pathBuilder.ToString();
                            // Flowrate and Efficiency are always checked here. ShowPower decides
                            // only between Power and Head, unlike the reciprocating branch, where
                            // it decides between Power and Efficiency.
                            this.ValidatePerformaceCurveTableColumn(pdd, issues, rules, inputDataColumns, compressorCatalogData, "Flowrate", curvePath + CoreResourceStrings.Validation_Compressor_PerformanceCurve_Flowrate);
                            this.ValidatePerformaceCurveTableColumn(pdd, issues, rules, inputDataColumns, compressorCatalogData, "Efficiency", curvePath + CoreResourceStrings.Validation_Compressor_PerformanceCurve_Efficiency);

                            if (compressorCatalogData.ShowPower)
                            {
                                this.ValidatePerformaceCurveTableColumn(pdd, issues, rules, inputDataColumns, compressorCatalogData, "Power", curvePath + CoreResourceStrings.Validation_Compressor_PerformanceCurve_Power);
                            }
                            else
                            {
                                this.ValidatePerformaceCurveTableColumn(pdd, issues, rules, inputDataColumns, compressorCatalogData, "Head", curvePath + CoreResourceStrings.Validation_Compressor_PerformanceCurve_Head);
                            }
                        }
                    }
                }

                // Each collected name is checked only if the catalog data has a rule for it. The
                // issue path uses the rule's display name when one is set: a LowerSpeed rule
                // displayed as "Lower speed" gives path, separator, "Lower speed". The key is the
                // catalog data plus the raw property name.
                foreach (var propertyName in properties)
                {
                    if (pdd.CatalogData.HasValidationRule(propertyName, rules, out ValidationRule validationRule))
                    {
                        var newPropertyName = path + CoreResourceStrings.Validation_PathSeparator + (string.IsNullOrEmpty(validationRule.DisplayPropertyName) ? propertyName : validationRule.DisplayPropertyName);
                        var inputDataColumnIssue = pdd.CatalogData.ValidatePropertyWithRule(propertyName, validationRule, newPropertyName, rootItem);
                        if (inputDataColumnIssue != null)
                        {
                            var validationIssuekey = new ValidationIssueKey(rootItem, pdd.CatalogData, propertyName);
                            issues.TryAdd(validationIssuekey, inputDataColumnIssue);
                        }
                    }
                }
            }
        }
    }
}
