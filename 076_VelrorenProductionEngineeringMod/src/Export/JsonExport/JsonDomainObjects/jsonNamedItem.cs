/*
 * Adds the item's name, read from the dictionary kept by jsonIdItem, to the id and type that
 * jsonIdItem exports.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

using JetBrains.Annotations;
using Newtonsoft.Json;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport.JsonDomainObjects
{
    public class jsonNamedItem : jsonIdItem
    {
        #region Constructor(s)

        public jsonNamedItem()
        {
        }

        public jsonNamedItem(IOdtDictionary odtDictionary) : base(odtDictionary)
        {
            // Needed because the base constructor returns before setting _odt when given null, so
            // reading _odt here would fail.
            if (odtDictionary == null)
            {
                return;
            }

            Name = _odt[StandardProperties.Name];
        }

        #endregion

        #region Properties

        [JsonProperty(PropertyName = "name")]
        public object Name { get; set; }

        #endregion
    }
}
