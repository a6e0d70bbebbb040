/*
 * Builds a read-only view of one calibration test record from a JSON facade, reading its scalar
 * fields and two nested arrays of points and parameter factors.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.WellCalibration;
using Velroren.Production.Engineering.WebApiClient.Json;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.WellCalibration
{
    public class CalibrationTestDataResponse : ICalibrationTestDataResponse
    {
        public CalibrationTestDataResponse(IJsonMapFacade json)
        {
            Preconditions.ArgumentNotNull(json, "json");

            // Missing or null string fields become empty strings, so these four properties are
            // never null.
            Name = json.Get<string>("Name") ?? string.Empty;
            TestObjectId = json.Get<string>("TestObjectId") ?? string.Empty;
            Date = json.Get<string>("Date") ?? string.Empty;
            // IsActive has no fallback and takes whatever Get returns for that key.
            IsActive = json.Get<bool>("IsActive");
            Comments = json.Get<string>("Comments") ?? string.Empty;

            // The Select is not materialized: each enumeration of TestDataPoints builds new point
            // objects from the facade, so the facade must stay usable.
            TestDataPoints = json.Get("TestDataPoints")
                .Enumerate()
                .Select(facade => new CalibrationTestPointResponse(facade));

            // Same lazy projection as TestDataPoints, producing parameter factor objects on every
            // enumeration.
            ParameterFactors = json.Get("ParameterFactors")
                .Enumerate()
                .Select(facade => new CalibrationParameterFactorResponse(facade));
        }

        public string Name { get; }
        public string TestObjectId { get; }
        public string Date { get; }
        public bool IsActive { get; }
        public string Comments { get; }
        public IEnumerable<ICalibrationTestPointResponse> TestDataPoints { get; }
        public IEnumerable<ICalibrationParameterFactorResponse> ParameterFactors { get; }
    }
}
