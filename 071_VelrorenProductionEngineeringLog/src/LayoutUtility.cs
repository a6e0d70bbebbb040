using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.LogicalNetwork
{
    /// <summary>Whether network items have geographic (GIS) locations.</summary>
    internal static class LayoutUtility
    {
        public static bool HasValidGISLocationForNode(Equipment equipment)
        {
            return equipment != null && !DataHelper.IsNullObject(equipment.Location) && SurfaceLocation.IsValidPhysicalLocation(equipment.Location as SurfaceLocation);
        }

        /// <summary>True when any of the surface equipment, or of the flowlines, has a valid geographic location.</summary>
        public static bool HasGISLocation(IEnumerable<DurableId> surfaceEquipment, IEnumerable<DurableId> flowlines)
        {
            return surfaceEquipment.Concat(flowlines)
                .Select(id => FacadeAccessor.Resolve<ModelItem>(id))
                .OfType<Equipment>()
                .Any(HasValidGISLocationForNode);
        }
    }
}
