/*
 * A sink for cursor changes; ICursorStack receives one through InstallController.
 */
using System.Windows.Forms;

namespace Velroren.Production.Common.Visualization.Drawing
{
    public interface ICursorController
    {
        void SetCursor(Cursor cursor);
    }
}
