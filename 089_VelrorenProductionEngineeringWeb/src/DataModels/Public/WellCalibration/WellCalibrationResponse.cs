/*
 * Maps the well calibration setup from a JSON facade: two parameter-name lists taken from the
 * first Parameters entry, and the test data records. Only the first element of Parameters is read.
 * When Parameters is empty, both name lists are None, while TestData is always Some.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.WellCalibration;
using Velroren.Production.Engineering.WebApiClient.Json;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.WellCalibration
{
    public class WellCalibrationResponse : IWellCalibrationResponse
    {
        public WellCalibrationResponse(IJsonMapFacade json, IPipesimWebService service)
        {
            Preconditions.ArgumentNotNull(json, "json");

            var parameters = json.Get("Parameters");
            // FirstOrDefault yields null on an empty array, which selects the None branch below.
            var parameter = parameters.Enumerate().FirstOrDefault();
            if (parameter != null)
            {
                var testParameterNamesMapFacade = parameter.Get("TestParameterNames");
                // Left lazy, so test parameter names are rebuilt each time the sequence is
                // enumerated.
                var testParameterNames = testParameterNamesMapFacade
                    .Enumerate()
                    .Select(facade => new TestParameterNameResponse(facade));
                TestParameterNames = StrictOption.Some<IEnumerable<ITestParameterNameResponse>>(testParameterNames);

                var calibrationParametersMapFacade = parameter.Get("CalibrationParameterNames");
                // ToList builds the calibration parameter objects once, at construction, and every
                // enumeration sees the same instances, unlike the lazy test names and test data.
                var calibrationParameters = calibrationParametersMapFacade
                    .Enumerate()
                    .Select(facade => new CalibrationParameterResponse(facade))
                    .ToList();
                CalibrationParameterNames = StrictOption.Some<IEnumerable<ICalibrationParameterResponse>>(calibrationParameters);
            }
            else
            {
                TestParameterNames = StrictOption.None<IEnumerable<ITestParameterNameResponse>>();
                CalibrationParameterNames = StrictOption.None<IEnumerable<ICalibrationParameterResponse>>();
            }

            var testData = json.Get("TestData");
            var calibrationTestData = testData
                .Enumerate()
                .Select(facade => new CalibrationTestDataResponse(facade));
            // Wrapped in Some even when TestData is an empty array; each enumeration builds new
            // test data records.
            TestData = StrictOption.Some<IEnumerable<ICalibrationTestDataResponse>>(calibrationTestData);
        }

        public IStrictOption<IEnumerable<ITestParameterNameResponse>> TestParameterNames { get; }
        public IStrictOption<IEnumerable<ICalibrationParameterResponse>> CalibrationParameterNames { get; }
        public IStrictOption<IEnumerable<ICalibrationTestDataResponse>> TestData { get; }
    }
}
