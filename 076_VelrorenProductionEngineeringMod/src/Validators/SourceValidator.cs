/*
 * Validates Source objects against their validation root in three stages. First it runs the
 * standard property-list check, except when the root is an Operation. Then it reports a missing
 * value when the source is the root inside a network, or belongs to a single-branch operation
 * without a network. Last, when the source takes part in a network, operation, network simulation
 * or injection context, it requires an associated fluid unless the fluid mode is PVT or unknown.
 * Each issue is written into the shared issue dictionary, usually with a RedirectTo target that
 * points the user at a junction or well head.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

    /// <summary>
    /// Validator for <see cref="Source"/>
    /// </summary>
    public class SourceValidator : GroupValidator<Source>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger())
            {
                using (FacadeAccessor.StartPriming())
                {
                    // Materialising here means a lazy incoming sequence is enumerated inside the
                    // priming scope.
                    items = items.ToList();

                    foreach (var item in items)
                    {
                        var source = item.TargetObject as Source;
                        Validate(source, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                    }
                }
            }

            // Issues travel through legacyCruft.Issues, so the return value is always empty.
            return ValidationIssue.None;
        }

        public static void Validate(Source source, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
        {
            // The property-list check is skipped for Operation roots. The later checks still run
            // for them.
            if (!(rootItem is Operation))
            {
                var list = new List<string> { VOj.fl7sa8vm };
                // With a PQ curve only the first property is checked. Without one, a second
                // property and one rate property matching SelectedRateType are added. A rate type
                // not listed in the switch adds no rate property.
                if (!source.UsePQCurve)
                {
                    list.Add(VOj.YMCKPl35eb);
                    switch (source.SelectedRateType)
                    {
                        case FlowRateType.GasFlowRate:
                            list.Add(VOj.N1ZB2kqYnk);
                            break;
                        case FlowRateType.LiquidFlowRate:
                            list.Add(PVTFluidCharacterization.UH5kLXCyQW);
                            break;
                        case FlowRateType.MassFlowRate:
                            list.Add(VOj.DoVCxkDvB7);
                            break;
                    }
                }

                ValidationExtensions.ValidatePropertyList(source, issues, rules, path, rootItem, list);
            }

            // These three flags decide which of the two later checks apply. The first holds only
            // when the source is itself the root and has a network. The second holds only when a
            // single-branch operation is the root and the source has no network.
            bool isNetworkTemperatureValid = source.Equals(rootItem) && source.Network != null;
            bool isOperationTemperatureValid = rootItem is SingleBranchOperation && source.Network == null;
            bool isNetworkSimulation = rootItem is NetworkSimOperation;

            // NaN marks an unset value here, so a value that was never entered raises a
            // must-be-specified issue.
            if ((isNetworkTemperatureValid || isOperationTemperatureValid) &&
                double.IsNaN(source.Temperature))
            {
                ModelItem redirectTo = null;
                bool reportError = true;

                if (isOperationTemperatureValid)
                {
                    // GWP-69271: For Op, redirect to source if the source is of Junction type else, the domain object is Producer of operation so redirect to well head.
                    redirectTo = FacadeAccessor.Query<Junction>(source.DataSource, new JunctionAccessor.QueryCriteria() { SimpleSource = source }).FirstOrDefault();
                    if (redirectTo == null)
                    {
                        redirectTo = (rootItem as SingleBranchOperation).Producer as WellHead;
                    }
                }

                if (reportError)
                {
                    // A null path falls back to the anonymous-object label. The issue path then
                    // becomes path, separator and the same property name that opens the property
                    // list above.
                    var issuePath = new System.Text.StringBuilder(path ?? CoreResourceStrings.Validation_AnonymousObject);
                    issuePath.Append(CoreResourceStrings.Validation_PathSeparator);
                    issuePath.Append(VOj.fl7sa8vm);

                    (new ValidationIssue(issuePath.ToString(), rootItem, VOj.fl7sa8vm, source, null, ValidationMessageType.Others, CoreResourceStrings.Validation_MustBeSpecified) { RedirectTo = redirectTo }).AddNewIssue(issues);
                }
            }

            var operation = rootItem as SystemPerformanceOperation;
            bool isSourceInjecting = false;
            if (operation != null)
            {
                // The source counts as injecting only when the root well head's default borehole
                // has a well string for it whose flow direction is Injection.
                var injectionIndicator = operation.WellHead.DefaultBorehole.GetWellStringFromSource(source);
                isSourceInjecting = injectionIndicator != null && injectionIndicator.FlowDirectionType == FlowDirectionType.Injection;
            }

            if (isNetworkTemperatureValid || isOperationTemperatureValid || isNetworkSimulation || isSourceInjecting)
            {
                var fluidMode = ModelItem.GetFluidModeFromContext(rootItem);
                // No fluid is required when the mode is PVT or cannot be found from the root.
                // Returning here is safe because this block is the last step.
                if (fluidMode == FluidMode.fluidPVT || !fluidMode.HasValue)
                {
                    return;
                }

                // A fluid found for the current mode satisfies the check, so no issue is raised.
                if (ModelItem.GetAssociatedFluidBasedOnModeFromContext(rootItem, source) != null)
                {
                    return;
                }

                ModelItem redirectTo = null;

                if (isOperationTemperatureValid)
                {
                    redirectTo = FacadeAccessor.Query<Junction>(source.DataSource, new JunctionAccessor.QueryCriteria() { SimpleSource = source }).FirstOrDefault();
                    if (redirectTo == null)
                    {
                        // This fallback looks up a well head whose well stream outlet is this
                        // source. The temperature check above uses the operation's producer
                        // instead.
                        redirectTo = FacadeAccessor.Query<WellHead>(source.DataSource, new WellHeadAccessor.QueryCriteria() { WellStreamOutlet = source }).FirstOrDefault();
                    }
                }

                if (operation != null)
                {
                    // A SystemPerformanceOperation root always redirects to its own well head,
                    // replacing any target found above.
                    redirectTo = operation.WellHead;
                }

                var issuePath = new System.Text.StringBuilder(path ?? CoreResourceStrings.Validation_AnonymousObject);
                issuePath.Append(CoreResourceStrings.Validation_PathSeparator);
                issuePath.Append(CoreResourceStrings.Validation_AssociatedFLuid);

                (new ValidationIssue(issuePath.ToString(), rootItem, VOj.rSIA08OvWK, source, null, ValidationMessageType.Others, CoreResourceStrings.Validation_NoAssociatedFluid) { RedirectTo = redirectTo }).AddNewIssue(issues);
            }
        }
    }
}
