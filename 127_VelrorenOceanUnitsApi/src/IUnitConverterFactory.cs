namespace Velroren.Ocean.Units
{
    /// <summary>
    /// Makes the converters a catalog hands out between a unit and itself.
    /// </summary>
    public interface IUnitConverterFactory
    {
        /// <summary>Returns the identity converter between two units.</summary>
        IIdentityConverter GetConverter(IUnit from, IUnit to);
    }
}
