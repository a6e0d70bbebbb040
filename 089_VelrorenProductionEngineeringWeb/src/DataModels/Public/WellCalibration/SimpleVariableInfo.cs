/*
 * Builds a variable description from a JSON facade, used by the matching-quality and
 * tuning-parameter rows. String fields default to empty when their token is missing. The nested
 * Unit object becomes an optional SimpleUnitInfo. MeasurementId is taken from the @id of the
 * nested Measurement object.
 */
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.WellCalibration
{
    internal class SimpleVariableInfo : IVariableInfo
    {
        public string Id { get; }
        public string ShortName { get; }
        public string LongName { get; }
        public string DataType { get; }
        public string VariableType { get; }
        public string MeasurementId { get; }
        public IStrictOption<IUnitInfo> UnitInfo { get; }

        public SimpleVariableInfo(IJsonMapFacade json)
        {
            Id = json.TokenExists("@id") ? json.Get<string>("@id") : string.Empty;
            ShortName = json.TokenExists("ShortName") ? json.Get<string>("ShortName") : string.Empty;
            LongName = json.TokenExists("LongName") ? json.Get<string>("LongName") : string.Empty;
            DataType = json.TokenExists("DataType") ? json.Get<string>("DataType") : string.Empty;
            VariableType = json.TokenExists("VariableType") ? json.Get<string>("VariableType") : string.Empty;
            // Starts empty and is overwritten only by the Measurement branch below.
            MeasurementId = string.Empty;

            // UnitInfo stays None unless a Unit token exists and Get returns a non-null facade.
            UnitInfo = StrictOption.None<IUnitInfo>();
            if (json.TokenExists("Unit"))
            {
                Velroren.Production.Engineering.WebApiClient.Json.IJsonMapFacade unitInfo = json.Get("Unit");
                if (unitInfo != null)
                {
                    UnitInfo = StrictOption.Some<IUnitInfo>(new SimpleUnitInfo(unitInfo));
                }
            }

            if (json.TokenExists("Measurement"))
            {
                Velroren.Production.Engineering.WebApiClient.Json.IJsonMapFacade measurement = json.Get("Measurement");
                // Both checks are needed: a Measurement object without @id leaves MeasurementId
                // empty, and a null Measurement is skipped before TokenExists is called on it.
                if ((measurement != null) && measurement.TokenExists("@id"))
                {
                    MeasurementId = measurement.Get<string>("@id");
                }
            }
        }
    }
}
