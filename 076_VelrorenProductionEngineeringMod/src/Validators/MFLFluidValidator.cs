/*
 * Validates the MFL fluids handed over by the scope provider, writing every issue into the shared
 * legacy issue dictionary and returning None. For each fluid it first reports errors from a trial
 * CO2 fluid addition. It then checks the watercut settings, the user emulsion table and the
 * rule-bound properties that belong to the selected liquid viscosity method.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Model validator for MFLFluid
    /// </summary>
    public class MFLFluidValidator : GroupValidator<MFLFluid>
    {
        /// <summary>
        /// Validation MFLFluid model.
        /// </summary>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            var list = items.ToList();
            var mflFluidList = list.Select(x => x.TargetObject).Cast<MFLFluid>().ToList();

            // All target fluids are primed together before the loop, and the priming scope is
            // disposed once validation finishes.
            using (FacadeAccessor.PrimeProperties(mflFluidList, null))
            {
                foreach (var item in list)
                {
                    // Direct cast: every target here must be an MFLFluid, and any other type
                    // throws.
                    var mflFluid = (MFLFluid)item.TargetObject;
                    Validate(mflFluid, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                }

                return ValidationIssue.None;
            }
        }

        /// <summary>
        /// Validation MFLFluid model.
        /// </summary>
        /// <param name="mflFluid">Value to be validated.</param>
        /// <param name="issues">dictionary used to track issues.</param>
        /// <param name="rules">validation rules used.</param>
        /// <param name="path">root object reference path.</param>
        /// <param name="rootItem">root object.</param>
        internal static void Validate(MFLFluid mflFluid, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            // Runs first and does not depend on the viscosity method, so CO2 addition errors are
            // reported for every fluid.
            CheckPropertyInstantly(mflFluid, issues, path, rootItem);

            // Watercut validation
            if (!mflFluid.UseBraunerUllmanEquation && mflFluid.LiquidViscosityCalc != EmulsionViscosityMethod.OilWaterVolumeRatio && mflFluid.LiquidViscosityCalc != 0)
            {
                // Reached only when Brauner-Ullman is off and the method is set to something other
                // than the oil-water volume ratio or the zero enum value; these checks run under a
                // Viscosity sub-path.
                var viscosityPath = GroupValidator<MFLFluid>.GetPath(path, CoreResourceStrings.Viscosity);
                WatercutOffValidatorHelper.ValidateWatercutOff(mflFluid, issues, rules, viscosityPath);
            }

            // Emulsion data
            if (mflFluid.LiquidViscosityCalc == EmulsionViscosityMethod.UserTable)
            {
                // The table-level and point-level emulsion checks share one EmulsionData sub-path
                // under the fluid's path.
                var emulsionPath = ValidationPathHelper.GetPath(path, CoreResourceStrings.Validation_BOFluid_EmulsionData);
                EmulsionDataValidator.ValidationEmulsionDataTable(mflFluid, issues, emulsionPath);
                EmulsionDataValidator.ValidateEmulsionPoint(mflFluid, issues, rules, emulsionPath);
            }

            // Only the constants used by the active method are checked: A1 and A2 for VandUser,
            // Erosional and DropSize for Richardson, and none otherwise.
            var propertyNames = new List<string>();
            if (mflFluid.LiquidViscosityCalc == EmulsionViscosityMethod.VandUser)
            {
                propertyNames.Add(nameof(MFLFluid.A1));
                propertyNames.Add(nameof(MFLFluid.A2));
            }

            if (mflFluid.LiquidViscosityCalc == EmulsionViscosityMethod.Richardson)
            {
                propertyNames.Add("Erosional");
                propertyNames.Add("DropSize");
            }

            // A null path falls back to the anonymous-object label, so every local path still gets
            // a prefix.
            var prefix = (path ?? CoreResourceStrings.Validation_AnonymousObject) + CoreResourceStrings.Validation_PathSeparator;

            foreach (var propertyName in propertyNames)
            {
                if (mflFluid.HasValidationRule(propertyName, rules, out var rule))
                {
                    // The rule's display name, when it is non-empty, replaces the raw property
                    // name in the shown path.
                    var localPath = prefix + (string.IsNullOrEmpty(rule.DisplayPropertyName) ? propertyName : rule.DisplayPropertyName);
                    var issue = ValidationExtensions.ValidatePropertyWithRule(mflFluid, propertyName, rule, localPath, mflFluid);

                    if (issue != null)
                    {
                        var key = new ValidationIssueKey(mflFluid, mflFluid, propertyName);
                        // TryAdd keeps any issue already stored under the same fluid and property
                        // key rather than overwriting it.
                        issues.TryAdd(key, issue);
                    }
                }
            }
        }

        private static void CheckPropertyInstantly(MFLFluid mflFluid, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem)
        {
            var errorReport = mflFluid.TestAddingCO2FluidWithCurrentPropertyValue();

            if (errorReport == null)
            {
                return;
            }

            // Messages are collected up front but are turned into issues only when the report says
            // an error occurred; a report without an occurred error adds nothing.
            var errorMessages = errorReport.GetErrors().Select(item => item.message).ToArray();

            if (errorReport.ErrorOccurred())
            {
                foreach (var message in errorMessages.AsEnumerable())
                {
                    var validationIssue = new ValidationIssue(path, rootItem, message, mflFluid, null, ValidationMessageType.Others, message);
                    validationIssue.AddNewIssue(issues);
                }
            }
        }
    }
}
