/*
 * Read-only view of one boundary node: its name, its active flag, and its GOR, LGR and water cut
 * values.
 */
namespace Velroren.Production.Engineering.Results.ModelCalibration
{
    public interface IImplBoundaryPairFacade
    {
        bool BoundaryNodeIsActive { get; }
        string BoundaryNodeName { get; }
        double GOR { get; }
        double LGR { get; }
        double WaterCut { get; }
    }
}
