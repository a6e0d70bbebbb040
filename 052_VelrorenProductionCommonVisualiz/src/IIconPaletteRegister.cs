/*
 * Registers a bitmap in an icon palette and returns an int for it.
 */
using System.Drawing;

namespace Velroren.Production.Common.Visualization.Drawing
{
    public interface IIconPaletteRegister
    {
        int Register(Bitmap bmap);
    }
}
