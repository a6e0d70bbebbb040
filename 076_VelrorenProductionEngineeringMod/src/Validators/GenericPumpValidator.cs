/*
 * Checks generic pumps and adds any validation issues to the shared issue dictionary passed in
 * through legacyCruft, which is how callers get the results. The public Validate copies the items
 * to a list, opens a facade priming scope and hands each pump to the protected Validate. That
 * method runs the base pump checks, then checks a fixed list of design properties, then checks
 * catalog data. Catalog data is checked only when the pump uses curves and has catalog data, and
 * the performance curve columns are checked only when that data is GenericPumpCatalogData.
 * GetCalculatedValue works out design values from one performance curve row.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Provide validation specific for generic pumps for lightweight change tracking
    /// </summary>
    public class GenericPumpValidator : PumpValidator<GenericPump>
    {
        /// <summary>
        /// Gets the calculated value
        /// </summary>
        /// <param name="propertyName">Pump property name</param>
        /// <param name="collectionItem">Performance curve item</param>
        /// <param name="catalogData">Pump catalog data</param>
        /// <returns>calculated value</returns>
        protected override double GetCalculatedValue(string propertyName, ModelItem collectionItem, BaseCatalogPumpData catalogData)
        {
            // catalogData must be a GenericPumpCatalogData here, because the next line reads
            // HeadFactor from the result of this cast without checking it for null.
            GenericPumpCatalogData genericCatalogData = catalogData as GenericPumpCatalogData;
            // A head factor of NaN counts as 1, so an unset factor leaves the head unscaled. For
            // example, NaN gives 1, and 0.9 stays 0.9.
            double headFactor = double.IsNaN(genericCatalogData.HeadFactor) ? 1 : genericCatalogData.HeadFactor;
            // When no operating speed is set, the base speed is used in its place. For example, an
            // operating speed of NaN with a base speed of 3000 passes 3000 as both speed
            // arguments.
            double operatingSpeed = double.IsNaN(catalogData.OperatingSpeed) ? catalogData.BaseSpeed : catalogData.OperatingSpeed;
            // This direct cast throws if the collection item is not a CurveData row.
            CurveData performanceData = (CurveData)collectionItem;
            // Case guards are used because the property names come from resource strings, which
            // cannot be constant case labels.
            switch (propertyName)
            {
                case var name when name == CoreResourceStrings.PropertyName_RateDesign:
                    return performanceData.GetOperationRate(operatingSpeed, catalogData.BaseSpeed);
                case var name when name == CoreResourceStrings.PropertyName_HeadDesign:
                    return performanceData.GetOperationHead(operatingSpeed, catalogData.BaseSpeed, genericCatalogData.NumberStages, genericCatalogData.BaseStages, headFactor);
                case var name when name == CoreResourceStrings.PropertyName_PowerDesign:
                    return performanceData.GetOperationPower(operatingSpeed, catalogData.BaseSpeed, genericCatalogData.NumberStages, genericCatalogData.BaseStages);
                case var name when name == CoreResourceStrings.PropertyName_DesignEfficiency:
                    // An efficiency stored on the curve row wins. Only when it is NaN is the
                    // efficiency worked out from the computed rate, head and power.
                    if (!double.IsNaN(performanceData.Efficiency))
                    {
                        return performanceData.Efficiency;
                    }

                    // Rate, head and power are found with the same speed, stage and head factor
                    // inputs as their own cases use, so the derived efficiency matches the values
                    // reported for those properties.
                    var rate = performanceData.GetOperationRate(operatingSpeed, catalogData.BaseSpeed);
                    var head = performanceData.GetOperationHead(operatingSpeed, catalogData.BaseSpeed, genericCatalogData.NumberStages, genericCatalogData.BaseStages, headFactor);
                    var power = performanceData.GetOperationPower(operatingSpeed, catalogData.BaseSpeed, genericCatalogData.NumberStages, genericCatalogData.BaseStages);
                    return performanceData.GetOperationEfficiency(power, head, rate);
            }

            // Any property name not handled above gives NaN.
            return double.NaN;
        }

        /// <summary>
        /// Validates the specified collection of Generic Pump object
        /// for required properties and their range of acceptance
        /// List of required properties are User define for this reason they are hard code
        /// </summary>
        /// <param name="items">collection of Generic Pump objects to validate</param>
        /// <returns>A collection of non-empty validation issue messages</returns>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            // The duration logger covers all the work and is disposed when the block ends.
            using (new DurationLogger(true))
            {
                // The priming scope is open for the whole loop, so all pumps are checked inside
                // it.
                using (Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.StartPriming())
                {
                    // The items are copied to a list so the input sequence is enumerated only
                    // once.
                    items = items.ToList();

                    foreach (var item in items)
                    {
                        // The as cast gives null when the target is not a GenericPump, and that
                        // null is passed on unchanged.
                        GenericPump elem = item.TargetObject as GenericPump;
                        Validate(elem, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                    }
                }
            }

            // Nothing is returned directly. Every issue found has been added to
            // legacyCruft.Issues.
            return ValidationIssue.None;
        }

        /// <summary>
        /// Method to performs required property validation
        /// generic pump object
        /// </summary>
        /// <param name="pump">To validate</param>
        /// <param name="issues">Collection of issues founds</param>
        /// <param name="path">Path of the pump model item</param>
        /// <param name="rootItem">The root item used for checking change tracking</param>
        protected override void ValidateRequiredPumpGenericProperties(Pump pump, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path = null, ModelItem rootItem = null)
        {
            // The base required-property checks run first, and the efficiency check is added after
            // them.
            base.ValidateRequiredPumpGenericProperties(pump, issues, rules, path, rootItem);
            GenericPump genericPump = pump as GenericPump;
            if (double.IsNaN(genericPump.Efficiency))
            {
                // The issue path is the pump path, then the separator, then the efficiency
                // property name.
                var pathOfEfficiity = path + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Validation_Pump_Efficiency;
                var validationIssue = new ValidationIssue(pathOfEfficiity, rootItem, CoreResourceStrings.PropertyName_Efficiency, genericPump, null, ValidationMessageType.MustBeSpecified, CoreResourceStrings.Validation_MustBeSpecified);
                // TryAdd does not overwrite an issue that already has the same key, so the first
                // issue recorded for this owner and property is the one kept.
                issues.TryAdd(new ValidationIssueKey(validationIssue.RootItem, validationIssue.PropertyOwner, validationIssue.Property), validationIssue);
            }
        }

        /// <summary>
       /// Validates the specified collection of Generic Pump object
       /// for required properties and their range of acceptance
       /// List of required properties are User define for this reason they are hard code
       /// </summary>
       /// <param name="pump">the pump to validate</param>
       /// <param name="issues">Collection of issues founds</param>
       /// <param name="path">Path of the pump model item</param>
       /// <param name="rootItem">The root item used for checking change tracking</param>
        protected override void Validate(Pump pump, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            GenericPump genericPump = pump as GenericPump;
            // The base pump validation runs before the design property list, and both write into
            // the same issues dictionary.
            base.Validate(pump, issues, rules, path, rootItem);
            var pumpCriticalPropertyNames = new List<string> 
            {               
                CoreResourceStrings.PropertyName_HeadDesign,
                CoreResourceStrings.PropertyName_PowerDesign,
                CoreResourceStrings.PropertyName_PressureRatio,
                CoreResourceStrings.PropertyName_PowerDesign,
                CoreResourceStrings.PropertyName_DesignEfficiency,
            };
            // Each listed property is checked against the rules and writes any issue straight into
            // the shared dictionary.
            ValidationExtensions.ValidatePropertyList(genericPump, issues, rules, path, rootItem, pumpCriticalPropertyNames);
            // Catalog data is checked last, after the pump's own properties.
            this.ValidateCatalogData(genericPump, issues, rules, path, rootItem);             
        }

         /// <summary>
        /// Validate catalog data values 
        /// </summary>
        /// <param name="pump">the pump to validate</param>
        /// <param name="issues">Collection of issues founds</param>
        /// <param name="path">Path of the pump model item</param>
        /// <param name="rootItem">The root item used for checking change tracking</param>
        private void ValidateCatalogData(GenericPump pump, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path = null, ModelItem rootItem = null)
        {
            List<string> genericPumpProperties = new List<string>();

            // Without curves, or without catalog data, no catalog properties or curves are checked
            // at all.
            if (pump.UseCurves && pump.CatalogData != null)
            {
                {
                    genericPumpProperties.Add(CoreResourceStrings.Validation_Pump_BaseStages);
                    genericPumpProperties.Add(CoreResourceStrings.Validation_Pump_DefaultDesignEfficiency);
                    genericPumpProperties.Add(CoreResourceStrings.Validation_Pump_DefaultSpeed);
                    genericPumpProperties.Add(CoreResourceStrings.Validation_Pump_HeadFactor);
                    genericPumpProperties.Add(CoreResourceStrings.Validation_Pump_MaxHead);
                    genericPumpProperties.Add(CoreResourceStrings.Validation_Pump_MaxRate);
                    genericPumpProperties.Add(CoreResourceStrings.Validation_PumpConfigCatalogData_MaxStages);
                    genericPumpProperties.Add(CoreResourceStrings.Validation_Pump_MinStages);
                    genericPumpProperties.Add(CoreResourceStrings.Validation_Pump_NumberStages);
                }

                foreach (var propertyName in genericPumpProperties)
                {
                    ValidationRule validationRule;
                    // Properties that have no matching validation rule are skipped.
                    if (pump.CatalogData.HasValidationRule(propertyName, rules, out validationRule))
                    {
                        // The path uses the rule's display name when it has one, and falls back to
                        // the internal property name when it does not.
                        var propertyPath = path + CoreResourceStrings.Validation_PathSeparator + (string.IsNullOrEmpty(validationRule.DisplayPropertyName) ? propertyName : validationRule.DisplayPropertyName);
                        ValidationIssue validationIssue = pump.CatalogData.ValidatePropertyWithRule(propertyName, validationRule, propertyPath, rootItem);
                        if (validationIssue != null)
                        {
                            // The key uses the catalog data object as the owner, not the pump.
                            var issueKey = new ValidationIssueKey(rootItem, pump.CatalogData, propertyName);
                            issues.TryAdd(issueKey, validationIssue);
                        }
                    }
                }

                // Catalog data of any other type gets only the property checks above, with no
                // curve column checks.
                var genericCatalogData = pump.CatalogData as GenericPumpCatalogData;
                if (genericCatalogData != null)
                {
                    // The curve is copied into a list so that it can be counted and then reused
                    // for each column check.
                    var performanceCurveList = new List<ModelItem>(genericCatalogData.PerformanceCurve);
                    if (performanceCurveList.Count > 0)
                    {
                        // use string builder because of concatenation
                        StringBuilder pathStringBuilder = new StringBuilder();
                        pathStringBuilder.Clear();
                        pathStringBuilder.Append(path);
                        pathStringBuilder.Append(CoreResourceStrings.Validation_PathSeparator);
                        pathStringBuilder.Append(CoreResourceStrings.Validation_Compressor_PerformanceCurve);
                        pathStringBuilder.Append(CoreResourceStrings.Validation_PathSeparator);
                        // curvePath already ends with the separator, so each column name is added
                        // straight onto it.
                        string curvePath = pathStringBuilder.ToString();
                        this.ValidatePerformaceCurveTableColumn(pump, issues, rules, performanceCurveList, genericCatalogData, CoreResourceStrings.PropertyName_RateDesign, curvePath + CoreResourceStrings.Validation_Compressor_PerformanceCurve_Flowrate);
                        this.ValidatePerformaceCurveTableColumn(pump, issues, rules, performanceCurveList, genericCatalogData, CoreResourceStrings.PropertyName_DesignEfficiency, curvePath + CoreResourceStrings.Validation_Compressor_PerformanceCurve_Efficiency);
                        // Flowrate and efficiency columns are always checked. ShowPower decides
                        // whether the power column or the head column is checked as the third one.
                        if (genericCatalogData.ShowPower)
                        {
                            this.ValidatePerformaceCurveTableColumn(pump, issues, rules, performanceCurveList, genericCatalogData, CoreResourceStrings.PropertyName_PowerDesign, curvePath + CoreResourceStrings.Validation_Compressor_PerformanceCurve_Power);
                        }
                        else
                        {
                            this.ValidatePerformaceCurveTableColumn(pump, issues, rules, performanceCurveList, genericCatalogData, CoreResourceStrings.PropertyName_HeadDesign, curvePath + CoreResourceStrings.Validation_Compressor_PerformanceCurve_Head);
                        }
                    }
                }
            }
        }
    }
}
