/*
 * Describes the metadata of a well trajectory as an IWebApiType whose five IWebApiProperty
 * handles, such as SurveyType and Is2D, are reached through IWebApiWellKnownTypes.WellTrajectory.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    public interface IWebApiWellTrajectory : IWebApiType
    {
        IWebApiProperty Is2D { get; }
        IWebApiProperty DeviationRelativeDepth { get; }
        IWebApiProperty TrajectoryDependantParameter { get; }
        IWebApiProperty SurveyType { get; }
        IWebApiProperty CalculateUsingTangentialMethod { get; }
    }
}
