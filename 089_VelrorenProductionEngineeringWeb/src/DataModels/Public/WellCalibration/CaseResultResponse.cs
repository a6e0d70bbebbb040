/*
 * Maps one calibration case result from a JSON facade, treating each field as optional. CaseName
 * and ProfileData stay null when absent. MatchingQuality and TuningParameters always end up as
 * Some or None, so callers can test for presence. Row collections are lazy Select projections that
 * build new row objects on each enumeration.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.WellCalibration
{
    public class CaseResultResponse : ICaseResultResponse
    {
        public CaseResultResponse(IJsonMapFacade json)
        {
            Preconditions.ArgumentNotNull(json, "json");

            // When the token is absent, CaseName stays null rather than empty.
            if (json.TokenExists("CaseName"))
            {
                CaseName = json.Get<string>("CaseName");
            }

            // A missing token and a null facade from Get both give None; a present but empty array
            // gives Some of an empty sequence.
            if (json.TokenExists("MatchingQuality"))
            {
                IJsonMapFacade matchingQualityJson = json.Get("MatchingQuality");
                if (matchingQualityJson != null)
                {
                    var matchingQualityRows = matchingQualityJson.Enumerate()
                        .Select(facade => new MatchingQualityRowResponse(facade));
                    MatchingQuality = StrictOption.Some<IEnumerable<IMatchingQualityRowResponse>>(matchingQualityRows);
                }
                else
                {
                    MatchingQuality = StrictOption.None<IEnumerable<IMatchingQualityRowResponse>>();
                }
            }
            else
            {
                MatchingQuality = StrictOption.None<IEnumerable<IMatchingQualityRowResponse>>();
            }

            // Same three-way handling as MatchingQuality: missing or null gives None, otherwise
            // Some of lazily built rows.
            if (json.TokenExists("TuningParameters"))
            {
                IJsonMapFacade tuningParametersJson = json.Get("TuningParameters");
                if (tuningParametersJson != null)
                {
                    var tuningParameterRows = tuningParametersJson.Enumerate()
                        .Select(facade => new TuningParameterRowResponse(facade));
                    TuningParameters = StrictOption.Some<IEnumerable<ITuningParameterRowResponse>>(tuningParameterRows);
                }
                else
                {
                    TuningParameters = StrictOption.None<IEnumerable<ITuningParameterRowResponse>>();
                }
            }
            else
            {
                TuningParameters = StrictOption.None<IEnumerable<ITuningParameterRowResponse>>();
            }

            if (json.TokenExists("ProfileData"))
            {
                IJsonMapFacade profileDataJson = json.Get("ProfileData");
                if (profileDataJson != null)
                {
                    // Deserialized in one step into nested dictionaries, outer key to inner key to
                    // a list of doubles; it stays null if the token is missing or Get returns
                    // null.
                    ProfileData = profileDataJson.ToObject<Dictionary<string, Dictionary<string, List<double>>>>();
                }
            }
        }

        public string CaseName { get; }
        public IStrictOption<IEnumerable<IMatchingQualityRowResponse>> MatchingQuality { get; }
        public IStrictOption<IEnumerable<ITuningParameterRowResponse>> TuningParameters { get; }

        public Dictionary<string, Dictionary<string, List<double>>> ProfileData { get; }
    }
}
