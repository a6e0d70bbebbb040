/*
 * Decides which MAOP models enter a validation run under the simulation-settings MAOP path. The
 * public GetValidationScope filters the root objects to those whose final element is an MAOPModel.
 * It sends models that fail IsGood to deletedItems and passes the rest to the private overload,
 * which builds one legacy scoping item per model. Results land in three places: the returned list
 * for in-scope items, the caller's itemsOutOfScope list, and deletedItems.
 */
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Implement validation scope of MAOP
    /// </summary>
    public class MAOPModelValidationScopeProvider : IGroupValidationScopeProvider
    {
        /// <summary>
        /// Gets validation path.
        /// </summary>
        public static string ValidationPath => ValidationPathHelper.GetPath(new List<string>
                                               {
                                                   CoreResourceStrings.Validation_SimulationSettings,
                                                   CoreResourceStrings.Validation_SimulationSettings_PipelineIntegrity,
                                                   CoreResourceStrings.Validation_SimulationSettings_MAOPOptions
                                               });

        /// <summary>
        /// Gets MAOP model's type.
        /// </summary>
        public System.Type GetSourcedObject()
        {
            return typeof(MAOPModel);
        }

        /// <summary>
        /// Return MAOP model validation range.
        /// </summary>
        public IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget)
        {
            var validationItem = new List<ValidationItem>();
            // Materialized once so the loop does not re-run the filter over rootObjects.
            var fqoList = rootObjects.Where(x => x.Final is MAOPModel).ToList();
            foreach (var fqo in fqoList)
            {
                var maopModel = fqo.Final as MAOPModel;
                if (maopModel.IsGood)
                {
                    validationItem.AddRange(GetValidationScope(activeRootObjects, rootObjects, itemsOutOfScope, deletedItems, finder, fqo, pathToTarget));
                }
                else
                {
                    deletedItems.Add(maopModel);
                }
            }

            return validationItem;
        }

        private IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, IFullyQualifiedObject qualifiedObject, string pathToTarget)
        {
            var maopModel = qualifiedObject.Last() as MAOPModel;
            if (maopModel == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // A model that is itself the root of its qualified path yields nothing, not even an
            // out-of-scope item.
            if (qualifiedObject.Root is MAOPModel)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            var parent = Model.GetCurrentModel();
            if (parent == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // The root becomes the item's owner, so it must implement IValidation; otherwise the
            // model is dropped without any record.
            if (!(qualifiedObject.Root is IValidation validation))
            {
                return Enumerable.Empty<ValidationItem>();
            }

            var legacyVI = ValidationItem.CreateLegacyScopingValidationItem(maopModel, validation, pathToTarget ?? ValidationPath);

            // Models outside the validation context are still recorded in itemsOutOfScope, but the
            // caller gets an empty result for them.
            if (!maopModel.IsValidationContextItem())
            {
                itemsOutOfScope.Add(legacyVI);
                return Enumerable.Empty<ValidationItem>();
            }

            return new List<ValidationItem> { legacyVI };
        }
    }
}
