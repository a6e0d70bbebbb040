/*
 * Builds read-only pump catalogue entries from a JSON facade. EspCatalogPumpResponse copies scalar
 * fields by key and maps each element of "CurvePoints" to an EspCurvePointResponse, which reads
 * its own fields from the element's facade.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.Json;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    public class EspCatalogPumpResponse : IEspCatalogPumpResponse
    {
        public EspCatalogPumpResponse(IJsonMapFacade json, IPipesimWebService service)
        {
            // Only json is checked here; the service argument is not read by this constructor.
            Preconditions.ArgumentNotNull(json, nameof(json)); 
            Id = json.Get<string>("@id");
            ManufacturerName = json.Get<string>("ManufacturerName");
            Name = json.Get<string>("Name");
            Series = json.Get<string>("Series");
            Diameter = json.Get<double>("Diameter");
            MinFlowrate = json.Get<double>("MinFlowrate");
            MaxFlowrate = json.Get<double>("MaxFlowrate");
            Frequency = json.Get<double>("Frequency");
            BaseStage = json.Get<int>("BaseStage");
            IsNotRecommended = json.Get<int>("IsNotRecommended");
            // Select is deferred, so the curve points are built from the facade each time
            // CurvePoints is enumerated, not once here, and each pass yields new
            // EspCurvePointResponse objects.
            CurvePoints = json.Get("CurvePoints").Enumerate().Select((IJsonMapFacade facade) =>
            {
                return new EspCurvePointResponse(facade);
            });
        }
        public string Id { get; }
        public string ManufacturerName { get; }
        public string Name { get; }
        public string Series { get; }
        public double? Diameter { get; }
        public double? MinFlowrate { get; }
        public double? MaxFlowrate { get; }
        public double? Frequency { get; }
        public int? BaseStage { get; }
        public int? IsNotRecommended { get; }
        public IEnumerable<IEspCurvePointResponse> CurvePoints { get; }
    }
}
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    public class EspCurvePointResponse : IEspCurvePointResponse
    {
        public EspCurvePointResponse(IJsonMapFacade json)
        {
            Id = json.Get<string>("@id");
            Flowrate = json.Get<double>("Flowrate");
            Head = json.Get<double>("Head");
            Efficiency = json.Get<double>("Efficiency");
            Power = json.Get<double>("Power");
        }
        /// <summary>
        /// The parameterless constructor leaves Id null and every numeric property null, since none
        /// of them is assigned.
        /// </summary>
        public EspCurvePointResponse()
        { 
        }
        public string Id { get; }

        public double? Flowrate { get; }

        public double? Head { get; }

        public double? Efficiency { get; }

        public double? Power { get; }
    }
}
