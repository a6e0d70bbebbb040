/*
 * Checks fluid names in batches: each fluid in the validation context must have a valid, non-blank
 * name of at most 80 characters, and no two non-template fluids of the same model and fluid type
 * may share a name. Validate primes fluid properties and model fluid lists first. It then groups
 * the items by their owning model and, for each model, checks the names of the batch's own fluids
 * before comparing all of that model's fluids for clashes. Name-clash issues from earlier runs sit
 * in the shared legacy issue dictionary and are removed per model before new ones are made, while
 * every new issue is returned rather than stored there.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class FluidValidator : GroupValidator<Fluid>
    {
        public const int FLUID_NAME_MAX_LENGTH = 80;

        public override int MaximumBatchSize
        {
            get { return 1000; }
        }

        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            // The sequence is listed once because it is walked several times below, for priming,
            // grouping and casting.
            var validationItems = items.ToList();
            var validationIssues = new List<ValidationIssue>();

            using (FacadeAccessor.StartPriming())
            {
                // The handle returned by PrimeProperties is disposed at once, while the outer
                // StartPriming scope stays open around all later reads.
                FacadeAccessor.PrimeProperties<Fluid>(validationItems.Select(x => x.TargetObject).OfType<Fluid>()).Dispose();
                // Models without a DataSource are skipped, and Distinct stops a model shared by
                // many fluids from being primed repeatedly.
                ModelAccessor.PrimeFluids(validationItems.Select(x => x.TargetObject).OfType<Fluid>().Where(x => x.Model != null && x.Model.DataSource != null).Select(x => x.Model).Distinct());

                // The casts assume every item targets a Fluid; an item of another type throws
                // InvalidCastException here.
                foreach (var groupedModel in validationItems.Where(x => ((Fluid)x.TargetObject).IsValidationContextItem())
                    .GroupBy(x => ((Fluid)x.TargetObject).Model))
                {
                    var groupFluidType = groupedModel.Key.FluidType;
                    var fluids = groupedModel.Select(x => x.TargetObject).OfType<Fluid>().ToImmutableList();

                    // Only the first failing name check is reported for a fluid; for example, an
                    // 81-character name with valid characters gets only the length issue.
                    foreach (var fluid in fluids.Where(x => x.FluidModelType == groupFluidType))
                    {
                        //Check fluid name
                        if (NameValidator.IsNameInvalid(fluid.Name))
                        {
                            var issue = new ValidationIssue(fluid.GetValidationPath(), fluid, NameHelper.NameProperty, fluid, null, ValidationMessageType.Others, CoreResourceStrings.Validation_NameCannotContainSpecialcharacter);
                            validationIssues.Add(issue);
                        }
                        else if (string.IsNullOrWhiteSpace(fluid.Name))
                        {
                            var issue = new ValidationIssue(fluid.GetValidationPath(), fluid, NameHelper.NameProperty, fluid, null, ValidationMessageType.Others, CoreResourceStrings.Validation_MustBeSpecified);
                            validationIssues.Add(issue);
                        }
                        else if (fluid.Name.Length > FLUID_NAME_MAX_LENGTH)
                        {
                            var issue = new ValidationIssue(fluid.GetValidationPath(), fluid, NameHelper.NameProperty, fluid, null,
                                ValidationMessageType.Others, String.Format(CoreResourceStrings.Validation_FluidNameCannotBeLongerThan80, FLUID_NAME_MAX_LENGTH));
                            validationIssues.Add(issue);
                        }
                    }

                    /*Check for name clash in fluids in the model
                    * Name clash issues found earlier for this model are removed first; they are matched
                    * by their message text.
                    * */
                    var modelCapture = groupedModel.Key;
                    // Matching keys are copied to a list before any removal, so the dictionary
                    // does not change while the query walks it.
                    foreach (var key in legacyCruft.Issues
                        .Where(x => FluidModelsNameDuplicateFinder(x.Key, x.Value, modelCapture))
                        .Select(x => x.Key).ToList())
                    {
                        ValidationIssue removed;
                        legacyCruft.Issues.TryRemove(key, out removed);
                    }

                    // This covers all of the model's fluids of the group's type, not only those in
                    // the batch. Names are trimmed and compared ignoring case, so " Water" and
                    // "WATER" fall into one group.
                    foreach (var fluidGroup in groupedModel.Key.Fluids.Where(x => x.FluidModelType == groupFluidType).GroupBy(x => x.Name.Trim(), StringComparer.OrdinalIgnoreCase))
                    {
                        var assets = fluidGroup.Where(x => !x.IsTemplate).ToList();

                        // Templates are left out of the count: one asset and one template with the
                        // same name raise nothing, while two assets each get their own issue.
                        if (assets.Count > 1)
                        {
                            foreach (var asset in assets)
                            {
                                var issue = new ValidationIssue(asset.GetValidationPath(), asset, NameHelper.NameProperty, asset, null, ValidationMessageType.Others, CoreResourceStrings.Validation_NameNotUnique);
                                validationIssues.Add(issue);
                            }
                        }
                    }
                }
            }
            
            return validationIssues;
        }

        private static bool FluidModelsNameDuplicateFinder(ValidationIssueKey k, ValidationIssue v, Model capture)
        {
            // The && order matters here, because PropertyOwner is cast to Fluid only after the key
            // is known to come from a FluidValidator.
            return k.Validator is FluidValidator && ((Fluid)k.PropertyOwner).Model == capture && string.Equals(v.Message, CoreResourceStrings.Validation_NameNotUnique);
        }
    }
}
