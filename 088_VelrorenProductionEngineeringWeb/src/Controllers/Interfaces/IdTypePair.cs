using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;

namespace Velroren.Production.Engineering.WebApi.Controllers.Interfaces
{
    /// <summary>
    /// A model item named in a request: its type and its id (decimal text, parsed from the hex id
    /// of the query), and the type text as the query gave it.
    /// </summary>
    public class IdTypePair
    {
        public IdTypePair()
        {
        }

        /// <summary>
        /// The pair that the "@id" link of an encoded item names; empty when the item could not
        /// be encoded or its link read.
        /// </summary>
        public IdTypePair(IStrictOption<Dictionary<string, object>> encodedItem, IStatus status)
        {
            if (encodedItem.IsNone)
            {
                return;
            }

            var link = Utility.ExtractTypeAndIdFromLink(status, JObject.FromObject(encodedItem.Value));
            if (link.IsSome)
            {
                Id = link.Value.Id;
                Type = link.Value.Type;
                QueryId = link.Value.QueryId;
            }
        }

        public string Id { get; set; }

        public string Type { get; set; }

        public string QueryId { get; set; }
    }
}
