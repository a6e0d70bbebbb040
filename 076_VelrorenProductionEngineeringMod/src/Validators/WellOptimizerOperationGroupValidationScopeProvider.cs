/*
 * Builds the validation scope for well-optimizer operations. The collection overload keeps only
 * root objects whose Final is a WellOptimizerOperation and bulk-primes their properties, boundary
 * conditions, boundary-node properties and well-head stream outlets. It then passes each IsGood
 * operation to the per-operation overload and adds the others to deletedItems. The per-operation
 * overload asks the finder for a validator for each boundary condition and local constraint,
 * giving each a path that starts with the operation's name. Results are returned only when the
 * operation is in activeRootObjects; otherwise everything is added to itemsOutOfScope.
 */
using System; 
using System.Collections.Generic; 
using System.Collections.Immutable; 
using System.Linq; 
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
namespace Velroren.Production.Engineering.Model.StandardDomain.Validators 
{ 
/// <summary>
/// Provides the validation scope for a network-optimization directive (WellOptimizerOperation).
/// </summary>
public class WellOptimizerOperationGroupValidationScopeProvider : IGroupValidationScopeProvider, IObjectSource<Type>
{ 
#region source object provider

/// <summary>
/// Gets the type of object supported by this instance.
/// </summary>
/// <returns>The type of object supported by this instance</returns>
public Type GetSourcedObject()
{
	return typeof (WellOptimizerOperation);
}
#endregion source object provider

public IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget)
{
	var supportedObjects = rootObjects.Where(x => x.Final is WellOptimizerOperation).ToList();

	var items = supportedObjects.Select(x => x.Final).Cast<WellOptimizerOperation>().ToList();

	// The priming scope stays open while the per-operation scopes are built, and the result list
	// is filled before it is disposed.
	using (FacadeAccessor.PrimeProperties(items))
	{
		IEnumerable<ModelItem> boundaryNodes = OperationAccessor.PrimeBoundaryConditions(items).Select(i => i.BoundaryNode).ToList();
		FacadeAccessor.PrimeProperties(boundaryNodes).Dispose();
		WellHeadAccessor.PrimeWellStreamOutlets(boundaryNodes.OfType<WellHead>(), null);

		var retVal = new List<ValidationItem>();
		foreach (var obj in supportedObjects)
		{
			var optimiser = obj.Final as WellOptimizerOperation;
			// Operations that are not IsGood add nothing to the result and are reported through
			// deletedItems.
			if (optimiser.IsGood)
			{
				retVal.AddRange(GetValidationScope(activeRootObjects, optimiser, itemsOutOfScope, deletedItems, obj, finder));
			}
			else
			{
				deletedItems.Add(optimiser);
			}
		}
		return retVal;
	}
}

/// <summary>
/// Decides whether a network-optimization directive target can be considered for the optimizer scope.
/// </summary>
public static bool CanIncludeEquipmentInNetworkOptimization(Equipment equipment)
{
	// A boundary node that is missing, or is not Equipment, is never excluded by this check.
	if (equipment == null)
		return true;

	// Equipment outside a network is judged by the well head reached through its well string and
	// borehole. If any link in that chain is null, the equipment is included; a well head with no
	// connections excludes it.
	if (equipment.Network == null)
	{
		var wellHead = equipment.WellString?.Borehole?.WellHead;
		if (wellHead == null)
			return true;

		if (!wellHead.GetConnections().Any())
			return false;
	}
	else
	{
		if (!equipment.GetConnections().Any())
			return false;
	}

	return true;
}

public IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IValidation rootObject, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IFullyQualifiedObject qualifiedObject, IValidationScopeFinder finder)
{
	var optimiser = rootObject as WellOptimizerOperation;

	if (optimiser == null)
		return Enumerable.Empty<ValidationItem>();

	var rootObjectItem = new ValidationItem(optimiser, rootObject, Name(optimiser));
	var validationItems = new List<ValidationItem>();

	foreach (var item in optimiser.BoundaryConditions)
	{
		var boundaryEquipment = item.BoundaryNode as Equipment;
		if (!CanIncludeEquipmentInNetworkOptimization(boundaryEquipment))
			continue;

		// For an operation named "Opt1" and a node "N1", the path is "Opt1", the separator, then
		// "N1". An unnamed node uses the anonymous-constraint text instead.
		var pathToTarget = rootObjectItem.PathToTargetObject + CoreResourceStrings.Validation_PathSeparator + (item.BoundaryNode != null ? item.BoundaryNode.Name : CoreResourceStrings.Validation_AnonymousConstraintNode);
		var validator = finder.Find(item.GetType());
		var validationScope = validator.GetValidationScope(activeRootObjects, new IFullyQualifiedObject[] { qualifiedObject.Append(item) }, itemsOutOfScope, deletedItems, finder, pathToTarget);
		validationItems.AddRange(validationScope);
	}

	var localConstraints = new List<ValidationItem>();
	foreach (var item in optimiser.LocalConstraints)
	{
		// Local constraints skip the equipment check and get an extra local-constraint segment
		// between the operation name and the node name.
		var pathToTarget = rootObjectItem.PathToTargetObject
				+ CoreResourceStrings.Validation_PathSeparator
				+ CoreResourceStrings.Validation_LocalConstraintItems
				+ CoreResourceStrings.Validation_PathSeparator
				+ ((item.BoundaryNode != null) ? item.BoundaryNode.Name : CoreResourceStrings.Validation_AnonymousConstraintNode);

		var validator = finder.Find(item.GetType());
		localConstraints.AddRange(validator.GetValidationScope(activeRootObjects, new IFullyQualifiedObject[] { qualifiedObject.Append(item) }, itemsOutOfScope, deletedItems, finder, pathToTarget));
	}

	// Only operations that are active roots return their items to the caller.
	var isValidRoot = activeRootObjects.Contains(optimiser);

	if (isValidRoot)
	{
		// The operation's own item comes first, then the boundary-condition items, then the
		// local-constraint items.
		return new[] { rootObjectItem }.Concat(validationItems).Concat(localConstraints);
	}
	else
	{
		// When the operation is not an active root, its item and every nested item go to
		// itemsOutOfScope, and an empty sequence is returned.
		itemsOutOfScope.Add(rootObjectItem);
		itemsOutOfScope.AddRange(validationItems);
		itemsOutOfScope.AddRange(localConstraints);
	}

	return Enumerable.Empty<ValidationItem>();
}

internal static string Name(WellOptimizerOperation description)
{
	// A null or empty name falls back to the generic well-optimizer resource text.
	if (!string.IsNullOrEmpty(description.Name))
		return description.Name;

	return CoreResourceStrings.ValidationWellOptimizer;
}
} 
}
