/*
 * Wraps a single file URL into the JSON body of a well head export request, sent as {"Url": ...}.
 */
using JetBrains.Annotations;
using System;
using System.Net.Http;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Newtonsoft.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using System.Collections.Generic;

// ReSharper disable CheckNamespace
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
// ReSharper restore CheckNamespace
{
	public class WellHeadExportRequest : IWellHeadExportRequest
    {
        public WellHeadExportRequest([NotNull] string fileUrl)
        {
            FileUrl = fileUrl;
        }

        public Type Type => typeof (IWellHeadExportRequest);

        /// <summary>
        /// FileUrl is sent exactly as given, with no URI normalisation, and a new StringContent is
        /// built on each read.
        /// </summary>
        public HttpContent RequestContent
        {
            get
            {
                var content = new Dictionary<string, object>
                { { "Url", FileUrl }
                };
                var jsonString = JsonConvert.SerializeObject(content);
				var httpContent = new StringContent(jsonString);
                return httpContent;
            }
        }

        /// <summary>
        /// Set only by the constructor, so every body built from one instance carries the same URL.
        /// </summary>
        public string FileUrl { get; private set; }
	}
}
