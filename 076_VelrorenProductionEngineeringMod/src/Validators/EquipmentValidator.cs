/*
 * Checks equipment names inside networks: names with disallowed characters, blank names, and names
 * shared case-insensitively by several pieces of equipment in one network. Properties of all items
 * are primed first, then items are grouped by network and each network's equipment is primed
 * before its items are checked. Per-item checks cover only the items passed in, while the
 * uniqueness check runs over all equipment of each network. Before the uniqueness check,
 * name-not-unique issues left by earlier runs for that network are removed from the shared legacy
 * issue collection, so those issues come only from this pass.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class EquipmentValidator : GroupValidator<Equipment>
    {
        public override int MaximumBatchSize
        {
            get
            {
                return 1000;
            }
        }

        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            // Materialised because it is enumerated twice, once for priming and once for grouping.
            var inNetworkMode = items.Where(x => ((Equipment)x.TargetObject).Network != null).ToList();

            var validationIssues = new List<ValidationIssue>();
            using (FacadeAccessor.StartPriming())
            {
                // The handle returned here is disposed at once, while the outer StartPriming scope
                // stays open until every issue is built.
                FacadeAccessor
                    .PrimeProperties<Equipment>(inNetworkMode.Select(x => x.TargetObject).OfType<Equipment>())
                    .Dispose();

                var networkPrimed = new HashSet<Network>();
                foreach (var networkItems in inNetworkMode.GroupBy(x => ((Equipment)x.TargetObject).Network))
                {
                    // Add returns true only the first time a network is seen, and only then is its
                    // equipment primed.
                    if (networkPrimed.Add(networkItems.Key))
                    {
                        NetworkAccessor.PrimeEquipment(Enumerable.Repeat(networkItems.Key, 1));
                    }
                    foreach (ValidationItem vi in networkItems)
                    {
                        Equipment e = (Equipment)vi.TargetObject;
                        // Only IsGood equipment gets name checks; because of the else-if, a name
                        // that fails the character check is not also reported as blank.
                        if (e.IsGood)
                        {
                            if (NameValidator.IsNameInvalidForUI(e.Name))
                            {
                                string path = e.GetValidationPath();
                                // When equipment has no validation path the issue is dropped
                                // without any report.
                                if (path != null)
                                {
                                    ValidationIssue validationIssue = new ValidationIssue( path, vi.RootObject, "", e, null, ValidationMessageType.Others, CoreResourceStrings.Validation_NameCannotContainSpecialcharacter_LessStrict );
                                    validationIssues.Add(validationIssue);
                                }
                            }
                            else if (string.IsNullOrWhiteSpace(e.Name))
                            {
                                string path = e.GetValidationPath();
                                if (path != null)
                                {
                                    ValidationIssue validationIssue = new ValidationIssue( path, vi.RootObject, "", e, null, ValidationMessageType.Others, CoreResourceStrings.Validation_MustBeSpecified );
                                    validationIssues.Add(validationIssue);
                                }
                            }
                        }
                    }

                    // The network is held in a local so the lambdas below use it.
                    var networkCapture = networkItems.Key;
                    using (FacadeAccessor.PrimeProperties<Equipment>(networkCapture.Equipment))
                    {
                        // The matching keys are copied into a list first so removal does not run
                        // while Issues is being enumerated; the removed issue itself is discarded.
                        foreach (var legacyIssueKey in
                                legacyCruft.Issues
                                    .Where(x => NameValidatorIsLegacyIssue(x.Key, x.Value, networkCapture))
                                    .Select(x => x.Key)
                                    .ToList())
                        {
                            ValidationIssue ignored;
                            legacyCruft.Issues.TryRemove(legacyIssueKey, out ignored);
                        }

                        // Null names are grouped with empty ones, and the comparison ignores case,
                        // so "Pump1" and "PUMP1" fall into the same group.
                        foreach (var eg in networkCapture.Equipment.GroupBy(x => x.Name ?? string.Empty, StringComparer.OrdinalIgnoreCase))
                        {
                            var list = eg.Where(item => item.IsValidationContextItem()).ToList();
                            // The count is taken after filtering to validation-context items:
                            // three pieces named alike with two in context gives two issues.
                            if (list.Count > 1)
                            {
                                // Spot reports count toward a duplicate but never receive an issue
                                // themselves.
                                foreach (Equipment item in list.Where(item => item as SpotReport == null))
                                {
                                    string path = item.GetValidationPath();
                                    if (path != null)
                                    {
                                        ValidationIssue validationIssue = new ValidationIssue( path, item, "", item, null, ValidationMessageType.Others, CoreResourceStrings.Validation_NameNotUnique);
                                        validationIssues.Add(validationIssue);
                                    }
                                }
                            }                                    
                        }
                    }
                }
            }

            return validationIssues;
        }


        /// <summary>
        /// True if key is for a legacy name-not-unique issue for any equipment of
        /// the specified network.
        /// </summary>
        private static bool NameValidatorIsLegacyIssue(
            ValidationIssueKey key, ValidationIssue value, Network network)
        {
            // A key matches only when it comes from this validator, its owner sits in the given
            // network, and the message equals the name-not-unique text exactly.
            return
                key.Validator is EquipmentValidator
                && ((Equipment)key.PropertyOwner).Network == network
                && String.Equals(value.Message, CoreResourceStrings.Validation_NameNotUnique);
        }
    }
}
