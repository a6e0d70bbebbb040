namespace Velroren.Petrel.Log.IO.Las
{
    using Velroren.Petrel.Log.Basics;
    using System;

    /// <summary>
    /// IndexChannel Implementation.
    /// </summary>
    public sealed class IndexChannelInfo : ChannelInfo, IIndexChannel
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="IndexChannelInfo"/> class.
        /// </summary>
        public IndexChannelInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IndexChannelInfo"/> class.
        /// </summary>
        /// <param name="code">The channel code.</param>
        /// <param name="displayCode">Code to display.</param>
        /// <param name="unit">Channel unit.</param>
        /// <param name="logCode">This channel code available as parameter.</param>
        /// <param name="format">The format in which the channel has to be displayed.</param>
        /// <param name="type">The actual type of channel values.</param>
        /// <param name="description">Description for the channel.</param>
        internal IndexChannelInfo(
                                  string code,
                                  string displayCode,
                                  string unit,
                                  string logCode,
                                  string format,
                                  Type type,
                                  string description) :
                                    base(
                                            code,
                                            displayCode,
                                            unit,
                                            logCode,
                                            0,
                                            format,
                                            type,
                                            description)
        {
        }

        #endregion Constructor

        #region Main Public Methods

        /// <summary>
        /// Get the frame positions corresponding to the input index range.
        /// </summary>
        /// <param name="topIndexValue">Top index value.</param>
        /// <param name="bottomIndexValue">The bottom Index Value.</param>
        /// <param name="frameStartPosition">Frame start position.</param>
        /// <param name="frameEndPosition">Frame end position.</param>
        /// <returns>
        /// True if the provided values are exact values; false, otherwise.
        /// </returns>
        public bool GetFramePositionByIndexValues(
                                                  double topIndexValue, 
                                                  double bottomIndexValue, 
                                                  out long frameStartPosition, 
                                                  out long frameEndPosition)
        {
            #region not defined frame the index is in
            bool isTopIndexExactMatch, isBottomIndexExactMatch;
            isTopIndexExactMatch = isBottomIndexExactMatch = false;

            #endregion not defined frame the index is in

            // Increasing is assumed when direction cannot be found.
            bool isIncreasingValue = this.IsIncreasingIndex.HasValue ? this.IsIncreasingIndex.Value : true;

            frameStartPosition = this.GetIndexValuePositionInBuffer(topIndexValue, true, isIncreasingValue, out isTopIndexExactMatch);
            frameEndPosition = this.GetIndexValuePositionInBuffer(bottomIndexValue, false, isIncreasingValue, out isBottomIndexExactMatch);

            // true only if both ends matched exactly or were bracketed by data; clamped ends give
            // false.
            if (isTopIndexExactMatch)
            {
                if (isBottomIndexExactMatch)
                {
                    return true;
                }
            }

            // An unmatched end resets both positions to 0, so the caller must use the return value
            // and not rely on the positions alone.
            if (frameStartPosition == -1 || frameEndPosition == -1)
            {
                frameStartPosition = frameEndPosition = 0;
            }

            return false;
        }

        #endregion Main Public Methods

        #region IIndexChannel Members

        /// <summary>
        /// Gets a value indicating whether this instance is increasing index.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is increasing index; otherwise, <c>false</c>.
        /// </value>
        public bool? IsIncreasingIndex
        {
            get
            {
                if (!this.m_IsIncreasingIndex.HasValue)
                {
                    this.setProperties();
                }

                return this.m_IsIncreasingIndex;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is regular.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is regular; otherwise, <c>false</c>.
        /// </value>
        public bool IsRegular
        {
            get
            {
                // Regularity is derived with direction, so it is recomputed only while direction
                // is still unknown.
                if (!this.m_IsIncreasingIndex.HasValue)
                {
                    this.setProperties();
                }

                return this.m_IsRegular;
            }
        }

        /// <summary>
        /// Gets the spacing.
        /// </summary>
        /// <value>The spacing.</value>
        public double? Spacing
        {
            get
            {
                // Irregular or undetermined spacing stays null, so every read calls setProperties
                // again.
                if (!this.m_Spacing.HasValue)
                {
                    this.setProperties();
                }

                return this.m_Spacing;
            }
        }

        /// <summary>
        /// Gets the start index.
        /// </summary>
        /// <value>The start index.</value>
        public double? StartIndex
        {
            get
            {
                if (!this.m_StartIndex.HasValue)
                {
                    this.setProperties();
                }

                return this.m_StartIndex;
            }
        }

        /// <summary>
        /// Sets the properties.
        /// </summary>
        private void setProperties()
        {
            LasFileParser lasFileParser = this.GetService<LasFileParser>(typeof(LasFileParser));

            // Reads only the first three index values, so regularity is judged from the first two
            // intervals alone.
            double firstIndex = lasFileParser.GetIndexValue(((SectionInfo)this.Parent).Name, SR.Tilde, 1);
            double secondIndex = lasFileParser.GetIndexValue(((SectionInfo)this.Parent).Name, SR.Tilde, 2);
            double thridIndex = lasFileParser.GetIndexValue(((SectionInfo)this.Parent).Name, SR.Tilde, 3);

            // Compared as decimals so that equal intervals are not split by double rounding; a
            // step of 0.1 then gives equal differences.
            decimal startPointDifference = Convert.ToDecimal(secondIndex) - Convert.ToDecimal(firstIndex);
            decimal endPointDifference = Convert.ToDecimal(thridIndex) - Convert.ToDecimal(secondIndex);

            if (lasFileParser.IsTimeBasedlas)
            {
                // Time-based files measure spacing in seconds between OLE Automation date values.
                double startTimespan = (DateTime.FromOADate(secondIndex) - DateTime.FromOADate(firstIndex)).TotalSeconds;
                double endTimespan = (DateTime.FromOADate(thridIndex) - DateTime.FromOADate(secondIndex)).TotalSeconds;

                if (startTimespan.Equals(endTimespan))
                {
                    this.m_Spacing = startTimespan;
                }
            }
            else
            {
                if (startPointDifference.Equals(endPointDifference))
                {
                    // Spacing is stored as a positive step for either direction. Example: 1000.5,
                    // 1000.0, 999.5 gives 0.5.
                    this.m_Spacing = Convert.ToDouble(startPointDifference > 0 ? startPointDifference : startPointDifference * -1);
                }
            }

            this.m_StartIndex = Convert.ToDouble(firstIndex);
            this.m_IsRegular = this.m_Spacing != null;

            // A -1 from the parser is treated as unavailable, leaving direction unknown so callers
            // fall back to increasing.
            if (firstIndex != -1 && secondIndex != -1)
            {
                this.m_IsIncreasingIndex = firstIndex < secondIndex;
            }
        }

        #endregion IIndexChannel Members

        #region Internal Members

        /// <summary>
        /// Indicates whether the index is increasing or decreasing.
        /// </summary>
        private Nullable<bool> m_IsIncreasingIndex;

        /// <summary>
        /// Indicates whether the index is regular or not.
        /// </summary>
        private bool m_IsRegular;

        /// <summary>
        /// Spacing between each set of index values.
        /// </summary>
        private Nullable<double> m_Spacing;

        /// <summary>
        /// Start index value.
        /// </summary>
        private Nullable<double> m_StartIndex;

        #endregion Internal Members
    }
}
