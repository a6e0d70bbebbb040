/*
 * Decides which TPA corrosion models take part in validation. The batch method puts models that
 * are not IsGood on the deleted list and calls the per-qualifier overload for the rest. That
 * overload returns at most one legacy scoping item. It does so only when the model sits under
 * another root, a current model exists, the root is validatable, TPA is the selected corrosion
 * model and the item is a validation-context item.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
	public class TpaCorrosionValidationScopeProvider : IGroupValidationScopeProvider, IObjectSource<System.Type>
	{
		public System.Type GetSourcedObject() => typeof(TpaCorrosionModel);

		public IEnumerable<ValidationItem> GetValidationScope(
			IEnumerable<IValidation> activeRootObjects,
			IEnumerable<IFullyQualifiedObject> rootObjects,
			List<ValidationItem> itemsOutOfScope,
			List<IValidation> deletedItems,
			IValidationScopeFinder finder,
			string pathToTarget)
		{
			var tpaCorrosionQualifiers = rootObjects.Where(x => x.Final is TpaCorrosionModel).ToList();
			var validationItems = new List<ValidationItem>();

			foreach (var qualifiedObject in tpaCorrosionQualifiers)
			{
				var tpaOperation = qualifiedObject.Final as TpaCorrosionModel;
				if (tpaOperation.IsGood)
				{
					validationItems.AddRange(GetValidationScope(activeRootObjects, rootObjects, itemsOutOfScope, deletedItems, finder, qualifiedObject, pathToTarget));
				}
				else
				{
					deletedItems.Add(tpaOperation);
				}
			}

			return validationItems;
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
			// The per-qualifier overload reads the model from the qualifier's last element rather
			// than from Final, and returns nothing if that element is not a TpaCorrosionModel.
			var tpaCorrosionModel = qualifiedObject.Last() as TpaCorrosionModel;
			if (tpaCorrosionModel == null)
			{
				return Enumerable.Empty<ValidationItem>();
			}

			// A model that is itself the qualifier's root yields nothing and is not recorded as
			// out of scope either.
			if (qualifiedObject.Root is TpaCorrosionModel)
			{
				return Enumerable.Empty<ValidationItem>();
			}

			var model = Model.GetCurrentModel();

			if (model == null)
			{
				return Enumerable.Empty<ValidationItem>();
			}

			var rootItem = qualifiedObject.Root as IValidation;

			if (rootItem == null)
			{
				return Enumerable.Empty<ValidationItem>();
			}

			// When the caller passes a null path, the helper's default validation path is used
			// instead.
			var tpaCorrosionValidationItem = ValidationItem.CreateLegacyScopingValidationItem(tpaCorrosionModel, rootItem, pathToTarget ?? DeWaardTpaGroupValidatorHelper.ValidationPath);

			// A model that fails either condition is still recorded as out of scope, unlike the
			// early returns above, which record nothing.
			if (model.CorrosionModel != CorrosionModel.Tpa || !tpaCorrosionModel.IsValidationContextItem())
			{
				itemsOutOfScope.Add(tpaCorrosionValidationItem);
				return Enumerable.Empty<ValidationItem>();
			}

			return new[] { tpaCorrosionValidationItem };
		}
	}
}
