// Written for the build: the public interfaces that these facades name and that no part declares.
// Each holds the public properties its facade declares, as the facades' public interfaces present do.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface ISteamFluid
    {
        FluidMode FluidModelType { get; }
    }

    public interface ITubingPlug
    {
    }

    public interface IPVTFluid
    {
        FluidMode FluidModelType { get; }
    }

    public interface INodalMeasurementPoint
    {
    }

    public interface IDoubleOption
    {
    }

    public interface IBoundaryNode
    {
    }

    public interface IDataComparisonOperation
    {
    }
}

namespace Velroren.Production.Engineering.Model.Infrastructure.Semantics
{
    // The interface EquipmentLocation names under the infrastructure's namespace; no caller uses it.
    public interface IEquipmentLocation
    {
    }
}
