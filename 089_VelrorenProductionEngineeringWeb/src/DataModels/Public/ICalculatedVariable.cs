namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using Velroren.Production.Common.Radix;

    /// <summary>
    /// Represents a calculated variable.
    /// </summary>
    public interface ICalculatedVariable {
        /// <summary>
        /// Gets or sets the id (URI).
        /// </summary>
        IStrictOption<string> Id { get; set; }

        /// <summary>
        /// Gets or sets the type (URI).
        /// </summary>
        IStrictOption<string> Type { get; set; }

        /// <summary>
        /// Gets or sets the hydra property (URI).
        /// </summary>
        IStrictOption<string> HydraProperty { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        IStrictOption<string> Name { get; set; }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        IStrictOption<string> DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the base object link.
        /// </summary>
        IStrictOption<IWebApiLink> BaseObject { get; set; }

        /// <summary>
        /// Gets or sets the property owner link.
        /// </summary>
        IStrictOption<IWebApiLink> PropertyOwner { get; set; }

        /// <summary>
        /// Gets or sets the measurement.
        /// </summary>
        IStrictOption<IMeasurementClient> Measurement { get; set; }
    }
}
