// Written for the build: the implementation contract of BoundaryNode is missing. Its base is the one
// BoundaryNodeSeabedImplAccessor and the facade name; its members are the ones the facade and the other
// callers use on it.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;

    /// <summary>Implementation contract for class BoundaryNode</summary>
    public partial interface IImplBoundaryNode : IImplEquipment, IEquatable<IImplBoundaryNode>
    {
    }
}
