/*
 * Builds the validation scope for Model objects. From the given root chains it keeps those that
 * end in a Model, marks any model that is not IsGood as deleted, and expands each good model into
 * items for the model and its settings. The default flow correlation, the default heat transfer
 * options, the limit objects and both default corrosion models go to the scope providers the
 * finder returns for their types, each under its own path and appended to the model's qualified
 * chain. Only the selected corrosion model's items stay in scope, and the other model's items go
 * to itemsOutOfScope.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class ModelGroupValidationScopeProvider : IGroupValidationScopeProvider, IObjectSource<System.Type>
    {
        /// <summary>
        /// Reports Model as the type this provider sources.
        /// </summary>
        public System.Type GetSourcedObject() => typeof (Model);

        /// <summary>
        /// itemsOutOfScope and deletedItems are caller-owned lists that this method and its helpers
        /// fill as side effects alongside the returned items.
        /// </summary>
        public IEnumerable<ValidationItem> GetValidationScope(
            IEnumerable<IValidation> activeRootObjects,
            IEnumerable<IFullyQualifiedObject> rootObjects,
            List<ValidationItem> itemsOutOfScope,
            List<IValidation> deletedItems,
            IValidationScopeFinder finder,
            string pathToTarget)
        {
            // Root chains whose final object is not a Model are ignored entirely; they are neither
            // scoped nor marked deleted.
            List<IFullyQualifiedObject> list = Enumerable.ToList(Enumerable.Where(rootObjects, x => x.Final is Model));
            List<Model> modelList = list.Select(x => x.Final).Cast<Model>().ToList();
            // Priming is opened once for all selected models before any of them is expanded.
            using (FacadeAccessor.PrimeProperties(modelList, new string[0]))
            {
                List<ValidationItem> collection = new List<ValidationItem>();
                foreach (IFullyQualifiedObject qualifiedObject in list)
                {
                    Model model = qualifiedObject.Final as Model;
                    // A model that is not IsGood contributes no items and is recorded in
                    // deletedItems instead.
                    if (model.IsGood)
                        collection.AddRange(ModelGroupValidationScopeProvider.GetValidationScope(activeRootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, pathToTarget));
                    else
                        deletedItems.Add((IValidation) model);
                }
                return (IEnumerable<ValidationItem>) collection;
            }
        }

        private static IEnumerable<ValidationItem> GetValidationScope(
            IEnumerable<IValidation> activeRootObjects,
            List<ValidationItem> itemsOutOfScope,
            List<IValidation> deletedItems,
            IValidationScopeFinder finder,
            IFullyQualifiedObject qualifiedObject,
            string pathToTarget)
        {
            Model model;
            IValidation root;
            // Returns an empty scope when the chain's last object is not a Model or its root does
            // not implement IValidation.
            if ((model = Enumerable.Last(qualifiedObject) as Model) == null || (root = qualifiedObject.Root as IValidation) == null)
                return Enumerable.Empty<ValidationItem>();
            // The model's own item is always first in the list, ahead of all the items derived
            // from it.
            ValidationItem validationItem1 = new ValidationItem(model, root, pathToTarget);
            List<ValidationItem> validationItemList = new List<ValidationItem>()
            {
              validationItem1
            };
            // The flow correlation, heat transfer and limit helpers append straight into
            // validationItemList, while the two corrosion helpers return their items so that the
            // choice below can route them.
            ModelGroupValidationScopeProvider.AddDefaultFlowCorrelationValidationItem(activeRootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, model, validationItemList);
            ModelGroupValidationScopeProvider.AddDefaultHeatTransferOptionsValidationItem(activeRootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, model, validationItemList);
            ModelGroupValidationScopeProvider.AddLimitItems(activeRootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, model, ModelValidator.ErosionValidationPath, validationItemList);
            IEnumerable<ValidationItem> validationItems1 = ModelGroupValidationScopeProvider.AddDefaultTpaCorrosionModel(activeRootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, model, ModelValidator.CorrosionValidationPath, validationItemList);
            IEnumerable<ValidationItem> validationItems2 = ModelGroupValidationScopeProvider.AddDefaultDeWaardCorrosionModel(activeRootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, model, ModelValidator.CorrosionValidationPath, validationItemList);
            // With CorrosionModel.Tpa, the TPA items stay in scope and the DeWaard items go out of
            // scope; with CorrosionModel.Default, the reverse holds; any other value sends both
            // sets to itemsOutOfScope.
            if (model.CorrosionModel == CorrosionModel.Tpa)
                validationItemList.AddRange(validationItems1);
            else
                itemsOutOfScope.AddRange(validationItems1);
            if (model.CorrosionModel == CorrosionModel.Default)
                validationItemList.AddRange(validationItems2);
            else
                itemsOutOfScope.AddRange(validationItems2);
            return (IEnumerable<ValidationItem>) validationItemList;
        }

        private static void AddDefaultFlowCorrelationValidationItem(
            IEnumerable<IValidation> activeRootObjects,
            List<ValidationItem> itemsOutOfScope,
            List<IValidation> deletedItems,
            IValidationScopeFinder finder,
            IFullyQualifiedObject qualifiedObject,
            Model model,
            List<ValidationItem> itemsSync)
        {
            // Nothing is added when the model has no default flow correlation.
            FlowCorrelation defaultFlowCorrelation = model.DefaultFlowCorrelation;
            if (defaultFlowCorrelation == null)
                return;
            IGroupValidationScopeProvider provider = finder.Find(((object) defaultFlowCorrelation).GetType());
            // Delegation happens only when the finder returns exactly a
            // FlowCorrelationGroupValidationScopeProvider; an exact type comparison is used, so a
            // derived provider type is also skipped.
            if ((object) provider == null || ((object) provider).GetType() != typeof (FlowCorrelationGroupValidationScopeProvider))
                return;
            // Items for the default correlation are placed under the simulation-settings path
            // rather than the caller's pathToTarget.
            string path = GroupValidator<ModelCalibrationOperation>.GetPath(CoreResourceStrings.Validation_SimulationSettings, CoreResourceStrings.Validation_SimulationSettings_DefaultFlowCorrelation);
            // Appending the correlation to the model's chain makes it the final object that the
            // delegated provider sees, with the same root.
            IFullyQualifiedObject[] rootObjects = new IFullyQualifiedObject[1]
            {
        qualifiedObject.Append((object) defaultFlowCorrelation)
            };
            List<ValidationItem> validationItemList = new List<ValidationItem>();
            validationItemList.AddRange(provider.GetValidationScope(activeRootObjects, rootObjects, itemsOutOfScope, deletedItems, finder, path));
            itemsSync.AddRange((IEnumerable<ValidationItem>)validationItemList);
        }

        private static void AddDefaultHeatTransferOptionsValidationItem(
            IEnumerable<IValidation> activeRootObjects,
            List<ValidationItem> itemsOutOfScope,
            List<IValidation> deletedItems,
            IValidationScopeFinder finder,
            IFullyQualifiedObject qualifiedObject,
            Model model,
            List<ValidationItem> itemsSync)
        {
            // Nothing is added when the model has no default heat transfer options.
            HeatTransferOptions heatTransferOptions = model.DefaultHeatTransferOptions;
            if (heatTransferOptions == null)
                return;
            string path = GroupValidator<ModelCalibrationOperation>.GetPath(CoreResourceStrings.Validation_SimulationSettings, CoreResourceStrings.Validation_SimulationSettings_DefaultHeatTransferOptions);
            List<ValidationItem> validationItemList = new List<ValidationItem>();
            // Unlike the flow correlation, the provider found here is used without checking its
            // type.
            IGroupValidationScopeProvider validationScopeProvider = finder.Find(((object) heatTransferOptions).GetType());
            IFullyQualifiedObject[] rootObjects = new IFullyQualifiedObject[1]
            {
        qualifiedObject.Append((object) heatTransferOptions)
            };
            validationItemList.AddRange(validationScopeProvider.GetValidationScope(activeRootObjects, rootObjects, itemsOutOfScope, deletedItems, finder, path));
            itemsSync.AddRange((IEnumerable<ValidationItem>)validationItemList);
        }

        /// <summary>
        /// Returns the default TPA corrosion model's items instead of adding them, so that the
        /// caller decides whether they are in or out of scope.
        /// </summary>
        private static IEnumerable<ValidationItem> AddDefaultTpaCorrosionModel(
            IEnumerable<IValidation> activeRootObjects,
            List<ValidationItem> itemsOutOfScope,
            List<IValidation> deletedItems,
            IValidationScopeFinder finder,
            IFullyQualifiedObject qualifiedObject,
            Model model,
            string path,
            List<ValidationItem> itemsSync)
        {
            List<ValidationItem> collection = new List<ValidationItem>();
            collection.AddRange(finder.Find(((object) model.DefaultTpaCorrosionModel).GetType()).GetValidationScope(activeRootObjects, (IEnumerable<IFullyQualifiedObject>)new IFullyQualifiedObject[1]
            {
        qualifiedObject.Append((object) model.DefaultTpaCorrosionModel)
            }, itemsOutOfScope, deletedItems, finder, path));
            return (IEnumerable<ValidationItem>) collection;
        }

        /// <summary>
        /// Returns the default DeWaard corrosion model's items for the caller to route into or out
        /// of scope, in the same way as the TPA variant.
        /// </summary>
        private static IEnumerable<ValidationItem> AddDefaultDeWaardCorrosionModel(
            IEnumerable<IValidation> activeRootObjects,
            List<ValidationItem> itemsOutOfScope,
            List<IValidation> deletedItems,
            IValidationScopeFinder finder,
            IFullyQualifiedObject qualifiedObject,
            Model model,
            string path,
            List<ValidationItem> itemsSync)
        {
            List<ValidationItem> collection = new List<ValidationItem>();
            collection.AddRange(finder.Find(((object) model.DefaultDeWaardCorrosionModel).GetType()).GetValidationScope(activeRootObjects, (IEnumerable<IFullyQualifiedObject>)new IFullyQualifiedObject[1]
            {
        qualifiedObject.Append((object) model.DefaultDeWaardCorrosionModel)
            }, itemsOutOfScope, deletedItems, finder, path));
            return (IEnumerable<ValidationItem>) collection;
        }

        /// <summary>
        /// Adds items for the erosion, corrosion and TPA corrosion limits, always into the in-scope
        /// list.
        /// </summary>
        private static void AddLimitItems(
            IEnumerable<IValidation> activeRootObjects,
            List<ValidationItem> itemsOutOfScope,
            List<IValidation> deletedItems,
            IValidationScopeFinder finder,
            IFullyQualifiedObject qualifiedObject,
            Model model,
            string path,
            List<ValidationItem> itemsSync)
        {
            List<ValidationItem> collection = new List<ValidationItem>();
            // The provider is chosen by the erosion limits' type and receives all three limit
            // chains in one call, under the erosion validation path.
            collection.AddRange(finder.Find(((object) model.ErosionLimits).GetType()).GetValidationScope(activeRootObjects, (IEnumerable<IFullyQualifiedObject>)new IFullyQualifiedObject[3]
            {
        qualifiedObject.Append((object) model.ErosionLimits),
        qualifiedObject.Append((object) model.CorrosionLimits),
        qualifiedObject.Append((object) model.TpaCorrosionLimits)
            }, itemsOutOfScope, deletedItems, finder, path));
            itemsSync.AddRange((IEnumerable<ValidationItem>)collection);
        }
    }
}
