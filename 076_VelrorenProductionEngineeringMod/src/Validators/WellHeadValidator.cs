/*
 * Checks well-head models for configuration problems and records each finding as a ValidationIssue
 * in a shared concurrent dictionary, keyed by root item, owner and property. The batch Validate
 * method primes well-head data and then calls the static per-wellhead Validate for each item. That
 * method first drops this validator's earlier issues for the well. It then runs the name,
 * measurement point, pump, gas lift, equipment, deviation survey, tubular, heat transfer, flow
 * path and completion checks in a fixed order. Most checks build a display path with GetPath,
 * create an issue and TryAdd it, so the first issue stored under a key is kept and later ones with
 * that key are dropped. Some public checks also return their issues as a list and accept a null
 * dictionary, so they can run outside the full pass.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Every check is static and writes into the dictionary the caller passes in. The instance only
    /// supplies the batch entry point and the batch size.
    /// </summary>
    public class WellHeadValidator : GroupValidator<WellHead>
    {
        /// <summary>
        /// Clearance added to an outside diameter before it is compared with a casing inner
        /// diameter in the concentric and dual string fit checks. For example, a casing ID of 0.15
        /// passes the concentric check only for a tubing OD below 0.15 - 0.0254 = 0.1246.
        /// </summary>
        private const double MinimumClearance = 0.0254;

        /// <summary>
        /// These strings serve both as rule lookup names and as the Property part of a
        /// ValidationIssueKey. Each kind of finding on a given owner therefore gets its own key,
        /// and several findings can sit side by side without one TryAdd blocking another.
        /// </summary>
        private const string HeatTransferWellheadProperty = "HeatTransferWellheadProperty";
        private const string HeatTransferCoefficientProperty = "HeatTransferCoefficientProperty";
        private const string AmbientTemperatureProperty = "AmbientTemperatureProperty";
        private const string FluidTemperatureProperty = "FluidTemperatureProperty";
        private const string ShortTubingFluidTemperatureProperty = "ShortTubingFluidTemperatureProperty";
        private const string BoreholePropertyKey = "BoreholePropertyKey";
        private const string ThermalConductivityKey = "ThermalConductivityKey";
        private const string CementConductivityKey = "CementConductivityKey";
        private const string FluidThermalConductivityKey = "FluidThermalConductivityKey";
        private const string DensityProperty = "DensityProperty";
        private const string LinerTopDepthKey = "LinerTopDepthKey";
        private const string DepthOrderKey = "DepthOrderKey";
        private const string BottomDepthKey = "BottomDepthKey";
        /// <summary>
        /// GetDepthOrderMessage puts these between two localized depth labels to build the
        /// depth-order message text.
        /// </summary>
        private const string TopAboveBottomSeparator = " must be less than ";
        private const string BottomBelowTopSeparator = " must be greater than ";
        /// <summary>
        /// Name shown in the issue path when the tail pipe has no name. TailPipeTopDepthSegment is
        /// always the last segment of that path.
        /// </summary>
        private const string AnonymousTailPipeName = "TailPipe";
        private const string TailPipeTopDepthSegment = "TailPipeTopDepth";
        /// <summary>
        /// Inserted into the tail-pipe-below-tubing message only when the well uses the dual string
        /// configuration. Other configurations insert an empty string.
        /// </summary>
        private const string DualStringTubingLabel = "dual string ";
        private const string CasingRelationProperty = "CasingRelationProperty";
        private const string TailPipeLongerThanCasingProperty = "TailPipeLongerThanCasingProperty";
        private const string TooWideToFitKey = "TooWideToFitKey";
        private const string InnerTubingTooWideKey = "InnerTubingTooWideKey";
        /// <summary>
        /// These labels appear in the concentric casing message and are also joined into the
        /// property name, giving ConcentricCasing_outer_Tubing or ConcentricCasing_inner_Tubing.
        /// The outer and inner findings on one casing string therefore have separate keys.
        /// </summary>
        private const string OuterTubingLabel = "outer";
        private const string InnerTubingLabel = "inner";
        private const string ConcentricCasingPropertyPrefix = "ConcentricCasing_";
        private const string ConcentricCasingPropertySuffix = "_Tubing";
        private const string ConcentricSameDepthProperty = "ConcentricSameDepthProperty";
        private const string LongStringShorterProperty = "LongStringShorterProperty";
        private const string LinerInsideCasingProperty = "LinerInsideCasingProperty";
        private const string CasingShorterProperty = "CasingShorterProperty";
        private const string LinerNotDeepEnoughProperty = "LinerNotDeepEnoughProperty";

        /// <summary>
        /// Per-type location checks for each active equipment in the main loop. The lookup uses the
        /// exact runtime type, so a subclass of a listed type has no entry and gets only the common
        /// name checks. The downhole and artificial lift handlers differ only in the category
        /// segment they put into the issue path.
        /// </summary>
        private static readonly Dictionary<Type, Action<ConcurrentDictionary<ValidationIssueKey, ValidationIssue>, ModelItem, string, string, Equipment>> equipmentTypeValidationMap = new Dictionary<Type, Action<ConcurrentDictionary<ValidationIssueKey, ValidationIssue>, ModelItem, string, string, Equipment>>
        {
            { typeof (UserEquipment), ValidateUserEquipment },
            { typeof (Packer), ValidateDownholeEquipment },
            { typeof (TubingPlug), ValidateDownholeEquipment },
            { typeof (SlidingSleeve), ValidateDownholeEquipment },
            { typeof (FlowControlValve), ValidateDownholeEquipment },
            { typeof (SSSV), ValidateDownholeEquipment },
            { typeof (Choke), ValidateDownholeEquipment },
            { typeof (Injector), ValidateDownholeEquipment},
            { typeof (SinglephaseSeparator), ValidateDownholeEquipment},
            { typeof (EngineKeywords), ValidateDownholeEquipment},
            { typeof (SpotReport), ValidateDownholeEquipment},
            { typeof (GasLiftInjection), ValidateArtificialLiftEquipment},
            { typeof (ESP), ValidateArtificialLiftEquipment},
            { typeof (PCP), ValidateArtificialLiftEquipment},
            { typeof (RodPump), ValidateArtificialLiftEquipment}
        };

        /// <summary>
        /// Category segments for items that are not downhole equipment.
        /// GetEquipmentPathForValidation consults this map before the artificial lift set, so
        /// tubing sections and perforations never fall through to the downhole default.
        /// </summary>
        private static readonly Dictionary<Type, string> equipmentTypePathMap = new Dictionary<Type, string>
        {
            {typeof (TubingSection), CoreResourceStrings.Validation_Tubulars},
            {typeof (Perforation), CoreResourceStrings.Validation_Completions},
        };

        /// <summary>
        /// Types reported under the artificial lift category. UserEquipment is treated the same way
        /// only when its UserEquipmentType is ArtificialLift.
        /// </summary>
        private static readonly HashSet<Type> artificialLiftEquipmentType = new HashSet<Type>
        {
            typeof(GasLiftInjection),
            typeof(ESP),
            typeof(PCP),
            typeof(RodPump)
        };

        /// <summary>
        /// Activity test used when collecting items for the name checks. A sliding sleeve counts as
        /// active only while it is open, whatever its IsActive flag says; every other item uses
        /// IsActive directly.
        /// </summary>
        private static bool IsActive(NamedItem equipment)
        {
            SlidingSleeve slidingSleeve = equipment as SlidingSleeve;
            return slidingSleeve != null ? slidingSleeve.IsOpen : equipment.IsActive;
        }

        /// <summary>
        /// Fixed batch size of 250 items reported by this group validator.
        /// </summary>
        public override int MaximumBatchSize => 250;

        /// <summary>
        /// Runs the per-wellhead checks for one batch. Every finding goes into legacyCruft.Issues,
        /// and the method itself always returns ValidationIssue.None, so callers must read the
        /// dictionary rather than the return value.
        /// </summary>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            // The two using blocks wrap the whole batch, so the duration logger and the priming
            // scope are both disposed when the loop ends or when a check throws.
            using (new DurationLogger(true))
            {
                using (Infrastructure.Toolkit.Common.FacadeAccessor.StartPriming())
                {
                    // The sequence is materialized once because it is enumerated twice, first for
                    // priming and then in the loop. A deferred query would otherwise be evaluated
                    // twice.
                    items = items.ToList();

                    // Primes the well-head accessor with every root object that is a WellHead
                    // before any per-item check runs. Roots of other types are filtered out by
                    // OfType.
                    WellHeadAccessor.Prime(items.Select(x => x.RootObject).OfType<WellHead>());

                    foreach (var validationItem in items)
                    {
                        var wellhead = validationItem.TargetObject as WellHead;
                        // Built-in template wells are skipped when the root is a well optimizer
                        // operation, so templates in an optimizer run produce no issues.
                        if (validationItem.RootObject is WellOptimizerOperation && wellhead.IsBuiltinTemplate)
                            continue;
                        // The shared issue dictionary and rule table are passed straight through,
                        // so the static checks write their results into the caller's collections.
                        Validate(wellhead, legacyCruft.Issues, legacyCruft.Rules, validationItem.PathToTargetObject, (ModelItem)validationItem.RootObject);
                    }
                }
            }
            return ValidationIssue.None;
        }

        /// <summary>
        /// Runs every check for one wellhead in a fixed order. The order matters because TryAdd
        /// keeps the first issue stored under a key: when two checks build the same key, the
        /// earlier check's issue is the one kept.
        /// </summary>
        public static void Validate(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            // Hidden wellheads and network simulation roots return before the old-issue clear. Any
            // issues already stored for them stay in the dictionary unchanged.
            if(wellhead.IsHidden)
                return;

            if (rootItem is NetworkSimOperation)
                return;

            // In a well optimizer run, a well with no active perforation is skipped entirely. This
            // also happens before old issues are cleared, so its previous findings remain.
            if(rootItem is WellOptimizerOperation)
            {
                var hasActivePerformance = wellhead.AllEquipments<Perforation>().Any(p => p.IsActive);
                if (!hasActivePerformance)
                    return;
            }

            // Removes this validator's earlier findings for the wellhead so a problem that is gone
            // does not linger. Matching keys are collected into a list first and removed in a
            // second loop, which keeps removal out of the filtering query.
            var oldIssues = new List<ValidationIssueKey>();
            foreach (var validationKey in issues.Keys.Where(x => ReferenceEquals(x.RootItem, wellhead) && x.Validator is WellHeadValidator))
            {
                // Issues owned by a fluid link or by the wellhead's well stream outlet are
                // excluded from the clear. Findings on those owners survive into this run.
                if(!(validationKey.PropertyOwner is FluidLink || ReferenceEquals(validationKey.PropertyOwner, wellhead.WellStreamOutlet)))
                    oldIssues.Add(validationKey);
            }

            foreach (var issueKey in oldIssues)
            {
                ValidationIssue oldIssue;
                issues.TryRemove(issueKey, out oldIssue);
            }

            // rawPath keeps the caller's path, possibly null, for the gas lift common checks. All
            // other checks use the path with the anonymous-object fallback.
            var rawPath = path;
            path = path ?? CoreResourceStrings.Validation_AnonymousObject;
            // Flattens the well strings of every borehole, not only the default one, so the name,
            // measurement point and tubular property checks see all strings.
            var wellStringCollection = wellhead.Boreholes.SelectMany(x => x.WellStrings).ToList();
            // allEquipments drives the per-equipment loop and the pump checks. It keeps active
            // items, and keeps a sliding sleeve only while it is open.
            var allEquipments = wellStringCollection.SelectMany(x => x.DownholeEquipment).Where(x => x.IsActive && (!(x is SlidingSleeve) || ((SlidingSleeve)x).IsOpen)).ToList();
            // For name uniqueness, non-advanced wells leave sliding sleeves out. In an advanced
            // well the list is rebuilt with IsActive, so open sliding sleeves join the name check.
            List<Equipment> namePointEquipments = wellStringCollection.SelectMany(x => x.DownholeEquipment).Where(x =>  IsActive(x) && (!(x is SlidingSleeve))).ToList();
            if (wellhead.IsAdvancedType())
            {
                namePointEquipments = wellStringCollection.SelectMany(x => x.DownholeEquipment).Where(IsActive).ToList();
            }
            ValidateUniqueEquipmentOrTubularOrPerforationNameInSameWellhead(wellhead, issues, wellStringCollection, namePointEquipments);
            ValidateMeasurementPoints(wellhead, issues, rules, path, wellStringCollection, rootItem);
            ValidateOneActivePumpOnlyAndNoPcpOrRodPumpInAdvancedWell(wellhead, issues, allEquipments);
            // A well without gas lift injections only gets the gas specific gravity input check. A
            // well with injections gets the full gas lift property set and the dummy gas lift rule
            // for advanced wells.
            if (!wellhead.GasliftInjections.Any())
            {
                FluidMode? fluidmode = ModelItem.GetFluidModeFromContext(rootItem);
                ValidateGasLiftInputOption(wellhead, issues, rules, fluidmode, GetPath(new List<string>() { path }));
            }
            else
            {
                ValidateGasliftCommonProperties(wellhead, issues, rules, rawPath, rootItem);
                ValidateDummyGasLiftNotSupportedInAdvanced(wellhead, issues, rootItem);
            }
            // FluidLink items are skipped here. Every other active item gets the location check
            // for its exact type, when one exists, followed by the common name checks.
            foreach (var equipment in allEquipments.Where(x => !(x is FluidLink)))
            {
                var anonymousName = CoreResourceStrings.Validation_AnonymousAndSpace + equipment.GetType().Name;
                // An item keeps its own name in the path when that name is not blank or equals
                // CoreStrings.StringEmpty. A null or blank name is replaced by the anonymous
                // prefix plus the runtime type name.
                var equipmentName = (equipment.Name != null) ? ((!string.IsNullOrWhiteSpace(equipment.Name) || equipment.Name.Equals(CoreStrings.StringEmpty))  ? equipment.Name : CoreResourceStrings.Validation_AnonymousAndSpace +  equipment.GetType().Name) : anonymousName;
                Action<ConcurrentDictionary<ValidationIssueKey, ValidationIssue>, ModelItem, string, string, Equipment> validateEquipment;
                if (equipmentTypeValidationMap.TryGetValue(equipment.GetType(), out validateEquipment))
                {
                    validateEquipment(issues, rootItem, path, equipmentName, equipment);
                }
                ValidateCommonEquipmentProperties(wellhead, equipment, issues, rules, path, equipmentName, rootItem);
            }
            // Trajectory checks cover strictly monotonic depths and per-column survey values.
            // Unless the survey is two-dimensional, they also require at least two rows.
            ValidateMonotonicityOfTrajectory(wellhead, issues, rules, path);
            ValidateDeviationSurveyData(wellhead, issues, rules, path);
            var trajectory = wellhead.DefaultBorehole.Trajectory;
            var validatePath = GetPath(path, CoreResourceStrings.Validation_DeviationSurvey);
            if (trajectory.SurveyType != DeviationSurveyType.TwoDimensional)
            {
                ValidateDeviationSurveyRowsExist(wellhead, issues, rules, validatePath);
            }

            validatePath = GetPath(path, CoreResourceStrings.Validation_Tubulars);
            // Tubular checks run only when at least one well string exists.
            // ValidateTubularProperties receives the Tubulars path, while ValidateTubularRelations
            // builds its own path from the base path.
            if (wellStringCollection.Count > 0)
            {
                ValidateTubularProperties(wellhead, issues, rules, validatePath, wellStringCollection, rootItem);
                ValidateTubularRelations(wellhead, issues, path, wellStringCollection);
            }
            // The borehole heat transfer checks live in a separate validator object. It is given
            // the same dictionary, rules and path and is run through GetIssues.
            var heatTransferValidator = new BoreholeHeatTransferValidator(wellhead, issues, rules, path);
            heatTransferValidator.GetIssues();
            validatePath = GetPath(path, CoreResourceStrings.Validation_Well_SurfaceEquipment_WellstreamOutlet);
            // A missing well stream outlet gives an issue owned by the wellhead itself. This key
            // differs from the outlet-owned issues that the earlier clear leaves in place.
            if (wellhead.WellStreamOutlet == null)
            {
                const string propertyName = nameof(WellHead.WellStreamOutlet);
                var validationIssue = new ValidationIssue(validatePath, wellhead, propertyName, wellhead, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Well_SurfaceEquipment_NoWellstreamOutlet);
                var key = new ValidationIssueKey(validationIssue.RootItem, validationIssue.PropertyOwner, validationIssue.Property);
                issues.TryAdd(key, validationIssue);
            }
            ValidateFluidAsscociation(wellhead, issues, path, rootItem);
            ValidateHeatTransferProperties(wellhead, issues, rules, path);
            string unsolvableReason;
            // An unsolvable well gets a conditional error level, and its message ends with the
            // reason returned by IsSolvable.
            if(!wellhead.IsSolvable(out unsolvableReason))
            {
                var key = new ValidationIssueKey(wellhead, wellhead, nameof(WellHead.IsSolvable));
                var validationIssue = new ValidationIssue(path, wellhead, nameof(WellHead.IsSolvable), wellhead, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Well_Not_Solvable + " " + unsolvableReason);
                validationIssue.setValidationIssueLevel(ValidationIssueLevel.ValidationErrorConditional);
                issues.TryAdd(key, validationIssue);
            }
            // The overlap check gives at most one issue per well, keyed on the wellhead and its
            // FlowPaths property.
            if (!HasNoFlowPathEquipmentOverlap(wellhead))
            {
                var key = new ValidationIssueKey(wellhead, wellhead, nameof(WellHead.FlowPaths));
                var validationIssue = new ValidationIssue(path, wellhead, nameof(WellHead.FlowPaths), wellhead, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Well_DistComp_Equip_Overlap);
                issues.TryAdd(key, validationIssue);
            }

            validatePath = GetPath(path, CoreResourceStrings.Validation_Completions);
            // ValidateCompletions returns no more than the first overlapping pair it finds. That
            // issue is stored through AddNewIssue rather than TryAdd.
            var valIssue = ValidateCompletions(wellhead, validatePath, rootItem);
            if (valIssue != null)
                valIssue.AddNewIssue(issues);
        }

        /// <summary>
        /// Flags every item whose name is shared with another active equipment or tubing section in
        /// the wellhead. Each member of a duplicate group gets its own issue, so two perforations
        /// both named P1 produce two issues.
        /// </summary>
        private static void ValidateUniqueEquipmentOrTubularOrPerforationNameInSameWellhead(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            ICollection<WellString> wellStrings, IEnumerable<NamedItem> equipmentList)
        {
            // Exclusion is by exact type: packers and tubing plugs are never name-checked, and
            // sliding sleeves are excluded too unless the well is advanced.
            Type[] invalidTypes = { typeof(SlidingSleeve), typeof(TubingPlug), typeof(Packer) };
            if (wellhead.IsAdvancedType())
            {
                invalidTypes = new[] { typeof(TubingPlug), typeof(Packer) };
            }
            var allEquipments = equipmentList.Where(e => !invalidTypes.Contains(e.GetType()));
            var allTubingSection = wellStrings.SelectMany(s=> s.GetSections()).OfType<NamedItem>();
            var allItems = allEquipments.Concat(allTubingSection).ToList();

            // GroupBy accepts a null key, so items with a null name form one group, and two
            // unnamed items are reported as duplicates of each other.
            var groupByNameList = allItems.GroupBy(x => x.Name);
            foreach (var group in groupByNameList)
            {
                if ( group.Count() > 1)
                {
                    foreach (var item in group)
                    {
                        // The path is absolute and ends in the Name segment, so the issue points
                        // at the item's name field under its category.
                        var path = GetEquipmentPathForValidation(wellhead, item);
                        if (path == null)
                        {
                            continue;
                        }

                        var key = new ValidationIssueKey(wellhead, item, CoreStrings.Name);
                        var issue = new ValidationIssue(path, wellhead, CoreStrings.Name, item, null, ValidationMessageType.Others,
                            CoreResourceStrings.Validation_NameNotUnique);
                        issues.TryAdd(key, issue);
                    }
                }
            }
        }

        /// <summary>
        /// Checks one item's name. A blank name gives a MustBeSpecified issue and the method stops
        /// there; otherwise a name that NameValidator rejects for the UI gets an invalid-name
        /// issue. The path category is artificial lift for the artificial lift types and for
        /// artificial-lift UserEquipment, and downhole equipment for everything else, measurement
        /// points included.
        /// </summary>
        private static void ValidateCommonEquipmentProperties(WellHead wellhead, NamedItem namedItem, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path, string name, ModelItem rootItem)
        {
            string equipmentCategoryName = CoreResourceStrings.Validation_DownholeEquipment;
            if (artificialLiftEquipmentType.Contains(namedItem.GetType()) || 
                ((namedItem.GetType() == typeof(UserEquipment)) && ((UserEquipment) namedItem).UserEquipmentType == UserEquipmentType.ArtificialLift))
            {
                equipmentCategoryName = CoreResourceStrings.Validation_ArtificialLiftEquipment;
            }
            var equipmentBasePath = GetPath(new List<string>() {path, equipmentCategoryName, name});
            // Names made only of whitespace count as missing, as do names equal to
            // CoreStrings.StringEmpty.
            if (string.IsNullOrWhiteSpace(namedItem.Name) || namedItem.Name.Equals(CoreStrings.StringEmpty))
            {
                var propertyPath = GetPath(equipmentBasePath, CoreResourceStrings.Validation_Name);
                string propertyName = CoreStrings.Name;
                var validationIssue = new ValidationIssue(propertyPath, wellhead, propertyName, namedItem, null, ValidationMessageType.MustBeSpecified, null);
                var key = new ValidationIssueKey(validationIssue.RootItem, validationIssue.PropertyOwner, validationIssue.Property);
                issues.TryAdd(key, validationIssue);
                return;
            }
            if (NameValidator.IsNameInvalidForUI(namedItem.Name))
            {
                ValidationExtensions.AddInvalidNameValidationIssue(namedItem, issues, rules, rootItem, equipmentBasePath, true, CoreStrings.Name);
            }
        }

        /// <summary>
        /// Builds a path of a backslash, then the wellhead name, category, item name and, unless
        /// addName is false, the Name segment. The category comes from the tubulars and completions
        /// map first, then the artificial lift types, with downhole equipment as the default. For
        /// example, a packer P1 in well W gives the backslash followed by W, the downhole label, P1
        /// and Name, joined by GetPath.
        /// </summary>
        public static string GetEquipmentPathForValidation(WellHead wellhead, NamedItem item, bool addName = true)
        {
            string equipmentCategoryName = CoreResourceStrings.Validation_DownholeEquipment;
            if (equipmentTypePathMap.ContainsKey(item.GetType()))
            {
                equipmentCategoryName = equipmentTypePathMap[item.GetType()];
            }
            else if (artificialLiftEquipmentType.Contains(item.GetType()) ||
                ((item.GetType() == typeof(UserEquipment)) && ((UserEquipment) item).UserEquipmentType == UserEquipmentType.ArtificialLift))
            {
                equipmentCategoryName = CoreResourceStrings.Validation_ArtificialLiftEquipment;
            }
            List<string> pathNeeded = new List<string>() { wellhead.Name, equipmentCategoryName,item.Name};
            if (addName)
            {
                pathNeeded.Add(CoreStrings.Name);
            }
            return CoreStrings.BackSlash + GetPath(pathNeeded);
        }

        /// <summary>
        /// Runs the shared measured-depth location check with the downhole equipment label as the
        /// path category.
        /// </summary>
        private static void ValidateDownholeEquipment(ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, ModelItem rootItem,
            string path, string name, Equipment equipment)
        {
            var equipmentBasePath = GetPath(new List<string>() {path, CoreResourceStrings.Validation_DownholeEquipment, name});
            DownholeEquipmentValidator.ValidateDownholeLocationMD(equipment, true, issues, equipmentBasePath, rootItem);
        }

        /// <summary>
        /// Same location check as the downhole handler; only the path category changes, to the
        /// artificial lift label.
        /// </summary>
        private static void ValidateArtificialLiftEquipment(ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, ModelItem rootItem,
            string path, string name, Equipment equipment)
        {
            var equipmentBasePath = GetPath(new List<string> {path, CoreResourceStrings.Validation_ArtificialLiftEquipment, name});
            DownholeEquipmentValidator.ValidateDownholeLocationMD(equipment, true, issues, equipmentBasePath, rootItem);
        }

        /// <summary>
        /// Only downhole and artificial lift user equipment are checked, and only when the plugin
        /// service returns an entry point for the item's source and entry point name. The path
        /// category comes from the item's own EquipmentType string.
        /// </summary>
        private static void ValidateUserEquipment(ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, ModelItem rootItem,
            string path, string name, Equipment namedItem)
        {
            var userEquipment = namedItem as UserEquipment;
            if (userEquipment == null)
            {
                return;
            }

            if (userEquipment.UserEquipmentType != UserEquipmentType.Downhole &&
                userEquipment.UserEquipmentType != UserEquipmentType.ArtificialLift)
            {
                return;
            }

            var equipmentBasePath = GetPath(new List<string> {path, userEquipment.EquipmentType, name});
            var pluginService = NuSystem.GetService<IPluginService>();
            var entrypoint =
                (UserEquipmentEntryPoint)pluginService.GetEntryPoint(userEquipment.UserEquipmentSource, userEquipment.UserEquipmentEntryPoint);
            if (entrypoint != null)
            {
                DownholeEquipmentValidator.ValidateDownholeLocationMD(userEquipment, true, issues, equipmentBasePath, rootItem);
            }
        }

        /// <summary>
        /// Checks active measurement points in three steps. First, each point gets the common name
        /// check. Then, if the well has flow paths, each point gets a depth check, a warning when
        /// no flow path contains it in a non-advanced well, and a warning when its depth falls
        /// strictly inside a segment of a flow path it does not belong to.
        /// </summary>
        private static void ValidateMeasurementPoints(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ICollection<WellString> wellStringCollection, ModelItem rootItem)
        {
            var activePoints = wellStringCollection.SelectMany(x => x.Measurements).Where(x => x.IsActive);
            if (!activePoints.Any())
                return;

            foreach (var point in activePoints)
            {
                // Same naming rule as for equipment: a null or blank name is replaced by the
                // anonymous prefix and the type name.
                var pointName = (point.Name != null && (!string.IsNullOrWhiteSpace(point.Name) || point.Name.Equals(CoreStrings.StringEmpty)))
                    ? point.Name
                    : CoreResourceStrings.Validation_AnonymousAndSpace + point.GetType().Name;
                ValidateCommonEquipmentProperties(wellhead, point, issues, rules, path, pointName, rootItem);
            }

            // Without flow paths the depth and coverage checks below are skipped, so no
            // not-in-flowpath warnings appear.
            var flowPaths = wellhead.FlowPaths.ToList();
            if (!flowPaths.Any())
                return;

            // pointsInFlowPaths holds one entry per path that contains a point, so a point can
            // appear more than once. It is only used for Contains.
            var pointsInFlowPaths = new List<MeasurementPoint>();
            var measurementPointInFlowPathDict = new Dictionary<MeasurementPoint, List<FlowPath>>();
            foreach (var flowPath in flowPaths)
            {
                var pointsInFlowPath = FindAllMeasurementPoints(flowPath);
                AssociatePathWithMeasurementPoint(pointsInFlowPath, measurementPointInFlowPathDict, flowPath);
                pointsInFlowPaths.AddRange(pointsInFlowPath);
            }

            foreach (var point in activePoints)
            {
                var pointPath = GetPath(path, string.IsNullOrEmpty(point.Name) ? CoreResourceStrings.Validation_AnonymousNApoint : point.Name);
                var allPathsProducing = false;
                // allPathsProducing is true only when the point lies on at least one flow path and
                // every such path flows in the producing direction. A point on no path passes
                // false.
                if (measurementPointInFlowPathDict.ContainsKey(point))
                {
                    allPathsProducing = measurementPointInFlowPathDict[point].All(IsProducingFlowPath);
                }
                DownholeEquipmentValidator.ValidateNodalAnalysisDownholeLocationMD(point, true, issues, pointPath, rootItem, allPathsProducing);

                if (!pointsInFlowPaths.Contains(point) && !wellhead.IsAdvancedType())
                {
                    var validationIssue = new ValidationIssue(pointPath, rootItem, CoreStrings.MeasurementPointDepth_DisplayProp, point, null, ValidationMessageType.Others, CoreResourceStrings.Validation_NAP_Not_In_Flowpath);
                    validationIssue.setValidationIssueLevel(ValidationIssueLevel.ValidationWarning);
                    var key = new ValidationIssueKey(validationIssue.RootItem, validationIssue.PropertyOwner, validationIssue.Property);
                    issues.TryAdd(key, validationIssue);
                }

                // The crossing test looks, in each flow path that does not contain this point, for
                // two consecutive nodes where the first is deeper than the point and the next is
                // shallower. For example, nodes at MD 2100 then 1900 against a point at 2000
                // cross. Both comparisons are strict, so a node exactly at the point's depth is
                // not a crossing, and the search stops at the first crossing found.
                if (point.WellString != null && point.WellString.IsValidTubing)
                {
                    var crossesNodes = false;
                    var pathIndex = 0;
                    var depth = ((DownholeLocation)point.Location).TopMeasuredDepth;
                    while (!crossesNodes && pathIndex < flowPaths.Count)
                    {
                        var flowPath = flowPaths[pathIndex];
                        // Paths that contain this point as a node are not tested against its own
                        // depth.
                        if (flowPath.Any(x => x.ParentObject == point))
                        {
                            pathIndex++;
                            continue;
                        }
                        var nodeIndex = 0;
                        while (!crossesNodes && nodeIndex < flowPath.Count - 1)
                        {
                            if (flowPath[nodeIndex].MD > depth && flowPath[nodeIndex + 1].MD < depth)
                                crossesNodes = true;
                            else
                                nodeIndex++;
                        }
                        if (!crossesNodes)
                            pathIndex++;
                    }
                    if (crossesNodes)
                    {
                        var validationIssue = new ValidationIssue(pointPath, rootItem, CoreStrings.MeasurementPointDepth_DisplayProp, point, null, ValidationMessageType.Others, CoreResourceStrings.Validation_NAP_Not_Fully_In_Flowpath);
                        validationIssue.setValidationIssueLevel(ValidationIssueLevel.ValidationWarning);
                        var key = new ValidationIssueKey(validationIssue.RootItem, validationIssue.PropertyOwner, validationIssue.Property);
                        issues.TryAdd(key, validationIssue);
                    }
                }
            }
        }

        /// <summary>
        /// Applies only when a gas specific gravity rule exists for the wellhead, the input option
        /// is AssociateExistingFluid and the fluid mode is black oil. The rule is copied before
        /// Required is cleared, so the shared rule in the table keeps its own setting.
        /// </summary>
        private static void ValidateGasLiftInputOption(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, FluidMode? fluidMode, string path)
        {
            ValidationRule validationRule;
            if (!ValidationExtensions.HasValidationRule(wellhead, nameof(BlackOilFluid.GasSpecificGravity), rules, out validationRule))
                return;
            if (wellhead.GasLiftInputOption != GasLiftInputOption.AssociateExistingFluid || fluidMode != FluidMode.fluidBlackOil)
                return;

            var validationRuleCopy = new ValidationRule(validationRule);
            validationRuleCopy.Required = false;
            var validationPath = GetPath(new List<string>() { path, validationRule.DisplayPropertyName });
            var validationIssue = ValidationExtensions.ValidatePropertyWithRule(wellhead, nameof(BlackOilFluid.GasSpecificGravity), validationRuleCopy, validationPath, wellhead, false);
            if (validationIssue != null)
            {
                var key = new ValidationIssueKey(wellhead, wellhead, nameof(BlackOilFluid.GasSpecificGravity));
                issues.TryAdd(key, validationIssue);
            }
        }

        /// <summary>
        /// Checks that survey measured depths move strictly in one direction. The direction is set
        /// by the first two rows, and each later row is compared with the row before it. Only the
        /// first break is reported, using 1-based row numbers: depths 0, 100, 100 give rows 2 and
        /// 3. Two or fewer rows are not checked, and a two-dimensional survey returns an empty
        /// list.
        /// </summary>
        public static List<ValidationIssue> ValidateMonotonicityOfTrajectory(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues = null,
            Dictionary<ValidationRuleKey, ValidationRule> rules = null, string path = null)
        {
            var borehole = wellhead.DefaultBorehole;
            var trajectory = borehole.Trajectory;
            var measurements = new List<TrajectoryMeasurement>(trajectory.GetMeasurements());

            if (trajectory == null || !measurements.Any() || trajectory.SurveyType == DeviationSurveyType.TwoDimensional)
            {
                return new List<ValidationIssue>();
            }
            // path may be null because this public check has defaults. An empty string is then
            // used as the base.
            var validationPath = GetPath(path ?? string.Empty, CoreResourceStrings.Validation_DeviationSurvey);
            var validationIssues = new List<ValidationIssue>();
            if (measurements.Count > 2)
            {
                // mdIncreasing is 1 for rising depths, -1 for falling depths and 0 when the first
                // two rows are equal. Equal first depths are reported at once as rows 1 and 2.
                var mdIncreasing = (measurements[0].MeasuredDepth < measurements[1].MeasuredDepth ? 1 : (measurements[0].MeasuredDepth == measurements[1].MeasuredDepth) ? 0 : -1);
                ValidationIssue validationIssue;

                if (mdIncreasing == 0)
                {
                    string issueProperty = CoreResourceStrings.Validation_Empty;
                    validationIssue = new ValidationIssue(validationPath, wellhead, issueProperty,
                   borehole.Trajectory, null, ValidationMessageType.Others,
                   string.Format(CoreResourceStrings.Validation_DeviationSurvey_ShouldBeStrictlyMonotonic, 1, 2));

                   // Both branches build the same key from the wellhead and trajectory, so at most
                   // one monotonicity issue per trajectory reaches the dictionary.
                   var key = new ValidationIssueKey(wellhead, borehole.Trajectory, issueProperty);
                    if (issues != null)
                        issues.TryAdd(key, validationIssue);
                    validationIssues.Add(validationIssue);
                }
                else
                {
                    for (int i = 2; i < measurements.Count; i++)
                    {
                        if ((measurements[i - 1].MeasuredDepth < measurements[i].MeasuredDepth && mdIncreasing == -1) ||
                            (measurements[i - 1].MeasuredDepth > measurements[i].MeasuredDepth && mdIncreasing == 1) ||
                            (measurements[i - 1].MeasuredDepth == measurements[i].MeasuredDepth))
                        {
                            string issueProperty = CoreResourceStrings.Validation_Empty;
                            validationIssue = new ValidationIssue(validationPath, wellhead, issueProperty,
                                borehole.Trajectory, null, ValidationMessageType.Others,
                                string.Format(CoreResourceStrings.Validation_DeviationSurvey_ShouldBeStrictlyMonotonic, i, i + 1));

                            var valKey = new ValidationIssueKey(wellhead, borehole.Trajectory, issueProperty) ;
                            if (issues != null)
                                issues.TryAdd(valKey, validationIssue);
                            validationIssues.Add(validationIssue);
                            break;
                        }
                    }
                }
            }
            return validationIssues;
        }

        /// <summary>
        /// Validates survey columns over the sorted measurements. Three-dimensional surveys must
        /// also have azimuth and dog leg, and every survey that is not two-dimensional must have
        /// MD, TVD and angle.
        /// </summary>
        private static void ValidateDeviationSurveyData(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path)
        {
            var borehole = wellhead.DefaultBorehole;
            if (borehole == null)
                return;
            var trajectory = borehole.Trajectory;
            if (trajectory == null)
                return;
            var measurements = trajectory.GetSortedMeasurements();
            if (measurements == null || !measurements.Any() || trajectory.SurveyType == DeviationSurveyType.TwoDimensional)
            {
                return;
            }
            List<ModelItem> modelItems = new List<ModelItem>(measurements);
            var validationPath = GetPath(path, CoreResourceStrings.Validation_DeviationSurvey);
            var allPath = validationPath; 
            if (trajectory.SurveyType == DeviationSurveyType.ThreeDimensional)
            {
                validationPath = GetPath(allPath, CoreResourceStrings.Validation_DeviationSurvey_Azimuth);
                ValidationExtensions.ValidateColumn(wellhead, issues, rules, modelItems, CoreStrings.Azimuth, validationPath,isMandatory:true);
                validationPath = GetPath(allPath, CoreResourceStrings.Validation_DeviationSurvey_DogLeg);
                ValidationExtensions.ValidateColumn(wellhead, issues, rules, modelItems, CoreStrings.DogLeg, validationPath, isMandatory: true);
            }
            if (trajectory.SurveyType != DeviationSurveyType.TwoDimensional)
            {
                validationPath = GetPath(allPath, CoreResourceStrings.Validation_DeviationSurvey_MD);
                ValidationExtensions.ValidateColumn(wellhead, issues, rules, modelItems, CoreStrings.DeviationSurvey_MD, validationPath,isMandatory:true);
                validationPath = GetPath(allPath, CoreResourceStrings.Validation_DeviationSurvey_TVD);
                ValidationExtensions.ValidateColumn(wellhead, issues, rules, modelItems, CoreStrings.TrueVerticalDepth, validationPath,isMandatory:true);
                validationPath = GetPath(allPath, CoreResourceStrings.Validation_DeviationSurvey_Angle);
                // When the trajectory's dependent parameter is not Angle, the first row with a NaN
                // inclination gets a MustBeSpecified issue and the scan stops. With the tangential
                // method, a NaN on the last row is accepted. The angle column rule check runs in
                // both branches.
                if (borehole.Trajectory.TrajectoryDependantParameter != TrajectoryDependantParameter.Angle)
                {
                    foreach (var modelItem in modelItems)
                    {
                        var measurement = (TrajectoryMeasurement) modelItem;
                        if (double.IsNaN(measurement.Inclination))
                        {
                            // IndexOf finds the row's position, and comparing it with Count - 1
                            // detects the last row.
                            if (!borehole.Trajectory.CalculateUsingTangentialMethod ||
                                modelItems.IndexOf(modelItem) != modelItems.Count - 1)
                            {
                                string issueProperty = CoreResourceStrings.DeviationSurvey_Angle;
                                var validationIssue = new ValidationIssue(validationPath, wellhead, issueProperty,
                                        measurement, null, ValidationMessageType.MustBeSpecified,
                                        CoreResourceStrings.Validation_MustBeSpecified);
                                var key = new ValidationIssueKey(wellhead , measurement , issueProperty);
                                if (issues != null)
                                    issues.TryAdd(key, validationIssue);
                                break;
                            }
                        }
                    }
                    ValidationExtensions.ValidateColumn(wellhead, issues, rules, modelItems, CoreResourceStrings.DeviationSurvey_Angle, validationPath,isMandatory:true);
                }
                else
                {
                    ValidationExtensions.ValidateColumn(wellhead, issues, rules, modelItems, CoreResourceStrings.DeviationSurvey_Angle, validationPath,isMandatory:true);
                }
            }
        }

        /// <summary>
        /// Reports a trajectory whose sorted measurement list has fewer than two rows, including
        /// zero rows. A missing default borehole or a null list returns an empty list without an
        /// issue.
        /// </summary>
        public static List<ValidationIssue> ValidateDeviationSurveyRowsExist(WellHead wellhead,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues = null,
            Dictionary<ValidationRuleKey, ValidationRule> rules = null, string path = null)
        {
            var returnlist = new List<ValidationIssue>();
            if (wellhead.DefaultBorehole == null)
            {
                return returnlist;
            }
            var borehole = wellhead.DefaultBorehole;
            var measurements = borehole.Trajectory.GetSortedMeasurements();
            if (measurements == null)
            {
                return returnlist;
            }
            if (measurements.Count < 2)
            {
                var property = CoreResourceStrings.Validation_Empty;
              
                path = path ?? string.Empty;
                var validationIssue = new ValidationIssue(path, wellhead, property,
                        borehole.Trajectory, null, ValidationMessageType.Others,
                        CoreResourceStrings.Validation_DeviationSurvey_TableMustContainAtLeastTwoRows);
                var key = new ValidationIssueKey(wellhead , borehole.Trajectory , property);
                if (issues != null)
                    issues.TryAdd(key, validationIssue);
                returnlist.Add(validationIssue);
            }
            return returnlist;
        }

        /// <summary>
        /// Validates one property on each tubing section against the rule found for the first
        /// section, so every section is judged by that single rule. If the first section has no
        /// rule, nothing is checked. Each issue has RedirectTo set to the section's type and is
        /// keyed by root item, section and property.
        /// </summary>
        private static IEnumerable<ValidationIssue> ValidateTubularPropertyConditionally(ModelItem rootItem, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, IEnumerable<TubingSection> tubingSections, string property, string path, string displayName)
        {
            var returnlist = new List<ValidationIssue>();
            if (tubingSections == null || !tubingSections.Any())
                return returnlist;

            ValidationRule firstRule;
            ValidationExtensions.HasValidationRule(tubingSections.First(), property, rules, out firstRule);

            if (firstRule == null)
                return returnlist;

            foreach (var tubingSection in tubingSections)
            {
                // Each section's path is the base path plus the section name, followed by the
                // display label.
                var tmpPath = ValidationExtensions.AddNameToPath(path, tubingSection);
                tmpPath = GetPath(tmpPath, displayName);
                var issue = ValidationExtensions.ValidatePropertyWithRule(tubingSection, property,firstRule, tmpPath,rootItem,false);
                if (issue != null)
                {
                    issue.RedirectTo = tubingSection.SectionType;
                    var key = new ValidationIssueKey(rootItem , tubingSection , property);
                    issues.TryAdd(key, issue);
                    returnlist.Add(issue);
                }
            }
            return returnlist;
        }

        /// <summary>
        /// Runs the name, per-section, inner diameter and roughness checks over all sections. It
        /// then runs outer diameter checks when the default borehole takes OD input, or wall
        /// thickness checks otherwise.
        /// </summary>
        private static void ValidateTubularProperties(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
           Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ICollection<WellString> wellStringCollection, ModelItem rootItem)
        {
            var tubingSections = wellStringCollection.SelectMany(x => x.GetSections()).ToList();
            if (!tubingSections.Any())
                return;
            ValidateTubularPropertyConditionally(wellhead, issues,rules, tubingSections, CoreStrings.Name,path, CoreResourceStrings.Validation_Name);
            ValidateTubingSections(wellhead, issues, rules, path, rootItem, tubingSections.OfType<ModelItem>().ToList());

            ValidateTubularPropertyConditionally(wellhead, issues, rules, tubingSections, CoreStrings.InnerDiameter, path, CoreResourceStrings.Validation_Tubulars_ID);
            ValidateTubularPropertyConditionally(wellhead, issues, rules, tubingSections, CoreStrings.Roughness, path, CoreResourceStrings.Validation_Tubulars_Roughness);
            
            var borehole = wellhead.DefaultBorehole;
            if (borehole == null)
                return;
            // In OD mode, each non-open-hole section with an inner diameter rule gets an outer
            // diameter check built from that rule. The OD must exceed the section's own ID when
            // the ID is at least 0.0000254; otherwise it must be at least 0.0000254. For example,
            // ID 0.1 sets GreaterThan to 0.1 and GreaterThanOrEqualTo to NaN.
            if (borehole.EnterODValue)
            {
                foreach (var section in tubingSections)
                {
                    ValidationRule outerDiameterRule;
                    if (ValidationExtensions.HasValidationRule(section, CoreStrings.InnerDiameter, rules, out outerDiameterRule))
                    {
                        if (section.SectionType != SectionType.OpenHole)
                        {
                            var allValidationRules = new ValidationRule(outerDiameterRule)
                            {
                                GreaterThan = section.InnerDiameter >= 0.0000254 ? section.InnerDiameter : double.NaN
                            };
                            allValidationRules.GreaterThanOrEqualTo = double.IsNaN(allValidationRules.GreaterThan) ? 0.0000254 : double.NaN;
                            var allPath = ValidationExtensions.AddNameToPath(path, section);
                            allPath = GetPath(allPath, CoreResourceStrings.Validation_Tubulars_Outside_Diameter);
                            // The tested value is GetOuterDiameter passed explicitly. When an
                            // issue is found the method returns, so sections after the first
                            // failing one get no outer diameter check here.
                            var validationIssue = section.ValidatePropertyWithRule(CoreStrings.OuterDiameter, allValidationRules, allPath, wellhead, true, section.GetOuterDiameter(),false);
                            if (validationIssue != null)
                            {
                                var key = new ValidationIssueKey(wellhead , section , CoreStrings.OuterDiameter);
                                issues.TryAdd(key, validationIssue);
                                return;
                            }
                        }
                    }
                }
            }
            else
            {
                ValidateTubularPropertyConditionally(wellhead, issues, rules, tubingSections, CoreStrings.WallThickness, path, CoreResourceStrings.Validation_Tubulars_WallThickness);
            }
        }

        /// <summary>
        /// Per-section checks: invalid name, borehole, thermal, cement and fluid conductivity,
        /// density and, for liners, top depth. Each finding uses its own key property, so several
        /// can coexist on one section. The depth-order and bottom depth checks run afterwards, once
        /// over all sections.
        /// </summary>
        private static void ValidateTubingSections(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem, List<ModelItem> sections)
        {
            foreach (var item in sections)
            {
                var section = (TubingSection)item;
                if (NameValidator.IsNameInvalidForUI(section.Name))
                {
                    ValidationExtensions.AddInvalidNameValidationIssue(section, issues, rules, rootItem, GetPath(path, section.Name), true, CoreStrings.Name);
                }
                var boreholeIssue = section.ValidateBoreholeProperty(rules, path, wellhead);
                if (boreholeIssue != null)
                    issues.TryAdd(new ValidationIssueKey(wellhead, section, BoreholePropertyKey), boreholeIssue);
                var conductivityIssue = section.ValidateThermalConductivity(rules, path, wellhead);
                if (conductivityIssue != null)
                    issues.TryAdd(new ValidationIssueKey(wellhead, section, ThermalConductivityKey), conductivityIssue);
                var cementIssue = section.ValidateCementConductivity(rules, path, wellhead);
                if (cementIssue != null)
                    issues.TryAdd(new ValidationIssueKey(wellhead, section, CementConductivityKey), cementIssue);
                var fluidConductivityIssue = section.ValidateFluidThermalConductivity(rules, path, wellhead);
                if (fluidConductivityIssue != null)
                    issues.TryAdd(new ValidationIssueKey(wellhead, section, FluidThermalConductivityKey), fluidConductivityIssue);

                ValidationRule rule;
                ValidationExtensions.HasValidationRule(section, DensityProperty, rules, out rule);
                ValidationIssue validationIssue;
                if (rule != null)
                {
                    var densityPath = GetPath(path, section.Name);
                    densityPath = GetPath(densityPath, CoreResourceStrings.ValidateTubularDensity);
                    validationIssue = ValidationExtensions.ValidatePropertyWithRule(section, DensityProperty, rule, densityPath, wellhead, false);
                    if (validationIssue != null)
                        issues.TryAdd(new ValidationIssueKey(wellhead, section, DensityProperty), validationIssue);
                }

                // A liner with a NaN top depth gets MustBeSpecified under the TopMD key. It can
                // also get a rule issue under LinerTopDepthKey, since the two keys differ.
                if (section.SectionType == SectionType.Liner)
                {
                    var topPath = ValidationExtensions.AddNameToPath(path, section);
                    topPath = GetPath(topPath, CoreResourceStrings.Validation_Tubulars_TopMD);
                    if (double.IsNaN(section.TopMeasuredDepth))
                    {
                        validationIssue = new ValidationIssue(topPath, wellhead, CoreStrings.TopMD, section, null, ValidationMessageType.MustBeSpecified, CoreResourceStrings.Validation_MustBeSpecified);
                        issues.TryAdd(new ValidationIssueKey(wellhead, section, CoreStrings.TopMD), validationIssue);
                    }
                    ValidationExtensions.HasValidationRule(section, CoreStrings.TopMD, rules, out rule);
                    if (rule != null)
                    {
                        validationIssue = ValidationExtensions.ValidatePropertyWithRule(section, CoreStrings.TopMD, rule, topPath, wellhead, false);
                        if (validationIssue != null)
                            issues.TryAdd(new ValidationIssueKey(wellhead, section, LinerTopDepthKey), validationIssue);
                    }
                }
            }
            ValidateTubingSectionDepths(wellhead, issues, rules, path, sections);
        }

        /// <summary>
        /// True only when both depths are numbers and the top is deeper than the bottom. For
        /// example, top 1500 and bottom 1200 give true, while a NaN in either depth gives false.
        /// </summary>
        private static bool IsTopBelowBottom(TubingSection section)
        {
            return DataHelper.IsNotNaN(section.TopMeasuredDepth) && DataHelper.IsNotNaN(section.BottomMeasuredDepth) && section.TopMeasuredDepth > section.BottomMeasuredDepth;
        }

        /// <summary>
        /// A section that is not tubing and whose top lies below its bottom gets a depth-order
        /// issue. Every other section gets a bottom depth check instead: MustBeSpecified when its
        /// length is NaN, or else the TopMD rule applied to its bottom depth. The two outcomes use
        /// different keys, and the dictionary may be null.
        /// </summary>
        private static void ValidateTubingSectionDepths(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path, List<ModelItem> sections)
        {
            foreach (var item in sections)
            {
                var section = (TubingSection)item;
                var sectionName = string.IsNullOrEmpty(section.Name) ? "" : section.Name;
                if (!section.IsTubing && IsTopBelowBottom(section))
                {
                    // Called with BottomMD, this gives the message that the bottom depth must be
                    // greater than the top depth.
                    var message = GetDepthOrderMessage(CoreStrings.BottomMD);
                    var depthPath = GetPath(new[] { path, sectionName, CoreResourceStrings.Validation_Tubulars_ToMD });
                    var validationIssue = new ValidationIssue(depthPath, wellhead, CoreStrings.BottomMD, section, null, ValidationMessageType.Others, message);
                    validationIssue.ExtraInfo = section.SectionType;
                    issues?.TryAdd(new ValidationIssueKey(wellhead, section, DepthOrderKey), validationIssue);
                }
                else
                {
                    var key = new ValidationIssueKey(wellhead, section, BottomDepthKey);
                    var depthPath = GetPath(new[] { path, sectionName, CoreResourceStrings.Validation_Tubulars_ToMD });
                    ValidationRule topRule;
                    if (DataHelper.IsNaN(section.Length))
                    {
                        var validationIssue = new ValidationIssue(depthPath, wellhead, CoreStrings.BottomMD, section, null, ValidationMessageType.MustBeSpecified, CoreResourceStrings.Validation_MustBeSpecified);
                        issues?.TryAdd(key, validationIssue);
                    }
                    else if (ValidationExtensions.HasValidationRule(section, CoreStrings.TopMD, rules, out topRule))
                    {
                        // The TopMD rule is copied so that relabelling its display name does not
                        // change the shared rule. The copy is applied to BottomMeasuredDepth,
                        // passed as an explicit value.
                        var bottomRule = new ValidationRule(topRule);
                        bottomRule.DisplayPropertyName = CoreResourceStrings.Validation_Tubulars_ToMD;
                        var validationIssue = ValidationExtensions.ValidatePropertyWithRule(section, CoreStrings.BottomMD, bottomRule, depthPath, wellhead, true, section.BottomMeasuredDepth, false);
                        if (validationIssue != null)
                            issues?.TryAdd(key, validationIssue);
                    }
                }
            }
        }

        /// <summary>
        /// Sorts active perforations that have a downhole location by top depth, and compares each
        /// one only with the next. The first overlapping pair returns a single issue owned by the
        /// borehole's wellhead; otherwise the method returns null. For two non-single-point
        /// perforations the test is almost-less-than, so 1000-1050 and 1050-1100 do not overlap. If
        /// either is single point, almost-less-or-equal is used and touching depths count.
        /// </summary>
        public static ValidationIssue ValidateCompletions(WellHead wellhead, string path, ModelItem rootItem)
        {
            var borehole = wellhead.DefaultBorehole;
            if (borehole == null)
                return null;
            var perforations = GetPerforations(borehole).Where(b => b.IsActive && b.Location is DownholeLocation)
                .OrderBy(b => ((DownholeLocation) b.Location).TopMeasuredDepth).ToList();
            for (var index = 0; index < perforations.Count; index++)
            {
                var overlap = false;
                var perforation = perforations[index];
                if (index < perforations.Count - 1)
                {
                    var nextPerforation = perforations.ElementAt(index + 1);
                    var location = (DownholeLocation) perforation.Location;
                    var nextlocation = (DownholeLocation) nextPerforation.Location;
                    // A NaN bottom depth falls back to the top depth. The variable
                    // nextPerforationTopMd holds the next perforation's bottom depth under the
                    // same fallback.
                    var perforationBottomMD = double.IsNaN(location.BottomMeasuredDepth)
                        ? location.TopMeasuredDepth
                        : location.BottomMeasuredDepth;
                    var nextPerforationTopMd = double.IsNaN(nextlocation.BottomMeasuredDepth)
                        ? nextlocation.TopMeasuredDepth
                        : nextlocation.BottomMeasuredDepth;
                    // A single-point perforation uses only its top depth, whatever bottom depth is
                    // stored.
                    if (perforation.FluidEntryType == FluidEntryType.SinglePoint)
                    {
                        perforationBottomMD = location.TopMeasuredDepth;
                    }
                    if (nextPerforation.FluidEntryType == FluidEntryType.SinglePoint)
                    {
                        nextPerforationTopMd = nextlocation.TopMeasuredDepth;
                    }
                    if (perforation.FluidEntryType == FluidEntryType.SinglePoint || nextPerforation.FluidEntryType == FluidEntryType.SinglePoint)
                    {
                        overlap = DataHelper.AlmostLessThanOrEqualTo(location.TopMeasuredDepth, nextPerforationTopMd) && DataHelper.AlmostLessThanOrEqualTo(nextlocation.TopMeasuredDepth, perforationBottomMD);
                    }
                    else
                    {
                        overlap = DataHelper.AlmostLessThan(location.TopMeasuredDepth, nextPerforationTopMd) && DataHelper.AlmostLessThan(nextlocation.TopMeasuredDepth, perforationBottomMD);
                    }
                }
                if (overlap)
                {
                    var property = CoreResourceStrings.Validation_Completion_CompletionsCannotOverlap;
                    var validationIssue = new ValidationIssue(path, wellhead, property, borehole.WellHead, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Completion_CompletionsCannotOverlap);
                    return validationIssue;
                }
            }
            return null;
        }

        /// <summary>
        /// Collects perforations from every well string of the borehole, whether active or not.
        /// ValidateCompletions filters them afterwards.
        /// </summary>
        public static IEnumerable<Perforation> GetPerforations(Borehole borehole)
        {
            return
                borehole.WellStrings.SelectMany(i => i.DownholeEquipment)
                    .OfType<Perforation>().ToList();
        }

        /// <summary>
        /// Returns the parent of each nodal node, in path order. The cast uses as, so a nodal node
        /// whose parent is not a MeasurementPoint contributes a null entry.
        /// </summary>
        public static List<MeasurementPoint> FindAllMeasurementPoints(FlowPath flowPath)
        {
            List<MeasurementPoint> allMeasurementPointInThisFlowPath = new List<MeasurementPoint>();
            foreach (var flowPathNode in flowPath)
            {
                if (flowPathNode is NodalFlowPathNode)
                {
                    allMeasurementPointInThisFlowPath.Add(flowPathNode.ParentObject as MeasurementPoint);
                }
            }
            return allMeasurementPointInThisFlowPath;
        }

        /// <summary>
        /// Builds an index from point to paths. A point that appears in several flow paths ends up
        /// with each of those paths in its list, in processing order.
        /// </summary>
        private static void AssociatePathWithMeasurementPoint(IEnumerable<MeasurementPoint> allMeasurementPointInThisFlowPath, Dictionary<MeasurementPoint, List<FlowPath>> measurementPointInFlowPathDict, FlowPath currentFlowPath)
        {
            foreach (var MeasurementPoint in allMeasurementPointInThisFlowPath)
            {
                if (!measurementPointInFlowPathDict.ContainsKey(MeasurementPoint))
                {
                    measurementPointInFlowPathDict.Add(MeasurementPoint, new List<FlowPath>());
                }
                measurementPointInFlowPathDict[MeasurementPoint].Add(currentFlowPath);
            }
        }

        /// <summary>
        /// A path counts as producing when the flow direction at its last flow source node is known
        /// and true. A null direction counts as not producing.
        /// </summary>
        internal static bool IsProducingFlowPath(FlowPath flowPath)
        {
            var lastSourceNode = flowPath.GetLastFlowSourceNode();
            var flowDirection = flowPath.GetFlowDirectionFromNode(lastSourceNode);
            return flowDirection.HasValue && flowDirection.Value;
        }

        private static string GetSectionPath(string path, TubingSection section)
        {
            return ValidationExtensions.AddNameToPath(path, section);
        }

        /// <summary>
        /// Checks how tubulars relate to each other and returns every issue found. If the advanced
        /// minimum-section check finds problems, only the configuration and string checks run after
        /// it, and the outer string and per-string layout checks are skipped. A missing default
        /// borehole or an empty collection returns an empty list.
        /// </summary>
        public static List<ValidationIssue> ValidateTubularRelations(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path,
            ICollection<WellString> wellStringCollection)
        {
            var borehole = wellhead.DefaultBorehole;
            if (borehole == null || wellStringCollection == null || !wellStringCollection.Any())
            {
                return new List<ValidationIssue>();
            }

            var validationPath = GetPath(path, CoreResourceStrings.Validation_Tubulars);
            var validationIssues = ValidateAdvancedMinimumSections(wellhead, issues, path, wellStringCollection).ToList();

            if (validationIssues.Any())
            {
                ValidateTubingConfiguration(wellhead, issues, validationIssues, validationPath);
                ValidateTubingStrings(wellhead, issues, validationIssues, validationPath, path, wellStringCollection);
                return validationIssues;
            }

            var tubingIssues = new List<ValidationIssue>();

            ValidateTailPipeWithoutOpenHole(wellhead, issues, wellStringCollection, validationPath, tubingIssues, borehole);

            var validWellstrings = wellStringCollection.Where(x => x.IsValidTubing);
            foreach (var wellString in validWellstrings)
            {
                ValidateConsecutiveMd(wellhead, tubingIssues, issues, wellString, validationPath);
                // Within each valid tubing string, a section is paired with the next section in
                // the string's own order. An issue is raised when both end at almost the same
                // depth, for example 0 + 1000 and 500 + 500. Sorting only changes the visiting
                // order, since the neighbour comes from the unsorted list.
                foreach (var item in wellString.GetSections().OrderBy(x => x.TopMeasuredDepth))
                {
                    var sections = wellString.GetSections().ToList();
                    if (sections.IndexOf(item) + 1 >= sections.Count)
                        continue;
                    var secondItem = sections.ElementAt(sections.IndexOf(item) + 1);
                    if (!DataHelper.AlmostEqual(item.TopMeasuredDepth + item.Length, secondItem.TopMeasuredDepth + secondItem.Length))
                        continue;
                    var message = string.Format(CoreResourceStrings.Validation_Tubulars_CannotEndAtTheSameDepth, item.Name, secondItem.Name);
                    const string property = "TopMeasuredDepth";
                    var validationIssue = new ValidationIssue(GetSectionPath(validationPath, item), wellhead, property, wellString, null, ValidationMessageType.Others, message);
                    validationIssue.ExtraInfo = SectionType.Tubing;
                    // This key uses the same string and property as the consecutive depth check,
                    // so only the first such issue per string reaches the dictionary. The returned
                    // list still receives all of them.
                    var valKey = new ValidationIssueKey(wellhead,wellString,property);
                    if (issues != null)
                        issues.TryAdd(valKey, validationIssue);
                    tubingIssues.Add(validationIssue);
                }
            }

            ValidateTubingConfiguration(wellhead, issues, tubingIssues, validationPath);
            ValidateTubingStrings(wellhead, issues, tubingIssues, validationPath, path, wellStringCollection);

            return tubingIssues;
        }

        /// <summary>
        /// Advanced wells need sections in both the first casing string and the first tubing
        /// string. A casing with sections but a tubing string with no tubing-type section is
        /// flagged on the tubing string, and the reverse case is flagged on the casing string. Both
        /// empty or both present gives no issue.
        /// </summary>
        private static IEnumerable<ValidationIssue> ValidateAdvancedMinimumSections(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            string path, ICollection<WellString> wellStringCollection)
        {
            var result = new List<ValidationIssue>();
            if (!wellhead.IsAdvancedType() || !wellStringCollection.Any())
                return result;

            var validationPath = GetPath(path, CoreResourceStrings.Validation_Tubulars);
            var casingString = wellStringCollection.FirstOrDefault(x => x.TubingSectionsType == TubingSectionsType.Casing);
            var tubingString = wellStringCollection.FirstOrDefault(x => x.TubingSectionsType == TubingSectionsType.Tubing);
            if (casingString == null || tubingString == null)
                return result;

            var casingWithSections = casingString.Sections.Any() ? casingString : null;
            var tubingWithSections = tubingString.Sections.Any(s => s.IsTubing) ? tubingString : null;
            if (casingWithSections != null && tubingWithSections == null)
            {
                var validationIssue = new ValidationIssue(validationPath, wellhead, CoreResourceStrings.Validation_Tubulars_AdvancedViewMinimumSectionProperty, tubingString, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Tubulars_AdvancedViewMinimumTubingSection);
                validationIssue.ExtraInfo = SectionType.Tubing;
                issues?.TryAdd(new ValidationIssueKey(wellhead, tubingString, CoreResourceStrings.Validation_Tubulars_AdvancedViewMinimumSectionProperty), validationIssue);
                result.Add(validationIssue);
            }
            if (casingWithSections == null && tubingWithSections != null)
            {
                var validationIssue = new ValidationIssue(validationPath, wellhead, CoreResourceStrings.Validation_Tubulars_AdvancedViewMinimumSectionProperty, casingString, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Tubulars_AdvancedViewMinimumCasingSection);
                validationIssue.ExtraInfo = SectionType.Casing;
                issues?.TryAdd(new ValidationIssueKey(wellhead, casingString, CoreResourceStrings.Validation_Tubulars_AdvancedViewMinimumSectionProperty), validationIssue);
                result.Add(validationIssue);
            }
            return result;
        }

        /// <summary>
        /// For advanced wells, flags the first tail pipe when its top depth is not greater than the
        /// total tubing-only length of the longest tubing string. When that string has no tubing
        /// sections, the wellhead depth is used instead. For example, tubing totalling 2000 with a
        /// tail pipe top at 1990 gives an issue; a tail pipe with a NaN top or length is skipped.
        /// </summary>
        private static void ValidateTailPipeBelowTubing(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, List<ValidationIssue> tubingIssues,
            string path, WellString tubingString)
        {
            if (!wellhead.IsAdvancedType())
                return;

            var tailPipe = tubingString.FirstTailPipe;
            if (tailPipe == null || DataHelper.IsNaN(tailPipe.TopMeasuredDepth) || DataHelper.IsNaN(tailPipe.Length))
                return;

            var longestTubingString = wellhead.DefaultBorehole.GetLongestTubingString();
            var tubingBottomDepth = wellhead.WellheadDepth;
            if (longestTubingString.TubingSectionsOnly.Any())
                tubingBottomDepth = longestTubingString.CalcTotalLengthTubingOnly();
            // The comparison is written negated, so a NaN bottom depth also returns without an
            // issue.
            if (!(tailPipe.TopMeasuredDepth <= tubingBottomDepth))
                return;

            var tailPipeName = string.IsNullOrEmpty(tailPipe.Name) ? AnonymousTailPipeName : tailPipe.Name;
            // The caller passes the base path here, so this method adds the Tubulars segment
            // itself before the tail pipe name.
            var tailPipePath = GetPath(path, CoreResourceStrings.Validation_Tubulars);
            tailPipePath = GetPath(tailPipePath, tailPipeName);
            tailPipePath = GetPath(tailPipePath, TailPipeTopDepthSegment);
            var message = string.Format(CoreResourceStrings.Validation_Tubulars_TailTubingMustBeBelowTubing, wellhead.TubingConfig == TubingConfigType.DualString ? DualStringTubingLabel : string.Empty);
            var validationIssue = new ValidationIssue(tailPipePath, wellhead, CoreStrings.TopMD, tailPipe, null, ValidationMessageType.Others, message);
            issues?.TryAdd(new ValidationIssueKey(wellhead, tailPipe, CasingRelationProperty), validationIssue);
            tubingIssues.Add(validationIssue);
        }

        /// <summary>
        /// Works on the first well string that is not valid tubing. If that string has sections,
        /// they are sorted with CasingLiningComparer, the first one must not be a liner, and the
        /// gap check runs. The liner and open hole checks run in every case.
        /// </summary>
        private static void ValidateTailPipeWithoutOpenHole(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            ICollection<WellString> wellStringCollection, string validationPath, List<ValidationIssue> tubingIssues, Borehole borehole)
        {
            var tubingWithoutOpenHoleWsWithTailPipe = wellStringCollection.FirstOrDefault(x => !x.IsValidTubing);
            if (tubingWithoutOpenHoleWsWithTailPipe == null)
            {
                return;
            }
            var validTubingSections = tubingWithoutOpenHoleWsWithTailPipe.GetSections().ToList();
            if (validTubingSections.Any())
            {
                // The order comes from CasingLiningComparer(true); the section placed first is the
                // one checked against the outermost rule.
                validTubingSections.Sort(new CasingLiningComparer(true));
                if (validTubingSections[0].SectionType == SectionType.Liner)
                {
                    var message = string.Format(CoreResourceStrings.Validation_Tubulars_OutermostCannotBeLiner, validTubingSections[0].Name);
                    string property = CoreStrings.SectionType;
                    var validationIssue = new ValidationIssue(GetSectionPath(validationPath, validTubingSections[0]), wellhead, property, validTubingSections[0],
                        null, ValidationMessageType.Others, message);
                    validationIssue.ExtraInfo = SectionType.Casing;
                    var valKey = new ValidationIssueKey(wellhead, validTubingSections[0], property);
                    if (issues != null)
                        issues.TryAdd(valKey, validationIssue);
                    tubingIssues.Add(validationIssue);
                }

                ValidateNoGapInTubingWellString(wellhead, issues, tubingIssues, validationPath, tubingWithoutOpenHoleWsWithTailPipe, borehole);
            }

            ValidateLinerIssue(wellhead, issues, tubingIssues, validationPath, tubingWithoutOpenHoleWsWithTailPipe);
            ValidateClosedOpenHole(wellhead, issues, tubingIssues, validationPath, tubingWithoutOpenHoleWsWithTailPipe);
        }

        /// <summary>
        /// Each open hole section is compared with the other sections of its own string, and the
        /// first one that overlaps it gives an issue naming both. Issues are keyed on the open hole
        /// with the property Tubulars.
        /// </summary>
        private static void ValidateClosedOpenHole(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, List<ValidationIssue> tubingIssues, string validationPath, WellString tubingWithoutOpenHoleWsWithTailPipe)
        {
            var openHoleTs = tubingWithoutOpenHoleWsWithTailPipe.GetSections().Where(x => x.SectionType == SectionType.OpenHole).ToList();
            foreach (var openHole in openHoleTs)
            {
                var overlaptingTs = GetTubingSectionBeneathOrAlong(openHole);
                if (overlaptingTs == null)
                    continue;
                var message = string.Format(CoreResourceStrings.Validation_Tubulars_CannotOverlap, openHole.Name, overlaptingTs.Name);
                const string property = "Tubulars";
                var validationIssue = new ValidationIssue(GetSectionPath(validationPath, openHole), wellhead, property, openHole, null, ValidationMessageType.Others, message);
                validationIssue.ExtraInfo = SectionType.Casing;
                var valKey = new ValidationIssueKey(wellhead ,openHole ,property);
                if (issues != null)
                    issues.TryAdd(valKey, validationIssue);
                tubingIssues.Add(validationIssue);
            }
        }

        /// <summary>
        /// Non-open-hole sections are sorted with CasingLiningComparer and walked in that order.
        /// Each liner with bad depths or length gets a basic-info issue, and every section after
        /// the first is checked against the one before it.
        /// </summary>
        private static void ValidateLinerIssue(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, List<ValidationIssue> tubingIssues,
            string validationPath, WellString tubingWithoutOpenHoleWsWithTailPipe)
        {
            var liners = tubingWithoutOpenHoleWsWithTailPipe.GetSections().Where(x => x.SectionType != SectionType.OpenHole).ToList();
            liners.Sort(new CasingLiningComparer(true));
            TubingSection previousliner = null;
            foreach (var liner in liners)
            {
                if (liner.SectionType == SectionType.Liner)
                {
                    var isValid = ValidDetailsInLiner(liner);
                    if (!isValid)
                    {
                        var message = string.Format(CoreResourceStrings.Validation_Tubulars_BasicLinerInfo, liner.Name);
                        const string property = "SectionType";
                        var validationIssue = new ValidationIssue(GetSectionPath(validationPath, liner), wellhead, property, liner, null, ValidationMessageType.Others, message);
                        validationIssue.ExtraInfo = SectionType.Casing;
                        var valKey = new ValidationIssueKey(wellhead, liner, property);
                        if (issues != null)
                            issues.TryAdd(valKey, validationIssue);
                        tubingIssues.Add(validationIssue);
                    }
                }
                if (previousliner != null)
                {
                    ValidateLinerInsideLiner(liner, previousliner, validationPath, wellhead, tubingIssues, issues);
                }
                previousliner = liner;
            }
        }

        /// <summary>
        /// Starting from a section whose top is at the wellhead depth, repeatedly takes the first
        /// remaining section whose top is not below the deepest bottom reached so far, removing
        /// each one it takes. An issue is raised when sections remain and either the reached depth
        /// stops short of the deepest casing bottom by more than the tolerance, or the first
        /// leftover does not start at the wellhead depth. For example, 0-1000, 900-2000 and
        /// 2100-3000 with a deepest casing bottom of 3000 stop at 2000, and the message names the
        /// 2100-3000 section.
        /// </summary>
        private static void ValidateNoGapInTubingWellString(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, List<ValidationIssue> tubingIssues,
            string validationPath, WellString tubingWithoutOpenHoleWsWithTailPipe, Borehole borehole)
        {
            double deepestCasingDepth;
            var finalSection = tubingWithoutOpenHoleWsWithTailPipe.GetDeepestCasingSection(out deepestCasingDepth, true);
            var lastConnectedSectionBottomDepth = new List<double>();
            var validSections = tubingWithoutOpenHoleWsWithTailPipe.GetSections().ToList();

            // Order them from top to bottom.
            validSections.Sort((one, two) => one.TopMeasuredDepth.CompareTo(two.TopMeasuredDepth));
            var firstSection = validSections.FirstOrDefault();

            if (firstSection != null && validSections.Count > 0 && DataHelper.AlmostEqual(validSections[0].TopMeasuredDepth, borehole.WellHead.WellheadDepth))
            {
                // handle the situation casing has a gap, and tubing just bridge the gap and starts at wellhead depth.
                do
                {
                    lastConnectedSectionBottomDepth.Add(firstSection.BottomMeasuredDepth);
                    validSections.Remove(firstSection);
                    firstSection = validSections.FirstOrDefault(x =>
                        x.TopMeasuredDepth <= lastConnectedSectionBottomDepth.Max() ||
                        DataHelper.AlmostEqual(x.TopMeasuredDepth, lastConnectedSectionBottomDepth.Max()));
                } while (firstSection != null);
            }

            // When every section has been consumed no issue is raised, because the list is empty.
            if (finalSection != null && validSections.Count > 0)
            {
                if ((lastConnectedSectionBottomDepth.Any()
                     && lastConnectedSectionBottomDepth.Max() < finalSection.BottomMeasuredDepth - DataHelper.Tolerance)
                    || (validSections.Count > 0 && !DataHelper.AlmostEqual(validSections[0].TopMeasuredDepth, borehole.WellHead.WellheadDepth))
                )
                {
                    var message = string.Format(CoreResourceStrings.Validation_Tubulars_NoGapInTubingString, validSections[0].Name);
                    const string property = "Tubulars";
                    var validationIssue = new ValidationIssue(validationPath, wellhead, property, tubingWithoutOpenHoleWsWithTailPipe, null, ValidationMessageType.Others, message);
                    validationIssue.ExtraInfo = SectionType.Casing;
                    var valKey = new ValidationIssueKey(wellhead , tubingWithoutOpenHoleWsWithTailPipe , property);
                    if (issues != null)
                        issues.TryAdd(valKey, validationIssue);
                    tubingIssues.Add(validationIssue);
                }
            }
        }

        /// <summary>
        /// Advanced wells only. Dual string wells check the long string against the short string;
        /// concentric wells check lengths and whether the inner tubing fits in the outer tubing.
        /// Other configurations add nothing here.
        /// </summary>
        private static void ValidateTubingConfiguration(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, List<ValidationIssue> tubingIssues,
            string validationPath)
        {
            if (!wellhead.IsAdvancedType())
                return;

            switch (wellhead.TubingConfig)
            {
                case TubingConfigType.DualString:
                    ValidateLongStringNotShorterThanShortString(wellhead, issues, tubingIssues, validationPath);
                    break;
                case TubingConfigType.ConcentricTubing:
                    ValidateConcentricTubingLengths(wellhead, issues, tubingIssues, validationPath);
                    ValidateInnerTubingFitsInOuterTubing(wellhead, issues, tubingIssues, validationPath);
                    break;
            }
        }

        /// <summary>
        /// The fit-in-casing and tail pipe checks run on the first tubing-type string. The
        /// tubing-longer-than-casing check runs for each valid tubing string.
        /// </summary>
        private static void ValidateTubingStrings(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, List<ValidationIssue> tubingIssues,
            string validationPath, string path, ICollection<WellString> wellStringCollection)
        {
            var tubingString = wellStringCollection.FirstOrDefault(x => x.TubingSectionsType == TubingSectionsType.Tubing);
            if (tubingString != null)
            {
                ValidateTubingFitsInCasing(wellhead, issues, tubingIssues, validationPath, tubingString);
                ValidateTailPipeBelowTubing(wellhead, issues, tubingIssues, path, tubingString);
            }

            foreach (var wellString in wellStringCollection.Where(x => x.IsValidTubing))
            {
                ValidateTubingShorterThanCasing(wellhead, issues, tubingIssues, validationPath, wellStringCollection, wellString);
            }
        }

        /// <summary>
        /// Compares tubing length with the total length of the first non-tubing string, and only
        /// when that string is valid casing. Advanced wells with a tail pipe also compare the tail
        /// pipe string length and report it under a separate property.
        /// </summary>
        private static void ValidateTubingShorterThanCasing(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, List<ValidationIssue> issueList,
            string propertyPath, IEnumerable<WellString> wellStringCollection, WellString wellString)
        {
            var casingString = wellStringCollection.FirstOrDefault(x => !x.IsValidTubing);
            if (casingString == null || !casingString.IsValidCasing)
                return;

            var casingLength = casingString.CalcTotalLength(true);
            ValidateTubingShorterThanCasing(wellhead, issues, issueList, propertyPath, wellString, wellString.CalcTotalLengthTubingOnly(), casingLength);
            if (wellhead.IsAdvancedType() && wellString.HasTailPipe)
            {
                ValidateTubingShorterThanCasing(wellhead, issues, issueList, propertyPath, wellString, wellString.CalcTotalLengthTailPipeString(), casingLength, true);
            }
        }

        /// <summary>
        /// Raises an issue only when the tubing length is almost greater than the casing length, so
        /// lengths equal within tolerance pass. For example, 2100 against 2000 fails.
        /// </summary>
        private static void ValidateTubingShorterThanCasing(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, List<ValidationIssue> issueList,
            string propertyPath, WellString wellString, double tubingLength, double casingLength, bool tailPipe = false)
        {
            if (!DataHelper.AlmostGreaterThan(tubingLength, casingLength))
                return;

            var message = tailPipe ? CoreResourceStrings.Validation_Tubulars_TailTubingLongerThanCasing : CoreResourceStrings.Validation_Tubulars_TubingLongerThanCasing;
            var property = tailPipe ? TailPipeLongerThanCasingProperty : CasingRelationProperty;
            var validationIssue = new ValidationIssue(propertyPath, wellhead, property, wellString, null, ValidationMessageType.Others, message)
            {
                ExtraInfo = tailPipe ? SectionType.TailPipe : SectionType.Tubing
            };
            issues?.TryAdd(new ValidationIssueKey(wellhead, wellString, property), validationIssue);
            issueList.Add(validationIssue);
        }

        /// <summary>
        /// Dual string and concentric wells use their own fit checks for the tubing part, while
        /// other wells check each tubing section directly. Tail pipe sections are checked section
        /// by section in every configuration.
        /// </summary>
        private static void ValidateTubingFitsInCasing(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, List<ValidationIssue> issueList,
            string path, WellString tubingString)
        {
            if (wellhead.IsDualString())
            {
                ValidateDualStringFitsInCasing(wellhead, issues, issueList, path);
            }
            else if (wellhead.IsConcentricTubing())
            {
                ValidateConcentricTubingFitsInCasing(wellhead, issues, issueList, path);
            }
            else
            {
                ValidateSectionsFitInCasing(wellhead, issues, issueList, path, tubingString.TubingSectionsOnly, tubingString);
            }
            ValidateSectionsFitInCasing(wellhead, issues, issueList, path, tubingString.TailPipeSections, tubingString);
        }

        /// <summary>
        /// For each section, in depth order, finds the innermost casing string over its depth span.
        /// Within that string, only the overlapping section with the smallest inner diameter is
        /// compared.
        /// </summary>
        private static void ValidateSectionsFitInCasing(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, List<ValidationIssue> issueList,
            string path, IEnumerable<TubingSection> sections, IWellString wellString)
        {
            foreach (var tubingSection in sections.OrderBy(x => x.TopMeasuredDepth))
            {
                var casingString = wellString.Borehole.GetInnerMostCasingBetweenDepths(tubingSection.TopMeasuredDepth, tubingSection.TopMeasuredDepth + tubingSection.Length);
                if (casingString == null)
                    continue;

                var narrowestCasing = casingString.ValidOrderedSections
                    .Where(section => section.Overlap(tubingSection))
                    .OrderBy(section => section.InnerDiameter)
                    .FirstOrDefault();
                if (narrowestCasing != null)
                {
                    ValidateSectionFitsInside(wellhead, issues, issueList, path, tubingSection, narrowestCasing);
                }
            }
        }

        /// <summary>
        /// Sections that only meet at a boundary are skipped. Otherwise an outside diameter equal
        /// to or larger than the outer section's ID is reported, for example OD 0.12 against ID
        /// 0.12. The property and path label follow the borehole's OD or ID input mode.
        /// </summary>
        private static void ValidateSectionFitsInside(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, List<ValidationIssue> issueList,
            string path, TubingSection innerSection, TubingSection outerSection)
        {
            if (!outerSection.Overlap(innerSection))
                return;
            if (DataHelper.AlmostEqual(outerSection.Range.Start, innerSection.Range.End))
                return;
            if (DataHelper.AlmostEqual(outerSection.Range.End, innerSection.Range.Start))
                return;
            if (innerSection.GetOuterDiameter() >= outerSection.InnerDiameter)
            {
                var message = string.Format(CoreResourceStrings.Validation_Tubulars_TooWideToFitInside, innerSection.Name, outerSection.Name);
                var sectionPath = GetSectionPath(path, innerSection);
                var property = wellhead.DefaultBorehole.EnterODValue ? CoreStrings.OuterDiameter : CoreStrings.InnerDiameter;
                var displayName = wellhead.DefaultBorehole.EnterODValue ? CoreResourceStrings.Validation_Tubulars_Outside_Diameter : CoreResourceStrings.Validation_Tubulars_ID;
                sectionPath = GetPath(sectionPath, displayName);
                var validationIssue = new ValidationIssue(sectionPath, wellhead, property, innerSection, null, ValidationMessageType.Others, message)
                {
                    ExtraInfo = innerSection.SectionType
                };
                issues?.TryAdd(new ValidationIssueKey(validationIssue.RootItem, validationIssue.PropertyOwner, TooWideToFitKey), validationIssue);
                issueList.Add(validationIssue);
            }
        }

        /// <summary>
        /// Checks every valid non-tail-pipe section of the outer and inner concentric strings
        /// against each casing section it overlaps. A casing that is too small is reported on the
        /// casing string under an outer or inner property.
        /// </summary>
        private static void ValidateConcentricTubingFitsInCasing(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, List<ValidationIssue> issueList,
            string path)
        {
            if (!wellhead.IsConcentricTubing())
                return;

            var outerString = wellhead.DefaultBorehole.OuterWellString;
            var innerString = wellhead.DefaultBorehole.InnerWellString;
            var casingString = wellhead.DefaultBorehole.CasingWellString;
            if (casingString == null || outerString == null || innerString == null)
                return;
            if (!casingString.Sections.Any() || !outerString.NoneTailPipeSections.Any() || !innerString.NoneTailPipeSections.Any())
                return;

            foreach (var casingSection in casingString.ValidOrderedSections)
            {
                foreach (var outerSection in outerString.NoneTailPipeSections.Where(s => s.IsValidTubingSection))
                {
                    ValidateConcentricSectionFitsInCasing(wellhead, issues, issueList, path, outerSection, casingSection, casingString, true);
                }
                foreach (var innerSection in innerString.NoneTailPipeSections.Where(s => s.IsValidTubingSection))
                {
                    ValidateConcentricSectionFitsInCasing(wellhead, issues, issueList, path, innerSection, casingSection, casingString, false);
                }
            }
        }

        private static void ValidateConcentricSectionFitsInCasing(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, List<ValidationIssue> issueList,
            string path, TubingSection tubingSection, TubingSection casingSection, WellString casingString, bool isOuterTubing = true)
        {
            if (!casingSection.Overlap(tubingSection))
                return;
            // The casing passes only if its ID is almost greater than the tubing OD plus
            // MinimumClearance. For example, casing ID 0.15 with tubing OD 0.13 needs more than
            // 0.1554, so it fails.
            if (DataHelper.AlmostGreaterThan(casingSection.InnerDiameter, tubingSection.OuterDiameter + MinimumClearance))
                return;
            AddConcentricCasingTooSmallIssue(wellhead, issues, issueList, path, casingString, isOuterTubing);
        }

        /// <summary>
        /// All findings for one casing string and one label share a key, so one issue per side
        /// reaches the dictionary while the list gets every one.
        /// </summary>
        private static void AddConcentricCasingTooSmallIssue(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, List<ValidationIssue> issueList,
            string path, WellString casingString, bool isOuterTubing)
        {
            var tubingLabel = isOuterTubing ? OuterTubingLabel : InnerTubingLabel;
            var property = ConcentricCasingPropertyPrefix + tubingLabel + ConcentricCasingPropertySuffix;
            var message = string.Format(CoreResourceStrings.Validation_Tubulars_CasingIdNoLargeEnoughForConcentricTubing, tubingLabel);
            var validationIssue = new ValidationIssue(path, wellhead, property, casingString, null, ValidationMessageType.Others, message)
            {
                ExtraInfo = SectionType.Casing
            };
            issues?.TryAdd(new ValidationIssueKey(wellhead, casingString, property), validationIssue);
            issueList.Add(validationIssue);
        }

        /// <summary>
        /// Every overlapping pair of outer and inner non-tail-pipe sections is tested. The inner OD
        /// must stay below the outer ID minus 0.0127; for example, an outer ID of 0.1 allows an
        /// inner OD under 0.0873. Issues are placed on the outer section's ID.
        /// </summary>
        private static void ValidateInnerTubingFitsInOuterTubing(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, List<ValidationIssue> issueList,
            string path)
        {
            if (!wellhead.IsConcentricTubing())
                return;

            var innerString = wellhead.DefaultBorehole.InnerWellString;
            var outerString = wellhead.DefaultBorehole.OuterWellString;
            if (innerString == null || outerString == null || !innerString.Sections.Any() || !outerString.Sections.Any())
                return;

            foreach (var outerSection in outerString.ValidOrderedSections.Where(s => !s.IsTailPipe))
            {
                foreach (var innerSection in innerString.ValidOrderedSections.Where(s => !s.IsTailPipe))
                {
                    if (innerSection.Overlap(outerSection) && innerSection.GetOuterDiameter() >= outerSection.InnerDiameter - 0.0127)
                    {
                        var sectionPath = GetSectionPath(path, outerSection);
                        sectionPath = GetPath(sectionPath, CoreResourceStrings.Validation_Tubulars_ID);
                        var validationIssue = new ValidationIssue(sectionPath, wellhead, CoreStrings.InnerDiameter, outerSection, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Tubulars_TooSmallToFitInnerTubing);
                        issues?.TryAdd(new ValidationIssueKey(wellhead, outerSection, InnerTubingTooWideKey), validationIssue);
                        issueList.Add(validationIssue);
                    }
                }
            }
        }

        /// <summary>
        /// Flags concentric strings whose tubing-only lengths are almost equal, for example 2000
        /// and 2000. Different lengths pass.
        /// </summary>
        private static void ValidateConcentricTubingLengths(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, List<ValidationIssue> issueList,
            string path)
        {
            if (!wellhead.IsConcentricTubing())
                return;

            var innerString = wellhead.DefaultBorehole.InnerWellString;
            var outerString = wellhead.DefaultBorehole.OuterWellString;
            if (innerString == null || outerString == null || !innerString.Sections.Any() || !outerString.Sections.Any())
                return;

            var innerLength = innerString.CalcTotalLengthTubingOnly();
            var outerLength = outerString.CalcTotalLengthTubingOnly();
            if (DataHelper.AlmostEqual(innerLength, outerLength))
            {
                const string property = ConcentricSameDepthProperty;
                var validationIssue = new ValidationIssue(path, wellhead, property, innerString, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Tubulars_ConcentricTwoTubingWithSameMD)
                {
                    ExtraInfo = SectionType.Tubing
                };
                issues?.TryAdd(new ValidationIssueKey(wellhead, innerString, property), validationIssue);
                issueList.Add(validationIssue);
            }
        }

        /// <summary>
        /// For each casing section and each overlapping valid long-string section, the casing must
        /// hold the long section alone when no short-string section overlaps the casing section, or
        /// both sections with clearance otherwise.
        /// </summary>
        private static void ValidateDualStringFitsInCasing(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, List<ValidationIssue> issueList,
            string path)
        {
            if (!wellhead.IsDualString())
                return;

            var longString = wellhead.DefaultBorehole.LongWellString;
            var shortString = wellhead.DefaultBorehole.ShortWellString;
            var casingString = wellhead.DefaultBorehole.CasingWellString;
            if (casingString == null || shortString == null || longString == null)
                return;
            if (!casingString.Sections.Any() || !longString.NoneTailPipeSections.Any())
                return;

            foreach (var casingSection in casingString.ValidOrderedSections)
            {
                foreach (var longSection in longString.NoneTailPipeSections.Where(s => s.IsValidTubingSection))
                {
                    if (!casingSection.Overlap(longSection))
                        continue;

                    var shortSections = GetOverlappingSections(shortString, casingSection).ToList();
                    if (!shortSections.Any())
                    {
                        ValidateDualStringSectionsFitInCasing(wellhead, issues, issueList, path, longSection, null, casingSection, casingString);
                    }
                    else
                    {
                        foreach (var shortSection in shortSections)
                        {
                            ValidateDualStringSectionsFitInCasing(wellhead, issues, issueList, path, longSection, shortSection, casingSection, casingString);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Alone, the casing ID must be almost greater than the long OD. Together, long OD plus
        /// short OD plus MinimumClearance must not be almost greater than the casing ID. For
        /// example, 0.07 and 0.06 need 0.1554, so a casing ID of 0.15 fails.
        /// </summary>
        private static void ValidateDualStringSectionsFitInCasing(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, List<ValidationIssue> issueList,
            string path, TubingSection longSection, TubingSection shortSection, TubingSection casingSection, WellString casingString)
        {
            var requiredDiameter = longSection.OuterDiameter;
            if (shortSection == null)
            {
                if (DataHelper.AlmostGreaterThan(casingSection.InnerDiameter, requiredDiameter))
                    return;
            }
            else
            {
                requiredDiameter += shortSection.OuterDiameter + MinimumClearance;
                if (!DataHelper.AlmostGreaterThan(requiredDiameter, casingSection.InnerDiameter))
                    return;
            }
            AddDualStringCasingTooSmallIssue(wellhead, issues, issueList, path, casingString);
        }

        private static void AddDualStringCasingTooSmallIssue(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, List<ValidationIssue> issueList,
            string path, WellString casingString)
        {
            var validationIssue = new ValidationIssue(path, wellhead, CasingRelationProperty, casingString, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Tubulars_CasingIdNoLargeEnoughForDualString)
            {
                ExtraInfo = SectionType.Casing
            };
            issues?.TryAdd(new ValidationIssueKey(wellhead, casingString, CasingRelationProperty), validationIssue);
            issueList.Add(validationIssue);
        }

        /// <summary>
        /// Short-string sections are matched by overlap with the casing section, not with the long
        /// section.
        /// </summary>
        private static IEnumerable<TubingSection> GetOverlappingSections(WellString wellString, TubingSection section)
        {
            return wellString.ValidOrderedSections.Where(section.Overlap).ToList();
        }

        /// <summary>
        /// Reports at most once per well when the short string's tubing reaches at least as far as
        /// the long string's.
        /// </summary>
        private static void ValidateLongStringNotShorterThanShortString(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, List<ValidationIssue> issueList,
            string path)
        {
            if (!wellhead.IsDualString())
                return;
            if (!ShortTubingLongerThanLongTubing(wellhead))
                return;

            var longString = wellhead.DefaultBorehole.LongWellString;
            var shortString = wellhead.DefaultBorehole.ShortWellString;
            var validationIssue = new ValidationIssue(path, wellhead, LongStringShorterProperty, shortString, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Tubulars_LongStringShorterThanShortString)
            {
                ExtraInfo = SectionType.Tubing
            };
            issues?.TryAdd(new ValidationIssueKey(wellhead, longString, LongStringShorterProperty), validationIssue);
            issueList.Add(validationIssue);
        }

        /// <summary>
        /// True when the long string's tubing-only length is not almost greater than the short
        /// string's, so equal lengths count; long 1500 and short 1500 give true. Missing strings or
        /// sections give false. A zero or NaN long length gives false only when every long section
        /// has a NaN length.
        /// </summary>
        public static bool ShortTubingLongerThanLongTubing(WellHead wellhead)
        {
            var lWellString = wellhead.DefaultBorehole.LongWellString;
            var sWellString = wellhead.DefaultBorehole.ShortWellString;

            if (
                lWellString == null ||
                sWellString == null
                || !lWellString.Sections.Any() || !sWellString.Sections.Any())
            {
                return false;
            }

            var longTubingTotalLength = lWellString.CalcTotalLengthTubingOnly();
            if (DataHelper.IsNaNOrAlmostZero(longTubingTotalLength))
            {
                if(lWellString.Sections.All(s => s.Length.IsNaN()))
                    return false;
            }

            var shortTubingTotalLength = sWellString.CalcTotalLengthTubingOnly();

            return !DataHelper.AlmostGreaterThan(longTubingTotalLength, shortTubingTotalLength);
        }

        /// <summary>
        /// Walks sections in string order and flags a section whose bottom is above the previous
        /// section's bottom when both have the same section type. Sections of different types, such
        /// as tubing followed by tail pipe, are not compared. All issues for one string share a
        /// key.
        /// </summary>
        private static void ValidateConsecutiveMd(WellHead wellHead, List<ValidationIssue> tubingIssues, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            WellString Ws, string path)
        {
            TubingSection prevSection = null;
            foreach (var section in Ws.GetSections())
            {
                if (prevSection != null && section.BottomMeasuredDepth < prevSection.BottomMeasuredDepth
                    && section.SectionType == prevSection.SectionType
                )
                {
                    var message = string.Format(CoreResourceStrings.Validation_Tubulars_MustHaveHigherMeasuredDepth, section.Name, prevSection.Name);
                    const string property = "TopMeasuredDepth";
                    var validationIssue = new ValidationIssue(GetSectionPath(path, section), wellHead, property, Ws, null, ValidationMessageType.Others, message);
                    validationIssue.ExtraInfo = section.IsTailPipe ? SectionType.TailPipe : SectionType.Tubing;
                    var valKey = new ValidationIssueKey(wellHead , Ws , property);
                    if (issues != null)
                        issues.TryAdd(valKey, validationIssue);
                    tubingIssues.Add(validationIssue);
                }
                prevSection = section;
            }
        }

        /// <summary>
        /// Checks the single U value when that is the chosen method and the value is specified, and
        /// the fluid temperatures when they are mandatory. It then checks wellhead properties: the
        /// wellhead heat transfer property always, plus ambient temperature when the borehole uses
        /// it. A property with no rule is skipped.
        /// </summary>
        private static void ValidateHeatTransferProperties(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path)
        {
            var propertyList = new List<string> { HeatTransferWellheadProperty };
            string validationPath;
            ValidationIssue validationIssue;
            ValidationRule validationRule;
            var borehole = wellhead.DefaultBorehole;
            if (borehole != null)
            {
                const string coefficientProperty = HeatTransferCoefficientProperty;
                if (borehole.HeatTransferMethod == HeatTransferOption.InputSingleUValue
                    && borehole.HeatTransferCoefficientStatus == CalculateSpecifyTypes.Specify
                    && ValidationExtensions.HasValidationRule(borehole, coefficientProperty, rules, out validationRule))
                {
                    validationPath = GetPath(new[] { path, CoreResourceStrings.Validation_Borehole_HeatTransfer, CoreStrings.HeatTransferAverageUValue });
                    validationIssue = ValidationExtensions.ValidatePropertyWithRule(borehole, coefficientProperty, validationRule, validationPath, wellhead, false);
                    if (validationIssue != null)
                    {
                        var key = new ValidationIssueKey(wellhead, borehole, coefficientProperty);
                        issues.TryAdd(key, validationIssue);
                    }
                }
                if (borehole.UseWellHeadAmbientTemperature)
                {
                    propertyList.Add(AmbientTemperatureProperty);
                }
                if (wellhead.ProductionFluidMeasuredTemperatureIsMandatory)
                {
                    validateInVisibleProperty(borehole, issues, rules, path, wellhead, FluidTemperatureProperty, wellhead.TubingHeadFluidTemperatureDisplayName);
                }
                if (wellhead.ShortTubingProductionFluidMeasuredTemperatureIsMandatory)
                {
                    validateInVisibleProperty(borehole, issues, rules, path, wellhead, ShortTubingFluidTemperatureProperty);
                }
            }

            foreach (var property in propertyList)
            {
                if (!ValidationExtensions.HasValidationRule(wellhead, property, rules, out validationRule))
                    continue;
                validationPath = GetPath(path, validationRule, property);
                // Ambient temperature replaces the rule-derived path with a fixed heat transfer
                // path.
                if (property == AmbientTemperatureProperty)
                {
                    validationPath = GetPath(new[] { path, CoreResourceStrings.Validation_Borehole_HeatTransfer, CoreStrings.WellheadAmbientTemperature });
                }
                validationIssue = ValidationExtensions.ValidatePropertyWithRule(wellhead, property, validationRule, validationPath, wellhead, false);
                if (validationIssue != null)
                {
                    var key = new ValidationIssueKey(wellhead, wellhead, property);
                    issues.TryAdd(key, validationIssue);
                }
            }
        }

        /// <summary>
        /// Merges the flow paths into one node list and returns false as soon as a distributed
        /// completion has an adjacent equipment node, above or below, whose MD lies strictly
        /// between the completion's top and bottom. For example, a completion from 2000 to 2100
        /// next to an ESP node at 2050 gives false. No flow paths gives true.
        /// </summary>
        private static bool HasNoFlowPathEquipmentOverlap(WellHead wellhead)
        {
            if (wellhead.FlowPaths == null || !wellhead.FlowPaths.Any())
                return true;

            var flowPath = BuildCombinedFlowPath(wellhead.FlowPaths, wellhead.IsInjection);
            for (var i = 0; i < flowPath.Count; i++)
            {
                var node = flowPath[i];
                if (!(node is PerforationFlowPathNode) || !((Perforation)node.ParentObject).IsDistributedCompletion())
                    continue;

                var perforation = (Perforation)node.ParentObject;
                var location = perforation.Location as DownholeLocation;
                var previousNode = FindAdjacentEquipmentNode(flowPath, node, true);
                if (previousNode != null && location != null && previousNode.MD > location.TopMeasuredDepth && previousNode.MD < location.BottomMeasuredDepth)
                    return false;
                var nextNode = FindAdjacentEquipmentNode(flowPath, node, false);
                if (nextNode != null && location != null && nextNode.MD > location.TopMeasuredDepth && nextNode.MD < location.BottomMeasuredDepth)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Searches from the node toward the start or the end for the nearest perforation, other
        /// equipment, ESP or nodal node. It returns null on reaching a tubing node that splits the
        /// flow. The downward search stops before the last node of the path.
        /// </summary>
        private static FlowPathNode FindAdjacentEquipmentNode(FlowPath flowPath, FlowPathNode node, bool searchUpwards)
        {
            var index = flowPath.IndexOf(node);
            if (index < 0 || (index == 0 && searchUpwards) || (index == flowPath.Count - 1 && !searchUpwards))
                return null;

            var equipmentNodeTypes = new[] { FlowPathNodeType.Perforation, FlowPathNodeType.OtherEquipment, FlowPathNodeType.Esp, FlowPathNodeType.Nodal };
            if (searchUpwards)
            {
                for (var i = index - 1; i >= 0; i--)
                {
                    if (flowPath[i] is TubingFlowPathNode && flowPath[i].FlowEffect == FlowEffectType.enFlowSplit)
                        return null;
                    if (equipmentNodeTypes.Contains(flowPath[i].FlowPathNodeType))
                        return flowPath[i];
                }
            }
            else
            {
                for (var i = index + 1; i < flowPath.Count - 1; i++)
                {
                    if (flowPath[i] is TubingFlowPathNode && flowPath[i].FlowEffect == FlowEffectType.enFlowSplit)
                        return null;
                    if (equipmentNodeTypes.Contains(flowPath[i].FlowPathNodeType))
                        return flowPath[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Builds one path along the longest flow path with the most nodes: that path's nodes are
        /// added by type, and at each of its depths the other paths' nodes at almost the same MD
        /// are added, skipping virtual, nodal and already visited items. For injection, the longest
        /// path and the other paths are cloned and the longest clone is reversed, so the originals
        /// are not changed. visitedItems stops a parent object from being added twice.
        /// </summary>
        private static FlowPath BuildCombinedFlowPath(IEnumerable<FlowPath> flowPaths, bool isInjection)
        {
            var combinedPath = new FlowPath(new WellStringTopBottomHelper(null));
            var longestFlowPath = FlowPathBuilder.FindLongestFlowPathWithMostNode(flowPaths);
            IEnumerable<FlowPath> otherPaths = flowPaths.Except(new[] { longestFlowPath });
            if (isInjection)
            {
                longestFlowPath = longestFlowPath.Clone();
                longestFlowPath.Reverse();
                otherPaths = flowPaths.Where(otherPath => otherPath != longestFlowPath).Select(otherPath => otherPath.Clone()).ToList();
            }

            var visitedItems = new Dictionary<ModelItem, bool>();
            combinedPath.ReferencedTubingString = longestFlowPath.ReferencedTubingString;
            for (var i = 0; i < longestFlowPath.Count; i++)
            {
                var node = longestFlowPath[i];
                if (node.IsVirtualNode)
                    continue;

                var nextNode = i == longestFlowPath.Count - 1 ? null : longestFlowPath[i + 1];
                switch (node.FlowPathNodeType)
                {
                    // Nodal nodes are added in place only for injection. For production they are
                    // added after the other paths' nodes at that depth, near the end of the loop
                    // body.
                    case FlowPathNodeType.Nodal:
                        if (isInjection && !combinedPath.Contains(node))
                            combinedPath.Add(node);
                        visitedItems[node.ParentObject] = true;
                        break;
                    case FlowPathNodeType.OtherEquipment:
                    case FlowPathNodeType.Perforation:
                        // Perforations and other equipment are added only the first time their
                        // parent object is seen.
                        if (!visitedItems.ContainsKey(node.ParentObject))
                        {
                            if (!combinedPath.Contains(node))
                                combinedPath.Add(node);
                            visitedItems[node.ParentObject] = true;
                        }
                        break;
                    case FlowPathNodeType.Esp:
                    case FlowPathNodeType.Fcv:
                    case FlowPathNodeType.SlidingSleeve:
                    case FlowPathNodeType.GasLiftValve:
                        if (!combinedPath.Contains(node))
                            combinedPath.Add(node);
                        visitedItems[node.ParentObject] = true;
                        break;
                    case FlowPathNodeType.Tubing:
                        if (!combinedPath.Contains(node))
                            combinedPath.Add(node);
                        break;
                    case FlowPathNodeType.None:
                    case FlowPathNodeType.Packer:
                    case FlowPathNodeType.UserDefined:
                        break;
                    // Any node type not listed here throws ArgumentOutOfRangeException.
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // For injection, when the next node has the same depth, the merge of the other
                // paths waits for that node. Their nodes at this depth are then added once, after
                // the last longest-path node there.
                if (isInjection && nextNode != null && DataHelper.AlmostEqual(nextNode.MD, node.MD))
                    continue;

                foreach (var otherPath in otherPaths)
                {
                    if (otherPath == longestFlowPath)
                        continue;

                    foreach (var otherNode in otherPath.Where(x => DataHelper.AlmostEqual(x.MD, node.MD)))
                    {
                        if (otherNode.IsVirtualNode)
                            continue;
                        if (otherNode.ParentObject != null && visitedItems.ContainsKey(otherNode.ParentObject))
                            continue;
                        if (otherNode is NodalFlowPathNode)
                            continue;
                        if (!combinedPath.Contains(otherNode))
                            combinedPath.Add(otherNode);
                        if (otherNode.ParentObject != null)
                            visitedItems[otherNode.ParentObject] = true;
                    }
                }

                if (node is NodalFlowPathNode && !isInjection)
                {
                    if (!combinedPath.Contains(node))
                        combinedPath.Add(node);
                    visitedItems[node.ParentObject] = true;
                }
            }
            return combinedPath;
        }

        private static string GetDepthOrderMessage(string property)
        {
            if (property == CoreStrings.TopMD)
            {
                return CoreResourceStrings.Validation_Tubulars_TopMD + TopAboveBottomSeparator + CoreResourceStrings.Validation_Tubulars_ToMD;
            }
            return CoreResourceStrings.Validation_Tubulars_ToMD + BottomBelowTopSeparator + CoreResourceStrings.Validation_Tubulars_TopMD;
        }

        /// <summary>
        /// A liner is valid only with a numeric top and length, a positive length, and a top above
        /// its bottom. For example, top 1000 with length 0 is invalid.
        /// </summary>
        private static bool ValidDetailsInLiner(TubingSection liner)
        {
            if (double.IsNaN(liner.TopMeasuredDepth) || double.IsNaN(liner.Length))
                return false;
            return !(liner.Length <= 0 || liner.TopMeasuredDepth >= liner.BottomMeasuredDepth);
        }

        /// <summary>
        /// Compares a section with the one before it in comparer order and stops at the first
        /// problem found. The problems are: a casing at the same top as a preceding liner, a
        /// section that does not fit inside the previous one, a casing shorter than a preceding
        /// casing, or a liner whose bottom is shallower than the previous section's. Returns false
        /// when an issue was added.
        /// </summary>
        private static bool ValidateLinerInsideLiner(TubingSection currentSection, TubingSection previousSection, string path, ModelItem rootItem,
            List<ValidationIssue> tubingIssues, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
        {
            ValidationIssue validationIssue;
            string message;
            if (previousSection.SectionType == SectionType.Liner && currentSection.SectionType == SectionType.Casing
                && DataHelper.AlmostEqual(previousSection.TopMeasuredDepth, currentSection.TopMeasuredDepth))
            {
                message = string.Format(CoreResourceStrings.Validation_Tubulars_CannotBeInsideOf, currentSection.Name, previousSection.Name);
                validationIssue = new ValidationIssue(path, rootItem, LinerInsideCasingProperty, currentSection, null, ValidationMessageType.Others, message);
                issues?.TryAdd(new ValidationIssueKey(rootItem, currentSection, LinerInsideCasingProperty), validationIssue);
                tubingIssues?.Add(validationIssue);
                return false;
            }

            if (!ValidateSectionFitsInsideSection(previousSection, currentSection, path, rootItem, tubingIssues, issues))
                return false;

            // A casing following a longer casing fails, for example lengths 2000 then 1500.
            // Lengths equal within tolerance pass.
            if (currentSection.SectionType == SectionType.Casing && previousSection.SectionType == SectionType.Casing
                && previousSection.Length > currentSection.Length && !DataHelper.AlmostEqual(previousSection.Length, currentSection.Length))
            {
                message = string.Format(CoreResourceStrings.Validation_Tubulars_ShouldBeLongerThan, currentSection.Name, previousSection.Name);
                validationIssue = new ValidationIssue(path, rootItem, CasingShorterProperty, currentSection, null, ValidationMessageType.Others, message);
                issues?.TryAdd(new ValidationIssueKey(rootItem, currentSection, CasingShorterProperty), validationIssue);
                tubingIssues?.Add(validationIssue);
                return false;
            }

            var currentBottom = currentSection.TopMeasuredDepth + currentSection.Length;
            var previousBottom = previousSection.TopMeasuredDepth + previousSection.Length;
            // For example, a liner ending at 2500 after a section ending at 3000 is reported.
            if (currentSection.SectionType == SectionType.Liner && currentBottom < previousBottom && !DataHelper.AlmostEqual(currentBottom, previousBottom))
            {
                message = string.Format(CoreResourceStrings.Validation_Tubulars_ShouldGoDeeperThan, currentSection.Name, previousSection.Name);
                validationIssue = new ValidationIssue(path, rootItem, LinerNotDeepEnoughProperty, currentSection, null, ValidationMessageType.Others, message);
                issues?.TryAdd(new ValidationIssueKey(rootItem, currentSection, LinerNotDeepEnoughProperty), validationIssue);
                tubingIssues?.Add(validationIssue);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A section fits when the outer ID exceeds the inner ID plus twice the inner wall
        /// thickness, for example 0.2 against 0.15 + 2 x 0.01 = 0.17. A liner whose top equals the
        /// casing bottom with the same ID also passes, as does any liner inside a liner. Otherwise
        /// a too-wide issue is placed on the outer section.
        /// </summary>
        private static bool ValidateSectionFitsInsideSection(TubingSection outerSection, TubingSection innerSection, string path, ModelItem rootItem,
            List<ValidationIssue> tubingIssues, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
        {
            if (outerSection.InnerDiameter > innerSection.InnerDiameter + innerSection.WallThickness * 2)
                return true;
            if (outerSection.SectionType == SectionType.Casing && innerSection.SectionType == SectionType.Liner
                && DataHelper.AlmostEqual(outerSection.InnerDiameter, innerSection.InnerDiameter)
                && DataHelper.AlmostEqual(outerSection.TopMeasuredDepth + outerSection.Length, innerSection.TopMeasuredDepth))
                return true;
            if (outerSection.SectionType == SectionType.Liner && innerSection.SectionType == SectionType.Liner)
                return true;

            var message = string.Format(CoreResourceStrings.Validation_Tubulars_TooWideToFitInside, innerSection.Name, outerSection.Name);
            var validationIssue = new ValidationIssue(path, rootItem, TooWideToFitKey, outerSection, null, ValidationMessageType.Others, message);
            issues?.TryAdd(new ValidationIssueKey(rootItem, outerSection, TooWideToFitKey), validationIssue);
            tubingIssues?.Add(validationIssue);
            return false;
        }

        /// <summary>
        /// Returns the first other section in the string that strictly contains the open hole's top
        /// or bottom, or that lies wholly within the open hole. For example, open hole 2000-2500
        /// matches a casing 0-2100, because 2000 lies strictly between 0 and 2100.
        /// </summary>
        private static TubingSection GetTubingSectionBeneathOrAlong(TubingSection openHole)
        {
            var top = openHole.TopMeasuredDepth;
            var bottom = openHole.TopMeasuredDepth + openHole.Length;
            foreach (var section in openHole.WellString.GetSections())
            {
                if (section == openHole)
                    continue;
                var sectionTop = section.TopMeasuredDepth;
                var sectionBottom = section.TopMeasuredDepth + section.Length;
                if ((sectionTop < top && top < sectionBottom) || (sectionTop < bottom && bottom < sectionBottom) || (top <= sectionTop && sectionBottom <= bottom))
                    return section;
            }
            return null;
        }

        /// <summary>
        /// Applies only to wells using fixed gas lift injection in the advanced setup. The
        /// injection string is the outer tubing when concentric injection goes through it, and the
        /// casing otherwise; its stream outlet must have an associated fluid for the context's
        /// fluid mode.
        /// </summary>
        private static void ValidateFluidAsscociation(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            string path, ModelItem rootItem)
        {
            if (!wellhead.UseGasLiftFixedInjectionInAdvancedWell)
            {
                return;
            }

            var borehole = wellhead.DefaultBorehole;
            var wellstring = wellhead.IsInjectionThroughOuterTubingInConcentricTubing ? borehole.OuterWellString : borehole.CasingWellString;
            var associatedFluid =
            ModelItem.GetAssociatedFluidBasedOnModeFromContext(rootItem, wellstring.StreamOutlet);
            if (associatedFluid == null)
            {
                string validatePath = GetPath(new List<string>() { path, CoreResourceStrings.Validation_Well_SurfaceEquipment, CoreResourceStrings.Validation_Well_SurfaceEquipment_WellstreamOutlet, wellstring.DisplayName, CoreResourceStrings.Validation_AssociatedFLuid });
                var message = CoreResourceStrings.Validation_NoAssociatedFluid;
                string property = CoreStrings.AssociateFluidID;
                var validationIssue = new ValidationIssue(validatePath, rootItem, property, wellstring.StreamOutlet, null, ValidationMessageType.Others, message);
                var key = new ValidationIssueKey(validationIssue.RootItem, validationIssue.PropertyOwner, validationIssue.Property);
                issues.TryAdd(key, validationIssue);
            }
        }

        /// <summary>
        /// Flags each dummy gas lift injection in advanced wells that use gas lift valves, unless
        /// VpcFlag.IsVpcActive returns true. The path points at the item without the Name segment.
        /// </summary>
        private static void ValidateDummyGasLiftNotSupportedInAdvanced(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, ModelItem rootItem)
        {
            if(!wellhead.IsAdvancedType() || !wellhead.UseGasliftValve || !wellhead.GasliftInjections.Any(g => g.IsDummy) || VpcFlag.IsVpcActive()  )
                return;

            var dummyGasLiftList = wellhead.GasliftInjections.Where(g => g.IsDummy);
            foreach (var dummyGaslift in dummyGasLiftList)
            {
                var path = GetEquipmentPathForValidation(wellhead, dummyGaslift, false);
                var message = CoreResourceStrings.Validation_DummyGasLiftNotSupportedInAdvanced;
                string propertyName = CoreStrings.IsDummy;
                var validationIssue = new ValidationIssue(path, rootItem, propertyName, dummyGaslift, null, ValidationMessageType.Others, message);
                var key = new ValidationIssueKey(validationIssue.RootItem, validationIssue.PropertyOwner, validationIssue.Property);
                issues.TryAdd(key, validationIssue);
            }
        }

        /// <summary>
        /// Returns null for non-advanced wells and a list otherwise. Every PCP or rod pump is
        /// reported. Then each tubing group holding more than one ESP, gas lift injection or
        /// artificial-lift user equipment gets an issue on each of those items, unless all of them
        /// are gas lift injections. Groups are per string in dual string wells and a single group
        /// otherwise; for example, an ESP and a gas lift injection in one group give two issues.
        /// </summary>
        public static List<ValidationIssue> ValidateOneActivePumpOnlyAndNoPcpOrRodPumpInAdvancedWell(WellHead wellHead,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, List<Equipment> equipmentList)
        {
            if (!wellHead.IsAdvancedType())
                return null;

            //validate advanced wells do not support rod pump and pcp
            var invalidtype = new HashSet<Type>() { typeof(PCP), typeof(RodPump) };
            var invalidTypeList = equipmentList.Where(ep => invalidtype.Contains(ep.GetType()));
            var issueList = new List<ValidationIssue>();
            issueList.AddRange(ValidateNoRodPumpOrPCPInAdvancedWell(wellHead, issues, invalidTypeList));

            // validate only one pump
            var validArtificalType = new HashSet<Type>() { typeof(ESP), typeof(GasLiftInjection) };
            foreach (var equipmentListByWellString in GetWellString(wellHead, equipmentList))
            {
                var listToCheck = equipmentListByWellString.Where(e =>
                {
                    if (validArtificalType.Contains(e.GetType()))
                        return true;

                    var userEquipment = e as UserEquipment;
                    return (userEquipment != null) && userEquipment.IsArtificialLift;
                }).ToList();
                if (listToCheck.Count > 1)
                {
                    if(listToCheck.All( x => x is GasLiftInjection))
                        continue;
                    issueList.AddRange(ValidateOnlyOneActivePumpInAdvancedWell(wellHead, issues, listToCheck));
                }
            }

            return issueList;
        }
        /// <summary>
        /// In dual string wells, equipment is grouped by well string Id for each tubing string of
        /// the current configuration. Other configurations return a single group with all the
        /// equipment.
        /// </summary>
        private static IEnumerable<IEnumerable<Equipment>> GetWellString(WellHead wellhead, IEnumerable<Equipment> equipmentList)
        {
            var returnList = new List<IEnumerable<Equipment>>();
            if (wellhead.IsDualString())
            {
                returnList.AddRange(wellhead.DefaultBorehole.TubingWellStringsForCurrentConfiguration.Select(wellString => 
                    equipmentList.Where(el => el.WellString.Id ==  wellString.Id)));
            }
            else
            {
                returnList.Add(equipmentList);
            }
            return returnList;
        }

        private static IEnumerable<ValidationIssue> ValidateOnlyOneActivePumpInAdvancedWell(WellHead wellHead,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, IEnumerable<Equipment> invalidTypeList)
        {
            var issueList = new List<ValidationIssue>();

            // Dual string wells get the dual string wording; other advanced wells get the general
            // multiple artificial lift message.
            var errorMessage = wellHead.IsDualString() ? CoreResourceStrings.Validation_DualString_Multi_Artificial : CoreResourceStrings.Validation_AdvancedWell_Multi_Artificial;
            foreach (var equipment in invalidTypeList)
            {
                var path = GetEquipmentPathForValidation(wellHead, equipment, false);
                if (path == null)
                {
                    continue;
                }

                AddErrorForEquipmentType(wellHead, issues, equipment, path, errorMessage, issueList);
            }

            return issueList;
        }

        private static IEnumerable<ValidationIssue> ValidateNoRodPumpOrPCPInAdvancedWell(WellHead wellHead,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, IEnumerable<Equipment> invalidTypeList)
        {
            var issueList = new List<ValidationIssue>();
            var typeLocalizeDictionary = new Dictionary<Type, string>()
            {
                {typeof(PCP), CoreResourceStrings.PCP},
                {typeof(RodPump), CoreResourceStrings.Validation_RodPump}
            };
            foreach (var equipment in invalidTypeList)
            {
                var path = GetEquipmentPathForValidation(wellHead, equipment, false);
                string typeName;
                // Only PCP and RodPump have localized type names here, so equipment of any other
                // type is skipped.
                if (path == null || !typeLocalizeDictionary.TryGetValue(equipment.GetType(), out typeName))
                {
                    continue;
                }

                var errorMessage = string.Format(CoreResourceStrings.Validation_AdvancedWell_NotSupportPCPAndRodPump, typeName);
                AddErrorForEquipmentType(wellHead, issues, equipment, path, errorMessage, issueList);
            }

            return issueList;
        }

        /// <summary>
        /// The key has an empty property, so each equipment can hold only one issue from these
        /// helpers. The list still receives every issue created.
        /// </summary>
        private static void AddErrorForEquipmentType(WellHead wellHead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Equipment equipment, string path,
            string errorMessage, ICollection<ValidationIssue> issueList)
        {
            var key = new ValidationIssueKey(wellHead, equipment, string.Empty);
            var issue = new ValidationIssue(path, wellHead, string.Empty, equipment, null, ValidationMessageType.Others, errorMessage);
            issueList.Add(issue);
            issues?.TryAdd(key, issue);
        }

        /// <summary>
        /// Runs only for non-advanced wells with gas lift. Builds the list of properties to check
        /// from the input option, valve use and temperature correction settings, and validates them
        /// together. Then, for fluid modes other than PVT, and excluding black oil with an
        /// associated existing fluid, it requires an associated fluid and checks that fluid's gas
        /// specific gravity when the option is AssociateExistingFluid and the fluid is black oil.
        /// </summary>
        public static void ValidateGasliftCommonProperties(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            if (!wellhead.GasliftInjections.Any() || wellhead.IsAdvancedType())
            {
                return;
            }

            // The path uses the name of the first gas lift injection.
            var validationPath = GetPath(new List<string>() {path, CoreResourceStrings.Validation_ArtificialLiftEquipment, wellhead.GasliftInjections.First().Name});
            List<string> allPropertyList = new List<string>();
            FluidMode? fluidmode = ModelItem.GetFluidModeFromContext(rootItem);
            if (wellhead.GasLiftInputOption == GasLiftInputOption.AssociateExistingFluid && fluidmode == FluidMode.fluidBlackOil)
                allPropertyList.Add(nameof(BlackOilFluid.GasSpecificGravity));
            if (wellhead.UseGasliftValve)
                allPropertyList.Add(nameof(WellHead.UseGasliftValve));
            if(wellhead.CanWriteTemperatureCorrection())  // gaslift temperature correction
                allPropertyList.Add(nameof(WellHead.AlhanatiCheck));
            // With temperature correction or valves on, the bubble point override and the pressure
            // list are checked. Otherwise the bubble point override and bubble intercept are still
            // checked as not required, under a not-enabled path.
            if (wellhead.AlhanatiCheck || wellhead.UseGasliftValve)
            {
                allPropertyList.Add("BubblePointPressureOverridden");
                // ValidateGaslPressureList is an iterator, so its own property checks run only
                // when AddRange enumerates it here.
                allPropertyList.AddRange(ValidateGaslPressureList(wellhead, issues, rules, validationPath, rootItem));
            }
            else
            {
                validateDisabledProperty(wellhead, issues, rules, validationPath, rootItem, "BubblePointPressureOverridden");
                validateDisabledProperty(wellhead, issues, rules, validationPath, rootItem, "ProductionBubbleIntercept");
            }

            if (wellhead.UseGasliftValve)
            {
                allPropertyList.Add("ValidSeatFlowCoefficient");
                allPropertyList.Add("ValveEngineeredPressureGradientCorrectionFactorFor8MConnectionDistance");
            }
            ValidationExtensions.ValidatePropertyList(wellhead, issues, rules, validationPath, rootItem, allPropertyList);

            if (fluidmode.HasValue && fluidmode.Value != FluidMode.fluidPVT 
                                   && !(fluidmode.Value == FluidMode.fluidBlackOil && wellhead.GasLiftInputOption == GasLiftInputOption.AssociateExistingFluid))
            {
                var fluid = ModelItem.GetAssociatedFluidBasedOnModeFromContext(rootItem, wellhead);
                if (fluid == null)
                {
                    validationPath = GetPath(validationPath, CoreResourceStrings.Validation_AssociatedFLuid);
                    var message = CoreResourceStrings.Validation_NoAssociatedFluid;
                    const string property = nameof(WellHead.AssociateFluidID);
                    var validationIssue = new ValidationIssue(validationPath, rootItem, property, wellhead, null, ValidationMessageType.Others, message);
                    var key = new ValidationIssueKey(validationIssue.RootItem, validationIssue.PropertyOwner, validationIssue.Property);
                    issues.TryAdd(key, validationIssue);
                    return;
                }
                ValidationRule gasSgRule;
                if (wellhead.GasLiftInputOption == GasLiftInputOption.AssociateExistingFluid 
                    && fluid is BlackOilFluid
                    && ValidationExtensions.HasValidationRule(fluid, nameof(BlackOilFluid.GasSpecificGravity), rules, out gasSgRule))
                {
                    validationPath = GetPath(new List<string>() { validationPath, CoreResourceStrings.Validation_AssociatedFLuid, CoreResourceStrings.Validation_BOFluid_GasSG});
                    validationPath = AddSeparatorToThePathEnd(validationPath);
                    var associateFluidGSGIssue = fluid.ValidatePropertyWithRule(nameof(BlackOilFluid.GasSpecificGravity), gasSgRule, validationPath, rootItem, false);
                    var assoicateFluidGsgKey = new ValidationIssueKey(rootItem, fluid, nameof(BlackOilFluid.GasSpecificGravity));
                    if (associateFluidGSGIssue != null)
                    {
                        issues.TryAdd(assoicateFluidGsgKey, associateFluidGSGIssue);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the rule and clears Required on the copy. The path is built by plain
        /// concatenation of the not-enabled label and the display name, without GetPath.
        /// </summary>
        private static void validateDisabledProperty(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem, string property)
        {
            ValidationRule validationRule;
            if (!ValidationExtensions.HasValidationRule(wellhead, property, rules, out validationRule))
                return;
            if (validationRule == null)
                return;
            var validationRuleCopy = new ValidationRule(validationRule);
            validationRuleCopy.Required = false;
            var validationPath = path + CoreResourceStrings.Validation_FollowingAttributesNotEnabled + validationRuleCopy.DisplayPropertyName;
            var valIssue = ValidationExtensions.ValidatePropertyWithRule(wellhead, property, validationRuleCopy, validationPath, rootItem, false);
            if (valIssue != null)
            {
                var valKey = new ValidationIssueKey(rootItem, wellhead, property);
                issues.TryAdd(valKey, valIssue);
            }
        }

        /// <summary>
        /// Validates a borehole property with its rule under the heat transfer path. The last path
        /// segment is partialpath when given, or the rule's display name otherwise.
        /// </summary>
        private static void validateInVisibleProperty(Borehole borehole, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem, string property, string partialpath = null)
        {
            ValidationRule validationRule;
            if (!ValidationExtensions.HasValidationRule(borehole, property, rules, out validationRule))
                return;
            if (validationRule == null)
                return;
            var validationPath = GetPath(new[] { path, CoreResourceStrings.Validation_Borehole_HeatTransfer, partialpath ?? validationRule.DisplayPropertyName });
            var validationIssue = ValidationExtensions.ValidatePropertyWithRule(borehole, property, validationRule, validationPath, rootItem, false);
            if (validationIssue == null)
                return;
            var key = new ValidationIssueKey(rootItem, borehole, property);
            issues.TryAdd(key, validationIssue);
        }

        /// <summary>
        /// Yields the property names the caller still has to check and runs some checks itself.
        /// Without valves it yields only the bubble intercept. Without multi-pointing and with
        /// VpcFlag inactive, it yields target rate and bubble intercept. Otherwise it checks the
        /// bubble intercept; production diagnostics then yield the minimum and maximum rates,
        /// report a minimum not below the maximum (for example 5 and 5) and check the target rate,
        /// while other diagnostics yield the target rate.
        /// </summary>
        private static IEnumerable<string> ValidateGaslPressureList(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            if (!wellhead.UseGasliftValve)
            {
                yield return "ProductionBubbleIntercept";
                yield break;
            }

            if (!wellhead.IsMultiPointing && !VpcFlag.IsVpcActive())
            {
                yield return nameof(WellHead.TargetInjectionRate);
                yield return "ProductionBubbleIntercept";
                yield break;
            }

            // Fixed injection diagnostics use the target injection pressure label; every other
            // type uses the surface gas injection pressure label.
            var pressure = (wellhead.DiagnosticsType == GLDiagnosticType.FixedInjection ? CoreStrings.TargetInjectionPressure_ValidationName : CoreStrings.SurfaceGasInjectionPressure_ValidationName);
            ValidationExtensions.ValidateProperty(wellhead, issues, rules, path, rootItem, "ProductionBubbleIntercept", pressure);
            if (wellhead.DiagnosticsType == GLDiagnosticType.Production)
            {
                yield return nameof(WellHead.MinimumInjectionRate);
                yield return nameof(WellHead.MaximumInjectionRate);
                if (!double.IsNaN(wellhead.MinimumInjectionRate)
                    && !double.IsNaN(wellhead.MaximumInjectionRate)
                    && wellhead.MinimumInjectionRate >= wellhead.MaximumInjectionRate)
                {
                    var minMaximumPath = GetPath(path, CoreStrings.MaximumInjectionRate_ValidationName);
                    var minMaximumMessage = CoreResourceStrings.Validation_Min_Max_Injection_Rate;
                    const string minMaximumProperty = nameof(WellHead.MaximumInjectionRate);
                    var validationIssueForMinimumMaximum = new ValidationIssue(minMaximumPath, rootItem, minMaximumProperty, wellhead, null, ValidationMessageType.Others, minMaximumMessage);
                    var minMaximumProperties = new ValidationIssueKey(rootItem, wellhead, minMaximumProperty);
                    issues?.TryAdd(minMaximumProperties, validationIssueForMinimumMaximum);
                }
                ValidationExtensions.ValidateProperty(wellhead, issues, rules, path, rootItem, nameof(WellHead.TargetInjectionRate), CoreStrings.TargetInjectionRate_Target_ValidationName);
                yield break;
            }

            yield return nameof(WellHead.TargetInjectionRate);
        }
    }
}
