/*
 * Extends the single-branch scope provider for nodal analysis operations. It returns no variables
 * from the base sensitivity hook and instead scopes the operation's first inflow and first outflow
 * sensitivity variables as labelled child items through providers from the finder. The overload
 * handles only a qualified object whose last element is a single-branch operation that is also the
 * root. When the operation is active, the base items plus these children are returned; otherwise
 * they are appended to itemsOutOfScope.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class NodalAnalysisOperationGroupValidationScopeProvider : SingleBranchOperationGroupValidationScopeProvider
    {
        /// <summary>
        /// Returns no variables, so the base class gets nothing from this hook; the inflow and
        /// outflow sensitivities are scoped in the override below under fixed labels.
        /// </summary>
        protected override IEnumerable<SensitivityVariable> GetSensVars(SingleBranchOperation operation)
        {
            return Enumerable.Empty<SensitivityVariable>();
        }

        public override Type GetSourcedObject()
        {
            return typeof(NodalAnalysisOperation);
        }

        protected override IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, IFullyQualifiedObject qualifiedObject, string pathToTarget)
        {
            // The cast is to SingleBranchOperation, so any such operation passes this check, not
            // only nodal analysis ones.
            var operation = qualifiedObject.Last() as SingleBranchOperation;
            if (operation == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            if(!(qualifiedObject.Root is IValidation root))
            {
                return Enumerable.Empty<ValidationItem>();
            }
            // An operation reached as a child of some other root is not scoped here.
            if(!root.Equals(operation))
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // Materialized into a list so the sensitivity children can be appended to it.
            var items = base.GetValidationScope(activeRootObjects, rootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, pathToTarget).ToList();
            if (operation.SensitivityList == null || operation.SensitivityList.Count <= 0)
            {
                return items;
            }

            // Only the first variable of each type is scoped; any further inflow or outflow
            // entries are ignored.
            var inflow = operation.SensitivityList.FirstOrDefault(x => x.VariableType == SensitivityVariableType.varInflow);
            var outflow = operation.SensitivityList.FirstOrDefault(x => x.VariableType == SensitivityVariableType.varOutflow);

            // One builder is reused for both paths. Each path is pathToTarget, or the operation's
            // own validation path when pathToTarget is null, followed by the separator and the
            // fixed label.
            StringBuilder pathBuilder = new StringBuilder();

            if (inflow != null)
            {
                string childNodeName = CoreResourceStrings.Validation_NA_InflowSensitivity;
                pathBuilder.Clear();
                pathBuilder.Append(pathToTarget ?? operation.GetValidationPath());
                pathBuilder.Append(CoreResourceStrings.Validation_PathSeparator);
                pathBuilder.Append(childNodeName);
                var pathToSensItem = pathBuilder.ToString();
                var sensQualifiedObject = qualifiedObject.Append(inflow);
                // The child provider is chosen by the variable's runtime type and is used without
                // a null check.
                IGroupValidationScopeProvider childScopeProvider = finder.Find(inflow.GetType()); 
                items.AddRange(childScopeProvider.GetValidationScope(activeRootObjects, new[] { sensQualifiedObject }, itemsOutOfScope, deletedItems, finder, pathToSensItem));

            }

            if (outflow != null)
            {
                string childNodeName = CoreResourceStrings.Validation_NA_OutflowSensitivity;
                pathBuilder.Clear();
                pathBuilder.Append(pathToTarget ?? operation.GetValidationPath());
                pathBuilder.Append(CoreResourceStrings.Validation_PathSeparator);
                pathBuilder.Append(childNodeName);
                var pathToSensItem = pathBuilder.ToString();
                var sensQualifiedObject = qualifiedObject.Append(outflow);
                IGroupValidationScopeProvider childScopeProvider = finder.Find(outflow.GetType());
                items.AddRange(childScopeProvider.GetValidationScope(activeRootObjects, new[] { sensQualifiedObject }, itemsOutOfScope, deletedItems, finder, pathToSensItem));

            }

            // When the operation is inactive, the whole list, base items included, is moved to
            // itemsOutOfScope and nothing is returned.
            var isRootObjectActive = activeRootObjects.Contains(operation);
            if (isRootObjectActive) return items;

            itemsOutOfScope.AddRange(items);
            return Enumerable.Empty<ValidationItem>();
        }
    }
}
