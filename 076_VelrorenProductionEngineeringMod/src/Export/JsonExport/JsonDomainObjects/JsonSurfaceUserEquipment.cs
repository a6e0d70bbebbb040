/*
 * Exports surface user equipment with exactly the fields of JsonLocation: id, type, name, active
 * flag, physical location and elevation.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport.JsonDomainObjects
{
    public class JsonSurfaceUserEquipment : JsonLocation
    {
        #region Constructor(s)

        public JsonSurfaceUserEquipment()
        {
        }

        public JsonSurfaceUserEquipment(IOdtDictionary odtDictionary) : base(odtDictionary)
        {
        }

        #endregion
    }
}
