/*
 * Checks every FluidLink in a batch and writes what it finds into the shared concurrent issue
 * dictionary supplied by the legacy cruft object, so the returned sequence is always
 * ValidationIssue.None. Each issue is stored under a key of root item, owning object and property
 * name. For each link, earlier issues tied to its gravel, location and completion model are
 * removed first. Then base properties, the duplicate or invalid name, relative permeability and
 * coning tables, skin inputs picked by IPR model and skin components, screen-to-wellbore diameter
 * and erosion-model checks run in turn. Issues go in with TryAdd, so the first issue stored for a
 * key stays and the order of the checks decides which message survives.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Toolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Group validator whose real output is the side effect on legacyCruft.Issues; Validate works
    /// through the items one at a time and keeps no state of its own between calls.
    /// </summary>
    public class FluidLinkValidator : GroupValidator<FluidLink>
    {
        #region Public methods

        /// <summary>
        /// Validates the items.
        /// </summary>
        /// <param name="items">Item(s) to be validated.</param>
        /// <param name="legacyCruft">object containing Issues and Rules</param>
        /// <returns>
        /// Validation issues. If there are no validation issues <see cref="ValidationIssue.None"/> must be returned.
        /// </returns>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            // Both disposables cover the whole loop and are disposed when it ends, including when
            // a check throws part way through the batch.
            using (new DurationLogger(true))
            using (Toolkit.Common.FacadeAccessor.StartPriming())
            {
                items = items.ToList(); //just enumerate once - to make sure Linq is happy ;)
                foreach (var item in items)
                {
                    // A target that is not a FluidLink becomes null here and is still passed on;
                    // the root object is cast directly, so it must be a ModelItem or the cast
                    // throws InvalidCastException.
                    var fluidLink = item.TargetObject as FluidLink;
                    Validate(fluidLink, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }

            // Results are reported only through the issue dictionary, so callers must read
            // legacyCruft.Issues rather than this return value.
            return ValidationIssue.None;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Runs every check for one fluid link in a fixed order. Stale issues are removed first
        /// because TryAdd never overwrites an existing key: without the removal, an old issue for a
        /// corrected property would stay and would block a new issue under the same key.
        /// </summary>
        private static void Validate(FluidLink fluidLink, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            // Removing all validation issues that were previously detected for properties referenced from within this FluidLink
            var previosIssues = issues.Keys.Where(x => ((ReferenceEquals(x.PropertyOwner, fluidLink.Gravel) ||
                                                        ReferenceEquals(x.PropertyOwner, fluidLink.Location) ||
                                                        (x.PropertyOwner is CompletionModel && ((CompletionModel)x.PropertyOwner).FluidLink == fluidLink)) &&
                                                        (ReferenceEquals(x.RootItem, rootItem) && (x.Validator is OverrideFluidSourceValidator || x.Validator is GroupValidator<Perforation>)))
                                                        || x.PropertyOwner is RelativePermeabilityPoint || x.PropertyOwner is CompletionConingPoint).
                ToList();
            // The keys were copied into a list before this loop, so removal works from a fixed
            // snapshot and does not depend on how the live dictionary enumerates while it changes.
            foreach (var key in previosIssues)
            {
                ValidationIssue issue;
                // TryRemove returns false if another thread already removed the key; that is
                // harmless, and the removed value is not needed.
                issues.TryRemove(key, out issue);
            }

            ValidateFluidLinkBase(fluidLink, issues, rules, path, rootItem);
            // The IPR model type is read once and shared by the completion-model, skin and MD
            // checks, which each branch on it.
            IPRModelType iprModel = fluidLink.GetIPRModelType();

            // The completion model helpers return at once when CompModel is null, so links without
            // a completion model still get the base, name and erosion checks.
            ValidateCompletionModelBase(fluidLink, issues, rules, path, iprModel);
            ValidateCompletionModelSkin(fluidLink, issues, rules, path, rootItem, iprModel);
            ValidateAssociatedFluidAndConingData(fluidLink, issues, rules, path, rootItem);

            // Runs after the skin checks, so its GravelScreenSize issue on the gravel object does
            // not collide with the skin keys, which use other property names.
            ValidateMdRelation(fluidLink, issues, path, rootItem, iprModel);
            ValidateScreenIdShotDensity(fluidLink, issues, path, rootItem, rules);
        }

        /// <summary>
        /// Validates the link's own fields. It checks the name and optional coning power, then name
        /// uniqueness, then reservoir pressure and temperature (taken from the associated zone when
        /// there is one). Perforations with a downhole location also get measured-depth checks.
        /// Issues for the link are keyed on the link itself.
        /// </summary>
        private static void ValidateFluidLinkBase(FluidLink fluidLink, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            var pathFluidLinkBase = path;

            // The completion name is always checked; coning data power is added only when the link
            // uses coning data, so a link without coning never reports on that field.
            var basePropertyNames = new List<string> { EngineeringPropertyNames.CompletionModel.Name };
            if (fluidLink.UseConingData)
                basePropertyNames.Add(EngineeringPropertyNames.FluidLink.ConingDataPower);

            ValidationRule validationRule;
            foreach (var basePropertyName in basePropertyNames)
            {
                // Properties without a rule in the rule dictionary are skipped silently;
                // HasValidationRule also supplies the rule used for the path and the check.
                if (fluidLink.HasValidationRule(basePropertyName, rules, out validationRule))
                {
                    var passedPath = GetPath(pathFluidLinkBase, validationRule, basePropertyName);
                    var validationIssue = fluidLink.ValidatePropertyWithRule(basePropertyName, validationRule, passedPath, rootItem);
                    if (validationIssue != null)
                    {
                        // This key (root, link, Name) is the same one the duplicate-name check
                        // builds later, so if a rule issue for the name is stored here, the
                        // duplicate-name message for this link is dropped by TryAdd.
                        var key = new ValidationIssueKey(rootItem, fluidLink, basePropertyName);
                        issues.TryAdd(key, validationIssue);
                    }
                }
            }

            // Runs after the base loop on purpose in effect: a name rule issue found above takes
            // precedence over the uniqueness and invalid-name issues for the same key.
            ValidateReservoirFluidSource(fluidLink, issues, rules, path, rootItem);

            // The zone's pressure and temperature replace the link's own reservoir values whenever
            // DataHelper.IsNullObject says a real zone is associated; only without a zone are the
            // link's values checked.
            var zone = fluidLink.GetAssociatedZone();
            double pressure;
            double temperature;
            if (!DataHelper.IsNullObject(zone))
            {
                pressure = zone.Pressure;
                temperature = zone.Temperature;
            }
            else
            {
                pressure = fluidLink.ReservoirPressure;
                temperature = fluidLink.ReservoirTemperature;
            }

            // Both the NaN check and the rule check run only when a rule exists for reservoir
            // pressure, so without a rule a missing pressure is not reported.
            if (fluidLink.HasValidationRule(EngineeringPropertyNames.FluidLink.ReservoirPressure, rules, out validationRule))
            {
                var passedPath = GetPath(pathFluidLinkBase, validationRule, EngineeringPropertyNames.FluidLink.ReservoirPressure);

                // A NaN pressure gets the "must be specified" issue first; because the rule check
                // below uses the same key, its issue is then ignored by TryAdd and the user sees
                // only the missing-value message.
                if (double.IsNaN(pressure))
                {
                    var key = new ValidationIssueKey(rootItem, fluidLink, EngineeringPropertyNames.FluidLink.ReservoirPressure);
                    ValidationIssue issue = new ValidationIssue(passedPath, rootItem, EngineeringPropertyNames.FluidLink.ReservoirPressure, fluidLink, null,
                                                    ValidationMessageType.Others, CoreResourceStrings.Validation_MustBeSpecified);
                    issues.TryAdd(key, issue);
                }

                // The resolved pressure (zone or link value) is passed to the rule check together
                // with the extra true argument, so the rule is applied to the value picked above.
                var validationIssue = fluidLink.ValidatePropertyWithRule(EngineeringPropertyNames.FluidLink.ReservoirPressure, validationRule, passedPath, rootItem, true, pressure);
                if (validationIssue != null)
                {
                    var key = new ValidationIssueKey(rootItem, fluidLink, EngineeringPropertyNames.FluidLink.ReservoirPressure);

                    issues.TryAdd(key, validationIssue);
                }
            }

            // Same pattern as pressure: the rule must exist, NaN gets "must be specified" first,
            // and the rule issue under the same key is kept only when no NaN issue was stored.
            if (fluidLink.HasValidationRule(EngineeringPropertyNames.FluidLink.ReservoirTemperature, rules, out validationRule))
            {
                var passedPath = GetPath(pathFluidLinkBase, validationRule, EngineeringPropertyNames.FluidLink.ReservoirTemperature);

                if (double.IsNaN(temperature))
                {
                    var key = new ValidationIssueKey(rootItem, fluidLink, EngineeringPropertyNames.FluidLink.ReservoirTemperature);
                    ValidationIssue issue = new ValidationIssue(passedPath, rootItem, EngineeringPropertyNames.FluidLink.ReservoirTemperature, fluidLink, null,
                                                    ValidationMessageType.Others, CoreResourceStrings.Validation_MustBeSpecified);
                    issues.TryAdd(key, issue);
                }

                // Passes the resolved temperature, which may come from the associated zone rather
                // than from the link.
                var validationIssue = fluidLink.ValidatePropertyWithRule(EngineeringPropertyNames.FluidLink.ReservoirTemperature, validationRule, passedPath, rootItem, true, temperature);
                if (validationIssue != null)
                {
                    var key = new ValidationIssueKey(rootItem, fluidLink, EngineeringPropertyNames.FluidLink.ReservoirTemperature);

                    issues.TryAdd(key, validationIssue);
                }
            }

            // The measured-depth checks below apply only to perforations whose location is a
            // DownholeLocation; other links end here after the pressure and temperature checks.
            var perforation = fluidLink as Perforation;
            if (perforation == null)
                return;

            var downholeLocation = perforation.Location as DownholeLocation;
            if (downholeLocation == null)
                return;

            // The MD check is called with true for every downhole perforation, and again with
            // false only for distributed fluid entry.
            DownholeEquipmentValidator.ValidateDownholeLocationMD(fluidLink, true, issues, pathFluidLinkBase, rootItem);

            if (perforation.FluidEntryType == FluidEntryType.Distributed)
            {
                DownholeEquipmentValidator.ValidateDownholeLocationMD(fluidLink, false, issues, pathFluidLinkBase, rootItem);

                // For distributed entry, an equal or reversed interval is an issue: top 2500 and
                // bottom 2500, or top 2600 and bottom 2500, both report the MD relation message.
                // The issue is keyed on the DownholeLocation's TopMeasuredDepth, and the removal
                // filter above clears it because the owner is the link's location.
                if (downholeLocation.TopMeasuredDepth >= downholeLocation.BottomMeasuredDepth)
                {
                    ValidationIssue issue = new ValidationIssue(pathFluidLinkBase, rootItem, EngineeringPropertyNames.Location.TopMeasuredDepth, downholeLocation, validationRule,
                                                                ValidationMessageType.Others, CoreResourceStrings.Validation_DownholeLocation_DistributedCompletion_MDrelation);
                    ValidationIssueKey key = new ValidationIssueKey(rootItem, downholeLocation, EngineeringPropertyNames.Location.TopMeasuredDepth);
                    issues.TryAdd(key, issue);
                }
            }
        }
        /// <summary>
        /// Reports a completion name shared with another perforation in the same borehole and,
        /// failing that, a name rejected by NameValidator. At most one issue is added, always under
        /// the link's CompletionModel.Name key.
        /// </summary>
        private static void ValidateReservoirFluidSource(FluidLink fluidLink, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            FluidLink fl = fluidLink;
            //check Duplicate completion name here

            var perforationsinSameBore = fl.WellString.Borehole.FlowPaths.SelectMany(f => f.OfType<PerforationFlowPathNode>())
                .GroupBy(p => new { p.PerforationName, p.ParentObject }).Select(x => x.First()).ToList();
            // The grouped list above keeps one node per distinct (perforation name, parent) pair
            // from every flow path of the borehole, so the same perforation reached through
            // several flow paths counts once. Only nodes whose parent is this link are then
            // tested.
            var perfNodes = perforationsinSameBore.Where(p => fl == p.ParentObject).ToList();
            // Names are taken from the de-duplicated nodes, so a count above one means a different
            // parent object uses the same name. For example, link X named P1 in two flow paths
            // plus link Y named P1 gives P1 a count of 2, and both X and Y are flagged when each
            // is validated.
            var perfNamesinSameBore = perforationsinSameBore.Select(p => p.PerforationName).ToList();
            foreach (var perfNode in perfNodes)
            {
                // String.Equals here is ordinal and case-sensitive, so "P1" and "p1" are treated
                // as different names.
                if (perfNamesinSameBore.Count(n => n.Equals(perfNode.PerforationName)) > 1)
                {
                    ValidationRule validationRuleName;
                    // Without a Name rule the method returns here, which also skips the
                    // invalid-name check further down.
                    if (!fl.HasValidationRule(EngineeringPropertyNames.CompletionModel.Name, rules, out validationRuleName))
                        return;

                    var pathName = GetPath(path, validationRuleName, EngineeringPropertyNames.CompletionModel.Name);
                    string msg = CoreResourceStrings.Validation_CompletionNameNotUnique;
                    ValidationIssue issue = new ValidationIssue(pathName, rootItem, EngineeringPropertyNames.CompletionModel.Name, fl, null,
                                                                ValidationMessageType.Others, msg);
                    ValidationIssueKey key = new ValidationIssueKey(rootItem, fl, EngineeringPropertyNames.CompletionModel.Name);
                    issues.TryAdd(key, issue);

                    // One duplicate issue is enough for the link, and returning also keeps a
                    // second, invalid-name issue from being tried under the same key.
                    return;
                }
            }

            // Reached only when no duplicate name was found for this link.
            if (NameValidator.IsNameInvalid(fl.Name))
            {
                ValidationExtensions.AddInvalidNameValidationIssue(fl, issues, rules, rootItem, path, false, EngineeringPropertyNames.CompletionModel.Name);
            }
        }

        /// <summary>
        /// Checks the relative permeability table of a Darcy completion, column by column. The
        /// direct cast assumes that a Darcy IPR model always comes with a DarcyCompletionModel; any
        /// other model type there throws.
        /// </summary>
        private static void ValidateCompletionModelBase(FluidLink fluidLink, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, IPRModelType iprModel)
        {
            if (fluidLink.CompModel == null)
                return;

            if (iprModel == IPRModelType.DarcyEquation)
            {
                var darcyCompModel = (DarcyCompletionModel)fluidLink.CompModel;
                // The table is checked only for steady-state Darcy models that use relative
                // permeability; transient models and models without the option skip it entirely.
                if (!darcyCompModel.IsTransient && darcyCompModel.UseRelativePermeability)
                {
                    // The shared path prefix is built once from the link path, the reservoir
                    // segment and the relative permeability segment; each column then appends its
                    // own column name.
                    var pathRelativePerm = GetPath(new List<string> { path, CoreResourceStrings.Validation_Fluidlink_Reservoir, CoreResourceStrings.Validation_CompletionModel_RelativePermeability });
                    // The points are copied into a List<ModelItem> because ValidateColumn takes
                    // rows in that form. Issues it adds are owned by RelativePermeabilityPoint
                    // rows, which the stale-issue filter clears on every run.
                    var relativePermeabilityData = new List<ModelItem>(darcyCompModel.RelativePermeabilityData);

                    var pathFull = GetPath(pathRelativePerm, CoreResourceStrings.Validation_CompletionModel_RelativePermeability_WaterSaturation);
                    ValidationExtensions.ValidateColumn(fluidLink, issues, rules, relativePermeabilityData, EngineeringPropertyNames.RelativePermeabilityPoint.WaterSaturation, pathFull, null, fluidLink.WellString.Borehole.WellHead, true);

                    pathFull = GetPath(pathRelativePerm, CoreResourceStrings.Validation_CompletionModel_RelativePermeability_Oil);
                    ValidationExtensions.ValidateColumn(fluidLink, issues, rules, relativePermeabilityData, EngineeringPropertyNames.RelativePermeabilityPoint.KroUnitless, pathFull, null, fluidLink.WellString.Borehole.WellHead, true);

                    pathFull = GetPath(pathRelativePerm, CoreResourceStrings.Validation_CompletionModel_RelativePermeability_Water);
                    ValidationExtensions.ValidateColumn(fluidLink, issues, rules, relativePermeabilityData, EngineeringPropertyNames.RelativePermeabilityPoint.KrwUnitless, pathFull, null, fluidLink.WellString.Borehole.WellHead, true);
                }
            }
        }

        /// <summary>
        /// Collects the names of the skin inputs that must be entered for the current IPR model and
        /// skin settings, then checks them against their rules. Most names belong to the completion
        /// model and are checked in the final loop. Gravel pack and perforation inputs live on
        /// other objects, so they are checked in place against those owners, with keys on those
        /// owners.
        /// </summary>
        private static void ValidateCompletionModelSkin(FluidLink fluidLink, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem, IPRModelType iprModel)
        {
            if (fluidLink.CompModel == null)
                return;

            ValidationIssue validationIssue;
            ValidationRule validationRule;
            string pathSkin;
            var propertyList = new List<string>();

            if (iprModel == IPRModelType.DarcyEquation)
            {
                var darcyCompModel = fluidLink.CompModel as DarcyCompletionModel;

                // When mechanical skin is not calculated, the user supplies it directly, so the
                // value itself needs checking.
                if (!darcyCompModel.CalculateMechanicalSkin)
                    propertyList.Add(EngineeringPropertyNames.DarcyCompletionModel.MechanicalSkin);

                // A directly entered rate-dependent skin uses the gas coefficient D property for
                // gas completions and the general coefficient property otherwise.
                if (!darcyCompModel.CalculateRateDependentSkin)
                    propertyList.Add(darcyCompModel.IsGasCompletion ? EngineeringPropertyNames.DarcyGasCompletionModel.RateDependentSkinCoefficientD : EngineeringPropertyNames.DarcyCompletionModel.RateDependentSkinCoefficient);

                // The component inputs below are needed only when at least one skin is calculated;
                // when both are entered directly, only the values added above are checked.
                bool calculateSkin = (darcyCompModel.CalculateMechanicalSkin || darcyCompModel.CalculateRateDependentSkin);

                if (calculateSkin)
                {
                    // SkinComponentsForCompletionType lists which skin components apply to each
                    // completion type, and each component adds its own inputs.
                    bool containsDamageZone = FluidLink.SkinComponentsForCompletionType[darcyCompModel.WellCompletionType].Contains(SkinComponentType.DamagedZone);
                    if (containsDamageZone)
                    {
                        propertyList.Add(CorePropertyNames.FluidLink.Completion.DamagedZoneThickness);
                        // For an absolute ratio type the absolute permeability property is
                        // checked, otherwise the ratio property; Expressions.GetPropertyName turns
                        // the lambda into the property's name string, which must match the rule
                        // key.
                        string damagezone = darcyCompModel.RatioType == CompletionRatioType.Absolute ? Expressions.GetPropertyName(() => darcyCompModel.DamagedZonePermeability) : Expressions.GetPropertyName(() => darcyCompModel.DamagedZonePermRatio);
                        propertyList.Add(damagezone);
                    }

                    bool containsCompactedZone = FluidLink.SkinComponentsForCompletionType[darcyCompModel.WellCompletionType].Contains(SkinComponentType.CompactedZone);
                    if (containsCompactedZone)
                    {
                        propertyList.Add(EngineeringPropertyNames.DarcyCompletionModel.CompactedZoneThickness);
                        string compactedzone = darcyCompModel.RatioType == CompletionRatioType.Absolute ? Expressions.GetPropertyName(() => darcyCompModel.CompactedZonePermeability) : Expressions.GetPropertyName(() => darcyCompModel.CompactedZonePermRatio);
                        propertyList.Add(compactedzone);
                    }

                    bool containsPartialPenetration = FluidLink.SkinComponentsForCompletionType[darcyCompModel.WellCompletionType].Contains(SkinComponentType.PartialPenetration);
                    // Open hole and open hole gravel pack have no casing perforations, which
                    // matters for the gravel pack inputs further down.
                    bool isCompletionTypeOpenholeOrOpenholeGravelPacked = darcyCompModel.WellCompletionType == PointCompletionType.OpenHole || darcyCompModel.WellCompletionType == PointCompletionType.OpenHoleGravelPack;

                    if (containsPartialPenetration)
                    {
                        // Partial penetration needs the completion interval and vertical
                        // permeability, again choosing absolute or ratio form by RatioType.
                        string completionInterval = darcyCompModel.RatioType == CompletionRatioType.Absolute ? Expressions.GetPropertyName(() => darcyCompModel.CompletionInterval) : Expressions.GetPropertyName(() => darcyCompModel.CompletionIntervalRatio);
                        propertyList.Add(completionInterval);

                        string farFieldVerticalPerm = darcyCompModel.RatioType == CompletionRatioType.Absolute ? Expressions.GetPropertyName(() => darcyCompModel.CompletionVerticalPermeability) : Expressions.GetPropertyName(() => darcyCompModel.CompletionVerticalPermRatio);
                        propertyList.Add(farFieldVerticalPerm);
                    }

                    bool containsGravelPack = FluidLink.SkinComponentsForCompletionType[darcyCompModel.WellCompletionType].Contains(SkinComponentType.GravelPack);
                    if (containsGravelPack)
                    {
                        // Gravel pack inputs are owned by the link's Gravel object, reached
                        // through CompModel.FluidLink, and their keys use Gravel as owner so the
                        // stale-issue filter finds them.
                        var gravelPackPropertyList = new List<string>();
                        gravelPackPropertyList.Add(EngineeringPropertyNames.GravelPack.DeviationCorrectedPermeability);
                        gravelPackPropertyList.Add(EngineeringPropertyNames.GravelPack.Skin);

                        // Casing perforation diameter and shot density are checked only for cased
                        // completions; an open hole gravel pack checks just the corrected
                        // permeability and the gravel pack skin.
                        if (!isCompletionTypeOpenholeOrOpenholeGravelPacked)
                        {
                            gravelPackPropertyList.Add(EngineeringPropertyNames.GravelPack.CasingPerfDiameter);
                            gravelPackPropertyList.Add(CorePropertyNames.FluidLink.Gravel.ShotDensity);
                        }

                        pathSkin = GetPath(path, CoreResourceStrings.Validation_Completion_Skin);
                        foreach (var propName in gravelPackPropertyList)
                        {
                            if (fluidLink.CompModel.FluidLink.Gravel.HasValidationRule(propName, rules, out validationRule))
                            {
                                var passedPath = GetPath(pathSkin, validationRule, propName);
                                validationIssue = fluidLink.CompModel.FluidLink.Gravel.ValidatePropertyWithRule(propName, validationRule, passedPath, rootItem);
                                if (validationIssue != null)
                                {
                                    var key = new ValidationIssueKey(rootItem, fluidLink.CompModel.FluidLink.Gravel, propName);
                                    issues.TryAdd(key, validationIssue);
                                }
                            }
                        }
                    }

                    bool containsPerfDisturbance = FluidLink.SkinComponentsForCompletionType[darcyCompModel.WellCompletionType].Contains(SkinComponentType.Perforation);
                    if (containsPerfDisturbance)
                    {
                        // Perforation skin inputs belong to the fluid link itself
                        // (CompModel.FluidLink), so they are checked and keyed on that object.
                        var perfPropertyList = new List<string>();
                        perfPropertyList.Add(EngineeringPropertyNames.Perforation.PerfSkin);
                        perfPropertyList.Add(EngineeringPropertyNames.Perforation.IpGunScaling);

                        // Frac pack completions do not check the perforation disturbance factor.
                        if (darcyCompModel.WellCompletionType != PointCompletionType.FracPack)
                            perfPropertyList.Add(EngineeringPropertyNames.Perforation.PerfDisturbanceFactorUnitless);

                        // The skin depth input applies only when the Karakas-Tariq perforation
                        // skin method is selected.
                        if (darcyCompModel.PerfSkinMethod == PerforationSkinMethod.KarakasTariq)
                            perfPropertyList.Add(EngineeringPropertyNames.Perforation.DarcyPerfSkinDepth);

                        pathSkin = GetPath(path, CoreResourceStrings.Validation_Completion_Skin);
                        foreach (var propName in perfPropertyList)
                        {
                            if (fluidLink.CompModel.FluidLink.HasValidationRule(propName, rules, out validationRule))
                            {
                                var passedPath = GetPath(pathSkin, validationRule, propName);
                                validationIssue = fluidLink.CompModel.FluidLink.ValidatePropertyWithRule(propName, validationRule, passedPath, rootItem);
                                if (validationIssue != null)
                                {
                                    var key = new ValidationIssueKey(rootItem, fluidLink.CompModel.FluidLink, propName);
                                    issues.TryAdd(key, validationIssue);
                                }
                            }
                        }
                    }

                    bool containsFracPack = FluidLink.SkinComponentsForCompletionType[darcyCompModel.WellCompletionType].Contains(SkinComponentType.FracPack);
                    if (containsFracPack)
                    {
                        // Each fracture skin option adds its own group of completion-model
                        // properties; options that are switched off add nothing.
                        if (darcyCompModel.UseFractureSkin)
                        {
                            propertyList.Add(EngineeringPropertyNames.DarcyCompletionModel.FractureSkinLength);
                            propertyList.Add(EngineeringPropertyNames.DarcyCompletionModel.FractureSkinConductivity);
                            propertyList.Add(EngineeringPropertyNames.DarcyCompletionModel.FractureSkinBeta);
                        }

                        if (darcyCompModel.UseFractureFaceSkin)
                        {
                            propertyList.Add(EngineeringPropertyNames.DarcyCompletionModel.FractureFaceSkinLength);
                            propertyList.Add(EngineeringPropertyNames.DarcyCompletionModel.FractureFaceSkinKh);
                        }

                        if (darcyCompModel.UseChokeFractureSkin)
                        {
                            propertyList.Add(EngineeringPropertyNames.DarcyCompletionModel.ChokeFractureSKinLength);
                            propertyList.Add(EngineeringPropertyNames.DarcyCompletionModel.ChokeFractureSkinKh);
                        }
                    }
                }
            }
            else if (iprModel == IPRModelType.BabuOdehPSS || iprModel == IPRModelType.JoshiSS)
            {
                // BabuOdehPSS and JoshiSS use a distributed completion model; if CompModel is not
                // one, the list stays empty and the final loop checks nothing.
                var distributedCompModel = fluidLink.CompModel as DistributedCompletionModel;
                if (distributedCompModel != null)
                {
                    // An entered mechanical skin is the only input when skin is not calculated; a
                    // calculated skin needs the full set of zone, liner, gravel pack, cement and
                    // pipe permeability inputs instead.
                    if (!distributedCompModel.CalculateSkin)
                    {
                        propertyList.Add(EngineeringPropertyNames.DistributedCompletionModel.MechanicalSkin);
                    }
                    else
                    {
                        propertyList.Add(Expressions.GetPropertyName(() => distributedCompModel.DamagedZoneThickness));
                        string damagedzone = distributedCompModel.RatioType == CompletionRatioType.Absolute ? Expressions.GetPropertyName(() => distributedCompModel.DamagedZonePermeability) : Expressions.GetPropertyName(() => distributedCompModel.DamagedZonePermRatio);
                        propertyList.Add(damagedzone);
                        propertyList.Add(Expressions.GetPropertyName(() => distributedCompModel.CompactedZoneThickness));
                        string compactedzone = distributedCompModel.RatioType == CompletionRatioType.Absolute ? Expressions.GetPropertyName(() => distributedCompModel.CompactedZonePermeability) : Expressions.GetPropertyName(() => distributedCompModel.CompactedZonePermRatio);
                        propertyList.Add(compactedzone);
                        propertyList.Add(EngineeringPropertyNames.DistributedCompletionModel.LinerThickness);
                        propertyList.Add(EngineeringPropertyNames.DistributedCompletionModel.LinerPermeability);
                        propertyList.Add(EngineeringPropertyNames.DistributedCompletionModel.GravelPackPermeability);
                        propertyList.Add(EngineeringPropertyNames.DistributedCompletionModel.CementPermeability);
                        propertyList.Add(EngineeringPropertyNames.DistributedCompletionModel.PipeOuterPermeability);
                    }
                }
            }

            // Every name collected above is validated on the completion model and keyed on it,
            // matching the stale-issue filter that removes CompletionModel-owned issues for this
            // link.
            pathSkin = GetPath(path, CoreResourceStrings.Validation_Completion_Skin);
            foreach (var propertyName in propertyList)
            {
                if (fluidLink.CompModel.HasValidationRule(propertyName, rules, out validationRule))
                {
                    var passedPath = GetPath(pathSkin, validationRule, propertyName);
                    validationIssue = fluidLink.CompModel.ValidatePropertyWithRule(propertyName, validationRule, passedPath, rootItem);
                    if (validationIssue != null)
                    {
                        var key = new ValidationIssueKey(rootItem, fluidLink.CompModel, propertyName);
                        issues.TryAdd(key, validationIssue);
                    }
                }
            }
        }

        /// <summary>
        /// Checks that a non-injection well has an associated fluid and validates the coning table.
        /// Both are skipped when there is no completion model, when the fluid mode cannot be read
        /// from the root, or when the mode is fluidPVT.
        /// </summary>
        private static void ValidateAssociatedFluidAndConingData(FluidLink fluidLink, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            if (fluidLink.CompModel == null)
                return;

            FluidMode? fluidMode = ModelItem.GetFluidModeFromContext(rootItem);
            if (fluidMode.HasValue && fluidMode.Value != FluidMode.fluidPVT)
            {
                // If any link of the well string, borehole or wellhead chain is missing, the well
                // is treated as producing, so the missing-fluid check still applies.
                bool isInjection = false;
                if (fluidLink.WellString != null && fluidLink.WellString.Borehole != null && fluidLink.WellString.Borehole.WellHead != null)
                    isInjection = fluidLink.WellString.Borehole.WellHead.IsInjection;

                IFluidSource zone = fluidLink.GetAssociatedZone();
                // The fluid is looked up for the associated zone when there is one, otherwise for
                // the link itself; the fallback happens only on a real null zone.
                Fluid fluid = ModelItem.GetAssociatedFluidBasedOnModeFromContext(rootItem, zone ?? fluidLink);
                if (!isInjection && DataHelper.IsNullObject(fluid))
                {
                    var pathFluid = GetPath(path, CoreResourceStrings.Validation_AssociatedFLuid);
                    string msg = CoreResourceStrings.Validation_NoAssociatedFluid;
                    ValidationIssue issue = new ValidationIssue(pathFluid, rootItem, EngineeringPropertyNames.WellHead.ReservoirFluid, fluidLink, null,
                                                                ValidationMessageType.Others, msg);
                    // The key is built from the issue's own root, owner and property, so it
                    // matches (root, link, ReservoirFluid).
                    ValidationIssueKey key = new ValidationIssueKey(issue.RootItem, issue.PropertyOwner, issue.Property);
                    issues.TryAdd(key, issue);
                }

                // Coning data is checked only when the link uses it; the three columns share the
                // fluid model path prefix.
                if (fluidLink.UseConingData)
                {
                    var pathCompModel = GetPath(path, CoreResourceStrings.Validation_CompletionModel_FluidModel);

                    var coningData = new List<ModelItem>(fluidLink.ConingData);
                    var pathConing = GetPath(pathCompModel, CoreResourceStrings.Validation_CompletionModel_ConingData_LiquidFlowrate);
                    ValidationExtensions.ValidateColumn(fluidLink, issues, rules, coningData, EngineeringPropertyNames.CompletionConingPoint.LiquidFlowrate, pathConing, null, fluidLink.WellString.Borehole.WellHead, true);

                    pathConing = GetPath(pathCompModel, CoreResourceStrings.Validation_CompletionModel_ConingData_GOR);
                    ValidationExtensions.ValidateColumn(fluidLink, issues, rules, coningData, EngineeringPropertyNames.CompletionConingPoint.GOR, pathConing, null, fluidLink.WellString.Borehole.WellHead, true);

                    pathConing = GetPath(pathCompModel, CoreResourceStrings.Validation_CompletionModel_ConingData_Watercut);
                    ValidationExtensions.ValidateColumn(fluidLink, issues, rules, coningData, EngineeringPropertyNames.CompletionConingPoint.WaterCut, pathConing, null, fluidLink.WellString.Borehole.WellHead, true);

                    // The row-count check runs after the column checks and is added through
                    // ValidationExtensions.AddNewIssue rather than TryAdd.
                    var issue = ValidateConingDataRows(fluidLink, pathCompModel, rootItem);
                    if (issue != null)
                        ValidationExtensions.AddNewIssue(issue, issues);
                }
            }
        }

        /// <summary>
        /// Returns an issue when coning data is used and the table has fewer than two rows; for
        /// example, 0 or 1 rows give an issue and 2 rows give null. A null table also gives null,
        /// so a missing table is not reported here. The issue uses pathPrefix as its path
        /// unchanged.
        /// </summary>
        public static ValidationIssue ValidateConingDataRows(FluidLink fluidLink, string pathPrefix, IValidation rootItem)
        {
            if (fluidLink.UseConingData && fluidLink.ConingData != null && fluidLink.ConingData.Count < 2)
            {
                var issue = new ValidationIssue(pathPrefix, rootItem, EngineeringPropertyNames.FluidLink.ConingData, fluidLink, null,
                    ValidationMessageType.Others, CoreResourceStrings.Validation_CompletionModel_ConingData_Rows);

                return issue;
            }
            return null;
        }

        /// <summary>
        /// Compares the gravel screen size with the Darcy wellbore diameter. It runs only for the
        /// Darcy IPR model, with a completion model and a dictionary present, a calculated skin,
        /// and a completion type whose skin components include both damaged zone and gravel pack.
        /// </summary>
        private static void ValidateMdRelation(FluidLink fluidLink, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem, IPRModelType iprModelType)
        {
            if (!(iprModelType == IPRModelType.DarcyEquation && fluidLink.CompModel != null && issues != null))
                return;

            var darcyCompModel = fluidLink.CompModel as DarcyCompletionModel;
            if (darcyCompModel == null)
                return;

            bool calculateSkin = (darcyCompModel.CalculateMechanicalSkin || darcyCompModel.CalculateRateDependentSkin);
            if (!calculateSkin)
                return;

            bool containsDamageZone = FluidLink.SkinComponentsForCompletionType[darcyCompModel.WellCompletionType].Contains(SkinComponentType.DamagedZone);
            if (!containsDamageZone)
                return;

            bool containsGravelPack = FluidLink.SkinComponentsForCompletionType[darcyCompModel.WellCompletionType].Contains(SkinComponentType.GravelPack);
            if (!containsGravelPack)
                return;

            // The issue is owned by the gravel object, so the stale-issue filter clears it at the
            // start of the next run for this link.
            var gravel = fluidLink.Gravel;
            
            var msg = ValidateWellDiameterScreenId(fluidLink);
            // ValidateWellDiameterScreenId returns null when the check cannot be made and an empty
            // string when it passed; IsNullOrWhiteSpace treats both as no issue.
            if (!string.IsNullOrWhiteSpace(msg))
            {
                ValidationIssue issue = new ValidationIssue(path, rootItem, EngineeringPropertyNames.GravelPack.GravelScreenSize, gravel, null,
                                                            ValidationMessageType.Others, msg);
                ValidationIssueKey key = new ValidationIssueKey(rootItem, gravel, EngineeringPropertyNames.GravelPack.GravelScreenSize);
                issues.TryAdd(key, issue);
            }
        }

        /// <summary>
        /// Compares the gravel screen size with the gravel casing ID. It returns null when there is
        /// no gravel or the screen size is NaN, the ID-relation message when the casing ID is known
        /// and the screen size is almost greater than it (DataHelper.AlmostGreaterThan with 5 as
        /// its third argument), and an empty string otherwise, including when the casing ID is NaN.
        /// </summary>
        public static string ValidateCasingIDScreenId(FluidLink fluidLink)
        {
            var gravel = fluidLink.Gravel;
            if (gravel == null)
                return null;
            double screenSize = gravel.GravelScreenSize;
            if (double.IsNaN(screenSize))
                return null;
            double wellDiameter = gravel.GravelCasingId;
            if (!double.IsNaN(wellDiameter) && DataHelper.AlmostGreaterThan(screenSize, wellDiameter, 5))
                return CoreResourceStrings.Validation_Completion_IDrelation_ScreenID_and_WellboreID;
            return string.Empty;
        }

        /// <summary>
        /// Same comparison as ValidateCasingIDScreenId, but against the Darcy model's wellbore
        /// diameter. It returns null for a non-Darcy model, missing gravel or a NaN screen size. A
        /// NaN wellbore diameter gives an empty string, so an unknown hole size never produces the
        /// message.
        /// </summary>
        public static string ValidateWellDiameterScreenId(FluidLink fluidLink)
        {
            var compModel = fluidLink.CompModel as DarcyCompletionModel;
            if (compModel == null)
                return null;
            double holeDiameter = compModel.WellboreDiameter;
            var gravel = fluidLink.Gravel;
            if (gravel == null)
                return null;
            double screenSize = gravel.GravelScreenSize;
            if (double.IsNaN(screenSize))
                return null;

            if (!double.IsNaN(holeDiameter) && DataHelper.AlmostGreaterThan(screenSize, holeDiameter, 5))
                return CoreResourceStrings.Validation_Completion_IDrelation_ScreenID_and_WellboreID;
            return string.Empty;
        }

        /// <summary>
        /// Extra checks for shot density and screen size on perforations, made only when the
        /// current workspace model's default erosion model is Salama2000. The method reads the
        /// global WorkspaceDataRoot.Current, so the outcome depends on the open workspace and not
        /// only on the arguments.
        /// </summary>
        private static void ValidateScreenIdShotDensity(FluidLink fluidLink, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem, Dictionary<ValidationRuleKey, ValidationRule> rules)
        {
            if (WorkspaceDataRoot.Current == null)
                return;
            var model = WorkspaceDataRoot.Current.Model;
            if (model == null)
                return;
            if (model.DefaultErosionModel != ErosionModel.Salama2000)
                return;

            var perforation = fluidLink as Perforation;
            if (perforation == null)
                return;

            // Both properties are validated on the perforation, and
            // ValidationExtensions.ValidatePropertyList looks up the rules for each one.
            var propertyList = new List<string>
                {
                    CorePropertyNames.FluidLink.Gravel.ShotDensity, EngineeringPropertyNames.GravelPack.GravelScreenSize
                };
            ValidationExtensions.ValidatePropertyList(perforation, issues, rules, path, rootItem, propertyList);
        }

        #endregion

    }
}
