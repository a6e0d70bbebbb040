namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using Velroren.Production.Common.Radix;

    /// <summary>
    /// Holds a map of longitute, latitude to elevation for use in ambient temperature calculations.
    /// </summary>
    public interface IElevationClient {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        IStrictOption<string> Id { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        IStrictOption<string> Type { get; set; }

        /// <summary>
        /// Gets or sets the Longitude.
        /// </summary>
        IStrictOption<double> Longitude { get; set; }

        /// <summary>
        /// Gets or sets the Latitude.
        /// </summary>
        IStrictOption<double> Latitude { get; set; }

        /// <summary>
        /// Gets or sets the Elevation.
        /// </summary>
        IStrictOption<double> Elevation { get; set; }
    }
}
