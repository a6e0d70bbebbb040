using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// An <see cref="T:Velroren.Production.Engineering.Model.StandardDomain.IGroupValidationScopeProvider" /> for <see cref="T:Velroren.Production.Engineering.Model.StandardDomain.UserEquipment" />.
    /// </summary>
    public class UserEquipmentGroupValidationScopeProvider : IGroupValidationScopeProvider, IObjectSource<System.Type>
    {
        /// <summary>
        /// Gets the sourced object type.
        /// </summary>
        /// <returns>The type of <see cref="T:Velroren.Production.Engineering.Model.StandardDomain.UserEquipment" />.</returns>
        public System.Type GetSourcedObject()
        {
            return typeof(UserEquipment);
        }

        /// <summary>
        /// Gets the scope of <see cref="T:Velroren.Production.Engineering.Model.StandardDomain.UserEquipment" />.
        /// </summary>
        /// <param name="activeRootObjects">Set of <see cref="T:Velroren.Production.Engineering.Model.StandardDomain.IValidation" /> item within the active model.</param>
        /// <param name="rootObjects">Set of <see cref="T:Velroren.Production.Engineering.Model.StandardDomain.IValidation" /> item within the Model Map.</param>
        /// <param name="itemsOutOfScope">List of <see cref="T:Velroren.Production.Engineering.Model.StandardDomain.ValidationItem" /> that are out of scope.</param>
        /// <param name="deletedItems">List of deleted items.</param>
        /// <param name="finder">The scope finder.</param>
        /// <param name="pathToTarget">The path to target.</param>
        /// <returns>
        /// The scope of <see cref="T:Velroren.Production.Engineering.Model.StandardDomain.UserEquipment" />.
        /// </returns>
        public IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget)
        {
            var fullyQualifiedObjects = rootObjects.Where(x => x.Final is UserEquipment).ToList();
            var result = new List<ValidationItem>();
            foreach (var fqo in fullyQualifiedObjects)
            {
                var final = fqo.Final as UserEquipment;
                if (final.IsGood)
                {
                    result.AddRange(GetValidationScope(activeRootObjects, itemsOutOfScope, deletedItems, fqo, finder, pathToTarget));
                }
                else
                {
                    deletedItems.Add(final);
                }
            }
            return result;
        }
		/// <summary>
        /// Returns the validation scope.
        /// </summary>
        /// <param name="activeRootObjects">The active root objects.</param>
        /// <param name="itemsOutOfScope">The list of items out of scope.</param>
        /// <param name="deletedItems">The list of deleted items.</param>
        /// <param name="qualifiedObject">The qualified object.</param>
        /// <param name="finder">The <see cref="T:Velroren.Production.Engineering.Model.StandardDomain.IValidationScopeFinder" />.</param>
        /// <param name="pathToTarget">The path to target.</param>
        /// <returns>The validation scope.</returns>
        private IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IFullyQualifiedObject qualifiedObject, IValidationScopeFinder finder, string pathToTarget)
        {
            var final = qualifiedObject.Final as UserEquipment;
            if (final == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            var root = qualifiedObject.Root as IValidation;
            if (root == null)
            {
                return Enumerable.Empty<ValidationItem>();
            }

            if (final.Network == null && Equals(final, root))
            {
                return Enumerable.Empty<ValidationItem>();
            }

            var qualifiedObjectMapping = new ValidationItem(final, root, pathToTarget ?? GetDefaultUserEquipmentPath(final));
            var isValidationInScope = root is WellHead ? final.IsActive && final.WellString != null : final.IsActive;
            if (isValidationInScope)
            {
                return new[] { qualifiedObjectMapping };
            }

            itemsOutOfScope.Add(qualifiedObjectMapping);
            return Enumerable.Empty<ValidationItem>();
        }
        /// <summary>
		/// Gets the default User Equipment path.
		/// </summary>
		/// <param name="userEquipment">The User Equipment.</param>
		/// <returns>
		/// The path.
		/// </returns>
        internal static string GetDefaultUserEquipmentPath(UserEquipment userEquipment)
        {
            return CoreResourceStrings.Validation_UserEquipment + (string.IsNullOrEmpty(userEquipment.Name) ? string.Empty : CoreResourceStrings.Validation_Colon + userEquipment.Name);
        }
    }
}
