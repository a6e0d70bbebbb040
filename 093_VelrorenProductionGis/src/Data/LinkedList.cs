using System;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Doubly linked list of nodes with a current position.
    /// </summary>
    internal class LinkedList : ILinkedList
    {
        private Node _head;
        private Node _tail;
        private Node _current;
        private int _count;
        private int _currentIndex = -1;

        public void AddNode(Object nodeValue)
        {
            Node node = new Node(_tail, null, nodeValue);
            if (_tail == null)
            {
                _head = node;
            }
            else
            {
                _tail.Next = node;
            }
            _tail = node;
            _count++;
            if (_current == null)
            {
                _current = _head;
                _currentIndex = 0;
            }
        }

        public bool ToNextNode()
        {
            if (_current == null || _current.Next == null)
            {
                return false;
            }
            _current = _current.Next;
            _currentIndex++;
            return true;
        }

        public void ToPreviousNode()
        {
            if (_current != null && _current.Previous != null)
            {
                _current = _current.Previous;
                _currentIndex--;
            }
        }

        public int Count
        {
            get { return _count; }
        }

        public Node Current
        {
            get { return _current; }
        }

        public int CurrentIndex
        {
            get { return _currentIndex; }
        }
    }
}
