namespace Velroren.Ocean.Units
{
    /// <summary>
    /// A unit of a unit catalog, such as "m" or "degC".
    /// </summary>
    public interface IUnit
    {
        /// <summary>Gets the symbol that identifies the unit in its catalog.</summary>
        string Symbol { get; }

        /// <summary>Gets the symbol to show to a user.</summary>
        string DisplaySymbol { get; }

        /// <summary>Gets the unit name.</summary>
        string Name { get; }

        /// <summary>Gets the unit description.</summary>
        string Description { get; }

        /// <summary>Gets the base measurement (dimension) the unit belongs to.</summary>
        IUnitMeasurement BaseMeasurement { get; }

        /// <summary>Returns whether values can be converted between this unit and another.</summary>
        bool CanConvert(IUnit unit);

        /// <summary>Returns whether another unit converts values exactly as this one does.</summary>
        bool IsEquivalent(IUnit unit);
    }
}
