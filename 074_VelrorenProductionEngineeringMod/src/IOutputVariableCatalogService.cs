namespace Velroren.Production.Engineering.Model.Infrastructure
{
    /// <summary>
    /// Provides access to output variables
    /// </summary>
    public interface IOutputVariableCatalogService
    {
        /// <summary>
        /// Gets variable for a variable key.
        /// </summary>
        /// <returns>null or an instance of IOutputVariable.</returns>
        IOutputVariable GetVariable(string variableKey);

        /// <summary>
        /// Check the return value before using shortName or longName. The names are only meaningful
        /// when the method reports success.
        /// </summary>
        bool GetVariableName(string variableKey, out string shortName, out string longName);
    }
}
