/*
 * Adds nothing to JsonArtificialLiftItem: a rod pump exports only its active flag and the top
 * measured depth of its location.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport.JsonDomainObjects
{
    public class JsonRodPumpItem:JsonArtificialLiftItem
    {
        public JsonRodPumpItem()
        {
            
        }

        public JsonRodPumpItem(IOdtDictionary odtDictionary) : base(odtDictionary)
        { 
        }
    }
}
