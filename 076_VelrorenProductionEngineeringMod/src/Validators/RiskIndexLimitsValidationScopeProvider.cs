/*
 * Selects the RiskIndexLimits objects for group validation. It filters the root objects by their
 * final object and primes their properties, and it reports items that are not IsGood as deleted.
 * Each remaining item whose root is a Model becomes one ValidationItem, with no out-of-scope
 * queuing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Domain object risk index limits validation scope provider.
    /// </summary>
    public class RiskIndexLimitsValidationScopeProvider : DefaultGroupValidationScopeProvider<RiskIndexLimits>
    {
        /// <inheritdoc cref="DefaultGroupValidationScopeProvider{T}"/>
        public override Type GetSourcedObject()
        {
            // Identifies RiskIndexLimits as the type this provider handles.
            return typeof(RiskIndexLimits);
        }

        /// <inheritdoc cref="DefaultGroupValidationScopeProvider{T}"/>
        public override IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget)
        {
            // The qualified objects are kept as well as the bare items, because each object's root
            // is needed when the validation item is built.
            var qualifiedObjects = rootObjects.Where(x => x.Final is RiskIndexLimits).ToList();
            var riskIndexLimitsList = qualifiedObjects.Select(x => x.Final).Cast<RiskIndexLimits>().ToList();

            using (FacadeAccessor.PrimeProperties(riskIndexLimitsList, null))
            {
                List<ValidationItem> validationItems = new List<ValidationItem>();

                foreach (IFullyQualifiedObject qualifiedObject in qualifiedObjects)
                {
                    var risk = qualifiedObject.Final as RiskIndexLimits;

                    // Items that are not IsGood are not validated; instead they are added to
                    // deletedItems for the caller.
                    if (risk.IsGood)
                    {
                        validationItems.AddRange(this.GetValidationScope(qualifiedObject, pathToTarget));
                    }
                    else
                    {
                        deletedItems.Add(risk);
                    }
                }

                return validationItems;
            }
        }

        private IEnumerable<ValidationItem> GetValidationScope(IFullyQualifiedObject qualifiedObject, string pathToTarget)
        {
            // Returns an empty sequence if the final object is not RiskIndexLimits.
            var target = qualifiedObject.Final as RiskIndexLimits;
            if(target == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // The root must be a Model; any other root, including null, produces nothing to
            // validate.
            var root = qualifiedObject.Root as Model;
            if (root == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            // The Model root becomes the validation item's root object, with the path passed in
            // unchanged.
            var validationItem = new ValidationItem(target, root, pathToTarget);

            var validationItems = new List<ValidationItem>
            {
                validationItem
            };

            return validationItems;
        }
    }
}
