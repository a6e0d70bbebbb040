/*
 * Extends PressureTempProfileOperation with context assignment. AssignContext returns false and
 * changes nothing when the proposed context fails the branch-operation check. Otherwise it stores
 * the context and producer, then sets the branch end by equipment kind. Sources and junctions take
 * the last item of the active branch found in the first network. Wellheads use SetBranchEnd and
 * then SetPressures, which fills only NaN inlet and outlet pressures from the task values.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Sensitivity;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public static class PTProfileOperationExtension
	{
		public static bool AssignContext(this PressureTempProfileOperation operation, ModelItem proposedContext)
		{
			bool isValid = operation.IsValidContextForBranchOperations(proposedContext);
			if (!isValid)
			{
				return false;
			}
			operation.Context = proposedContext;
			Equipment equipment = proposedContext as Equipment;
			Model model = operation.Model;
			List<NamedItem> list = DisplaySensitivitiesHelper.FindActiveBranchEquipmentsIfNotNull(model.Networks[0], equipment, operation.BranchTerminator);
			// An empty list, or a last item that isn't Equipment, sets the terminator to null for
			// sources and junctions.
			NamedItem namedItem = list.LastOrDefault();
			if (operation.Context != null)
			{
				operation.Producer = operation.Context as Equipment;
			}
			if (equipment is Source)
			{
				operation.BranchTerminator = namedItem as Equipment;
			}
			else if (equipment is Junction)
			{
				operation.BranchTerminator = namedItem as Equipment;
			}
			else if (equipment is WellHead)
			{
				operation.SetBranchEnd();
				operation.SetPressures();
			}
			return isValid;
		}

		private static void SetPressures(this PressureTempProfileOperation operation)
		{
			if (DataHelper.IsNaN(operation.InletPressure))
			{
				operation.InletPressure = operation.GetTaskInletPressure(operation);
			}
			if (DataHelper.IsNaN(operation.OutletPressure))
			{
				operation.OutletPressure = operation.GetTaskOutletPressure(operation);
			}
		}
	}
}
