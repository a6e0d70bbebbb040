using System;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Structure to associate a depth to an offset. The offset should be from the left to the right on the screen; while
    /// the depth increases from north-south.
    /// </summary>
    public class OffsetEntry : DepthEntry, IComparable<OffsetEntry>
    {
        /// <summary>
        /// Gets or sets the offset value.
        /// </summary>
        public double Offset
        {
            get
            {
                // Offset has no storage of its own. It reads the Value held by DepthEntry, which
                // is the same slot the (depth, offset) constructor passes offset into.
                return Value;
            }
            set
            {
                // Writing Offset overwrites Value, so code that reads Value through DepthEntry
                // sees the new offset.
                Value = value;
            }
        }

        /// <summary>
        /// Creates a default instance.
        /// </summary>
        public OffsetEntry()
        {

        }

        /// <summary>
        /// Creates an instance of this structure with specified depth and offset.
        /// </summary>
        /// <param name="depth">Depth of the entry.</param>
        /// <param name="offset">Offset of the entry.</param>
        public OffsetEntry(double depth, double offset) : base(depth, offset)
        {

        }

        /// <summary>
        /// Compares two instances of the <see cref="OffsetEntry"/> class.
        /// </summary>
        /// <param name="other">The other instance.</param>
        /// <returns>The result of comparison.</returns>
        public int CompareTo(OffsetEntry other)
        {
            // Ordering is exactly DepthEntry's comparison. This method adds no rule of its own, so
            // null handling and ties follow the base.
            return base.CompareTo(other);
        }
    }
}
