/*
 * Adds previous and next references to a point so points can form a doubly linked chain.
 */
using System.Drawing;

namespace Velroren.Production.Gis.Data
{
    public class LinkedPoint : Shape.Point
    {
        private LinkedPoint _previous;
        private LinkedPoint _next;

        public LinkedPoint(double x1, double y1)
            : base(x1, y1)
        {

        }
        /// <summary>
        /// Setters only assign; callers must link both directions themselves.
        /// </summary>
        public LinkedPoint Previous { get { return _previous; } set { _previous = value; } }
        public LinkedPoint Next { get { return _next; } set { _next = value; } }
    }
}
