/*
 * Validates network simulation operations by writing issues into the shared concurrent dictionary
 * from legacyCruft rather than returning them, so the group Validate always returns
 * ValidationIssue.None. For each operation it checks junctions with exactly one connection, runs
 * the VPC and TPA/flow-correlation helpers, checks each rate constraint that has constraints and a
 * live, named boundary node, and finally checks advanced wells in the default network. Issues are
 * keyed by ValidationIssueKey, so a repeated key is skipped by TryAdd or, where the code removes
 * it first, replaced.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class NetworkSimOperationValidator : GroupValidator<NetworkSimOperation>
    {
        /// <summary>
        /// The duration logger and priming scope wrap the whole batch; the per-operation overload
        /// opens a further priming scope of its own.
        /// </summary>
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            using (new DurationLogger(true))
            using (FacadeAccessor.StartPriming())
            {
                // Materialized so the caller's sequence is enumerated only once, inside the
                // priming scope.
                var materializedItems = items.ToList();
                foreach (var item in materializedItems)
                {
                    var networkOperation = item.TargetObject as NetworkSimOperation;
                    // Each item's root object must be a ModelItem, since the explicit cast throws
                    // otherwise.
                    Validate(networkOperation, legacyCruft.Issues, item.PathToTargetObject, (ModelItem)item.RootObject);
                }
            }
            return ValidationIssue.None;
        }

        /// <summary>
        /// Checks run in a fixed order (junctions, VPC, TPA, rate constraints, advanced wells), and
        /// all of them add into the same issues dictionary.
        /// </summary>
        private static void Validate(NetworkSimOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem)
        {
            using (FacadeAccessor.StartPriming())
            {
                //Check for VPC related validation for network simulation.
                ValidateJunctionConnections(operation, issues, rootItem);

                OperationValidatorHelper.ValidateVpc(operation, issues);
                OperationTpaValidator.ValidateTpaAndFlowCorrelation(operation, issues);
                // Rate constraint items lacking constraints, a validation delegate or a good,
                // named boundary node are skipped without any issue.
                var rateConstraintItems = operation.RateConstraints.Where(x => x.HasConstraints && x.ValidationErrorsFunc != null && x.BoundaryNode != null && x.BoundaryNode.IsGood && x.BoundaryNode.Name != null).ToList();
                // Each item can produce two issues with the same Choke path and Constraints
                // property: one from its own delegate and one from the operation-level condition
                // check. They differ only in message text.
                foreach (RateConstraintItem constraintItem in rateConstraintItems)
                {
                    //Validation actually happens here so that we can have direct reference to the constraint item to do the validation.
                    var errorConstraints = constraintItem.ValidationErrorsFunc((constraintItem.BoundaryNode as Equipment), operation.UseSurfaceBoundaryConditions);

                    // A null or empty result from the delegate means the constraint passed.
                    if (!string.IsNullOrEmpty(errorConstraints))
                    {
                        var rateConstraintValidationIssue = new ValidationIssue(path + SpecialCharacters.ForwardSlash + CoreResourceStrings.Validation_Choke, rootItem, CoreResourceStrings.Validation_Path_NodeProperty_Constraints, operation, null, ValidationMessageType.Others, errorConstraints);
                        rateConstraintValidationIssue.AddNewIssue(issues);
                    }

                    // This check runs regardless of whether the delegate check above failed.
                    var constraintErrors = operation.IsConstraintValidOnCondition(constraintItem);

                    if (!string.IsNullOrEmpty(constraintErrors))
                    {
                        var rateConstraintValidationIssue = new ValidationIssue(path + SpecialCharacters.ForwardSlash + CoreResourceStrings.Validation_Choke, rootItem, CoreResourceStrings.Validation_Path_NodeProperty_Constraints, operation, null, ValidationMessageType.Others, constraintErrors);
                        rateConstraintValidationIssue.AddNewIssue(issues);
                    }
                }

                ValidateAdvancedWells(operation, issues, path, rootItem);
            }
        }

        private static void ValidateAdvancedWells(NetworkSimOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem)
        {
            // A global support flag gates the whole advanced-well check; when it is off, no
            // advanced-well issues are raised.
            if (!Model.IsAdvancedWellSupportedInNetwork) return;

            // Wells come from the model's default network, not from this operation's boundary
            // conditions, so every advanced well in the network is checked for each operation.
            var advancedWells = operation.Model.DefaultNetwork.AdvancedWells.ToList();

            // The three checks are exclusive per well. Inactive wins over looped branches, and
            // port connectivity is checked only for active, loop-free wells when the network
            // modeling access feature is unavailable.
            foreach (WellHead advancedWell in advancedWells)
            {
                var wellPath = ValidationPathHelper.GetPath(path, advancedWell.Name);

                if (!advancedWell.IsActive)
                {
                    // The key is the operation twice plus the well name, so each operation holds
                    // at most one such issue per well name and TryAdd keeps any existing one.
                    var validationKey = new ValidationIssueKey(operation, operation, advancedWell.Name);
                    var validationIssue = new ValidationIssue(wellPath, rootItem, advancedWell.Name, advancedWell, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Inactive_Advanced_Well_No_Supported);

                    issues.TryAdd(validationKey, validationIssue);
                }
                else if (advancedWell.HasLoopedBranchIssue())
                {
                    var validationKey = new ValidationIssueKey(operation, operation, advancedWell.Name);
                    var validationIssue = new ValidationIssue(wellPath, rootItem, advancedWell.Name, advancedWell, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Well_Looped_Branches);

                    issues.TryAdd(validationKey, validationIssue);
                }
                else if (!FeatureAccessManager.FeatureAvailable(Features.NETWORK_MODELING_ACCESS_FEATURE_NAME))
                {
                    var wellSimData = new WellHeadEquipmentHelper(advancedWell, operation);
                    var wellStrings = advancedWell.DefaultBorehole.WellStrings;
                    // Maps well string ids to the equipment found connected to them; an id missing
                    // from the map counts as unconnected.
                    var idWellStringDict = wellSimData.FindConnectedEquipments();

                    var flowPathOpenClosedType = advancedWell.FlowPathOpenClosedType;

                    // Links each tubing section type to its flag in the well head's open/closed
                    // flags; well strings whose type is not listed here are never checked.
                    var tubingSectionMapping = new Dictionary<TubingSectionsType, WellHead.FlowPathOpenTypes>
                    {
                        { TubingSectionsType.Casing, WellHead.FlowPathOpenTypes.Annulus },
                        { TubingSectionsType.Tubing, WellHead.FlowPathOpenTypes.TubingOne },
                        { TubingSectionsType.SecondTubing, WellHead.FlowPathOpenTypes.TubingTwo }
                    };

                    foreach (WellString wellString in wellStrings)
                    {
                        // A string counts as connected only when its id is present and its
                        // equipment list is non-empty.
                        var isWellStringConnected = idWellStringDict.TryGetValue(wellString.Id, out var equipments) && equipments.Any();

                        if (tubingSectionMapping.TryGetValue(wellString.TubingSectionsType, out var mappedFlowPath))
                        {
                            // An open flow path with no connected string raises the
                            // must-be-connected issue; a closed path whose string is connected
                            // raises the must-not-be-connected issue. Example: with flags
                            // Annulus|TubingOne and a connected SecondTubing string, TubingTwo is
                            // not set, so the closed-port issue is raised.
                            if (flowPathOpenClosedType.HasFlag(mappedFlowPath))
                            {
                                if (!isWellStringConnected)
                                {
                                    AttachAdvancedWellIssueToNetwork(operation, issues, rootItem, wellPath, advancedWell, true);
                                }
                            }
                            else if (isWellStringConnected)
                            {
                                AttachAdvancedWellIssueToNetwork(operation, issues, rootItem, wellPath, advancedWell, false);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// The key is the well path plus the message, so each operation holds at most one open-port
        /// and one closed-port issue per well path. Several offending strings on one well collapse
        /// into one issue of each kind, and remove-then-add lets the latest issue, with its
        /// ExtraInfo, replace an earlier one.
        /// </summary>
        private static void AttachAdvancedWellIssueToNetwork(NetworkSimOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, ModelItem rootItem, string path, WellHead advancedWell, bool shouldBeConnected)
        {
            var validationMessage = shouldBeConnected ? CoreResourceStrings.Validation_OpenPortsMustBeConnected : CoreResourceStrings.Validation_ClosedPortsMustNotBeConnected;

            var validationIssue = new ValidationIssue(path, rootItem, CoreResourceStrings.Validation_Path_NodeProperty_ConnectedStream, advancedWell, null, ValidationMessageType.Others, validationMessage)
            {
                ExtraInfo = new AdvancedWellInNetworkIssueData(advancedWell)
            };

            var validationKey = new ValidationIssueKey(operation, operation, $"{path}{validationMessage}");

            issues.TryRemove(validationKey, out _);
            issues.TryAdd(validationKey, validationIssue);
        }

        // 980922 Junction errors/warnings are already reported at the Model Level, so it's safe to remove the "remember:" parts of
        // the error messages
        private static void ValidateJunctionConnections(NetworkSimOperation op, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, ModelItem rootItem)
        {
            // Without a model or default network there are no junctions to check.
            if (op.Model?.DefaultNetwork == null)
            {
                return;
            }

            var junctionList = op.Model.DefaultNetwork.Equipment.OfType<Junction>();
            foreach (var junction in junctionList)
            {
                var junctionConnections = junction.GetConnections().Count();
                // Only junctions with exactly one connection are reported; junctions with zero or
                // two or more connections raise nothing here.
                if (junctionConnections == 1)
                {
                    var message = string.Format(CoreResourceStrings.Validation_Connection_JunctionCannotBeBoundaryNode_Warning, junction.Name);
                    var property = CoreResourceStrings.Validation_Junction + SpecialCharacters.ForwardSlash + junction.Name;
                    var validationIssue = new ValidationIssue(property, rootItem, CoreResourceStrings.Validation_Path_NodeProperty_BoundaryConditions, op, null, ValidationMessageType.Others, message);

                    // The level is set before the issue is added, so the stored issue is a
                    // conditional error rather than the constructor's default level.
                    validationIssue.setValidationIssueLevel(ValidationIssueLevel.ValidationErrorConditional);
                    validationIssue.AddNewIssue(issues);
                }
            }
        }
    }
}
