namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    /// <summary>
    /// Describes the unit.
    /// </summary>
    /// <remarks>
    /// The same unit can belong to more than one unit system. This will often occur in the case when
    /// using a mix of custom and pre-defined unit systems. A custom unit system is often created to extend
    /// an existing unit system with units that would not normally be available for associated measurements.
    /// </remarks>
    public interface IUnitInfo {
        /// <summary>
        /// The URI identifier of the unit (i.e. http://{engineserver}/files/default/Keywords/units/SI/C)
        /// </summary>
        string Id { get; }

        /// <summary>
        /// The display symbol of the unit.
        /// </summary>
        string DisplaySymbol { get; }

        /// <summary>
        /// The symbol of the unit.
        /// </summary>
        string Symbol { get; }

        /// <summary>
        /// The name of the unit (i.e. Celsius).
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Optional description of the unit, if available.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// The offset of the unit in the expression y=mx + b where b is the offset.
        /// </summary>
        double Offset { get; }

        /// <summary>
        /// The scale of the unit in the expression y=mx + b where m is the scale
        /// </summary>
        double Scale { get; }

        /// <summary>
        /// The measurement to which the unit is bound.
        /// </summary>
        IMeasurementInfo MeasurementInfo { get; }
    }
}
