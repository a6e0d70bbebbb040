namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance
{
    // replacement model of Result, so all names/labels are squashed to a meaninful enough value
    /// <summary>
    /// System performance sensitivity descripion
    /// </summary>
    public interface ISystemPerformanceSensitivityDescription
    {
        #region Properties

        /// <summary>
        /// Gets the name of the variable.
        /// </summary>
        /// <value>The name of the variable.</value>
        string Name { get; }

        /// <summary>
        /// Global identifier.
        /// </summary>
        /// <value>The Global identifier.</value>
        string PropertyName { get; }

        /// <summary>
        /// The unit of the value.
        /// </summary>
        /// <value>The measurement.</value>
        string Measurement { get; }

        /// <summary>
        /// The value of the result.
        /// </summary>
        /// <value>The value.</value>
        object Value { get; }

        #endregion
    }
}
