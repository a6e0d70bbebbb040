namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System.Collections.Generic;

    using Velroren.Production.Common.Radix;

    /// <summary>
    /// Represents the calculated variables client response.
    /// </summary>
    public interface ICalculatedVariablesClientResponse {
        /// <summary>
        /// Gets or sets the calculated variables.
        /// </summary>
        IStrictOption<ICollection<ICalculatedVariable>> CalculatedVariables { get; set; }
    }
}
