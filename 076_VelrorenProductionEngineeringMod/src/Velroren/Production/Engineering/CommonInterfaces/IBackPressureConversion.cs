namespace Velroren.Production.Engineering.CommonInterfaces
{
    /// <summary>
    /// Written for the build: an object that holds the constant C and slope n of a back-pressure
    /// relation (the back-pressure completion model and its calibration parameter); callers use no
    /// members through it.
    /// </summary>
    public interface IBackPressureConversion
    {
    }
}
