using System;
using System.Collections.Generic;
using System.Configuration;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.WebClient;
using Newtonsoft.Json.Linq;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain.GIS
{
    [DataContract]
    [Serializable]
    internal class ArcGISMapServiceLocationJson
    {
        [DataMember(Name = "spatialReference")]
        public ArcGISMapServiceSpatialReferenceJson SpatialReference { get; set; }

        [DataMember(Name = "x")]
        public double X { get; set; }

        [DataMember(Name = "y")]
        public double Y { get; set; }
    }

    [DataContract]
    [Serializable]
    public class ArcGISMapServiceSpatialReferenceJson
    {
        [DataMember(Name = "latestWkid")]
        public int LatestWkid { get; set; }

        [DataMember(Name = "wkid")]
        public int Wkid { get; set; }
    }

    [DataContract]
    [Serializable]
    internal class ArcGISMapServiceSampleJson
    {
        [DataMember(Name = "location")] public ArcGISMapServiceLocationJson Location { get; set; }

        [DataMember(Name = "locationId")] public int LocationId { get; set; }

        [DataMember(Name = "rasterId")] public string RasterId { get; set; }

        [DataMember(Name = "resolution")] public double Resolution { get; set; }

        [DataMember(Name = "value")] public double Value { get; set; }
    }

    [DataContract]
    [Serializable]
    internal class ArcGISMapServiceMultiSampleJson
    {
        [DataMember(Name = "samples")] public List<ArcGISMapServiceSampleJson> Samples { get; set; }
        [DataMember(Name = "error")] public EsriServiceErrorJson Error { get; set; }
    }

    public class ElevationFetcherProvider : IElevationFetcherProvider
    {
        private readonly Dictionary<ElevationSourceType, IElevationFetcher> _fetchers = new Dictionary<ElevationSourceType, IElevationFetcher>();

        public ElevationFetcherProvider() : this(new WebClientFactory())
        {
        }

        public ElevationFetcherProvider(IWebClientFactory webClientFactory)
        {
            string globalArcGISUrl = ApplicationConfig.GetConfig(dh17u8.mf5ztghr("", 46366), ""),
                   globalArcGISToken = ApplicationConfig.GetConfig(dh17u8.mf5ztghr("", 27509), "");

            _fetchers.Add(ElevationSourceType.Esri, new ArcGISElevationFetcher(webClientFactory, globalArcGISUrl, globalArcGISToken, GetMaxSamplesPerRequest()));
        }

        private static int GetMaxSamplesPerRequest()
        {
            var configuraton = ConfigurationManager.AppSettings[dh17u8.mf5ztghr("", 24877)];
            int val;
            if (!int.TryParse(configuraton, out val))
                return 1000; // default

            if (val > 1000 || val <= 0)
                return 1000;

            return val;
        }

        public IElevationFetcher GetElevationFetcher(ElevationSourceType sourceType)
        {
            return _fetchers[sourceType];
        }
    }
}
