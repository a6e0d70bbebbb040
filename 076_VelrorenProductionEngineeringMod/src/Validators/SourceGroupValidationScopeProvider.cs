namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Infrastructure.Basics;

    /// <summary>
    /// Represents a source validation scope provider.
    /// </summary>
    public class SourceGroupValidationScopeProvider : IGroupValidationScopeProvider
    {
        /// <summary>
        /// Gets the default path of a source.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns>Path to the source.</returns>
        internal static string GetPath(Source source)
        {
            return CoreResourceStrings.Validation_Source + (string.IsNullOrEmpty(source.Name) ? string.Empty : CoreResourceStrings.Validation_Colon + source.Name);
        }

        /// <summary>
        /// Source type.
        /// </summary>
        /// <returns>Source Type.</returns>
        public Type GetSourcedObject()
        {
            return typeof(Source);
        }

        /// <summary>
        /// Gets the validation scope.
        /// </summary>
        /// <param name="activeRootObjects">The active root objects.</param>
        /// <param name="rootObjects">The root objects.</param>
        /// <param name="itemsOutOfScope">List of items which are out of scope.</param>
        /// <param name="deletedItems">Items which are deleted from model.</param>
        /// <param name="finder">Resource for all validators.</param>
        /// <param name="pathToTarget">Target object path.</param>
        /// <returns>
        /// Validation scope.
        /// </returns>
        public IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget)
        {
            var workingSetSource =
                rootObjects.Where(x => x.Final as Source != null).ToList();

            var tempList = new List<ValidationItem>();
            foreach (var aClientWorkingSet in workingSetSource)
            {
                Source source = aClientWorkingSet.Final as Source;

                if (source.IsGood)
                {
                    tempList.AddRange(GetValidationScope(activeRootObjects, itemsOutOfScope, deletedItems, aClientWorkingSet, finder, pathToTarget));
                }
                else
                {
                    deletedItems.Add(source);
                }
            }

            return tempList;
        }

        /// <summary>
        /// Gets the validation scope.
        /// </summary>
        /// <param name="activeRootObjects">The active root objects.</param>
        /// <param name="itemsOutOfScope">List of items which are out of scope.</param>
        /// <param name="deletedItems">List of objects which are deleted in model.</param>
        /// <param name="qualifiedObject">The qualifier object.</param>
        /// <param name="finder">Validator find.</param>
        /// <param name="pathToTarget">Target Object Path.</param>
        /// <returns>
        /// Validation scope.
        /// </returns>
        private IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IFullyQualifiedObject qualifiedObject, IValidationScopeFinder finder, string pathToTarget)
        {
            Source source = qualifiedObject.Final as Source;
            if (source == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            IValidation root = qualifiedObject.Root as IValidation;

            if (root == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            if (source.Network == null && source.Equals(root))
            {
                return Enumerable.Empty<ValidationItem>();
            }

            var validationScope = new ValidationItem(source, root, pathToTarget ?? GetPath(source));

            var pqDataPath = validationScope.PathToTargetObject + CoreResourceStrings.Validation_PathSeparator +
                           CoreResourceStrings.Validation_Source_PQdata;

            var pqDataScope = Enumerable.Empty<ValidationItem>();
            IGroupValidationScopeProvider provider = finder.Find(source.PQCurve.GetType());
            if (provider != null)
            {
                pqDataScope = provider.GetValidationScope(activeRootObjects, [qualifiedObject.Append(source.PQCurve)], itemsOutOfScope, deletedItems, finder, pqDataPath);
            }

            if (source.IsActive)
            {
                if (source.UsePQCurve)
                {
                    return [validationScope, .. pqDataScope];
                }

                itemsOutOfScope.AddRange(pqDataScope);
                return [validationScope];
            }

            itemsOutOfScope.Add(validationScope);
            itemsOutOfScope.AddRange(pqDataScope);
            return Enumerable.Empty<ValidationItem>();
        }
    }
}
