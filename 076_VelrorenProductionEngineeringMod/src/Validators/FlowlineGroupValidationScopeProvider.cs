/*
 * Builds the validation scope for flowlines, fanning out into each flowline's pipe section and its
 * flow correlation, heat transfer, corrosion and MAOP items. The public GetValidationScope keeps
 * the roots whose final object is a Flowline. Inside one priming scope it primes properties,
 * surveys, overrides, sections and section heat transfer for all of these flowlines, then walks
 * each one. Good flowlines go to the private overload; the rest are added to deletedItems. The
 * private overload scopes a flowline only when it is a validation context item; otherwise its item
 * goes to itemsOutOfScope. Child items come from providers located through the finder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Provides a validation scoping provider for the Flowline items.
    /// </summary>
    public class FlowlineGroupValidationScopeProvider : IGroupValidationScopeProvider, IObjectSource<Type>
    {
        #region Implementation of IObjectSource<out Type>

        public Type GetSourcedObject()
        {
            return typeof(Flowline);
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
            var roots = rootObjects.Where(x => x.Final is Flowline).ToList();

            // The priming calls take the flowline objects themselves, while the loop below still
            // needs the qualified chains in roots.
            var root = roots.Select(x => x.Final).Cast<Flowline>().ToList();
            // The priming scope stays open until the whole result list has been built.
            using (FacadeAccessor.PrimeProperties(root, null))
            {
                FlowlineAccessor.PrimeDeviationSurveys(root);
                FlowlineAccessor.PrimeSimpleGeographicSurveys(root);
                FlowlineAccessor.PrimeGeoSurveys(root);
                FlowlineAccessor.PrimeOverrideTransferOptions(root);
                // The sections returned here are what lets heat transfer be primed for the pipes
                // as well.
                IEnumerable<Pipe> sections = FlowlineAccessor.PrimeSection(root);
                PipeBaseAccessor.PrimeHeatTransfer(sections);

                var result = new List<ValidationItem>();
                foreach (IFullyQualifiedObject qualifiedObject in roots)
                {
                    var flowline = qualifiedObject.Final as Flowline;
                    if (flowline.IsGood)
                    {
                        result.AddRange(GetValidationScope(activeRootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, pathToTarget));
                    }
                    else
                    {
                        // Deleted flowlines contribute no items to the result.
                        deletedItems.Add(flowline);
                    }
                }
                return result;
            }
        }

        private IEnumerable<ValidationItem> GetValidationScope(
            IEnumerable<IValidation> activeRootObjects,
            List<ValidationItem> itemsOutOfScope,
            List<IValidation> deletedItems,
            IValidationScopeFinder finder, 
            IFullyQualifiedObject qualifiedObject, 
            string pathToTarget)
        {
            var flowline = qualifiedObject.Last() as Flowline;
            if (flowline == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // The chain's root must implement IValidation because it becomes the root of the
            // flowline's item.
            var rootObjectAsValidation = qualifiedObject.Root as IValidation;
            if (rootObjectAsValidation == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // Without a given path, the flowline's display name is used instead; see
            // GetFlowlineName.
            string path = pathToTarget ?? GetFlowlineName(flowline);
            ValidationItem item = ValidationItem.CreateLegacyScopingValidationItem(
                flowline, 
                rootObjectAsValidation, 
                pathToTarget ?? GetFlowlineName(flowline));

            var result = new List<ValidationItem>();
            // Child items are gathered only for validation context items.
            if (flowline.IsValidationContextItem())
            {
                // Only the pipe provider type is accepted; any other result drops the flowline's
                // whole scope, including its own item.
                IGroupValidationScopeProvider pipeProvider = finder.Find(flowline.Section.GetType());
                if (pipeProvider == null || pipeProvider.GetType() != typeof(PipeGroupValidationScopeProvider))
                {
                    return Enumerable.Empty<ValidationItem>();
                }

                // The section is appended to the flowline's chain, and the flowline path is passed
                // on unchanged.
                result.AddRange(pipeProvider.GetValidationScope(activeRootObjects, new[] {qualifiedObject.Append(flowline.Section)}, itemsOutOfScope, deletedItems, finder, path));
                IEnumerable<ValidationItem> fcResult = GetFcValidationItems(flowline, activeRootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, path);
                IEnumerable<ValidationItem> htResult = GetHtValidationItems(flowline, activeRootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, path);
                IEnumerable<ValidationItem> bajResult = DeWaardTpaGroupValidatorHelper.GetCorrosionValidationItems(
                    flowline,
                    activeRootObjects,
                    itemsOutOfScope,
                    deletedItems,
                    finder,
                    qualifiedObject,
                    path);
                IEnumerable<ValidationItem> maopResult = GetMaopValidationItems(flowline, activeRootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, path);

                // The result order is the flowline item, then section, flow correlation, heat
                // transfer, corrosion and MAOP items.
                return new[] {item}.Concat(result).Concat(fcResult).Concat(htResult).Concat(bajResult).Concat(maopResult);
            }

            // An out-of-scope flowline contributes only its own item to itemsOutOfScope, with no
            // child items.
            itemsOutOfScope.Add(item);
            return Enumerable.Empty<ValidationItem>();
        }

        private static IEnumerable<ValidationItem> GetHtValidationItems(
            Flowline flowline,
            IEnumerable<IValidation> activeRootObjects,
            List<ValidationItem> itemsOutOfScope,
            List<IValidation> deletedItems,
            IValidationScopeFinder finder, 
            IFullyQualifiedObject qualifiedObject, 
            string pathToTarget)
        {
            // The workspace model is only checked for null here; without it no heat transfer items
            // are gathered.
            Model model = WorkspaceDataRoot.Current.Model;
            if (model == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // Only an override set on the flowline is scoped here.
            HeatTransferOptions heatTransferOptions = flowline.OverrideTransferOptions;
            if (heatTransferOptions == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // The path is the simulation settings label, separator, heat transfer options label,
            // separator, the flowline path, and a final separator.
            var path = new System.Text.StringBuilder();
            path.Append(CoreResourceStrings.Validation_SimulationSettings);
            path.Append(CoreResourceStrings.Validation_PathSeparator);
            path.Append(CoreResourceStrings.Validation_SimulationSettings_HeatTransferOptions);
            path.Append(CoreResourceStrings.Validation_PathSeparator);
            path.Append(pathToTarget);
            path.Append(CoreResourceStrings.Validation_PathSeparator);

            var htPath = path.ToString();

            // Any provider type the finder returns is used here, unlike the exact type checks made
            // for the section and for the correlation.
            IGroupValidationScopeProvider htProvider = finder.Find(heatTransferOptions.GetType());
            return htProvider.GetValidationScope(
                activeRootObjects,
                new[] {qualifiedObject.Append(heatTransferOptions)},
                itemsOutOfScope,
                deletedItems,
                finder,
                htPath);
        }

        private static IEnumerable<ValidationItem> GetMaopValidationItems(
            Flowline flowline,
            IEnumerable<IValidation> activeRootObjects,
            List<ValidationItem> itemsOutOfScope,
            List<IValidation> deletedItems,
            IValidationScopeFinder finder, 
            IFullyQualifiedObject qualifiedObject, 
            string pathToTarget)
        {
            Model model = WorkspaceDataRoot.Current.Model;
            if (model == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            MAOPModel maopModel = flowline.OverrideMAOPModel;
            // MAOP items are gathered only when OverrideMAOP is true and an override model is set.
            if (!flowline.OverrideMAOP || maopModel == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            IGroupValidationScopeProvider provider = finder.Find(maopModel.GetType());
            // The MAOP scope path comes from combining the MAOP provider's path with the flowline
            // path.
            string scopePath = ValidationPathHelper.GetPath(MAOPModelValidationScopeProvider.ValidationPath, pathToTarget);
            return provider.GetValidationScope(
                activeRootObjects,
                new[] { qualifiedObject.Append(maopModel) },
                itemsOutOfScope,
                deletedItems,
                finder,
                scopePath);
        }

        private static IEnumerable<ValidationItem> GetFcValidationItems(
            Flowline flowline,
            IEnumerable<IValidation> activeRootObjects,
            List<ValidationItem> itemsOutOfScope,
            List<IValidation> deletedItems,
            IValidationScopeFinder finder, 
            IFullyQualifiedObject qualifiedObject, 
            string pathToTarget)
        {
            Model model = WorkspaceDataRoot.Current.Model;
            if (model == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            FlowCorrelation fcOverride = flowline.OverrideCorrelation;
            if (fcOverride == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // Built like the heat transfer path but with the flow correlation label, and without a
            // final separator.
            var path = new System.Text.StringBuilder();
            path.Append(CoreResourceStrings.Validation_SimulationSettings);
            path.Append(CoreResourceStrings.Validation_PathSeparator);
            path.Append(CoreResourceStrings.Validation_SimulationSettings_FlowCorrelation);
            path.Append(CoreResourceStrings.Validation_PathSeparator);
            path.Append(pathToTarget);
            var fcPath = path.ToString();

            IGroupValidationScopeProvider fcProvider = finder.Find(fcOverride.GetType());
            // Only the flow correlation provider type is accepted; its private overload then
            // scopes the appended override.
            if (fcProvider == null || fcProvider.GetType() != typeof(FlowCorrelationGroupValidationScopeProvider))
            {
                return Enumerable.Empty<ValidationItem>();
            }
            return fcProvider.GetValidationScope(
                activeRootObjects,
                new[] { qualifiedObject.Append(fcOverride) },
                itemsOutOfScope,
                deletedItems,
                finder,
                fcPath);
        }
        #endregion

        /// <summary>
        /// Produces the riser or flowline label, followed by a colon and the name when a name is
        /// set. For example, a riser with an empty name gives just the riser label.
        /// </summary>
        internal static string GetFlowlineName(Flowline vv)
        {
            return (vv.ShowAsRiser ? CoreResourceStrings.Validation_Riser : CoreResourceStrings.Validation_Flowline)
                   + (string.IsNullOrEmpty(vv.Name)
                        ? ""
                        : CoreResourceStrings.Validation_Colon + vv.Name);
        }
    }
}
