namespace Velroren.Ocean.Units
{
    /// <summary>
    /// A converter between a unit and itself: values come back unchanged.
    /// </summary>
    public interface IIdentityConverter : IUnitConverter
    {
    }
}
