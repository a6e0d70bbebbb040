using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;
using System;
using System.Windows.Forms;
using System.Windows.Input;
using Cursor = System.Windows.Forms.Cursor;

namespace Velroren.Production.Common.Visualization.Integration
{
	/// <summary>
	/// Mouse cursor change within a <see cref="IKeyPressInteraction"/>.
	/// </summary>
	public sealed class CursorInteraction : IKeyPressInteraction
	{
		#region fields
		readonly ICursorStack _cursorStack;
		readonly Cursor _cursor;
		IDisposable _cancelableCursor;
		bool _isDisposed;
		#endregion fields

		#region constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="CursorInteraction"/> class.
		/// </summary>
		/// <param name="cursorStack">The cursor stack where the new cursor is inserted.</param>
		/// <param name="cursor">The cursor to set.</param>
		public CursorInteraction(ICursorStack cursorStack, Cursor cursor)
		{
			_cursorStack = cursorStack;
			_cursor = cursor;
		}

		/// <summary>
		/// Releases unmanaged resources and performs other cleanup operations before the
		/// <see cref="CursorInteraction"/> is reclaimed by garbage collection.
		/// </summary>
		~CursorInteraction()
		{
			Dispose(false);
		}
		#endregion constructors

		#region implementation of the IDisposable interface
		/// <summary>
		/// Releases all resources used by the <see cref="CursorInteraction"/>.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion implementation of the IDisposable interface

		#region implementation of the IKeyPressInteraction interface
		/// <summary>
		/// Called when the key interaction starts.
		/// </summary>
		/// <param name="key">The key that triggered the start.</param>
		public void Start(Key key)
		{
			// Push returns a handle whose disposal removes this cursor from the stack; keeping it
			// lets Commit or Dispose restore the previous cursor.
			_cancelableCursor = _cursorStack.Push(_cursor);
		}

		/// <summary>
		/// Called when the key interaction finishes with this interaction being the one last processed.
		/// </summary>
		public void Commit()
		{
			// Commit and Dispose share one path, so committing pops the cursor and marks the
			// instance disposed; a later Dispose does nothing.
			Dispose();
		}
		#endregion implementation of the IKeyPressInteraction interface

		#region private methods
		void Dispose(bool isDisposing)
		{
			// The non-short-circuit & gives the same result as && for bools. The cursor handle is
			// released only on explicit disposal, never from the finalizer.
			if (!_isDisposed & isDisposing) {
				if (_cancelableCursor != null) {
					_cancelableCursor.Dispose();
					_cancelableCursor = null;
				}
			}
			// Set on every path, so after the first call any further call skips the release.
			_isDisposed = true;
		}
		#endregion private methods
	}
}
