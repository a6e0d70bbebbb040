using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Represents the mapping of a depth from real bit depth to the view depth
    /// (taking bends and vertical sections into account).
    /// </summary>
    public class DepthMappingEntry : DepthEntry, IComparable<DepthMappingEntry>
    {
        /// <summary>
        /// Marks the start of a vertical section.
        /// </summary>
        private bool isNoBending;

        /// <summary>
        /// Indicates whether the depth is the starting point of a vertical section or not.
        /// </summary>
        internal bool IsNoBending
        {
            get
            {
                return isNoBending;
            }
            set
            {
                isNoBending = value;
            }
        }

        /// <summary>
        /// View real bit depth of this depth entry. This is the mapped depth.
        /// </summary>
        public double ViewDepth
        {
            get
            {
                // ViewDepth is the base Value, which the constructor fills with viewDepth, so both
                // names refer to one stored number.
                return base.Value;
            }
            set
            {
                base.Value = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the DepthMappingEntry class.
        /// </summary>
        public DepthMappingEntry()
        {
        }

        /// <summary>
        /// Initializes a new instance of the DepthMappingEntry class.
        /// </summary>
        /// <param name="depth">Real bit depth of this depth entry</param>
        /// <param name="viewDepth">View real bit depth of this depth entry</param>
        public DepthMappingEntry(double depth, double viewDepth) : base(depth, viewDepth)
        {
        }

        /// <summary>
        /// Compares the depth entry with another.
        /// </summary>
        /// <param name="other">The depth to compare with.</param>
        public int CompareTo(DepthMappingEntry other)
        {
            // Ordering is exactly DepthEntry's. IsNoBending plays no part, so entries that differ
            // only in that flag compare as equal.
            return base.CompareTo(other);
        }
    }
}
