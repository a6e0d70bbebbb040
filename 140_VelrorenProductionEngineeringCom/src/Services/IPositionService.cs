using System.Windows;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>Where a network's items are placed: by the schematic layout or by their geographic locations.</summary>
    public interface IPositionService
    {
        Point GetNodeLocation(DurableId itemId, PositionType positionType, bool autoAdjust = true);
    }
}
