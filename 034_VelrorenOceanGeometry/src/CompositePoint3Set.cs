using System.Collections;
using System.Collections.Generic;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Represents a set of <see cref="Point3"/>.
    /// </summary>
    public class CompositePoint3Set : ICompositePoint3Set
    {
        private readonly IEnumerable<IPoint3Set> pointSets;

        /// <summary>
        /// A null input yields an empty composite rather than an exception. With copy false, the
        /// caller's sequence is kept, so later changes to it show through.
        /// </summary>
        private CompositePoint3Set(IEnumerable<IPoint3Set> pointSets, bool copy)
        {
            if (pointSets == null)
            {
                this.pointSets = new IPoint3Set[0];
                return;
            }

            // Copying takes a snapshot of which sets are included. The point sets themselves are
            // still shared.
            this.pointSets = copy ? new List<IPoint3Set>(pointSets) : pointSets;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompositePoint3Set"/> class.
        /// </summary>
        /// <param name="pointSets">The component point sets.</param>
        public CompositePoint3Set(IEnumerable<IPoint3Set> pointSets)
            : this(pointSets, true)
        {
            // Nothing to do here.
        }

        /// <summary>
        /// Gets the component point sets.
        /// </summary>
        public IEnumerable<IPoint3Set> PointSets
        {
            get
            {
                return this.pointSets;
            }
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<Point3> GetEnumerator()
        {
            // Points come out set by set, in the order of the component sets. Duplicates are kept
            // and nothing is cached, so each enumeration walks the sets again.
            foreach (IPoint3Set pointSets in this.pointSets)
            {
                foreach (Point3 point in pointSets)
                {
                    yield return point;
                }
            }
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"></see> object that can be used to iterate through the collection.
        /// </returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Creates an instance of the <see cref="CompositePoint3Set"/> class using the specified references.
        /// </summary>
        /// <param name="pointSets">The component point sets.</param>
        public static CompositePoint3Set CreateByReference(IEnumerable<IPoint3Set> pointSets)
        {
            // Keeps the caller's sequence without copying it, so this instance reflects later
            // changes to that sequence.
            return new CompositePoint3Set(pointSets, false);
        }
    }
}
