/*
 * Builds the JSON body of a well head import request from a file URL and two choices, one for
 * fluid conflicts and one for PVT fluid conflicts. All three are fixed at construction.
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
	public class WellHeadImportRequest : IWellHeadImportRequest
    {
        public WellHeadImportRequest([NotNull] string fileUrl, OnFluidConflict onFluidConflict, OnPvtFluidConflict onPvtFluidConflict)
        {
            FileUrl = fileUrl;
            OnFludiConflict = onFluidConflict;
            OnPvtFluidConflict = onPvtFluidConflict;
        }

        public Type Type => typeof (IWellHeadImportRequest);

        /// <summary>
        /// The conflict options are sent as their enum member names through ToString, so renaming a
        /// member changes what the server receives. The URL is sent as given.
        /// </summary>
        public HttpContent RequestContent
        {
            get
            {
                var content = new Dictionary<string, object>
                { { "Url", FileUrl },
                    { "OnFluidConflict", OnFludiConflict.ToString() },
                    { "OnPvtFluidConflict", OnPvtFluidConflict.ToString() }
                };
                var jsonString = JsonConvert.SerializeObject(content);
				var httpContent = new StringContent(jsonString);
                return httpContent;
            }
        }

        public string FileUrl { get; private set; }

        /// <summary>
        /// Holds the fluid conflict choice; the setter is private, so only the constructor assigns
        /// it.
        /// </summary>
        public OnFluidConflict OnFludiConflict { get; private set; }

        public OnPvtFluidConflict OnPvtFluidConflict { get; private set; }
	}
}
