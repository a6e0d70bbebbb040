/*
 * Checks gas-lift design operations and records each problem it finds as a validation issue in a
 * shared concurrent dictionary instead of returning it. The public batch entry point sends each
 * item's operation into a private per-operation routine. That routine runs fixed checks on the
 * producer, valve depth and temperature tables, valve types and associated fluid. It then builds a
 * list of property names from the operation's options and checks each name that has a registered
 * rule. Several checks narrow a registered rule's bounds using well geometry, such as packer,
 * perforation and wellhead depths, before validating. Issues are stored with TryAdd, so the first
 * issue stored under a key stays and later ones with the same key are dropped.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Adds the gas-lift design checks to the base group validator; every member is static except
    /// the batch size and the public entry point.
    /// </summary>
    public class GLDesignValidator : OperationGroupValidator<GLDesignOperation>
    {
        /// <summary>
        /// Template rule for each valve's injection depth when depths are overridden; Validate
        /// builds a new rule from it per valve and may replace its inclusive bounds with strict
        /// bounds from the wellhead and last packer depths.
        /// </summary>
        private static readonly ValidationRule InjDepthTableValidationRule = new ValidationRule
        {
            DisplayPropertyName = Strings.Perforation_PerforationSet_PerforationLocationDepth,
            GreaterThan = double.NaN,
            GreaterThanOrEqualTo = -304.8,
            LessThan = double.NaN,
            LessThanOrEqualTo = 304800,
            NumberOfSignificantDigits = 10,
            Required = true,
            UnitMeasurement = "ft"
        };
        /// <summary>
        /// Rule for each valve's injection temperature when temperatures are overridden; unlike the
        /// depth template it is passed to the validation call unchanged.
        /// </summary>
        private static readonly ValidationRule InjTempTableValidationRule = new ValidationRule
        {
            DisplayPropertyName = Strings.InjectionTemperatureTable,
            GreaterThan = double.NaN,
            GreaterThanOrEqualTo = 273.15,
            LessThan = double.NaN,
            LessThanOrEqualTo = 810.9277778,
            NumberOfSignificantDigits = 10,
            Required = true,
            UnitMeasurement = Strings.Unit_Temperature
        };
        /// <summary>
        /// Static and therefore shared by every validator instance and call; it holds property
        /// names, not values, and is filled once by AddCommonRequiredValidationRuleProperties.
        /// </summary>
        private static readonly HashSet<string> _commonRequiredValidationRuleProperties = new HashSet<string>();

        /// <summary>
        /// Read by each per-operation Validate call, which copies these names into its own list
        /// before adding the conditional ones.
        /// </summary>
        private static HashSet<string> CommonRequiredValidationRuleProperties
        {
            get
            {
                return _commonRequiredValidationRuleProperties;
            }
        }

        /// <summary>
        /// Fills the shared name set the first time it runs; the operation argument is used only
        /// inside the lambdas that name its properties.
        /// </summary>
        private static void AddCommonRequiredValidationRuleProperties(GLDesignOperation operation)
        {
            // Once the set has any entry it is never refilled, so every later call returns at
            // once.
            if (_commonRequiredValidationRuleProperties.Any())
            {
                return;
            }

            _commonRequiredValidationRuleProperties.Add(Expressions.GetPropertyName(() => operation.OperatingProdPressure));
            _commonRequiredValidationRuleProperties.Add(Expressions.GetPropertyName(() => operation.TargetInjectionRate));
            _commonRequiredValidationRuleProperties.Add(Expressions.GetPropertyName(() => operation.SurfaceGasTemperature));
            _commonRequiredValidationRuleProperties.Add(Expressions.GetPropertyName(() => operation.UnloadingGradient));
            _commonRequiredValidationRuleProperties.Add(Expressions.GetPropertyName(() => operation.MinValveSpacing));
            _commonRequiredValidationRuleProperties.Add(Expressions.GetPropertyName(() => operation.MinValveInjectionDP));
            // UnloadingGradient is already in the set, and a HashSet keeps a single copy of each
            // name, so this Add leaves the set unchanged.
            _commonRequiredValidationRuleProperties.Add(Expressions.GetPropertyName(() => operation.UnloadingGradient));
            _commonRequiredValidationRuleProperties.Add(Expressions.GetPropertyName(() => operation.LocatingDpValve));
            _commonRequiredValidationRuleProperties.Add(Expressions.GetPropertyName(() => operation.Manufacturer));
            _commonRequiredValidationRuleProperties.Add(Expressions.GetPropertyName(() => operation.Series));
            _commonRequiredValidationRuleProperties.Add(Expressions.GetPropertyName(() => operation.ValveType));
            _commonRequiredValidationRuleProperties.Add(Expressions.GetPropertyName(() => operation.ValveSize));
            _commonRequiredValidationRuleProperties.Add(Expressions.GetPropertyName(() => operation.PortSize));
        }

        /// <summary>
        /// Gives the valve type string that at least one design valve must match when valves are
        /// overridden; the chosen enum wins when the user may choose it, otherwise an orifice flag
        /// forces ORIF, otherwise the operation's own ValveType is used.
        /// </summary>
        private static string GetOperatingValveType(GLDesignOperation operation)
        {
            if (operation.CanChooseOperatingValveType)
            {
                // Maps each allowed choice to a type code; for example, PPO with ValveType equal
                // to PPORT yields PPORT, and PPO with any other ValveType yields PPO.
                switch (operation.OperatingValvesType)
                {
                    case OperatingValvesType.Orifice:
                        return "ORIF";
                    case OperatingValvesType.IPO:
                        return "IPO";
                    case OperatingValvesType.PPO:
                        return operation.ValveType == "PPORT"
                            ? "PPORT"
                            : "PPO";
                    default:
                        // Any OperatingValvesType value other than the three handled ones ends the
                        // whole validation call with an exception.
                        throw new ArgumentException("Invalid Valve Type");
                }
            }

            // Reached only when the type can't be chosen; with OrificeAtOpValveLoc false this
            // returns ValveType, which may be null or empty.
            return operation.OrificeAtOpValveLoc
                ? "ORIF"
                : operation.ValveType;
        }

        /// <summary>
        /// Names the property that an operating-valve mismatch issue points at, following the same
        /// branches as GetOperatingValveType.
        /// </summary>
        private static string GetOperatingValveTypePropertyName(GLDesignOperation operation)
        {
            if (operation.CanChooseOperatingValveType)
            {
                return Expressions.GetPropertyName(() => operation.OperatingValvesType);
            }

            // The empty result tells ValidateValveTypeMatchForOverride to skip its check when the
            // type is neither choosable nor forced to orifice.
            return operation.OrificeAtOpValveLoc
                ? Expressions.GetPropertyName(() => operation.OrificeAtOpValveLoc)
                : string.Empty;
        }

        /// <summary>
        /// Upper limit on how many items the caller passes to Validate at once.
        /// </summary>
        public override int MaximumBatchSize
        {
            get
            {
                return 250;
            }
        }

        /// <summary>
        /// Processes each item in order and writes results into legacyCruft.Issues; the returned
        /// sequence is always ValidationIssue.None, so callers must read the dictionary for
        /// results.
        /// </summary>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger(true))
            using (FacadeAccessor.StartPriming())
            {
                // Turns the input into a list so it is enumerated a single time, inside the
                // logging and priming scopes opened above.
                items = items.ToList();
                foreach (var item in items)
                {
                    // The as-cast gives null when the target is not a GLDesignOperation; the code
                    // after it treats the result as a valid operation.
                    var operation = item.TargetObject as GLDesignOperation;
                    // Must run before Validate, which copies the shared name set into its property
                    // list.
                    AddCommonRequiredValidationRuleProperties(operation);
                    Validate(operation, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }

            return ValidationIssue.None;
        }

        /// <summary>
        /// Runs every check for one operation in a fixed order; issue keys are built from the
        /// operation, so issues of different operations never collide, while repeated checks on the
        /// same operation and property keep only the first issue.
        /// </summary>
        private static void Validate(
            GLDesignOperation operation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            // An operation with no wellhead gets no checks at all, not even the name check.
            if (null == operation.WellHead)
            {
                return;
            }

            ValidateNameIsNotEmpty(operation, issues, path);
            ValidationExtensions.ValidateWellVpc(operation, issues);
            // The missing-producer and inactive-producer issues are mutually exclusive; IsActive
            // is read only when a producer exists.
            if (null == operation.Producer)
            {
                ValidationExtensions.AddNewIssue(new ValidationIssue(
                    path,
                    rootItem,
                    CoreResourceStrings.Validation_Operation_NoProducer,
                    operation,
                    null,
                    ValidationMessageType.Others,
                    CoreResourceStrings.Validation_Operation_NoProducer), issues);
            }
            else if (!operation.Producer.IsActive)
            {
                ValidationExtensions.AddNewIssue(new ValidationIssue(
                    path,
                    rootItem,
                    CoreResourceStrings.Validation_Operation_ProducerInactive,
                    operation,
                    null,
                    ValidationMessageType.Others,
                    CoreResourceStrings.Validation_Operation_ProducerInactive), issues);
            }

            // Collects the property names checked by the generic loop near the end; the checks
            // before that loop add their issues directly.
            var validationProperties = new List<string>();
            // Taken as a list once and shared by the table, override and valve-type checks below.
            var injections = operation.DesignValves.ToList();
            // Runs before any rule-driven property check, so a design-spacing issue is in the
            // dictionary first.
            ValidateValveDeptTempTable(operation, issues, rules, path, injections);

            ValidationIssue valveDpControlIssue;
            var outletPressurePropertyName = Expressions.GetPropertyName(() => operation.OutletPressure);
            ValidationRule outletPressureRule;
            // Validates OutletPressure only when a rule is registered for it; the same check runs
            // again below, and TryAdd leaves the first stored issue in place.
            if (operation.HasValidationRule(outletPressurePropertyName, rules, out outletPressureRule))
            {
                var outletPressurePropertyPath = GetPath(path, outletPressureRule, outletPressurePropertyName);
                valveDpControlIssue = operation.ValidatePropertyWithRule(
                    outletPressurePropertyName,
                    outletPressureRule,
                    outletPressurePropertyPath,
                    operation);
                if (valveDpControlIssue != null)
                {
                    var key = new ValidationIssueKey(operation, operation, outletPressurePropertyName);
                    issues.TryAdd(key, valveDpControlIssue);
                }
            }

            // Each enabled override flag adds one per-valve check; with none set the loop is
            // skipped, and OverrideValve alone enters the loop without validating anything in it.
            if (operation.OverrideDepth || operation.OverrideTemperature || operation.OverrideValve)
            {
                foreach (var valve in injections)
                {
                    if (operation.OverrideDepth)
                    {
                        // The node path is built from the rule's display name, so every valve's
                        // depth issue shares this path and differs only in its key.
                        var depthValidationPath = GetPath(path, InjDepthTableValidationRule.DisplayPropertyName);
                        var depth = valve.MD;
                        // A new rule is built per valve so each valve's bound changes start from
                        // the static template again.
                        var depthValidationRule = new ValidationRule(InjDepthTableValidationRule);
                        var lastPackerDepth = operation.WellHead.GetLastPackerDepth();
                        // With a known last packer depth the inclusive upper bound is dropped for
                        // a strict one; for example, a packer at 3000 with a wellhead depth of 50
                        // gives the rule 50 < depth < 3000.
                        if (DataHelper.IsNotNaN(lastPackerDepth))
                        {
                            depthValidationRule.LessThan = lastPackerDepth;
                            depthValidationRule.LessThanOrEqualTo = double.NaN;
                        }

                        // A known wellhead depth replaces the template's inclusive lower bound
                        // with a strict bound at that depth.
                        if (DataHelper.IsNotNaN(operation.WellHead.WellheadDepth))
                        {
                            depthValidationRule.GreaterThanOrEqualTo = double.NaN;
                            depthValidationRule.GreaterThan = operation.WellHead.WellheadDepth;
                        }

                        // The depth value is passed in directly, so the valve's MD is checked
                        // instead of reading a property from the operation.
                        var depthIssue = operation.ValidatePropertyWithRule(
                            Strings.Perforation_PerforationSet_PerforationLocationDepth, depthValidationRule, depthValidationPath, rootItem, true, depth);
                        if (depthIssue != null)
                        {
                            // Sends the user to the valve's parent object rather than the
                            // operation when the issue is selected.
                            depthIssue.RedirectTo = valve.Parent;
                            // The key text is built from the parent's string form, so two valves
                            // whose parents give the same text keep only the first valve's issue.
                            var key = new ValidationIssueKey(
                                rootItem, operation, valve.Parent.ToString() + "Injection Depth");
                            issues.TryAdd(key, depthIssue);
                        }
                    }

                    if (operation.OverrideTemperature)
                    {
                        var tempValidationPath = GetPath(path, InjTempTableValidationRule.DisplayPropertyName);
                        var temperature = valve.Temperature;
                        // Checks the valve's temperature against the static rule with no per-well
                        // change to its bounds.
                        var tempIssue = operation.ValidatePropertyWithRule(
                            Strings.InjectionTemperatureTable, InjTempTableValidationRule, tempValidationPath, rootItem, true, temperature);
                        if (tempIssue != null)
                        {
                            tempIssue.RedirectTo = valve.Parent;
                            var key = new ValidationIssueKey(
                                rootItem, operation, valve.Parent + "Injection Temperature");
                            issues.TryAdd(key, tempIssue);
                        }
                    }
                }
            }

            // Both valve-type checks run only when valves are overridden, and they store issues
            // under the same key, so when both fail the override check's issue is the one kept.
            if (operation.OverrideValve)
            {
                ValidateValveTypeMatchForOverride(operation, issues, injections, path);
                ValidateValveTypeMatchForNonOverride(operation, issues, injections, path);
            }

            if (operation.HasValidationRule(outletPressurePropertyName, rules, out outletPressureRule))
            {
                var outletPressurePropertyPath = GetPath(path, outletPressureRule, outletPressurePropertyName);
                valveDpControlIssue = operation.ValidatePropertyWithRule(
                    outletPressurePropertyName,
                    outletPressureRule,
                    outletPressurePropertyPath,
                    operation);
                if (valveDpControlIssue != null)
                {
                    var key = new ValidationIssueKey(operation, operation, outletPressurePropertyName);
                    issues.TryAdd(key, valveDpControlIssue);
                }
            }

            // True only when an OperatingInjPressure issue was stored, so the kickoff check below
            // uses OperatingInjPressure as its lower bound only when that value passed or had no
            // rule.
            var requiredBearingsEvaluated =
                ValidateRequiredBearings(operation, issues, rules, path);

            ValidateOperatingPressure(
                operation,
                issues,
                rules,
                !requiredBearingsEvaluated,
                path);

            // Starts the generic list with the shared required names; later branches can add a
            // name already present, which makes that property be checked twice with the first
            // issue kept.
            validationProperties.AddRange(CommonRequiredValidationRuleProperties);
            // OperatingValveSeries is required exactly when GetOperatingValveType would not fall
            // back to the operation's own ValveType.
            if (operation.CanChooseOperatingValveType || operation.OrificeAtOpValveLoc)
            {
                validationProperties.Add(
                    Expressions.GetPropertyName(() => operation.OperatingValveSeries));
            }

            // Gas specific gravity is checked only for gas models.
            if (operation.Model.FluidType == FluidMode.Gas)
            {
                validationProperties.Add(
                    Expressions.GetPropertyName(() => operation.GasSpecificGravity));
            }

            // Associated Fluid is not set error.
            if (operation.WellHead.GasLiftInputOption == GasLiftInputOption.AssociateExistingFluid)
            {
                // Runs only for the associate-existing-fluid option; a null result produces an
                // issue pointing at the wellhead.
                Fluid fluid = operation.WellHead.GetAssociatedFluid(operation.Model);
                if (fluid == null)
                {
                    var nodeName = GetPath(path, CoreResourceStrings.Validation_AssociatedFLuid);
                    var message = CoreResourceStrings.Validation_NoAssociatedFluid;
                    var validationIssue = new ValidationIssue(
                        nodeName,
                        rootItem,
                        "Outlet Stream",
                        operation,
                        null,
                        ValidationMessageType.Others,
                        message);
                    // The key comes from the new issue's own root, owner and property fields, so
                    // at most one such issue is kept per owner and property.
                    var key = new ValidationIssueKey(
                        validationIssue.RootItem,
                        validationIssue.PropertyOwner,
                        validationIssue.Property);
                    validationIssue.RedirectTo = operation.WellHead;
                    issues.TryAdd(key, validationIssue);
                }
            }
            // Each solution point type leaves out one group of checks: ReservoirPressure drops
            // LiquidProdRate, InjectionPressure drops OperatingInjPressure and KickoffPressure,
            // and InjectionRate drops TargetInjectionRate.
            if (operation.SolutionPointType != SolutionPointType.ReservoirPressure)
            {
                validationProperties.Add(
                    Expressions.GetPropertyName(() => operation.LiquidProdRate));
            }

            validationProperties.Add(Expressions.GetPropertyName(() => operation.MinUnloadingLiqRate));
            if (operation.SolutionPointType != SolutionPointType.InjectionPressure)
            {
                validationProperties.Add(Expressions.GetPropertyName(() => operation.OperatingInjPressure));
                validationProperties.Add(Expressions.GetPropertyName(() => operation.KickoffPressure));
            }

            // TargetInjectionRate is also in the common set, so the list contains that name
            // whatever the solution point type.
            if (operation.SolutionPointType != SolutionPointType.InjectionRate)
            {
                validationProperties.Add(Expressions.GetPropertyName(() => operation.TargetInjectionRate));
            }

            // The liquid-level check applies only when the top valve is placed by liquid level.
            if (operation.TopValveLocationType == TopValveLocationType.LiquidLevel)
            {
                ValidateLiquidLevelTop(operation, issues, rules, path);
            }

            // Runs for every operation, whatever the top valve location type.
            ValidateMaxInjectionTVD(operation, issues, rules, path);

            // Bracketing spacing is checked only when bracketing is on and the current spacing is
            // kept.
            if (operation.UseBracketingOption &&
                operation.DesignSpacingType == DesignSpacingType.CurrentSpacing)
            {
                validationProperties.Add(Expressions.GetPropertyName(() => operation.BracketingSpacing));
            }

            // Inside this branch the two transfer-gradient types each add their own offset
            // property, and OperatingValveDP is added whatever the type.
            if (operation.CanUseTranferGradient)
            {
                if (operation.TransferGradientType == TransferGradientType.SurfaceOffset)
                {
                    validationProperties.Add(Expressions.GetPropertyName(() => operation.SurfaceOffset));
                }

                if (operation.TransferGradientType == TransferGradientType.SurfaceOffsetDP)
                {
                    validationProperties.Add(Expressions.GetPropertyName(() => operation.SurfaceOffsetDP));
                }

                validationProperties.Add(Expressions.GetPropertyName(() => operation.OperatingValveDP));
            }

            // Exactly one transfer-factor property is added: the ratio form for PinjPprod,
            // otherwise the production-pressure form.
            if (operation.CanUseTranferFactor)
            {
                if (operation.TransferFactorType == TransferFactorType.PinjPprod)
                {
                    validationProperties.Add(Expressions.GetPropertyName(() => operation.TransferFactorpProdpInj));
                }
                else
                {
                    validationProperties.Add(Expressions.GetPropertyName(() => operation.TransferFactorpProd));
                }
            }

            if (operation.CanUseAdjustedOpValve)
            {
                validationProperties.Add(Expressions.GetPropertyName(() => operation.SubtractPFromPtro));
            }

            if (operation.CanOverrideDischarge)
            {
                validationProperties.Add(Expressions.GetPropertyName(() => operation.DischargeCoefficient));
            }

            if (operation.CanShowTestRackTemp)
            {
                validationProperties.Add(Expressions.GetPropertyName(() => operation.TestRackTemperature));
            }
            if (operation.DesignMethodType == DesignMethodType.IpoPtMinMax)
            {
                validationProperties.Add(Expressions.GetPropertyName(() => operation.MinSurfaceClosePD));
            }
            if (operation.DesignMethodType == DesignMethodType.PoMinIpoMax)
            {
                validationProperties.Add(Expressions.GetPropertyName(() => operation.SurfaceClosePD));
            }
            // Each collected name is checked against its registered rule; the key uses the
            // operation twice plus the name, so duplicate names keep the first issue.
            foreach (var propertyName in validationProperties)
            {
                ValidationRule rule;
                // A name with no registered rule is skipped without any issue, so adding a name
                // here has no effect until a rule exists for it.
                if (!operation.HasValidationRule(propertyName, rules, out rule))
                {
                    continue;
                }

                var propertyPath = GetPath(path, rule, propertyName);
                var issue = operation.ValidatePropertyWithRule(propertyName, rule, propertyPath, operation);
                if (issue != null)
                {
                    var key = new ValidationIssueKey(operation, operation, propertyName);
                    issues.TryAdd(key, issue);
                }
            }

            // The final flag is true for every solution point type except ReservoirPressure; these
            // last three calls run after all checks above.
            SingleBranchOperation.ValidateBC(operation, issues, rules, path, operation.SolutionPointType != SolutionPointType.ReservoirPressure);
            GasliftOperationExtension.ValidateSensitivities(path, issues, rules, operation);
            operation.ValidateFluid(issues, path, rootItem, operation.WellHead);
        }

        /// <summary>
        /// Adds an issue when no design valve has the operating valve type; the issue names the
        /// property returned by GetOperatingValveTypePropertyName.
        /// </summary>
        private static void ValidateValveTypeMatchForOverride(GLDesignOperation operation,
            ConcurrentDictionary<ValidationIssueKey,
            ValidationIssue> issues,
            List<IGasliftValve> injections,
            string path)
        {
            // No property name means no choosable type and no orifice flag, so there is nothing to
            // compare and no issue is added.
            var operatingValveTypePropertyName = GetOperatingValveTypePropertyName(operation);
            if (string.IsNullOrEmpty(operatingValveTypePropertyName))
            {
                return;
            }

            var operatingValveType = GetOperatingValveType(operation);
            // True when no valve has the operating type; All is true on an empty list, so a design
            // with no valves always gets the issue here.
            var allMatches = injections.All(gasliftValve => gasliftValve.ValveType != operatingValveType);
            if (allMatches)
            {
                // Picks the orifice message for ORIF and the general valve message for every other
                // type; both are format strings that receive the type code.
                var valveType = operatingValveType == "ORIF"
                    ? CoreResourceStrings.RedesignOperatingOrificeValidation
                    : CoreResourceStrings.RedesignOperatingValveValidation;
                var errorMessage = string.Format(valveType, operatingValveType);
                // Both valve-type checks use this path and the key below, which is how the
                // override issue takes precedence over the non-override one.
                var nodeName = GroupValidator<GLDesignOperation>.GetPath(path, "Operating Valve");

                var validationIssue = new ValidationIssue(
                    nodeName,
                    operation,
                    operatingValveTypePropertyName,
                    operation,
                    new ValidationRule(),
                    ValidationMessageType.Others,
                    errorMessage);

                var key = new ValidationIssueKey(
                    operation,
                    operation,
                    "Operating Valve");
                issues.TryAdd(key, validationIssue);
            }
        }

        /// <summary>
        /// Same check as the override version, but it compares against the operation's own
        /// ValveType and always names the ValveType property.
        /// </summary>
        private static void ValidateValveTypeMatchForNonOverride(GLDesignOperation operation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            List<IGasliftValve> injections,
            string path)
        {
            var valveType = operation.ValveType;
            // As above, an empty valve list counts as no match and produces the issue.
            var allMatches = injections.All(gasliftValve => gasliftValve.ValveType != valveType);
            if (allMatches)
            {
                // The variable is reused to hold the message format, so the type code for the
                // message is read again from the operation.
                valveType = valveType == "ORIF"
                    ? CoreResourceStrings.RedesignOperatingOrificeValidation
                    : CoreResourceStrings.RedesignOperatingValveValidation;
                var errorMessage = string.Format(valveType, operation.ValveType);
                var nodeName = GroupValidator<GLDesignOperation>.GetPath(path, "Operating Valve");

                var validationIssue = new ValidationIssue(
                    nodeName,
                    operation,
                    "ValveType",
                    operation,
                    new ValidationRule(),
                    ValidationMessageType.Others,
                    errorMessage);

                var key = new ValidationIssueKey(
                    operation,
                    operation,
                    "Operating Valve");
                issues.TryAdd(key, validationIssue);
            }
        }

        /// <summary>
        /// Returns true when there are no injections, or when there are some and the wellhead
        /// doesn't use gas-lift valves.
        /// </summary>
        private static bool ShouldDesignSpacingTypeRuleBeEvaluated(
            GLDesignOperation operation,
            IEnumerable<GasLiftInjection> gasLiftInjections)
        {
            if (!gasLiftInjections.Any())
            {
                return true;
            }

            return !operation.WellHead.UseGasliftValve;
        }

        /// <summary>
        /// Decides from the installer's redesign type whether the design-spacing issue should be
        /// raised; true means the issue is raised.
        /// </summary>
        private static bool ShouldDesignSpacingTypeRuleBeEvaluated(
            GLDesignOperation operation,
            IEnumerable<GasLiftInjection> gasLiftInjections,
            IEnumerable<IGasliftValve> valves)
        {
            // With no installer only the injection and valve-use test applies, and the design
            // spacing type is not consulted.
            if (operation.GasliftValveInstaller == null)
            {
                return ShouldDesignSpacingTypeRuleBeEvaluated(operation, gasLiftInjections);
            }

            switch (operation.GasliftValveInstaller.RedesignType)
            {
                case RedesignEnumType.None:
                case RedesignEnumType.ValveOnly:
                    // For no redesign or a valve-only redesign, spacing marked NotUsed never
                    // raises the issue; otherwise the simpler test decides.
                    return operation.DesignSpacingType != DesignSpacingType.NotUsed
                        && ShouldDesignSpacingTypeRuleBeEvaluated(operation, gasLiftInjections);
                case RedesignEnumType.DepthOnly:
                case RedesignEnumType.DepthAndTemperature:
                case RedesignEnumType.DepthAndTemperatureAndValve:
                case RedesignEnumType.DepthAndValve:
                    // For any redesign that changes depth, the issue is raised when there are no
                    // design valves or when new spacing is chosen.
                    return !valves.Any() || operation.DesignSpacingType == DesignSpacingType.NewSpacing;
                default:
                    // Redesign types not listed never raise the issue here, though missing
                    // injection depths can still raise it in the caller.
                    return false;
            }
        }

        /// <summary>
        /// Adds a design-spacing issue when spacing can't be taken from existing valves; it runs
        /// only when a DesignSpacingType rule is registered, and that rule is attached to the
        /// issue.
        /// </summary>
        private static void ValidateValveDeptTempTable(
          GLDesignOperation operation,
          ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
          Dictionary<ValidationRuleKey, ValidationRule> rules,
          string path,
          IEnumerable<IGasliftValve> gasliftValves)
        {
            var designSpacingPropertyName = Expressions.GetPropertyName(() => operation.DesignSpacingType);
            ValidationRule designSpacingTypeValidationRule;
            if (!operation.HasValidationRule(designSpacingPropertyName, rules, out designSpacingTypeValidationRule))
            {
                return;
            }

            // Dummy injections are left out, so they affect neither the count nor the depth test
            // below.
            var gasLiftInjections = operation.WellHead.GasliftInjectionsNoDummies.ToList();
            var shouldDesignSpacingTypeRuleBeEvaluated = ShouldDesignSpacingTypeRuleBeEvaluated(
                operation,
                gasLiftInjections,
                gasliftValves);

            // Even when the redesign test says no issue, an injection without a downhole location
            // or with an unknown top depth forces the issue.
            if (!shouldDesignSpacingTypeRuleBeEvaluated)
            {
                // A location of any other kind becomes null through the as-cast and counts the
                // same as a missing depth.
                var locationMDsNan = gasLiftInjections.Select(gasLiftInjection => gasLiftInjection.Location as DownholeLocation)
                    .Any(loc => loc == null || DataHelper.IsNaN(loc.TopMeasuredDepth));
                if (locationMDsNan)
                {
                    shouldDesignSpacingTypeRuleBeEvaluated = true;
                }
            }

            if (!shouldDesignSpacingTypeRuleBeEvaluated)
            {
                return;
            }

            // With current spacing the message asks for valves or ports with valid top depths;
            // with any other spacing it asks for the current-spacing option.
            var message = operation.DesignSpacingType == DesignSpacingType.CurrentSpacing
                ? CoreResourceStrings.ValveOrPortWithValidTopDepthRequired_Design
                : CoreResourceStrings.CurrentSpacingOptionRequired_Design;
            var nodeName = GroupValidator<GLDesignOperation>.GetPath(path, designSpacingTypeValidationRule, designSpacingPropertyName);
            var issue = new ValidationIssue(
                nodeName,
                operation,
                designSpacingPropertyName,
                operation,
                designSpacingTypeValidationRule,
                ValidationMessageType.Others,
                message);
            // Keyed by the operation and the DesignSpacingType name, so this issue and a generic
            // check on that property could not both be stored.
            var key = new ValidationIssueKey(operation, operation, designSpacingPropertyName);
            issues.TryAdd(key, issue);
        }

        /// <summary>
        /// Validates OperatingInjPressure against its registered rule and returns true only when an
        /// issue was stored; a missing rule or a passing value returns false.
        /// </summary>
        private static bool ValidateRequiredBearings(GLDesignOperation operation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules,
            string path)
        {
            var operatingInjPressurePropertyName = Expressions.GetPropertyName(() => operation.OperatingInjPressure);
            ValidationRule bearingRangeValidationRule;
            if (!operation.HasValidationRule(operatingInjPressurePropertyName, rules, out bearingRangeValidationRule))
            {
                return false;
            }

            // No bounds are changed on this new rule, so the check uses the registered limits as
            // they are.
            var validationRule = new ValidationRule(bearingRangeValidationRule);
            var pressurePath = GroupValidator<GLDesignOperation>.GetPath(
                path,
                bearingRangeValidationRule.DisplayPropertyName);
            var valveOperatingPressurePressureIssue = operation.ValidatePropertyWithRule(
                operatingInjPressurePropertyName,
                validationRule,
                pressurePath,
                operation);
            if (valveOperatingPressurePressureIssue != null)
            {
                var key = new ValidationIssueKey(operation, operation, operatingInjPressurePropertyName);
                issues.TryAdd(key, valveOperatingPressurePressureIssue);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks LiquidLevelTop, measured from the wellhead, against its rule, narrowed by the
        /// last perforation when that depth is known.
        /// </summary>
        private static void ValidateLiquidLevelTop(
           GLDesignOperation operation,
           ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
           Dictionary<ValidationRuleKey, ValidationRule> rules,
           string path)
        {
            var liquidLevelTopPropertyPath = Expressions.GetPropertyName(() => operation.LiquidLevelTop);
            ValidationRule liquidLevelTopRule;
            if (operation.HasValidationRule(liquidLevelTopPropertyPath, rules, out liquidLevelTopRule))
            {
                // The registered rule is left untouched; only this new rule's bounds are changed.
                var levelValidationRule = new ValidationRule(liquidLevelTopRule);
                var lastPerfDepth = operation.WellHead.GetLastPerfDepth();
                // With a known perforation depth the bounds become 0 < level <= perforation depth
                // minus wellhead depth; for example, 2000 and 100 give 0 < level <= 1900.
                if (DataHelper.IsNotNaN(lastPerfDepth))
                {
                    levelValidationRule.LessThan = double.NaN;
                    // This assumes WellheadDepth is a number; a NaN wellhead depth makes the upper
                    // bound NaN as well.
                    levelValidationRule.LessThanOrEqualTo = lastPerfDepth - operation.WellHead.WellheadDepth;
                    levelValidationRule.GreaterThan = 0.0;
                    levelValidationRule.GreaterThanOrEqualTo = double.NaN;
                }

                var levelTopPropertyPath = GroupValidator<GLDesignOperation>.GetPath(
                    path,
                    liquidLevelTopRule.DisplayPropertyName);
                var issue = operation.ValidatePropertyWithRule(
                    liquidLevelTopPropertyPath,
                    levelValidationRule,
                    levelTopPropertyPath,
                    operation);
                if (issue != null)
                {
                    var key = new ValidationIssueKey(operation, operation, liquidLevelTopPropertyPath);
                    issues.TryAdd(key, issue);
                }
            }
        }

        /// <summary>
        /// Checks MaxInjectonTVD against its rule, tightened between the wellhead depth and the
        /// last packer's true vertical depth when each is known.
        /// </summary>
        private static void ValidateMaxInjectionTVD(
            GLDesignOperation operation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules,
            string path)
        {
            var maxInjectionTVDPropertyName = Expressions.GetPropertyName(() => operation.MaxInjectonTVD);
            ValidationRule maxInjectionTVDRule;
            if (operation.HasValidationRule(maxInjectionTVDPropertyName, rules, out maxInjectionTVDRule))
            {
                var maxInjectionTVDValidationRule = new ValidationRule(maxInjectionTVDRule);
                var lastPackerDepthTVD = operation.WellHead.GetLastPackerDepthTVD();
                // A known packer TVD becomes a strict upper limit in place of the inclusive one
                // from the registered rule.
                if (DataHelper.IsNotNaN(lastPackerDepthTVD))
                {
                    maxInjectionTVDValidationRule.LessThan = lastPackerDepthTVD;
                    maxInjectionTVDValidationRule.LessThanOrEqualTo = double.NaN;
                }

                // A known wellhead depth becomes a strict lower limit in place of the inclusive
                // one.
                if (DataHelper.IsNotNaN(operation.WellHead.WellheadDepth))
                {
                    maxInjectionTVDValidationRule.GreaterThanOrEqualTo = double.NaN;
                    maxInjectionTVDValidationRule.GreaterThan = operation.WellHead.WellheadDepth;
                }

                var maxInjectionTVDPath = GroupValidator<GLDesignOperation>.GetPath(
                    path,
                    maxInjectionTVDRule.DisplayPropertyName);
                var issue = operation.ValidatePropertyWithRule(
                    maxInjectionTVDPropertyName,
                    maxInjectionTVDValidationRule,
                    maxInjectionTVDPath,
                    operation);
                if (issue != null)
                {
                    var key = new ValidationIssueKey(operation, operation, maxInjectionTVDPropertyName);
                    issues.TryAdd(key, issue);
                }
            }
        }

        /// <summary>
        /// Checks KickoffPressure against its rule; the flag comes from Validate as the inverse of
        /// ValidateRequiredBearings' result.
        /// </summary>
        private static void ValidateOperatingPressure(
            GLDesignOperation operation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules,
            bool operatingInjPressureValid,
            string path)
        {
            var kickOffPressurePropertyName = Expressions.GetPropertyName(() => operation.KickoffPressure);
            ValidationRule kickoffPressureRule;
            if (!operation.HasValidationRule(kickOffPressurePropertyName, rules, out kickoffPressureRule))
            {
                return;
            }

            var kickoffValidationRule = new ValidationRule(kickoffPressureRule);
            // When OperatingInjPressure had no stored issue, kickoff must be strictly above it;
            // for example, an operating pressure of 800 makes a kickoff of 800 fail and 801 pass.
            if (operatingInjPressureValid)
            {
                kickoffValidationRule.GreaterThan = operation.OperatingInjPressure;
                kickoffValidationRule.GreaterThanOrEqualTo = double.NaN;
            }

            var kickoffPressurePropertyPath = GroupValidator<GLDesignOperation>.GetPath(
                path,
                kickoffPressureRule.DisplayPropertyName);
            var issue = operation.ValidatePropertyWithRule(
                kickOffPressurePropertyName,
                kickoffValidationRule,
                kickoffPressurePropertyPath,
                operation);
            if (issue != null)
            {
                var key = new ValidationIssueKey(operation, operation, kickOffPressurePropertyName);
                issues.TryAdd(key, issue);
            }
        }
    }
}
