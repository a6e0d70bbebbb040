using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Temporary data structure to represent a hole size section.
    /// </summary>
    public class HoleSize : IComparable<HoleSize>
    {
        private double bottomDepth;
        private double size;
        private TubularString tubularString;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public HoleSize()
            : base()
        {
        }

        /// <summary>
        /// Creates a new instance of HoleSize.
        /// </summary>
        /// <param name="bottomDepth">Bottom depth of the hole size section.</param>
        /// <param name="size">Diameter of the section.</param>
        public HoleSize(double bottomDepth, double size)
        {
            this.bottomDepth = bottomDepth;
            this.size = size;
        }

        /// <summary>
        /// Creates a new instance of HoleSize.
        /// </summary>
        /// <param name="bottomDepth">Bottom depth of the hole size section.</param>
        /// <param name="size">Diameter of the section.</param>
        /// <param name="tubularString">Hole tubular</param>
        internal HoleSize(double bottomDepth, double size, TubularString tubularString)
        {
            this.bottomDepth = bottomDepth;
            this.size = size;
            this.tubularString = tubularString;
        }




        /// <summary>
        /// Determines the section of the hole size based on the current top MD in the list.
        /// </summary>
        /// <param name="holeStr">List of hole tubular section</param>
        /// <param name="topMD">Top MD</param>
        /// <returns>Hole size section</returns>
        internal static HoleSize FindSection(List<HoleSize> holeStr, double topMD)
        {
            HoleSize holeSize = new HoleSize(topMD, 0);
            // BinarySearch needs holeStr sorted by BottomDepth, ascending. An exact match returns
            // the section ending at topMD; otherwise the complement is the first section whose
            // bottom is deeper. For example, bottoms of 100, 250 and 400 with a topMD of 180 give
            // the 250 section, and a topMD of 500 gives null.
            int index = holeStr.BinarySearch(holeSize);
            if (index < 0)
            {
                index = ~index;
            }
            // An index equal to Count means topMD is deeper than every section's bottom.
            if (index >= 0 && index < holeStr.Count)
                return holeStr[index];
            else return null;
        }

        /// <summary>
        /// Bottom depth of the hole size section.
        /// </summary>
        public double BottomDepth
        {
            get { return bottomDepth; }
            set { bottomDepth = value; }
        }

        /// <summary>
        /// Diameter of the hole.
        /// </summary>
        public double Size
        {
            get { return size; }
            set
            {
                // The negated test rejects NaN along with negative values; zero is allowed.
                if (!(value >= 0))
                    throw new System.Exception(WellboreResourceManager.GetInstance().GetString("InvalidHolesize"));

                size = value;
            }
        }

        /// <summary>
        /// Defined in order to compare a HoleSize instance.
        /// </summary>
        /// <param name="other">The instance to compare the current instance with.</param>
        /// <returns>-1, 0 or 1</returns>
        public int CompareTo(HoleSize other)
        {
            // A null other sorts before any instance.
            if (other == null) return (1);
            // Ordering uses only BottomDepth, so sections with equal bottoms compare equal
            // whatever their size.
            return bottomDepth.CompareTo(other.BottomDepth);
        }

        #region Helper variable for auto calculated hole sizes in the engine
        /// <summary>
        /// Represent a hole tubular that is not visualized.
        /// </summary>
        internal TubularString TubularString
        {
            get { return tubularString; }
        }

        /// <summary>
        /// Indicates that a hole size section in the wellbore schematic is auto calculated based on the size of the tubular that has no outer diameter.
        /// </summary>
        internal bool IsAutoCalcHoleSize
        {
            get;
            set;
        }
        #endregion
    }
}
