/*
 * Exposes one BoundaryPair through the calibration facade interface by reading its boundary node's
 * active flag and name and its GOR, LGR and water cut on every access, so values are never cached.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Results.ModelCalibration;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration
{
	public class BoundaryPairFacadeImpl : IImplBoundaryPairFacade
	{
		public BoundaryPairFacadeImpl(BoundaryPair boundaryCondition)
		{
			this.boundaryCondition = boundaryCondition;
		}

		public bool BoundaryNodeIsActive => boundaryCondition.BoundaryNode.IsActive;

		public string BoundaryNodeName => boundaryCondition.BoundaryNode.Name;

		public double GOR => boundaryCondition.GOR;

		public double LGR => boundaryCondition.LGR;

		public double WaterCut => boundaryCondition.WaterCut;

		private readonly BoundaryPair boundaryCondition;
	}
}
