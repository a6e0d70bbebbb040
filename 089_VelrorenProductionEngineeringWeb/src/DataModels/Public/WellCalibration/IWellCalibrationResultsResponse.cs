/*
 * Models calibration results as optional cases; each case has a name, optional matching-quality
 * and tuning-parameter rows, and profile data.
 */
using System.Collections.Generic;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.WellCalibration
{
    public interface IWellCalibrationResultsResponse
    {
        IStrictOption<IEnumerable<ICaseResultResponse>> Cases { get; }
    }

    public interface ICaseResultResponse
    {
        string CaseName { get; }
        IStrictOption<IEnumerable<IMatchingQualityRowResponse>> MatchingQuality { get; }
        IStrictOption<IEnumerable<ITuningParameterRowResponse>> TuningParameters { get; }
        
        /// <summary>
        /// Two string keys lead to lists of doubles; unlike the other members, this is a mutable
        /// Dictionary and is not wrapped in an option.
        /// </summary>
        Dictionary<string, Dictionary<string, List<double>>> ProfileData { get; }
    }
}
