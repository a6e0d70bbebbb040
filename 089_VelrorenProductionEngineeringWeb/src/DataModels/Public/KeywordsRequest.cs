/*
 * Builds the JSON body for a keywords request carrying a single flag, sent as
 * "RecalculateFlowpath". The flag is set by the constructor or by SetRecalcFlowpaths and is read
 * afresh each time RequestContent builds new content.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    internal class KeywordsRequest : IKeywordsRequest, IISJsonLdSerializable
    {
        private bool _recalcFlowpath;
        /// <summary>
        /// Empty is one shared instance created with false, so calling SetRecalcFlowpaths on it
        /// changes the flag for every holder of Empty.
        /// </summary>
        private static readonly KeywordsRequest _keywordsRequest = new KeywordsRequest(false);

        public static KeywordsRequest Empty => _keywordsRequest;

        public KeywordsRequest(bool recalc)
        {
            _recalcFlowpath = recalc;
        }

        public void SetRecalcFlowpaths(bool recalc)
        {
            _recalcFlowpath = recalc;
        }

        public Type Type => typeof(IKeywordsRequest);

        public HttpContent RequestContent
        {
            get
            {
                // The body is always exactly one key, for example {"RecalculateFlowpath":true}.
                var dict = new Dictionary<string, object> { { "RecalculateFlowpath", _recalcFlowpath } };
                var str = JsonConvert.SerializeObject(dict);
                var content = new StringContent(str);
                content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                return content;
            }
        }
    }
}
