/*
 * Builds the validation scope for single point calibrations found among the root objects. The
 * public method keeps the qualified objects whose final element is a SinglePointCalibration and
 * primes their properties. Inside that priming block, each calibration that passes IsGood is
 * expanded into scope items, and each one that fails goes into deletedItems. The private method
 * makes one item for the calibration, then asks the providers found through finder for items for
 * its calibration points or its test data points, chosen by CalibrationMode. Calibration points
 * left over go to itemsOutOfScope. itemsOutOfScope and deletedItems are shared with every nested
 * provider call, which appends to them.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Infrastructure.Basics;
    using Infrastructure.Toolkit.Common;

    /// <summary>
    /// Represents a single point calibration validation scope provider.
    /// </summary>
    public class SinglePointCalibrationGroupValidationScopeProvider : IGroupValidationScopeProvider
    {
        /// <summary>
        /// Source type.
        /// </summary>
        /// <returns>Source Type.</returns>
        public Type GetSourcedObject()
        {
            return typeof(SinglePointCalibration);
        }

        /// <summary>
        /// Gets the validation scope.
        /// </summary>
        /// <param name="activeRootObjects">The active root objects.</param>
        /// <param name="rootObjects">The root objects.</param>
        /// <param name="itemsOutOfScope">List of items which are out of scope.</param>
        /// <param name="deletedItems">List of items which are deleted model items.</param>
        /// <param name="finder">Resource for all validators.</param>
        /// <param name="pathToTarget">Property path from Root object to target object.</param>
        /// <returns>
        /// Validation scope item.
        /// </returns>
        public IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget)
        {
            // Materialized so the filter runs once; the priming list and the loop below both reuse
            // this set.
            var workingSetSource =
                rootObjects.Where(x => x.Final as SinglePointCalibration != null).ToList();
            // Every element already passed the type test above, so Cast cannot fail here.
            List<SinglePointCalibration> singlePointCalibrationDetails = workingSetSource.Select(x => x.Final).Cast<SinglePointCalibration>().ToList();

            //Prime the calibration point
            using (FacadeAccessor.PrimeProperties(singlePointCalibrationDetails))
            {
                // Built as a concrete list so all scope work finishes before the priming scope is
                // disposed on return.
                List<ValidationItem> results = new List<ValidationItem>();
                foreach (var qualifiedObject in workingSetSource)
                {
                    SinglePointCalibration sp = qualifiedObject.Final as SinglePointCalibration;
                    if (sp.IsGood)
                    {
                        results.AddRange(GetValidationScope(activeRootObjects, rootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, pathToTarget));
                    }
                    else
                    {
                        // Calibrations that fail IsGood produce no scope items and are only
                        // recorded in the caller's deleted list.
                        deletedItems.Add(sp);
                    }
                }

                return results;
            }
        }

        /// <summary>
        /// Gets the validation scope.
        /// </summary>
        /// <param name="activeRootObjects">The active root objects.</param>
        /// <param name="rootObjects">The root objects.</param>
        /// <param name="itemsOutOfScope">List of items which are out of scope.</param>
        /// <param name="deletedItems">List of items which are deleted model items.</param>
        /// <param name="finder">Resource for all validators.</param>
        /// <param name="qualifiedObject">The qualified object.</param>
        /// <param name="pathToTarget">Property path from Root object to target object.</param>
        /// <returns>
        /// Validation scope item.
        /// </returns>
        private IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, IFullyQualifiedObject qualifiedObject, string pathToTarget)
        {
            // Reads the last element of the qualified chain, whereas the public method filtered on
            // Final.
            SinglePointCalibration singlePointCalibration = qualifiedObject.Last() as SinglePointCalibration;
            if (singlePointCalibration == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            IValidation root = qualifiedObject.Root as IValidation;

            if (root == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // A calibration that is itself the root gets no scope item.
            if (root.Equals(singlePointCalibration))
            {
                return Enumerable.Empty<ValidationItem>();
            }

            var validationScope = new ValidationItem(singlePointCalibration, root, pathToTarget);
            // Points are removed from this set as they are handled in scope, so whatever remains
            // at the later loop is out of scope.
            HashSet<CalibrationPoint> calibrationPoints = singlePointCalibration.CalibrationPoints;
            Dictionary<CalibrationPoint, string> calibrationPointsInValidationScope = singlePointCalibration.CalibrationPointsInScope();
            var validationScopeCalibrationPoints = new List<ValidationItem>();
            var validationScopeCalibrationDataPoints = new List<ValidationItem>();

            // Only one branch runs, so at most one of the two child lists below is filled.
            if (singlePointCalibration.CalibrationMode == CalibrationMode.SinglePoint)
            {
                foreach (var calibrationPointInValidationScope in calibrationPointsInValidationScope)
                {
                    // With a scope path "A" and a map value "P1", this yields "A" followed by the
                    // separator and "P1".
                    var pathToCalibrationPointTargetObject =
                    validationScope.PathToTargetObject + CoreResourceStrings.Validation_PathSeparator + calibrationPointInValidationScope.Value;
                    IGroupValidationScopeProvider calibrationPointValidationScopeProvider = finder.Find(calibrationPointInValidationScope.Key.GetType());
                    // The provider must be exactly CalibrationPointGroupValidationScopeProvider; a
                    // subclass or a missing provider fails the test.
                    if (calibrationPointValidationScopeProvider == null || !(calibrationPointValidationScopeProvider.GetType() == typeof(CalibrationPointGroupValidationScopeProvider)))
                    {
                        // Returns empty, dropping the calibration's own item too, although earlier
                        // nested calls may already have appended to itemsOutOfScope or
                        // deletedItems.
                        return Enumerable.Empty<ValidationItem>();
                    }

                    // The child provider receives a one-element chain, this object with the point
                    // appended, so its own filtering sees only that point.
                    validationScopeCalibrationPoints.AddRange(
                        calibrationPointValidationScopeProvider.GetValidationScope(activeRootObjects, [qualifiedObject.Append(calibrationPointInValidationScope.Key)], itemsOutOfScope, deletedItems, finder, pathToCalibrationPointTargetObject));
                    // Removing the key here keeps this point out of the out-of-scope loop below.
                    calibrationPoints.Remove(calibrationPointInValidationScope.Key);
                }
            }
            else
            {
                // Every test data point shares this single path, unlike calibration points, which
                // each get their own suffix.
                var pathToCalibrationDataTargetObject = ValidationPathHelper.GetPath(new List<string> { validationScope.PathToTargetObject });
                var calibrationTestDataPoints = singlePointCalibration.TestDataPoints;
                foreach (var calibrationTestDataPoint in calibrationTestDataPoints)
                {
                    IGroupValidationScopeProvider calibrationTestDataValidationScopeProvider = finder.Find(calibrationTestDataPoint.GetType());
                    // Same exact-type requirement as for calibration points, here for
                    // CalibrationTestDataGroupValidationScopeProvider.
                    if (calibrationTestDataValidationScopeProvider == null || !(calibrationTestDataValidationScopeProvider.GetType() == typeof(CalibrationTestDataGroupValidationScopeProvider)))
                    {
                        return Enumerable.Empty<ValidationItem>();
                    }

                    validationScopeCalibrationDataPoints.AddRange(
                        calibrationTestDataValidationScopeProvider.GetValidationScope(activeRootObjects, [qualifiedObject.Append(calibrationTestDataPoint)], itemsOutOfScope, deletedItems, finder, pathToCalibrationDataTargetObject));
                }
            }

            // In single point mode this holds only points absent from CalibrationPointsInScope;
            // otherwise it still holds every point.
            foreach (var calibrationPoint in calibrationPoints)
            {
                IGroupValidationScopeProvider calibrationPointPreScopeProvider = finder.Find(calibrationPoint.GetType());
                if (calibrationPointPreScopeProvider == null || !(calibrationPointPreScopeProvider.GetType() == typeof(CalibrationPointGroupValidationScopeProvider)))
                {
                    return Enumerable.Empty<ValidationItem>();
                }

                // Out-of-scope points are scoped with an empty path and added to the shared list,
                // not to the returned result.
                itemsOutOfScope.AddRange(
                        calibrationPointPreScopeProvider.GetValidationScope(activeRootObjects, [qualifiedObject.Append(calibrationPoint)], itemsOutOfScope, deletedItems, finder, string.Empty));
            }

            // The calibration's item comes first, followed by its calibration point items, then
            // its test data items.
            return [validationScope, .. validationScopeCalibrationPoints, .. validationScopeCalibrationDataPoints];
        }
    }
}
