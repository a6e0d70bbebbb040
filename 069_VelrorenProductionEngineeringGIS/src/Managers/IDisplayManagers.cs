using System;

namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    /// <summary>Shows the profile results as gradients on the map's lines.</summary>
    public interface IProfileResultDisplayManager : IDisposable
    {
    }

    /// <summary>Shows or hides the node labels as the settings ask.</summary>
    public interface INodeLablesManager : IDisposable
    {
    }

    /// <summary>Keeps the wells of the map and of the schematic view in step.</summary>
    public interface IGeographicalWellLayoutSyncManager : IDisposable
    {
    }

    /// <summary>Shows the flow direction of the results on the map's lines.</summary>
    public interface IFlowDirectionDisplayManager : IDisposable
    {
    }
}
