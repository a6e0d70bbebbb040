namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance
{
    /// <summary>
    /// Helper interface to provide sensitivity value for the domain object in the current operation
    /// </summary>
    public interface ISystemPerformanceSensitivityValueProvider
    {
        /// <summary>
        /// Determines whether the specified domain object has data for the specified property.
        /// </summary>
        /// <param name="domainObject">The domain object.</param>
        /// <param name="propertyName">Name of the property.</param>
        bool HasDataForDomainObjectAndProperty(NamedItem domainObject, string propertyName);

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="domainObject">The domain object.</param>
        /// <param name="propertyName">Name of the property.</param>
        object GetValue(NamedItem domainObject, string propertyName);

        /// <summary>
        /// Gets the value and data.
        /// </summary>
        /// <param name="domainObject">The domain object.</param>
        /// <param name="propertyName">Name of the property.</param>
        (bool HasData, object Value, string Measurement) GetValueAndData(NamedItem domainObject, string propertyName);
    }
}
