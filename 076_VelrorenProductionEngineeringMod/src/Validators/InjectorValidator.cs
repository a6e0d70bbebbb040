/*
 * Validates every injector in a batch and writes the results into the shared legacy issue
 * dictionary, not into the return value, which is always ValidationIssue.None. Each injector has
 * its pressure limit checked, plus one flow-related property picked by its flow-rate type, through
 * ValidationExtensions. When the workspace model does not use PVT fluids and no associated fluid
 * can be found, a "no associated fluid" issue is recorded. That issue replaces any earlier issue
 * held under the same key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators {
    public class InjectorValidator : GroupValidator<Injector> {
        #region IGroupValidator Members

        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft) {
            using (new DurationLogger(true)) {
                using (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.StartPriming()) {
                    // Materialising the items means the sequence is enumerated once, inside the
                    // duration-logging and priming scopes.
                    items = items.ToList();
                    foreach (ValidationItem item in items) {
                        Injector injector = item.TargetObject as Injector;

                        // Issues land in legacyCruft.Issues by side effect, which is why the
                        // method returns ValidationIssue.None whatever it finds.
                        Validate(injector, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
                    }
                }
            }

            return ValidationIssue.None;
        }
        #endregion
        private void Validate(Injector injector, System.Collections.Concurrent.ConcurrentDictionary<Velroren.Production.Engineering.Model.StandardDomain.ValidationIssueKey, ValidationIssue> issues, System.Collections.Generic.Dictionary<Velroren.Production.Engineering.Model.StandardDomain.ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem) {
            if (injector.Network == null && rootItem == injector) {
                // this is just workaround for legacy code. Injector items are always bundled in network (even if there
                // is no network at top-level). However, if Injector is top level out-of-network item (being edited
                // by itself), then association to network referred in code below would fail that's why this exceptional code
                return;
            }
            StringBuilder messageBuilder = new StringBuilder();
            String validationIssuePath;
            String generalErrorPath;
            // A null path falls back to the anonymous-object label, so issue paths always have a
            // prefix.
            String validationErrorPath = path ?? CoreResourceStrings.Validation_AnonymousObject;
            List<String> propertyList = new List<String>() { "PressureLimit" };
            // Gas flow rate adds GasFlowRate and mass flow rate adds GeologicalPressure. Every
            // other flow-rate type falls through to LiquidFlowRate.
            if (injector.FlowrateType == FlowRateType.GasFlowRate) {
                propertyList.Add(nameof(Injector.GasFlowRate));
            }
            else if (injector.FlowrateType == FlowRateType.MassFlowRate) {
                propertyList.Add("GeologicalPressure");
            }
            else {
                propertyList.Add(nameof(Injector.LiquidFlowRate));
            }

            ValidationExtensions.ValidatePropertyList(injector, issues, rules, validationErrorPath, rootItem, propertyList);

            messageBuilder.Clear();
            messageBuilder.Append(validationErrorPath);
            messageBuilder.Append(CoreResourceStrings.Validation_PathSeparator);
            // For example, a path "Injector:I1" becomes "Injector:I1" followed by the path
            // separator, and the associated-fluid label is appended to that below.
            generalErrorPath = messageBuilder.ToString();

            propertyList.Clear();

            var model = WorkspaceDataRoot.Current.Model;
            // The fluid check only applies outside the PVT fluid mode. In PVT mode an injector
            // without an associated fluid raises no issue here.
            if (model.FluidType != FluidMode.fluidPVT && injector.GetAssociatedFluid(model) == null) {
                validationIssuePath = generalErrorPath + CoreResourceStrings.Validation_AssociatedFLuid;
                string validationIssueMessage = CoreResourceStrings.Validation_NoAssociatedFluid;

                var issueToBeAdded = new ValidationIssue(validationIssuePath, rootItem, nameof(Injector.FluidID), injector, null, ValidationMessageType.Others, validationIssueMessage);
                // The key combines the root item, the injector as property owner, and FluidID, so
                // repeated validation targets the same entry.
                var keyToBeAdded = new ValidationIssueKey(issueToBeAdded.RootItem, issueToBeAdded.PropertyOwner, issueToBeAdded.Property);
                ValidationIssue outIssue;
                // Removing before adding makes the new issue overwrite a stale one, since TryAdd
                // alone would leave an existing entry in place.
                issues.TryRemove(keyToBeAdded, out outIssue);
                issues.TryAdd(keyToBeAdded, issueToBeAdded);
            }
        }
    }
}
