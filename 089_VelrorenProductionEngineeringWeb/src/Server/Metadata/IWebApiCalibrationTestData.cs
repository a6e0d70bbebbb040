using System;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Metadata for the WebApiCalibrationTestData Web API Type
    /// </summary>
    public interface IWebApiCalibrationTestData : IWebApiType
    {
        /// <summary>
        /// Gets the Pressure property.
        /// </summary>
        IWebApiProperty Pressure { get; }

        /// <summary>
        /// Gets the GOR property.
        /// </summary>
        IWebApiProperty GOR { get; }

        /// <summary>
        /// Gets the OilDensity property.
        /// </summary>
        IWebApiProperty OilDensity { get; }

        /// <summary>
        /// Gets the OFVF property.
        /// </summary>
        IWebApiProperty OFVF { get; }

        /// <summary>
        /// Gets the OilViscosity property.
        /// </summary>
        IWebApiProperty OilViscosity { get; }

        /// <summary>
        /// Gets the GasZFactor property.
        /// </summary>
        IWebApiProperty GasZFactor { get; }

        /// <summary>
        /// Gets the GasViscosity property.
        /// </summary>
        IWebApiProperty GasViscosity { get; }

        /// <summary>
        /// Gets the Weight property.
        /// </summary>
        IWebApiProperty Weight { get; }

        /// <summary>
        /// Gets the SinglePointCalibration property.
        /// </summary>
        IWebApiProperty SinglePointCalibration { get; }

    }
}
