/*
 * Collects validation items for the per-object de Waard and TPA corrosion override models and
 * returns only the set that matches the corrosion model chosen in the workspace settings. The
 * public entry point builds the item set for both overrides before the switch. Each set comes from
 * the scope validator that the finder returns for that override's runtime type. An override counts
 * as ignored when the global model is in use, the global type is neither de Waard nor TPA, or the
 * object uses the default model. The items of an ignored override are appended to the caller's
 * itemsOutOfScope list and not returned.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class DeWaardTpaGroupValidatorHelper
    {
        /// <summary>
        /// Breadcrumb of simulation settings, pipeline integrity and corrosion options, rebuilt
        /// from resource strings on every read.
        /// </summary>
        public static string ValidationPath
        {
            get { return ValidationPathHelper.GetPath(new List<string> { CoreResourceStrings.Validation_SimulationSettings, CoreResourceStrings.Validation_SimulationSettings_PipelineIntegrity, CoreResourceStrings.Validation_SimulationSettings_CorrosionOptions }); }
        }


        public static IEnumerable<ValidationItem> GetCorrosionValidationItems(ICorrosionModel corrosionModel,
            IEnumerable<IValidation> activeRootObjects,
            List<ValidationItem> itemsOutOfScope,
            List<IValidation> deletedItems,
            IValidationScopeFinder finder,
            IFullyQualifiedObject qualifiedObject,
            string path)
        {
            var simulationSettings = WorkspaceDataRoot.Current.Model;
            // With no workspace model, nothing is collected and itemsOutOfScope is left untouched.
            if (simulationSettings == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            var deWaardValidationItems = GetCorrosionValidationItems(corrosionModel.OverrideDeWaardCorrosionModel,
                corrosionModel,
                activeRootObjects,
                itemsOutOfScope,
                deletedItems,
                finder,
                qualifiedObject,
                path);

            var tpaValidationItems = GetCorrosionValidationItems(corrosionModel.OverrideTpaCorrosionModel,
                corrosionModel,
                activeRootObjects,
                itemsOutOfScope,
                deletedItems,
                finder,
                qualifiedObject,
                path);

            switch (simulationSettings.CorrosionModel)
            {
                case CorrosionModel.deWaard1995:
                    return deWaardValidationItems;
                case CorrosionModel.Tpa:
                    return tpaValidationItems;
                case CorrosionModel.None:
                    return Enumerable.Empty<ValidationItem>();
                // Any CorrosionModel value other than the three handled here throws, so a new enum
                // member needs its own case.
                default: throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Does no null check on the workspace model, so it relies on the caller having done one.
        /// overrideCorrosionModel must be non-null because GetType() is called on it.
        /// </summary>
        public static IEnumerable<ValidationItem> GetCorrosionValidationItems(ModelItem overrideCorrosionModel,
            ICorrosionModel corrosionModel,
            IEnumerable<IValidation> activeRootObjects,
            List<ValidationItem> itemsOutOfScope,
            List<IValidation> deletedItems,
            IValidationScopeFinder finder,
            IFullyQualifiedObject qualifiedObject,
            string path)
        {
            var simulationSettings = WorkspaceDataRoot.Current.Model;
            var validatorFinder = finder.Find(overrideCorrosionModel.GetType());
            var newPath = ValidationPathHelper.GetPath(ValidationPath, path);
            // The override is appended to the qualified object so that its items are scoped under
            // the owning object. newPath nests the corrosion-options breadcrumb under the caller's
            // path.
            var items = validatorFinder.GetValidationScope(activeRootObjects,
                new[] {qualifiedObject.Append(overrideCorrosionModel)},
                itemsOutOfScope,
                deletedItems, finder, newPath);

            // The items are computed first so that an ignored override's items can be recorded as
            // out of scope instead of being lost.
            if (IsOverrideCorrosionModelIgnored(simulationSettings, corrosionModel))
            {
                itemsOutOfScope.AddRange(items);
                return Enumerable.Empty<ValidationItem>();
            }

            return items;
        }

        /// <summary>
        /// Example: UseGlobalCorrosionModel false, CorrosionModel Tpa and UseDefaultCorrosionModel
        /// false gives false, so the override's items are validated.
        /// </summary>
        private static bool IsOverrideCorrosionModelIgnored(Model simulationSettings, ICorrosionModel corrosionModel)
        {
            if (simulationSettings.UseGlobalCorrosionModel)
            {
                return true;
            }
            var corrosionModelType = simulationSettings.CorrosionModel;
            return (corrosionModelType != CorrosionModel.deWaard1995 && corrosionModelType != CorrosionModel.Tpa) || corrosionModel.UseDefaultCorrosionModel;
        }
    }
}
