// Written for the build: the implementation contract of NodalMeasurementPoint is missing. Its base is the one
// NodalMeasurementPointSeabedImplAccessor and the facade name; its members are the ones the facade and the other
// callers use on it.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;

    /// <summary>Implementation contract for class NodalMeasurementPoint</summary>
    public partial interface IImplNodalMeasurementPoint : IImplMeasurementPoint, IEquatable<IImplNodalMeasurementPoint>
    {
    }
}
