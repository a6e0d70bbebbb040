// Written for the build: the survey kinds that the result and operation code compare a trajectory's
// survey type with. A trajectory without a survey is a vertical well.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation
{
    internal static class SurveyType
    {
        /// <summary>The default survey type: none, a vertical well.</summary>
        internal const DeviationSurveyType Default = DeviationSurveyType.VerticalDeviation;

        /// <summary>No survey: a vertical well.</summary>
        internal const DeviationSurveyType None = DeviationSurveyType.VerticalDeviation;
    }
}
