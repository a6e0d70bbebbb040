/*
 * Builds the JSON body of a request that pairs and unpairs wells. Callers set ResetAll and pass
 * link lists through SetPairs and SetUnPairs, then read RequestContent, which sends ResetAll every
 * time and adds "Pairs" or "UnPairs" only when the matching list has any entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    internal class DualStringRequest : IDualStringRequest, IISJsonLdSerializable
    {
        public DualStringRequest()
        {
            ResetAll = false;
        }

        public bool ResetAll { get; set; }

        public void SetPairs(IEnumerable<IWebApiLink> wells)
        {
            // ToList takes a snapshot, so later changes to the caller's sequence do not reach the
            // request; a null argument throws from ToList.
            _pairedWells = wells.ToList();
        }

        public void SetUnPairs(IEnumerable<IWebApiLink> wells)
        {
            _unPairedWells = wells.ToList();
        }

        public Type Type => typeof(IDualStringRequest);

        public HttpContent RequestContent
        {
            get
            {
                // With nothing paired and nothing unpaired, the body is only {"ResetAll":false}.
                var dict = new Dictionary<string, object> { { "ResetAll", ResetAll } };
                if (HavePaired)
                    dict.Add("Pairs", EncodedPairs);
                if (HaveUnpaired)
                    dict.Add("UnPairs", EncodedUnpairs);
                var str = JsonConvert.SerializeObject(dict);
                var content = new StringContent(str);
                content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                return content;
            }
        }

        private IEnumerable<object> EncodedPairs => _pairedWells.Select(wel => new Dictionary<string, object> { { "@id", wel.Id }, { "@type", wel.Type.Id } }).Cast<object>();

        private IEnumerable<object> EncodedUnpairs => _unPairedWells.Select(wel => new Dictionary<string, object> { { "@id", wel.Id }, { "@type", wel.Type.Id } }).Cast<object>();

        private bool HaveUnpaired => _unPairedWells != null && _unPairedWells.Any();

        private bool HavePaired => _pairedWells != null && _pairedWells.Any();


        private IEnumerable<IWebApiLink> _pairedWells = new List<IWebApiLink>();
        private IEnumerable<IWebApiLink> _unPairedWells = new List<IWebApiLink>();
    }
}
