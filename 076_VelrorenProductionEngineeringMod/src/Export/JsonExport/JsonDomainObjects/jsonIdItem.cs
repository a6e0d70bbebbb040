/*
 * Base of the exported items: it takes the id from the dictionary and a type description from
 * JsonExportManager, and keeps the dictionary in _odt for subclasses to read. Without a
 * dictionary, id stays int.MaxValue and type stays null.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

using JetBrains.Annotations;
using Newtonsoft.Json;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport.JsonDomainObjects
{
    public partial class jsonIdItem
    {
        /// <summary>
        /// Null whenever construction received no dictionary; jsonNamedItem reads the name from it.
        /// </summary>
        [JsonIgnore]
        protected IOdtDictionary _odt;

        public jsonIdItem()
        {
        }

        public jsonIdItem(IOdtDictionary odtDictionary)
        {
            if (odtDictionary == null)
            {
                return;
            }

            _odt = odtDictionary;
            Id = odtDictionary[StandardProperties.Id];
            Type = JsonExportManager.GetDescription(odtDictionary);
        }

        #region Properties

        [JsonProperty(PropertyName = "id")]
        public object Id { get; set; } = int.MaxValue;

        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        #endregion
    }
}
