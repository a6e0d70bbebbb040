/*
 * Turns a Connection into a JSON link that holds the ids of its start and end equipment.
 */
using Newtonsoft.Json;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport.JsonDomainObjects;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport.JsonDomainObjects
{
    public class JsonConnection : jsonIdItem
    {
        public JsonConnection() { }

        public JsonConnection(IOdtDictionary odtDictionary) : base(odtDictionary)
        {
            if(odtDictionary==null)
                return;

            // Any other dictionary type fails this cast and leaves both ids at their defaults.
            var connection = odtDictionary as Connection;  

            if(connection==null)
                return;

            // Both ends must exist and report IsGood. If either check fails, neither id is
            // written, so a link never carries just one real id.
            if(  connection.StartEquipment==null ||
                 connection.EndEquipment==null ||
                 !connection.StartEquipment.IsGood|| 
                 !connection.EndEquipment.IsGood)
                return;

            FromId = connection.StartEquipment.Id;
            ToId = connection.EndEquipment.Id;
         }

        /// <summary>
        /// int.MaxValue marks an id that was never resolved, including on objects built with the
        /// parameterless constructor.
        /// </summary>
        [JsonProperty(PropertyName = "fromId")]
        public object FromId { get; set; } = int.MaxValue;
        [JsonProperty(PropertyName = "toId")]
        public object ToId { get; set; } = int.MaxValue;
        [JsonProperty(PropertyName = "name")]
        public object Name { get; set; } 
    }
}
