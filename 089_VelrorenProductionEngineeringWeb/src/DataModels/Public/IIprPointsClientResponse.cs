namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System.Collections.Generic;

    using Velroren.Production.Common.Radix;

    /// <summary>
    /// Represents the IPR points client response.
    /// </summary>
    public interface IIprPointsClientResponse {
        /// <summary>
        /// Gets or sets the IPR points.
        /// </summary>
        IStrictOption<IEnumerable<IIprPoint>> IprPoints { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is gas model.
        /// </summary>
        bool IsGasModel { get; }

        /// <summary>
        /// Gets the messages.
        /// </summary>
        IEnumerable<string> Messages { get; }
    }
}
