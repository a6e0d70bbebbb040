// Written for the build: the implementation contract of PVTFluid is missing. Its base is the one
// PVTFluidSeabedImplAccessor and the facade name; its members are the ones the facade and the other
// callers use on it.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;

    /// <summary>Implementation contract for class PVTFluid</summary>
    public partial interface IImplPVTFluid : IImplFileBasedFluid, IEquatable<IImplPVTFluid>
    {
    }
}
