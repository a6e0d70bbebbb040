/*
 * Keeps a stack of requested cursors and shows the most recent one still active through an
 * installed controller. Push returns a handle whose disposal withdraws its cursor. Handles may be
 * disposed in any order: a withdrawn id leaves the dictionary at once but is popped from the stack
 * only when it reaches the top. Suspend shows an override cursor while later changes are only
 * recorded, and Resume reapplies the recorded one. InstallController must run before any call that
 * sets a cursor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Windows.Forms;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    internal class CursorStack : ICursorStack
    {
        /// <summary>
        /// Also serves as the lock object for Push, Cancel, Suspend and Resume.
        /// </summary>
        private readonly Dictionary<Id, Cursor> _cursorsById;
        private readonly IIdDispenser _idDispenser;
        private readonly Stack<Id> _idsByPriority;

        private ICursorController _controller;
        private Cursor _currentCursor;
        private bool _isActive;

        public CursorStack()
        {
            _isActive = true;
            _idDispenser = new IdDispenser();
            _idsByPriority = new Stack<Id>();
            _cursorsById = new Dictionary<Id, Cursor>();
        }

        public void InstallController(ICursorController controller)
        {
            _controller = controller;
        }

        /// <summary>
        /// Returns the last requested cursor, even while an override is shown.
        /// </summary>
        public Cursor Peek()
        {
            return _currentCursor;
        }

        /// <summary>
        /// Each push gets a new id, so pushing the same cursor twice creates two independent
        /// entries.
        /// </summary>
        public IDisposable Push(Cursor cursor)
        {
            var id = _idDispenser.CreateId();
            lock (_cursorsById)
            {
                _cursorsById.Add(id, cursor);
                _idsByPriority.Push(id);
                UpdateCursor(cursor);
            }
            var disposable = Disposable.Create(() => Cancel(id));
            return disposable;
        }

        public void Suspend(Cursor overrideCursor)
        {
            lock (_cursorsById)
            {
                _isActive = false;
                _controller.SetCursor(overrideCursor);
            }
        }

        public void Resume()
        {
            lock (_cursorsById)
            {
                _controller.SetCursor(_currentCursor);
                _isActive = true;
            }
        }

        public void CancelAll()
        {
            if (!_idsByPriority.Any())
            {
                return;
            }

            // Only the stack is cleared. Handles disposed afterwards still remove their dictionary
            // entries and then set the cursor to null.
            _idsByPriority.Clear();
            UpdateCursor(null);
        }

        private void UpdateCursor(Cursor cursor)
        {
            _currentCursor = cursor;
            if (_isActive)
            {
                _controller.SetCursor(cursor);
            }
        }

        private void Cancel(Id id)
        {
            lock (_cursorsById)
            {
                if (!_cursorsById.Remove(id))
                {
                    return;
                }
                // Withdrawing a cursor below the top changes nothing visible. Its stale id stays
                // in the stack until it surfaces.
                if (_idsByPriority.Any() && _idsByPriority.Peek() != id)
                {
                    return;
                }
                SetNextCursor();
            }
        }

        private void SetNextCursor()
        {
            Cursor cursor = null;
            // Pops ids whose cursors were withdrawn until a live one is on top; an empty stack
            // yields null.
            while (_idsByPriority.Any())
            {
                var candidateId = _idsByPriority.Peek();
                if (_cursorsById.TryGetValue(candidateId, out cursor))
                {
                    break;
                }
                _idsByPriority.Pop();
            }
            UpdateCursor(cursor);
        }
    }
}
