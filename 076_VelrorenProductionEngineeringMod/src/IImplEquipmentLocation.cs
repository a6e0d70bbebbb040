// Written for the build: the implementation contract of EquipmentLocation is missing. Its base is the one
// EquipmentLocationSeabedImplAccessor and the facade name; its members are the ones the facade and the other
// callers use on it.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;

    /// <summary>Implementation contract for class EquipmentLocation</summary>
    public partial interface IImplEquipmentLocation : IImplModelItem
    {
    }
}
