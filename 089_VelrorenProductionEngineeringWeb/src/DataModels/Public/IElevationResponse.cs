namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System.Collections.Generic;

    using Resources.Elevation;

    using Velroren.Production.Common.Radix;

    /// <summary>
    /// Represents the response for elevation.
    /// </summary>
    public interface IElevationResponse {
        /// <summary>
        /// Gets or sets the elevation (Map of locations to elevation).
        /// </summary>
        IStrictOption<IList<IElevation>> Elevation { get; set; }
    }
}
