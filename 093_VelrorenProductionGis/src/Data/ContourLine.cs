using System;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Utilities;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Contour line held as a chain of linked points, with separate references to its first and
    /// last point.
    /// </summary>
    public class ContourLine
    {
        /// <summary>
        /// Head and Tail are set independently; nothing here keeps them on the same chain or sets
        /// one when the other changes.
        /// </summary>
        private LinkedPoint _head = null;
        private LinkedPoint _tail = null;
        /// <summary>
        /// -1 marks an index that has not been assigned yet.
        /// </summary>
        private int _index = -1;
        /// <summary>
        /// A new line starts out valid; only the Valid setter changes this.
        /// </summary>
        private bool _valid = true;

        /// <summary>
        /// Gets or sets a value indicating whether this line is valid.
        /// </summary>
        /// <value><c>True</c> if the line is valid; otherwise, <c>false</c>.</value>
        public bool Valid
        {
            get
            {
                return _valid;
            }
            set
            {
                _valid = value;
            }
        }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        /// <value>-1 if unset.</value>
        public int Index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }

        public LinkedPoint Head
        {
            get { return _head; }
            set { _head = value; }
        }

        public LinkedPoint Tail
        {
            get { return _tail; }
            set { _tail = value; }
        }
    }
}
