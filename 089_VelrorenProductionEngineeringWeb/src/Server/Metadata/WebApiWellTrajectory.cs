/*
 * Wraps the well trajectory metadata type as five property accessors on WebApiType, each fetched
 * through GetProperty on every access.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    [ExcludeFromCodeCoverage]
    internal class WebApiWellTrajectory: WebApiType, IWebApiWellTrajectory
    {
        public const string ClassName = "metadata#WellTrajectory_2017.1";
        public IWebApiProperty Is2D => this.GetProperty("Is2D");

        public IWebApiProperty DeviationRelativeDepth => this.GetProperty("DeviationRelativeDepth");

        /// <summary>
        /// The key is spelled "TrajectoryDependantParameter" and is matched exactly as written.
        /// </summary>
        public IWebApiProperty TrajectoryDependantParameter => this.GetProperty("TrajectoryDependantParameter");

        public IWebApiProperty SurveyType => this.GetProperty("SurveyType");

        public IWebApiProperty CalculateUsingTangentialMethod => this.GetProperty("CalculateUsingTangentialMethod");

        /// <summary>
        /// Only forwards its arguments to the base.
        /// </summary>
        public WebApiWellTrajectory(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DataModels.Public.DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag) {}
    }
}
