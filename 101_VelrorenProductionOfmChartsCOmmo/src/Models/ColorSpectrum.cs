/*
 * Lists the color spectrum choices. Members take implicit values in order, so inserting one shifts
 * the numbers of all members that follow it.
 */
namespace Velroren.Production.Ofm.Charts.Common.Models
{
    public enum ColorSpectrum
    {
        Variable,
        Custom,
        Rainbow,
        Rainbow2,
        Rainbow3,
        Red,
        RedGreen,
        Green,
        GreenBlue,
        Blue,
        BlueRed,
        Grey,

        // The spectra the map's layers (105) start with.
        Hot,
        Discrete,
        ColorWheelFullRangeWithWhiteInMiddle
    }
}
