/*
 * Describes one variable, either by id alone or by reading its fields from a JSON map, where the
 * unit is resolved against the service's unit list.
 */
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Variables
{
    public class VariableInfo : IVariableInfo
    {
        public string Id { get; }

        public string ShortName { get; }

        public string LongName { get; }

        public string DataType { get; }
        
        public string VariableType { get; }

        public IStrictOption<IUnitInfo> UnitInfo { get; }
        
        public string MeasurementId { get; }

        /// <summary>
        /// Sets only Id. The other strings stay null, and UnitInfo stays null rather than None.
        /// </summary>
        public VariableInfo(string id)
        {
            Id = id;
        }

        public VariableInfo(IJsonMapFacade json, IPipesimWebService service)
        {
            Preconditions.ArgumentNotNull(json, nameof(json));

            Id = json.Get<string>("@id");
            ShortName = json.Get<string>("ShortName");
            LongName = json.Get<string>("LongName");
            DataType = json.Get<string>("DataType");
            VariableType = json.Get<string>("VariableType");


            UnitInfo = StrictOption.None<IUnitInfo>();
            MeasurementId = string.Empty;
            // Every instance built from JSON calls service.Units. If that returns None, both the
            // unit and the measurement lookups are skipped, leaving UnitInfo as None and
            // MeasurementId empty even when the JSON has Unit or Measurement tokens.
            var unitResponse = service.Units(Velroren.Production.Common.Diagnostics.Status.Any());
            if (unitResponse.IsSome)
            {
                var unitInfo = json.Get("Unit");
                if (unitInfo != null)
                {
                    var id = unitInfo.Get<string>("@id");
                    var unit =  unitResponse.Value.GetUnitById(id);
                    // A unit id that is not in the list leaves UnitInfo as None.
                    if (unit.IsSome)
                    {
                        UnitInfo = unit;
                    }
                }

                var measurement = json.Get("Measurement");
                if (measurement != null)
                {
                    MeasurementId = measurement.Get<string>("@id");
                }
            }
        }
    }
}
