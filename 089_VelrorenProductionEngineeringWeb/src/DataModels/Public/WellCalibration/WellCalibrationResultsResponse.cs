/*
 * Wraps a calibration results JSON facade as a sequence of CaseResultResponse objects, one per
 * element of Cases.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.WellCalibration;
using Velroren.Production.Engineering.WebApiClient.Json;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.WellCalibration
{
    public class WellCalibrationResultsResponse : IWellCalibrationResultsResponse
    {
        public WellCalibrationResultsResponse(IJsonMapFacade json)
        {
            Preconditions.ArgumentNotNull(json, "json");

            var cases = json.Get("Cases");
            var caseResults = cases.Enumerate().Select(facade => new CaseResultResponse(facade));
            // Always Some, even for an empty Cases array; the projection is lazy and rebuilds case
            // objects on each enumeration.
            Cases = StrictOption.Some<IEnumerable<ICaseResultResponse>>(caseResults);
        }

        public IStrictOption<IEnumerable<ICaseResultResponse>> Cases { get; }
    }
}
