// Written for the build: the implementation contract of TubingPlug is missing. Its base is the one
// TubingPlugSeabedImplAccessor and the facade name; its members are the ones the facade and the other
// callers use on it.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;

    /// <summary>Implementation contract for class TubingPlug</summary>
    public partial interface IImplTubingPlug : IImplEquipment, IEquatable<IImplTubingPlug>
    {
    }
}
