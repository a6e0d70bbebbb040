/*
 * Wraps the server's root response. The constructor reads the web API application version and the
 * database version once, as strings from the parsed JSON map, and exposes them read-only.
 */
using Velroren.Production.Engineering.WebApiClient.Json;

// ReSharper disable CheckNamespace

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
// ReSharper restore CheckNamespace
{
	internal class RootResponse : IRootResponse
    {
        public RootResponse(IJsonMapFacade members) 
        {
            _webApiVersion = members.Get<string>("WebApiAppVersion");
            _dataBaseVersion = members.Get<string>("DataBaseVersion");
        }

        public string WebApiVersion => _webApiVersion;

        public string DataBaseVersion => _dataBaseVersion;

        private readonly string _webApiVersion = string.Empty;
        private readonly string _dataBaseVersion = string.Empty;
	}
}
