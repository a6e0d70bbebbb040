/*
 * Selects calibration points, calibration test data and completion models from a set of fully
 * qualified objects, and validates the resulting items, including chokes. Each scope provider
 * filters the qualified objects by the type of their final element and primes properties on the
 * whole batch. It then puts objects whose IsGood is false into deletedItems and turns the rest
 * into at most one ValidationItem each. Each validator materializes its items and calls a static
 * or abstract Validate per item. Those calls write issues into the shared legacyCruft.Issues
 * dictionary, keyed by root item, owner and property, and every public Validate override returns
 * ValidationIssue.None, so results travel only through that dictionary.
 */
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    #region Types:public

    /// <summary>
    /// Scope provider for calibration points: each good point becomes a legacy scoping item tied to
    /// the root of its qualified path.
    /// </summary>
    public class CalibrationPointGroupValidationScopeProvider
        : IGroupValidationScopeProvider, Velroren.Production.Engineering.Model.Infrastructure.Basics.IObjectSource<System.Type>
    {
        /// <summary>
        /// Reports CalibrationPoint as the type this provider handles.
        /// </summary>
        public System.Type GetSourcedObject()
        {
            return typeof(CalibrationPoint);
        }

        /// <summary>
        /// Filters, primes and then splits the qualified objects: points with IsGood false go to
        /// deletedItems, and every other point adds zero or one item to the returned list.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ValidationItem> GetValidationScope(System.Collections.Generic.IEnumerable<IValidation> activeRootObjects, System.Collections.Generic.IEnumerable<IFullyQualifiedObject> rootObjects, System.Collections.Generic.List<ValidationItem> itemsOutOfScope, System.Collections.Generic.List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget)
        {
            // Materialized so that rootObjects is enumerated once and the priming list below holds
            // exactly the points the loop visits.
            var qualifiedObjects = rootObjects.Where(x => x.Final is CalibrationPoint).ToList();
            var calibrationPoints = qualifiedObjects.Select(x => x.Final).Cast<CalibrationPoint>().ToList();
            // The whole scope list is built inside the priming block and returned as a concrete
            // list, so nothing is evaluated lazily after the block is disposed.
            using (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.PrimeProperties(calibrationPoints, System.Array.Empty<string>()))
            {
                var scope = new List<ValidationItem>();
                foreach (var qualifiedObject in qualifiedObjects)
                {
                    var calibrationPoint = qualifiedObject.Final as CalibrationPoint;
                    if (calibrationPoint.IsGood)
                    {
                        scope.AddRange(GetValidationScope(itemsOutOfScope, qualifiedObject, pathToTarget));
                    }
                    else
                    {
                        deletedItems.Add(calibrationPoint);
                    }
                }
                return scope;
            }
        }

        /// <summary>
        /// Returns an empty sequence in three cases: the last element of the path is not a
        /// CalibrationPoint, the root is not an IValidation, or the root is the point itself. For
        /// example, a point that is its own root produces no item.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<ValidationItem> GetValidationScope(System.Collections.Generic.List<ValidationItem> itemsOutOfScope, IFullyQualifiedObject qualifiedObject, string pathToTarget)
        {
            var calibrationPoint = qualifiedObject.Last() as CalibrationPoint;
            if (calibrationPoint == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }
            var root = qualifiedObject.Root as IValidation;
            if (root == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }
            // A point at the top of its own path has no separate root to be scoped under, so it is
            // left out.
            if (root.Equals(calibrationPoint))
            {
                return Enumerable.Empty<ValidationItem>();
            }
            var item = ValidationItem.CreateLegacyScopingValidationItem(calibrationPoint, root, pathToTarget);
            return new[] { item };
        }
    }

    /// <summary>
    /// Validator for calibration points; it checks the point's own property list and then any rule
    /// attached to the point itself.
    /// </summary>
    public class CalibrationPointValidator
         : GroupValidator<CalibrationPoint>
    {
        /// <summary>
        /// Wraps the loop in a DurationLogger and passes each item's target, path and root to the
        /// static Validate, which adds issues to legacyCruft.Issues.
        /// </summary>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new Velroren.Production.Engineering.Model.Infrastructure.DurationLogger(true))
            {
                // Materialized so that a lazy source is evaluated once before the loop.
                items = items.ToList();
                foreach (var item in items)
                {
                    var calibrationPoint = item.TargetObject as CalibrationPoint;
                    // RootObject is cast directly, so a root that is not a ModelItem throws
                    // InvalidCastException here.
                    Validate(calibrationPoint, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }
            return ValidationIssue.None;
        }

        /// <summary>
        /// The result depends on Value. When Value is a number, each listed property that has a
        /// rule is checked against a rule derived from it with Required set, so those properties
        /// must be filled in. When Value is NaN, the list is checked through ValidatePropertyList
        /// with the rules as they stand. In both cases the point's own ValidationRule, if any, is
        /// checked afterwards.
        /// </summary>
        public static void Validate(CalibrationPoint calibrationPoint, System.Collections.Concurrent.ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, System.Collections.Generic.Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            var propertyNames = new List<string>
            {
                JetBrains.Annotations.dh17u8.mf5ztghr("", 6124),
                JetBrains.Annotations.dh17u8.mf5ztghr("ǹǈǀǝǈǟǌǙǘǟǈ", 429)
            };
            // A point that has a value makes the companion properties mandatory.
            if (DataHelper.IsNotNaN(calibrationPoint.Value))
            {
                // An empty or null path falls back to the anonymous-object label, so issue paths
                // are never empty.
                string basePath = string.IsNullOrEmpty(path) ? CoreResourceStrings.Validation_AnonymousObject : path;
                // The separator is appended only when basePath does not already end with the
                // string returned by that call, which keeps the separator from being doubled. For
                // example, path P becomes P plus the separator, and then the property's display
                // name is added.
                string prefix = basePath.EndsWith(JetBrains.Annotations.dh17u8.mf5ztghr("", 62808)) ? basePath : basePath + CoreResourceStrings.Validation_PathSeparator;
                foreach (string propertyName in propertyNames)
                {
                    ValidationRule rule;
                    if (ValidationExtensions.HasValidationRule(calibrationPoint, propertyName, rules, out rule))
                    {
                        // Required is set on a new ValidationRule built from the found rule, not
                        // on the instance held in rules.
                        var requiredRule = new ValidationRule(rule);
                        requiredRule.Required = true;
                        // The rule's DisplayPropertyName is preferred for the visible path, and
                        // the raw property name is used when the display name is empty.
                        path = prefix + (string.IsNullOrEmpty(rule.DisplayPropertyName) ? propertyName : rule.DisplayPropertyName);
                        ValidationIssue issue = ValidationExtensions.ValidatePropertyWithRule(calibrationPoint, propertyName, requiredRule, path, rootItem, false, double.NaN, false);
                        if (issue != null)
                        {
                            // ConcurrentDictionary.TryAdd keeps the first issue stored for this
                            // root, owner and property key and ignores later ones.
                            var key = new ValidationIssueKey(rootItem, calibrationPoint, propertyName);
                            issues.TryAdd(key, issue);
                        }
                    }
                }
            }
            else
            {
                ValidationExtensions.ValidatePropertyList(calibrationPoint, issues, rules, path, rootItem, propertyNames);
            }

            // Rule attached to the point instance, checked in both branches.
            if (calibrationPoint.ValidationRule != null)
            {
                ValidationIssue ruleIssue = ValidationExtensions.ValidatePropertyWithRule(calibrationPoint, JetBrains.Annotations.dh17u8.mf5ztghr("", 19930), calibrationPoint.ValidationRule, path, rootItem, false, double.NaN, false);
                if (ruleIssue != null)
                {
                    var ruleKey = new ValidationIssueKey(rootItem, calibrationPoint, JetBrains.Annotations.dh17u8.mf5ztghr("", 19930));
                    issues.TryAdd(ruleKey, ruleIssue);
                }
            }
        }
    }

    /// <summary>
    /// Validator for calibration test data; which properties are required depends on the
    /// single-point calibration settings, the pressure and whether the data is used in calibration.
    /// </summary>
    public class CalibrationTestDataValidator
        : GroupValidator<CalibrationTestData>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new Velroren.Production.Engineering.Model.Infrastructure.DurationLogger(true))
            {
                // Priming stays active across the whole loop, so every item is validated while it
                // is started.
                using (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.StartPriming())
                {
                    items = items.ToList();
                    foreach (var item in items)
                    {
                        var calibrationTestData = item.TargetObject as CalibrationTestData;
                        Validate(calibrationTestData, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                    }
                }
            }
            return ValidationIssue.None;
        }

        /// <summary>
        /// Returns at once for single-point calibration. Otherwise it builds a list of three
        /// property names, plus three more for oil. For oil, the sixth name is chosen by
        /// UseOilDensity. If the data is used in calibration but has no pressure, the list is
        /// checked with its ordinary rules and one extra property is forced required. Otherwise,
        /// the list is checked as required where ValidateRequiredProperties allows it, and then
        /// checked again with ordinary rules together with that extra property.
        /// </summary>
        public static void Validate(CalibrationTestData calibrationTestData, System.Collections.Concurrent.ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, System.Collections.Generic.Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            SinglePointCalibration singlePointCalibration = calibrationTestData.SinglePointCalibration;
            if (singlePointCalibration.IsSinglePointCalibration)
            {
                return;
            }

            // Every issue path for test data sits under the fluid-test-data label beneath the item
            // path.
            string testDataPath = ValidationPathHelper.GetPath(new List<string> { path, CoreResourceStrings.Validation_FluidTestData });
            var propertyNames = new List<string>
            {
                JetBrains.Annotations.dh17u8.mf5ztghr("", 16548),
                JetBrains.Annotations.dh17u8.mf5ztghr("", 46906),
                JetBrains.Annotations.dh17u8.mf5ztghr("", 24452)
            };
            // Oil calibration adds three fluid properties, so the list grows from 3 to 6 names.
            if (singlePointCalibration.CalibrationFluidType == CalibrationFluidType.Oil)
            {
                propertyNames.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 62352));
                propertyNames.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 62442));
                propertyNames.Add(singlePointCalibration.UseOilDensity ? JetBrains.Annotations.dh17u8.mf5ztghr("", 19442) : JetBrains.Annotations.dh17u8.mf5ztghr("", 2004));
            }

            // Used in calibration with NaN pressure is the only case that forces the extra
            // property to be required.
            if (calibrationTestData.UsedInCalibration && DataHelper.IsNaN(calibrationTestData.Pressure))
            {
                ValidationExtensions.ValidatePropertyList(calibrationTestData, issues, rules, testDataPath, rootItem, propertyNames);
                ValidateRequiredProperty(calibrationTestData, testDataPath, JetBrains.Annotations.dh17u8.mf5ztghr("", 6124), issues, rules, rootItem);
                return;
            }

            // This is a no-op when Pressure is NaN or UsedInCalibration is true, so required
            // checks run only when a pressure is present and the data is not used in calibration.
            ValidateRequiredProperties(calibrationTestData, testDataPath, propertyNames, issues, rules, rootItem);
            // The extra property is added after the required pass, so on this path it is checked
            // only with its ordinary rule.
            propertyNames.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 6124));
            ValidationExtensions.ValidatePropertyList(calibrationTestData, issues, rules, testDataPath, rootItem, propertyNames);
        }

        /// <summary>
        /// Checks one property against a Required copy of its type-level rule and stores any issue
        /// under a key built from the issue's own root, owner and property.
        /// </summary>
        private static void ValidateRequiredProperty(CalibrationTestData calibrationTestData, string parentPath, string propertyName, System.Collections.Concurrent.ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, System.Collections.Generic.Dictionary<ValidationRuleKey, ValidationRule> rules, ModelItem rootItem)
        {
            string propertyPath = GetPath(parentPath, propertyName);
            ValidationRule rule = GetRequiredRule(calibrationTestData, propertyName, rules);
            ValidationIssue issue = ValidationExtensions.ValidatePropertyWithRule(calibrationTestData, propertyName, rule, propertyPath, rootItem, false, double.NaN, false);
            if (issue == null)
            {
                return;
            }
            var key = new ValidationIssueKey(issue.RootItem, issue.PropertyOwner, issue.Property);
            issues.TryAdd(key, issue);
        }

        /// <summary>
        /// The rule is looked up by the object's runtime type. Null is returned when no rule
        /// exists; otherwise a new rule built from it is returned with Required set.
        /// </summary>
        private static ValidationRule GetRequiredRule(CalibrationTestData calibrationTestData, string propertyName, System.Collections.Generic.Dictionary<ValidationRuleKey, ValidationRule> rules)
        {
            ValidationRule rule;
            if (!ValidationExtensions.HasValidationRule(calibrationTestData.GetType(), propertyName, rules, out rule))
            {
                return null;
            }
            return new ValidationRule(rule) { Required = true };
        }

        /// <summary>
        /// The guard repeats the conditions from the caller, so the loop runs only for non-null
        /// data with a pressure that is not used in calibration.
        /// </summary>
        private static void ValidateRequiredProperties(CalibrationTestData calibrationTestData, string parentPath, System.Collections.Generic.List<string> propertyNames, System.Collections.Concurrent.ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, System.Collections.Generic.Dictionary<ValidationRuleKey, ValidationRule> rules, ModelItem rootItem)
        {
            if (calibrationTestData == null || DataHelper.IsNaN(calibrationTestData.Pressure) || calibrationTestData.UsedInCalibration)
            {
                return;
            }
            foreach (string propertyName in propertyNames)
            {
                ValidateRequiredProperty(calibrationTestData, parentPath, propertyName, issues, rules, rootItem);
            }
        }
    }

    /// <summary>
    /// Validator for chokes: it checks a fixed property list through ValidatePropertyList.
    /// </summary>
    public class ChokeValidator
        : GroupValidator<Choke>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new Velroren.Production.Engineering.Model.Infrastructure.DurationLogger(true))
            {
                items = items.ToList();
                // Priming receives only the item roots that are Choke instances; roots of any
                // other type are filtered out by OfType.
                ChokeAccessor.Prime(items.Select(x => x.RootObject).OfType<Choke>());
                foreach (var item in items)
                {
                    var choke = item.TargetObject as Choke;
                    Validate(choke, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }
            return ValidationIssue.None;
        }

        /// <summary>
        /// Builds 8 property names, or 9 when CalculateCriticalPressureRatio is false, and hands
        /// them to ValidatePropertyList with the item path.
        /// </summary>
        private static void Validate(Choke choke, System.Collections.Concurrent.ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, System.Collections.Generic.Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            var propertyNames = new List<string>();
            // The first property is checked only when the critical pressure ratio is not
            // calculated.
            if (!choke.CalculateCriticalPressureRatio)
            {
                propertyNames.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 60325));
            }
            propertyNames.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 11174));
            propertyNames.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 9122));
            propertyNames.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 34960));
            propertyNames.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 8530));
            propertyNames.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 6169));
            propertyNames.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 14856));
            propertyNames.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 11439));
            propertyNames.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 43100));
            ValidationExtensions.ValidatePropertyList(choke, issues, rules, path, rootItem, propertyNames);
        }
    }

    /// <summary>
    /// Scope provider for completion models: only a model that is the current model of its fluid
    /// link is kept in scope.
    /// </summary>
    public class CompletionModelGroupValidationScopeProvider
        : IGroupValidationScopeProvider, Velroren.Production.Engineering.Model.Infrastructure.Basics.IObjectSource<System.Type>
    {
        /// <summary>
        /// Joins the well head path, the completions label and the fluid link name with the path
        /// separator. For example, well head path P and link name L give P, separator, completions
        /// label, separator, L.
        /// </summary>
        internal static string BuildValidationPath(CompletionModel completionModel)
        {
            // The chain FluidLink, WellString, Borehole, WellHead is dereferenced without checks,
            // so a null at any step throws.
            string wellHeadPath = WellHeadGroupValidationScopeProvider.GetPathToTarget(completionModel.FluidLink.WellString.Borehole.WellHead);
            var builder = new System.Text.StringBuilder();
            builder.Append(wellHeadPath);
            builder.Append(CoreResourceStrings.Validation_PathSeparator);
            builder.Append(CoreResourceStrings.Validation_Completions);
            builder.Append(CoreResourceStrings.Validation_PathSeparator);
            builder.Append(completionModel.FluidLink.Name);
            return builder.ToString();
        }

        public System.Type GetSourcedObject()
        {
            return typeof(CompletionModel);
        }

        /// <summary>
        /// Same filter, prime and IsGood split as the other providers; priming is given null
        /// instead of an empty array.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ValidationItem> GetValidationScope(System.Collections.Generic.IEnumerable<IValidation> activeRootObjects, System.Collections.Generic.IEnumerable<IFullyQualifiedObject> rootObjects, System.Collections.Generic.List<ValidationItem> itemsOutOfScope, System.Collections.Generic.List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget)
        {
            var qualifiedObjects = rootObjects.Where(x => x.Final is CompletionModel).ToList();
            var completionModels = qualifiedObjects.Select(x => x.Final).Cast<CompletionModel>().ToList();
            using (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.PrimeProperties(completionModels, null))
            {
                var scope = new List<ValidationItem>();
                foreach (var qualifiedObject in qualifiedObjects)
                {
                    var completionModel = qualifiedObject.Final as CompletionModel;
                    if (completionModel.IsGood)
                    {
                        scope.AddRange(GetValidationScope(itemsOutOfScope, qualifiedObject, pathToTarget));
                    }
                    else
                    {
                        deletedItems.Add(completionModel);
                    }
                }
                return scope;
            }
        }

        /// <summary>
        /// Requires the final element to be a CompletionModel and the root to be a WellHead, and
        /// returns nothing otherwise. The item is built before the fluid-link check, so a replaced
        /// model still produces an item, but that item goes to itemsOutOfScope.
        /// </summary>
        private System.Collections.Generic.IEnumerable<ValidationItem> GetValidationScope(System.Collections.Generic.List<ValidationItem> itemsOutOfScope, IFullyQualifiedObject qualifiedObject, string pathToTarget)
        {
            var completionModel = qualifiedObject.Final as CompletionModel;
            if (completionModel == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }
            var wellHead = qualifiedObject.Root as WellHead;
            if (wellHead == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }
            // The ?? operator replaces only a null pathToTarget; an empty string is kept.
            var item = new ValidationItem(completionModel, wellHead, pathToTarget ?? BuildValidationPath(completionModel));
            // A model that is no longer its fluid link's CompModel is recorded as out of scope
            // rather than validated.
            if (completionModel.FluidLink.CompModel != completionModel)
            {
                itemsOutOfScope.Add(item);
                return Enumerable.Empty<ValidationItem>();
            }
            return new[] { item };
        }
    }

    /// <summary>
    /// Base for completion model validators: it primes the batch and hands each item to the derived
    /// Validate, and it offers shared helpers that build issue paths from the model's well head and
    /// fluid link.
    /// </summary>
    public abstract class CompletionModelValidatorBase<T> : GroupValidator<T>
        where T : Velroren.Production.Engineering.Model.StandardDomain.CompletionModel
    {
        /// <summary>
        /// Unlike the other validators, this override has no DurationLogger and primes the targets'
        /// properties through FacadeAccessor.
        /// </summary>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            var itemList = items.ToList();
            // Enumerable.Cast throws InvalidCastException when it is enumerated by ToList, if any
            // target is not a CompletionModel.
            var completionModels = itemList.Select(x => x.TargetObject).Cast<CompletionModel>().ToList();
            using (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.PrimeProperties(completionModels, null))
            {
                foreach (var item in itemList)
                {
                    // The as cast gives null for a CompletionModel that is not a T, and that null
                    // is passed on to the derived Validate.
                    var completionModel = item.TargetObject as T;
                    Validate(completionModel, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }
            return ValidationIssue.None;
        }

        protected abstract void Validate(T completionModel, System.Collections.Concurrent.ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, System.Collections.Generic.Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem);

        /// <summary>
        /// No issue is raised when a tubing section exists and its BoreholeDiameter is not NaN. A
        /// null section or a NaN diameter adds a MustBeSpecified issue at the model path, reservoir
        /// label and propertyLabel. The issue path is built from the model, not from the item path.
        /// </summary>
        public static void ValidateBoreholeDiameter(CompletionModel completionModel, string propertyLabel, string propertyName, TubingSection tubingSection, System.Collections.Concurrent.ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, ModelItem rootItem)
        {
            if (tubingSection != null && !DataHelper.IsNaN(tubingSection.BoreholeDiameter))
            {
                return;
            }
            string issuePath = GetPath(new List<string> { GetValidationPath(completionModel), CoreResourceStrings.Validation_Fluidlink_Reservoir, propertyLabel });
            var issue = new ValidationIssue(issuePath, rootItem, propertyName, completionModel, null, ValidationMessageType.MustBeSpecified, null);
            var key = new ValidationIssueKey(rootItem, completionModel, propertyName);
            issues.TryAdd(key, issue);
        }

        /// <summary>
        /// Defaults the tab label to the reservoir label.
        /// </summary>
        protected static void ValidateProperties(
            CompletionModel completionModel,
            System.Collections.Concurrent.ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            System.Collections.Generic.Dictionary<ValidationRuleKey, ValidationRule> rules,
            ModelItem rootItem,
            System.Collections.Generic.List<string> completionModelPropertyNameList)
        {
            ValidateProperties(completionModel, CoreResourceStrings.Validation_Fluidlink_Reservoir, issues, rules, rootItem, completionModelPropertyNameList);
        }

        /// <summary>
        /// Prefixes every property path with the model path and the given tab label.
        /// </summary>
        protected static void ValidateProperties(
            CompletionModel completionModel,
            string tabLabel,
            System.Collections.Concurrent.ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            System.Collections.Generic.Dictionary<ValidationRuleKey, ValidationRule> rules,
            ModelItem rootItem,
            System.Collections.Generic.List<string> completionModelPropertyNameList)
        {
            string pathPrefix = GetPath(GetValidationPath(completionModel), tabLabel);
            ValidateProperties(completionModel, issues, rules, rootItem, pathPrefix, completionModelPropertyNameList);
        }

        /// <summary>
        /// Properties without a rule in rules are skipped silently. Matching properties are checked
        /// with their rule unchanged, and the first issue per key is kept.
        /// </summary>
        private static void ValidateProperties(
            CompletionModel completionModel,
            System.Collections.Concurrent.ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            System.Collections.Generic.Dictionary<ValidationRuleKey, ValidationRule> rules,
            ModelItem rootItem,
            string pathPrefix,
            IEnumerable<string> completionModelPropertyNameList)
        {
            foreach (string propertyName in completionModelPropertyNameList)
            {
                ValidationRule rule;
                if (ValidationExtensions.HasValidationRule(completionModel, propertyName, rules, out rule))
                {
                    // The display name, when set, replaces the property name in the visible path.
                    string propertyPath = GetPath(pathPrefix, string.IsNullOrEmpty(rule.DisplayPropertyName) ? propertyName : rule.DisplayPropertyName);
                    ValidationIssue issue = ValidationExtensions.ValidatePropertyWithRule(completionModel, propertyName, rule, propertyPath, rootItem, false, double.NaN, false);
                    if (issue != null)
                    {
                        var key = new ValidationIssueKey(rootItem, completionModel, propertyName);
                        issues.TryAdd(key, issue);
                    }
                }
            }
        }

        /// <summary>
        /// Built from the same three parts as BuildValidationPath, but joined through GetPath.
        /// </summary>
        protected static string GetValidationPath(CompletionModel completionModel)
        {
            return GetPath(new List<string>
            {
                WellHeadGroupValidationScopeProvider.GetPathToTarget(completionModel.FluidLink.WellString.Borehole.WellHead),
                CoreResourceStrings.Validation_Completions,
                completionModel.FluidLink.Name
            });
        }
    }

    #endregion
}

#region Types:internal
namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Scope provider for calibration test data; it follows the same pattern as the calibration
    /// point provider.
    /// </summary>
    internal class CalibrationTestDataGroupValidationScopeProvider
        : IGroupValidationScopeProvider, Velroren.Production.Engineering.Model.Infrastructure.Basics.IObjectSource<System.Type>
    {
        public System.Type GetSourcedObject()
        {
            return typeof(CalibrationTestData);
        }

        public System.Collections.Generic.IEnumerable<ValidationItem> GetValidationScope(System.Collections.Generic.IEnumerable<IValidation> activeRootObjects, System.Collections.Generic.IEnumerable<IFullyQualifiedObject> rootObjects, System.Collections.Generic.List<ValidationItem> itemsOutOfScope, System.Collections.Generic.List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget)
        {
            var qualifiedObjects = rootObjects.Where(x => x.Final is CalibrationTestData).ToList();
            var testData = qualifiedObjects.Select(x => x.Final).Cast<CalibrationTestData>().ToList();
            // Priming covers every selected test data object while IsGood is read and the items
            // are built.
            using (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.PrimeProperties(testData, System.Array.Empty<string>()))
            {
                var scope = new List<ValidationItem>();
                foreach (var qualifiedObject in qualifiedObjects)
                {
                    var calibrationTestData = qualifiedObject.Final as CalibrationTestData;
                    if (calibrationTestData.IsGood)
                    {
                        scope.AddRange(GetValidationScope(activeRootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, pathToTarget));
                    }
                    else
                    {
                        deletedItems.Add(calibrationTestData);
                    }
                }
                return scope;
            }
        }

        /// <summary>
        /// Returns an empty sequence when the last path element is not CalibrationTestData, when
        /// the root is not an IValidation, or when the data is its own root; otherwise it returns
        /// one legacy scoping item.
        /// </summary>
        private System.Collections.Generic.IEnumerable<ValidationItem> GetValidationScope(System.Collections.Generic.IEnumerable<IValidation> activeRootObjects, System.Collections.Generic.List<ValidationItem> itemsOutOfScope, System.Collections.Generic.List<IValidation> deletedItems, IValidationScopeFinder finder, IFullyQualifiedObject qualifiedObject, string pathToTarget)
        {
            var calibrationTestData = qualifiedObject.Last() as CalibrationTestData;
            if (calibrationTestData == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }
            var root = qualifiedObject.Root as IValidation;
            if (root == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }
            if (root.Equals(calibrationTestData))
            {
                return Enumerable.Empty<ValidationItem>();
            }
            var item = ValidationItem.CreateLegacyScopingValidationItem(calibrationTestData, root, pathToTarget);
            return new[] { item };
        }
    }
}

#endregion
