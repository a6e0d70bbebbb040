/*
 * Colour choices; Default has value 4, not 0, because values count up from Red.
 */
namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Color codes
    /// </summary>
    public enum ColorCode
    {
        Red,
        Green,
        Blue,
        Yellow,
        Default,
        Orange,
    }
}
