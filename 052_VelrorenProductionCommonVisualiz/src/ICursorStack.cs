/*
 * A stack of Windows Forms cursors. Push returns an IDisposable for the entry and Peek reads the
 * top. Suspend takes an override cursor, Resume pairs with it, and CancelAll also exists.
 */
using System;
using System.Windows.Forms;

namespace Velroren.Production.Common.Visualization.Drawing
{
    public interface ICursorStack
    {
        void InstallController(ICursorController controller);
        void Suspend(Cursor overrideCursor);
        void Resume();
        void CancelAll();
        IDisposable Push(Cursor cursor);
        Cursor Peek();

    }
}
