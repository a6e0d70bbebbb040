/*
 * Adds no fields of its own: user downhole equipment exports only the active flag and depth taken
 * by JsonArtificialLiftItem.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport.JsonDomainObjects
{
    public class JsonDownholeUserEquipmentItem:JsonArtificialLiftItem
    {
        public JsonDownholeUserEquipmentItem()
        {
            
        }

        public JsonDownholeUserEquipmentItem(IOdtDictionary odtDictionary) : base(odtDictionary)
        {
        }
    }
}
