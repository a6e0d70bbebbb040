/*
 * Builds the validation items for system performance operations and sorts objects into in-scope
 * results and the out-of-scope and deleted lists that the caller owns. The batch
 * GetValidationScope primes operation and boundary data, puts operations that are not IsGood on
 * the deleted list, and hands the rest to the per-operation overload. That overload makes items
 * for the operation, its well-string outlets, its boundary conditions and its sensitivity
 * variables. Boundary conditions are handed to the provider the finder returns for each boundary
 * type. All of these items are returned only when the operation is among the active roots;
 * otherwise they are all moved out of scope.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
	public class SystemPerformanceOperationGroupValidationScopeProvider : IGroupValidationScopeProvider, IObjectSource<System.Type>
	{
		public System.Type GetSourcedObject() => typeof(SystemPerformanceOperation);

		public IEnumerable<ValidationItem> GetValidationScope(
			IEnumerable<IValidation> activeRootObjects,
			IEnumerable<IFullyQualifiedObject> rootObjects,
			List<ValidationItem> itemsOutOfScope,
			List<IValidation> deletedItems,
			IValidationScopeFinder finder,
			string pathToTarget)
		{
			// Keeps the qualifier objects and not only the operations, because the per-operation
			// overload appends each boundary condition to its operation's qualifier.
			var systemPerformanceOperationQualifiers = rootObjects.Where(x => x.Final is SystemPerformanceOperation).ToList();
			var systemPerformanceOperations = systemPerformanceOperationQualifiers.Select(x => x.Final).Cast<SystemPerformanceOperation>().ToList();

			using (FacadeAccessor.PrimeProperties(systemPerformanceOperations))
			{
				var boundaryNodes = OperationAccessor.PrimeBoundaryConditions(systemPerformanceOperations).Select(i => i.BoundaryNode).ToList();
				// The boundary-node priming scope is disposed right away, while the operation
				// priming scope stays open until the item list is complete.
				FacadeAccessor.PrimeProperties(boundaryNodes).Dispose();
				WellHeadAccessor.PrimeWellStreamOutlets(boundaryNodes.OfType<WellHead>(), null);

				var validationItems = new List<ValidationItem>();
				// AddRange enumerates each per-operation result inside the using block, so a
				// lazily concatenated result is read while priming is still active.
				foreach (var qualifiedObject in systemPerformanceOperationQualifiers)
				{
					var systemPerformanceOperation = qualifiedObject.Final as SystemPerformanceOperation;
					if (systemPerformanceOperation.IsGood)
					{
						validationItems.AddRange(GetValidationScope(activeRootObjects, systemPerformanceOperation, itemsOutOfScope, deletedItems, qualifiedObject, finder));
					}
					else
					{
						deletedItems.Add(systemPerformanceOperation);
					}
				}

				return validationItems;
			}
		}

		/// <summary>
		/// An operation with a null or empty name falls back to a resource string, so its item path
		/// still has a name segment.
		/// </summary>
		internal static string OperationName(SystemPerformanceOperation operation) =>
			!string.IsNullOrEmpty(operation.Name)
				? operation.Name
				: CoreResourceStrings.Validation_SystemPerformanceSimulation;

		/// <summary>
		/// Null equipment returns false. Equipment on a network, or with no well string, borehole
		/// or well head, returns true. Otherwise the result is the well head's IsActive, so
		/// equipment in a well under an inactive well head returns false.
		/// </summary>
		public static bool CanIncludeEquipmentInSimulation(Equipment equipment)
		{
			if (equipment == null)
			{
				return false;
			}

			if (equipment.Network != null)
			{
				return true;
			}

			if (equipment.WellString?.Borehole?.WellHead == null)
			{
				return true;
			}

			var wellHead = equipment.WellString.Borehole.WellHead;

			return wellHead.IsActive;
		}

		public IEnumerable<ValidationItem> GetValidationScope(
			IEnumerable<IValidation> activeRootObjects,
			IValidation rootObject,
			List<ValidationItem> itemsOutOfScope,
			List<IValidation> deletedItems,
			IFullyQualifiedObject qualifiedObject,
			IValidationScopeFinder finder)
		{
			var operation = rootObject as SystemPerformanceOperation;
			if (operation == null)
			{
				return Enumerable.Empty<ValidationItem>();
			}

			var operationItem = new ValidationItem(operation, rootObject, OperationName(operation));

			var availableFlowPath = new List<ValidationItem>();
			// Each well string's outlet gets one item, and all of them share a path built from the
			// operation's well head. Only strings that the well head reports as being in its flow
			// path stay in scope.
			foreach (var wellString in operation.WellHead.DefaultBorehole.WellStrings)
			{
				var wellStringOutlet = wellString.StreamOutlet;
				var path = WellHeadGroupValidationScopeProvider.GetPathToTarget(operation.WellHead) + CoreResourceStrings.Validation_PathSeparator + CoreResourceStrings.Validation_Well_SurfaceEquipment_WellstreamOutlet;
				var validationItem = new ValidationItem(wellStringOutlet, rootObject, path);

				if (operation.WellHead.IsWellStringInFlowPath(wellString))
				{
					availableFlowPath.Add(validationItem);
				}
				else
				{
					itemsOutOfScope.Add(validationItem);
				}
			}

			var boundaryNodeValidationItems = new List<ValidationItem>();
			// Reuses the sequence if it is already an array and otherwise copies it once, because
			// it is searched below and passed to every nested provider.
			var activeObjects = (activeRootObjects as IValidation[]) ?? activeRootObjects.ToArray();
			foreach (var boundary in operation.BoundaryConditions)
			{
				var node = boundary.BoundaryNode as Equipment;
				// The node is cast with as, so a boundary node that is not Equipment becomes null
				// and is skipped in the same way as a missing node.
				if (!CanIncludeEquipmentInSimulation(node))
				{
					continue;
				}

				var name = boundary.BoundaryNode != null
					? boundary.BoundaryNode.Name
					: CoreResourceStrings.Validation_NA_BC_AnonymousBoundaryNode;

				// For a well-stream node, the name comes from the matching well string. It is the
				// string's DisplayName when it has no outlet equipment or the outlet is a
				// WellHead, and the outlet equipment's name otherwise.
				if (boundary.IsWellStreamNode)
				{
					var wellString = operation.WellHead.DefaultBorehole.GetWellStringFromSource(boundary.WellStreamNode);
					if (wellString != null)
					{
						name = wellString.OutletEquipment == null || wellString.OutletEquipment is WellHead
							? wellString.DisplayName
							: wellString.OutletEquipment.Name;
					}
				}

				var boundaryNodePath = operationItem.PathToTargetObject +
					CoreResourceStrings.Validation_PathSeparator +
					CoreResourceStrings.Validation_BoundaryConditions +
					CoreResourceStrings.Validation_PathSeparator + name;

				// The boundary is appended to the operation's qualifier, and the provider is
				// looked up by the boundary's runtime type. Each boundary kind therefore scopes
				// its own items under the path built above.
				var qualifiers = new[] { qualifiedObject.Append(boundary) };
				var groupValidationScopeProvider = finder.Find(boundary.GetType());
				var boundaryNodeValidationScope = groupValidationScopeProvider.GetValidationScope(
					activeObjects,
					qualifiers,
					itemsOutOfScope,
					deletedItems,
					finder,
					boundaryNodePath);

				boundaryNodeValidationItems.AddRange(boundaryNodeValidationScope);
			}

			// Only variables whose owner and property are both specified are scoped as active
			// sensitivity items.
			var activeSensitivityVariables = operation.SensitivityVariables.Where(s => s.OwnerAndPropertySpecified()).ToList();
			var sensitivityValidationScope = SingleBranchOperationGroupValidationScopeProvider.AddSensitivityItems(
				activeObjects,
				itemsOutOfScope,
				deletedItems,
				finder,
				qualifiedObject,
				operationItem.PathToTargetObject, 
				activeSensitivityVariables);

			// Variables flagged inactive that still have a base object, owner and property name
			// are scoped the same way. All of their items are then moved out of scope.
			var inactiveSensitivityVariables = operation.SensitivityVariables.Where(s => s.IsActive == false && s.BaseObject != null && s.PropertyOwner != null && s.PropertyName != null).ToList();
			if (inactiveSensitivityVariables.Any())
			{
				var inactiveSensitivityValidationScope = SingleBranchOperationGroupValidationScopeProvider.AddSensitivityItems(
					activeObjects,
					itemsOutOfScope,
					deletedItems,
					finder,
					qualifiedObject,
					operationItem.PathToTargetObject,
					inactiveSensitivityVariables);
				itemsOutOfScope.AddRange(inactiveSensitivityValidationScope);
			}

			// Variables that are active and IsGood but lack an owner or property each get one
			// legacy item under the sensitivity-data path. These items always go out of scope.
			var inactiveVariables = operation.SensitivityVariables.Where(s => s.IsActive && !s.OwnerAndPropertySpecified() && s.IsGood).ToList();
			if (inactiveVariables.Any())
			{
				var sensitivityPath = GroupValidator<SystemPerformanceOperation>.GetPath(operationItem.PathToTargetObject, CoreResourceStrings.Validation_PT_SensitivityData);

				foreach (var sensitivityVariable in inactiveVariables)
				{
					itemsOutOfScope.Add(ValidationItem.CreateLegacyScopingValidationItem(sensitivityVariable, rootObject, sensitivityPath));
				}
			}

			// Membership in the active roots decides the whole result. An active operation returns
			// its own item, then boundary, flow-path and sensitivity items, in that order.
			var containedInActive = activeObjects.Contains(operation);
			if (containedInActive)
			{
				return new[] { operationItem }                  // operation
					.Concat(boundaryNodeValidationItems)    // boundary node
					.Concat(availableFlowPath)              // available flow path
					.Concat(sensitivityValidationScope);    // sensitivity validation
			}

			// For an operation that is not active, every item goes out of scope and nothing is
			// returned. This includes boundary items that nested providers returned as in scope.
			itemsOutOfScope.Add(operationItem);
			itemsOutOfScope.AddRange(boundaryNodeValidationItems);
			itemsOutOfScope.AddRange(availableFlowPath);
			itemsOutOfScope.AddRange(sensitivityValidationScope);

			return Enumerable.Empty<ValidationItem>();
		}
	}
}
