namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System.Collections.Generic;

    /// <summary>
    /// Filter request in the older dictionary-based clause form.
    /// </summary>
    public interface IOldFilterRequest {
        /// <summary>
        ///    Gets the filter clauses.
        /// </summary>
        IEnumerable<Dictionary<string,object>> FilterClauses { get; }
    }
}
