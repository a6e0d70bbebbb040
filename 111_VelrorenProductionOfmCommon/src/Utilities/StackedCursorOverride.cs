// Written for this build: the first commit's decline curve analysis shows a busy cursor through
// this class of the Ofm common utilities, but no part holds it.
using System;
using System.Windows.Input;

namespace Velroren.Production.Ofm.Common.Utilities
{
    /// <summary>
    /// Shows a cursor over the application until disposed, then the one shown before (so the
    /// overrides nest).
    /// </summary>
    public sealed class StackedCursorOverride : IDisposable
    {
        private readonly Cursor previous;

        public StackedCursorOverride(Cursor cursor)
        {
            previous = Mouse.OverrideCursor;
            Mouse.OverrideCursor = cursor;
        }

        public void Dispose()
        {
            Mouse.OverrideCursor = previous;
        }
    }
}
