/*
 * Builds the validation scope for flow correlations reached through another model object, along
 * with their vertical, horizontal and single-phase sub-correlations. GetSourcedObject names
 * FlowCorrelation as the type this provider serves. The public GetValidationScope keeps the roots
 * whose final object is a FlowCorrelation. It sends good ones to the private overload and adds the
 * rest to deletedItems. The private overload asks the finder for the sub-correlation providers and
 * gathers their items under derived paths. It then either returns the whole group or records it in
 * itemsOutOfScope, depending on the workspace default correlation, an option and the IsActive
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class FlowCorrelationGroupValidationScopeProvider : IGroupValidationScopeProvider, IObjectSource<Type>
    {
        #region Implementation of IObjectSource<out Type>

        public Type GetSourcedObject()
        {
            return typeof(FlowCorrelation);
        }

        #endregion

        #region Implementation of IGroupValidationScopeProvider

        public IEnumerable<ValidationItem> GetValidationScope(
            IEnumerable<IValidation> activeRootObjects,
            IEnumerable<IFullyQualifiedObject> rootObjects,
            List<ValidationItem> itemsOutOfScope,
            List<IValidation> deletedItems,
            IValidationScopeFinder finder,
            string pathToTarget)
        {
            List<IFullyQualifiedObject> roots =
                rootObjects.Where(x => x.Final is FlowCorrelation).ToList();

            var result = new List<ValidationItem>();
            foreach (IFullyQualifiedObject qualifiedObject in roots)
            {
                var flowCorrelation = qualifiedObject.Final as FlowCorrelation;
                // A correlation that is not IsGood adds nothing to the result and is reported
                // through deletedItems instead.
                if (flowCorrelation.IsGood)
                {
                    result.AddRange(GetValidationScope(activeRootObjects, rootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, pathToTarget));
                }
                else
                {
                    deletedItems.Add(flowCorrelation);
                }
            }
            return result;
        }

        private IEnumerable<ValidationItem> GetValidationScope(
            IEnumerable<IValidation> activeRootObjects,
            IEnumerable<IFullyQualifiedObject> rootObjects,
            List<ValidationItem> itemsOutOfScope,
            List<IValidation> deletedItems,
            IValidationScopeFinder finder,
            IFullyQualifiedObject qualifiedObject,
            string pathToTarget)
        {
            // Works on the last object in the qualified chain, which is the correlation appended
            // by the caller.
            var flowCorrelation = qualifiedObject.Last() as FlowCorrelation;
            if (flowCorrelation == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // A correlation that is itself the root yields nothing. Only correlations reached
            // through another object are scoped, such as a flowline's override appended by the
            // flowline provider.
            if (qualifiedObject.Root is FlowCorrelation)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // The workspace model serves as the root of the new item and is also compared with the
            // correlation further down.
            Model workspaceModel = DataHelper.GetCurrentWorkspaceModel();
            IValidation model = workspaceModel;
            if (model == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            if (pathToTarget == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // The item's root is the workspace model, not the object that led to this correlation.
            var fc = new ValidationItem(flowCorrelation, model, pathToTarget);

            // Only the multiphase provider type is accepted. The same provider instance is then
            // used for both the vertical and the horizontal sub-correlation.
            IGroupValidationScopeProvider provider = finder.Find(flowCorrelation.VerticalFlowCorrelation.GetType());
            if (provider == null || provider.GetType() !=
                typeof(MultiPhaseFlowCorrelationGroupValidationScopeProvider))
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // Each sub-path is the correlation's path, a separator, and a sub-correlation label.
            string correlationPath = fc.PathToTargetObject + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Validation_VerticalFlowCorrelation;
            // When activeRootObjects is null, nothing is returned and nothing is marked out of
            // scope.
            if (activeRootObjects != null)
            {
                IEnumerable<ValidationItem> vertList = provider.GetValidationScope(
                    activeRootObjects,
                    new IFullyQualifiedObject[] { qualifiedObject.Append(flowCorrelation.VerticalFlowCorrelation) },
                    itemsOutOfScope,
                    deletedItems,
                    finder,
                    correlationPath);

                correlationPath = fc.PathToTargetObject + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Validation_HorizontalFlowCorrelation;
                IEnumerable<ValidationItem> horzList = provider.GetValidationScope(
                    activeRootObjects,
                    new IFullyQualifiedObject[] { qualifiedObject.Append(flowCorrelation.HorizontalFlowCorrelation) },
                    itemsOutOfScope,
                    deletedItems,
                    finder,
                    correlationPath);

                // If the single-phase provider is missing or of another type, the vertical and
                // horizontal lists already gathered go unused and nothing is returned.
                IGroupValidationScopeProvider spProvider = finder.Find(flowCorrelation.SinglePhaseFlowCorrelation.GetType());
                if (spProvider == null || spProvider.GetType() !=
                    typeof(SinglePhaseFlowCorrelationGroupValidationScopeProvider))
                {
                    return Enumerable.Empty<ValidationItem>();
                }

                correlationPath = fc.PathToTargetObject + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Validation_SinglePhaseFlowCorrelation;
                IEnumerable<ValidationItem> spList = spProvider.GetValidationScope(
                    activeRootObjects,
                    new IFullyQualifiedObject[] { qualifiedObject.Append(flowCorrelation.SinglePhaseFlowCorrelation) },
                    itemsOutOfScope,
                    deletedItems,
                    finder,
                    correlationPath);

                // Items are ordered as the correlation first, then vertical, horizontal and
                // single-phase items.
                IEnumerable<ValidationItem> fcItems = new[] { fc }.Concat(vertList).Concat(horzList).Concat(spList);

                // Compares the correlation with the workspace default by reference.
                bool isDynamicFlowCorrelation = (workspaceModel.DefaultFlowCorrelation == flowCorrelation);

                if (isDynamicFlowCorrelation) //dynamic FC overrides active status
                {
                    // The default correlation's group is returned whatever its IsActive flag or
                    // the feedback loop option says.
                    return fcItems;
                }

                var workspaceHasFeedbackLoop = workspaceModel.GetBoolOption("EnforceFlowCorrFeedbackLoop");
                // A missing option counts as false.
                bool disallowInactiveDefaultHeatTransfer = workspaceHasFeedbackLoop.HasValue && workspaceHasFeedbackLoop.Value;

                // For example, with the option unset and IsActive true the group is in scope. With
                // the option set to true, any non-default correlation falls out of scope.
                if (!disallowInactiveDefaultHeatTransfer && flowCorrelation.IsActive)
                {
                    return fcItems;
                }

                // Out-of-scope items are still recorded so the caller receives them separately
                // from the scope.
                itemsOutOfScope.AddRange(fcItems);
            }

            return Enumerable.Empty<ValidationItem>();
        }
        #endregion
    }
}
