/*
 * Requests elevations for a list of locations and turns the reply into ElevationClient values.
 * ElevationResource serializes its stored locations under a "Locations" key as the request body.
 * Its ConstructResponse override walks the reply's "Locations" array and parses each coordinate
 * and elevation into a new ElevationClient. The collected list is wrapped in an ElevationResponse,
 * which requires a non-null list. ElevationClient can also be filled directly from a JSON map
 * through its own constructor.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System.Net.Http;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Elevation
{
    /// <summary>
    /// A plain, non-optional holder: doubles default to 0 and strings to null, so a coordinate of 0
    /// cannot be told apart from one that was never set.
    /// </summary>
    public class ElevationClient : IElevation
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public double Longitude { get; set; }
        public double Latitude { get; set; }
        public double Elevation { get; set; }

        public ElevationClient()
        {
        }

        public ElevationClient(IJsonMapFacade json)
        {
            Preconditions.ArgumentNotNull(json, "json");
            // A missing "@id" or "@type" gives an empty string, not null; a missing numeric key
            // keeps the default of 0.
            Id = json.TokenExists("@id") ? json.Get<String>("@id") : String.Empty;
            Type = json.TokenExists("@type") ? json.Get<String>("@type") : String.Empty;

            if (json.TokenExists("Longitude"))
            {
                this.Longitude = json.Get<double>("Longitude");
            }

            if (json.TokenExists("Latitude"))
            {
                this.Latitude = json.Get<double>("Latitude");
            }

            if (json.TokenExists("Elevation"))
            {
                this.Elevation = json.Get<double>("Elevation");
            }
        }

    }

    internal class ElevationResource : ResourceBase<IElevationResponse>
    {
        private readonly Uri _elevationUri;
        /// <summary>
        /// Only the second constructor supplies this list; the first constructor leaves it null,
        /// and RequestContent serializes whatever it holds.
        /// </summary>
        List<Dictionary<string, double>> locations;

        public ElevationResource(Uri elevationUri, INetworkFacade networkFacade) : base(networkFacade)
        {
            _elevationUri = elevationUri;
        }

        public ElevationResource(List<Dictionary<string, double>> locations, INetworkFacade networkFacade) : base(networkFacade)
        {
            this.locations = locations;
        }

        protected override Uri ResourcePersistentIdentifier
        {
            get
            {
                return ServerProtocol.ElevationId;
            }
        }

        protected override Uri OperationPersistentIdentifier
        {
            get
            {
                 return ServerProtocol.ElevationPersistentId;             
            }
        }

        protected override HttpContent RequestContent
        {
            get
            {
                // Builds the body {"Locations": [...]} with Newtonsoft, where each location is a
                // string-to-double map; a null list is written as "Locations": null.
                Dictionary<String, Object> dictionary = new Dictionary<String, Object>();
                dictionary["Locations"] = locations;

                var json = JsonConvert.SerializeObject(dictionary);
                StringContent sc = new StringContent(json);
                return sc;
            }

        }

        protected override IStrictOption<IElevationResponse> ConstructResponse(
          IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            List<IElevation> IListElevation = new List<IElevation>();
            // A reply without "Locations" is not treated as an error: the loop is skipped and an
            // empty list is still returned as Some.
            if (responseContent.TokenExists("Locations"))
            {
                var IListJsonMapFacade = responseContent.Get("Locations").Enumerate();
                //If there are more than one elements, it will be a json array of JObjects, so Iterating over them.
                foreach (var tempResponseContent in IListJsonMapFacade)
                {
                    // Only Longitude, Latitude and Elevation are read here, so Id and Type stay
                    // null on these clients.
                    ElevationClient client = new ElevationClient();
                    if (tempResponseContent.TokenExists("Longitude"))
                    {
                        var longitude = tempResponseContent.Get("Longitude").ToString();
                        if (!String.IsNullOrEmpty(longitude))
                        {
                            double longitudeVal;
                            // The value is parsed from its string form with Double.TryParse, and
                            // the success flag is not checked. A value that fails to parse, such
                            // as "abc", therefore stores 0, the same result as an absent key.
                            Double.TryParse(longitude, out longitudeVal);
                            client.Longitude = longitudeVal;
                        }
                    }

                    if (tempResponseContent.TokenExists("Latitude"))
                    {
                        var latitude = tempResponseContent.Get("Latitude").ToString();
                        if (!String.IsNullOrEmpty(latitude))
                        {
                            double latitudeVal;
                            Double.TryParse(latitude, out latitudeVal);
                            client.Latitude = latitudeVal;
                        }
                    }

                    if (tempResponseContent.TokenExists("Elevation"))
                    {
                        var elevation = tempResponseContent.Get("Elevation").ToString();
                        if (!String.IsNullOrEmpty(elevation))
                        {
                            double elevationVal;
                            Double.TryParse(elevation, out elevationVal);
                            client.Elevation = elevationVal;
                        }
                    }

                    IListElevation.Add(client);
                    
                }
            }

           
            IElevationResponse ElevationResponse = new ElevationResponse(IListElevation);

            return StrictOption.Some(ElevationResponse);
        }
    }

    public class ElevationResponse : IElevationResponse
    {
        public IStrictOption<IList<IElevation>> Elevation { get; set; }

        public ElevationResponse(IList<IElevation> elevation)
        {
            // Rejects a null list but accepts an empty one, which is what a reply with no
            // locations produces.
            Preconditions.ArgumentNotNull(elevation, "elevation");
            this.Elevation = StrictOption.Some(elevation);
        }
    }
}
