namespace Velroren.Ocean.Units.Extensible
{
    /// <summary>
    /// A unit added to an extensible catalog.
    /// </summary>
    public interface ICustomUnit : IUnit
    {
        /// <summary>Gets the factor to the SI unit of the measurement.</summary>
        double Scale { get; }

        /// <summary>Gets the offset to the SI unit of the measurement, added after scaling.</summary>
        double Offset { get; }
    }
}
