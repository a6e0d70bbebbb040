using System;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Metadata for the WebApiCalibrationPoint Web API Type
    /// </summary>
    public interface IWebApiCalibrationPoint : IWebApiType
    {
        /// <summary>
        /// Gets the Collection property.
        /// </summary>
        IWebApiProperty Collection { get; }

        /// <summary>
        /// Gets the Value property.
        /// </summary>
        IWebApiProperty Value { get; }

        /// <summary>
        /// Gets the Pressure property.
        /// </summary>
        IWebApiProperty Pressure { get; }

        /// <summary>
        /// Gets the Temperature property.
        /// </summary>
        IWebApiProperty Temperature { get; }

    }
}
