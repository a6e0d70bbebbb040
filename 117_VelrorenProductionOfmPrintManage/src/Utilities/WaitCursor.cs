using System;
using System.Windows.Input;

namespace Velroren.Production.Ofm.PrintManager.Utilities
{
    /// <summary>
    /// Class to set wait cursor in a using statement. Stores the original cursor
    /// and sets the wait cursor. Original cursor is reset when it is disposed. 
    /// </summary>
    public class WaitCursor : IDisposable
    {
        private Cursor _previousCursor;

        public WaitCursor()
        {
            // Restoring the saved override rather than null keeps nested WaitCursor scopes correct
            // when they are disposed in reverse order.
            _previousCursor = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
        }

        public void Dispose()
        {
            Mouse.OverrideCursor = _previousCursor;
        }
    }
}
