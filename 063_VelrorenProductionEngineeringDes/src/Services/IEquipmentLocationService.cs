using System;
using Velroren.Production.Engineering.Common.Services;

namespace Velroren.Production.Engineering.Desktop.Services
{
    /// <summary>The geographic locations of a network's equipment, beside its schematic positions.</summary>
    public interface IEquipmentLocationService : IPositionService, IDisposable
    {
    }
}
