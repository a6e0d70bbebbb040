/*
 * A last-in-first-out store for objects, backed by a fixed array of 100 slots. _currentIndex
 * points at the top element and is -1 when the stack is empty.
 */
using System;

namespace Velroren.Production.Gis.Data
{
    public class Stack
    {
        private const int MaxSize = 100;
        private object[] _items = new object[MaxSize];
        private int _currentIndex = -1;
        public Stack()
        {

        }

        /// <summary>
        /// Below capacity, this moves the index up and stores the element. With 100 items held, the
        /// index stays at 99, so the new element replaces the current top instead of being added.
        /// </summary>
        public void Push(object element)
        {
            if( _currentIndex < MaxSize-1)
                _currentIndex++;
            _items[_currentIndex] = element;
        }

        /// <summary>
        /// Nulls the vacated slot before moving the index down, so the array no longer references
        /// the popped object.
        /// </summary>
        public object Pop()
        {
            if (IsEmpty())
            {
                throw new InvalidOperationException("No elements in stack");
            }

            object returnElement = _items[_currentIndex];
            _items[_currentIndex] = null;
            _currentIndex--;
            return returnElement;
        }

        public object Peek()
        {
            if (IsEmpty())
            {
                throw new InvalidOperationException("No elements in stack");
            }
            return _items[_currentIndex];
        }

        public bool IsEmpty()
        {
            if (_currentIndex < 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Only resets the index; the following pushes overwrite the old slots.
        /// </summary>
        public void Clear()
        {
            _currentIndex = -1;
        }
    }
}
