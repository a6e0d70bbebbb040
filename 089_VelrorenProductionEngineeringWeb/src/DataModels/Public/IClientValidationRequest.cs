namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System.Collections.Generic;

    using Resources.Validation;
    using TypeSystem;

    /// <summary>
    /// Represents the request object for client side validation.
    /// </summary>
    public interface IClientValidationRequest: IISJsonLdSerializable {
        /// <summary>
        /// Add the range of WebAPI Links to the request.
        /// </summary>
        /// <param name="items">The items.</param>
        void AddRange(IEnumerable<IWebApiLink> items);

        /// <summary>
        /// Gets the WebAPI Links which are eligible for validation.
        /// </summary>
        IEnumerable<IWebApiLink> Items { get; }

        /// <summary>
        /// Gets or sets the unit system.
        /// </summary>
        UnitSystemTypes UnitSystem { get; set; }
    }
}
