namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using Velroren.Production.Common.Radix;

    /// <summary>
    /// Holds the link property to his corresponding unit as
    /// a measurement char.
    /// </summary>
    public interface IMeasurementClient {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        IStrictOption<string> Id { get; set; }
    }
}
