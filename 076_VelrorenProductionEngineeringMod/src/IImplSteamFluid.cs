// Written for the build: the implementation contract of SteamFluid is missing. Its base is the one
// SteamFluidSeabedImplAccessor and the facade name; its members are the ones the facade and the other
// callers use on it.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;

    /// <summary>Implementation contract for class SteamFluid</summary>
    public partial interface IImplSteamFluid : IImplFluid, IEquatable<IImplSteamFluid>
    {
    }
}
