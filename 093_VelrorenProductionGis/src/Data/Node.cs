using Velroren.Production.Gis.Data;
using System;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Single node of a linked list
    /// </summary>
    public class Node : INode
    {
        /// <summary>
        /// Links are plain references with no checks, so setting Previous or Next never updates the
        /// neighbour's back link; callers keep both directions consistent.
        /// </summary>
        protected Node _previous;
        protected Node _next;
        protected Object _value;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="PrevNode">previous node in the linked list</param>
        /// <param name="NextNode">next node in the linked list</param>
        /// <param name="obj">value of the node</param>
        public Node(Node PrevNode, Node NextNode, Object obj)
        {
            // Either neighbour may be null, which marks the head or tail of the list.
            _previous = PrevNode;
            _next = NextNode;
            _value = obj;
        }

        /// <summary>
        /// Value of node
        /// </summary>
        public Object Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// Previous node in the linked list
        /// </summary>
        public Node Previous
        {
            get
            {
                return _previous;
            }
            set
            {
                _previous = value;
            }
        }

        /// <summary>
        /// Next node in the linked list
        /// </summary>
        public Node Next
        {
            get
            {
                return _next;
            }
            set
            {
                _next = value;
            }
        }
    }

}
