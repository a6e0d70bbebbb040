namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System.Collections.Generic;

    using Velroren.Production.Common.Radix;

    /// <summary>
    ///     Represents the PipeSim variables.
    /// </summary>
    /// <remarks>
    ///     The object in this response will in many cases resolve to measurements as opposed to
    ///     'Unit' objects. These will be resolved to units on the client-side.
    /// </remarks>
    /// <example>
    ///     For example, Output Variables refer to measurements instead of units. This is partly
    ///     because the reference to a measurements allows us to decouple the variables from units.
    ///     The reason is that when we use units, the actual can be a Unit that does not exist in
    ///     the target unit system. The reference to the measurement allows us mapping the unit
    ///     to the next best thing from a different unit system.
    /// </example>
    public interface IVariablesResponse {

        /// <summary>
        ///     Gets the variables (Only steady state variables are provided).
        /// </summary>
        IEnumerable<IVariableInfo> GetVariables { get; }

        /// <summary>
        ///     Gets the variable by identifier.
        /// </summary>
        /// <param name="id">URI owl id</param>
        IStrictOption<IVariableInfo> GetVariableById(string id);
    }
}
