/*
 * Returned by WellCalibration: optional lists of test parameter names, calibration parameters with
 * their calibrate flags, and test data records with points and factors.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    using Velroren.Production.Common.Radix;
    public interface IWellCalibrationResponse
    {
        IStrictOption<IEnumerable<ITestParameterNameResponse>> TestParameterNames { get; }
        IStrictOption<IEnumerable<ICalibrationParameterResponse>> CalibrationParameterNames { get; }
        IStrictOption<IEnumerable<ICalibrationTestDataResponse>> TestData { get; }

    }
}
