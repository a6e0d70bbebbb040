namespace Velroren.Petrel.Log.IO.Las
{
    using Velroren.Petrel.Log.Basics;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Data Channel Information.
    /// </summary>
    public sealed class DataChannelInfo : ChannelInfo, IDataChannel
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DataChannelInfo"/> class.
        /// </summary>
        public DataChannelInfo()
        {
            this.m_IndexChannels = new List<IIndexChannel>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataChannelInfo"/> class.
        /// </summary>
        /// <param name="code">The channel code.</param>
        /// <param name="displayCode">Code to display.</param>
        /// <param name="unit">Channel unit.</param>
        /// <param name="value">Channel value corresponding to the code.</param>
        /// <param name="rank">The channel rank.</param>
        /// <param name="format">The format in which the channel has to be displayed.</param>
        /// <param name="type">The actual type of channel values.</param>
        /// <param name="description">Description for the channel.</param>
        internal DataChannelInfo(string code,
                                 string displayCode, 
                                 string unit, 
                                 string value, 
                                 int rank, 
                                 string format, 
                                 Type type, 
                                 string description) :
                                    this(
                                            code,
                                            displayCode,
                                            unit,
                                            value,
                                            rank,
                                            format,
                                            type,
                                            description,
                                            null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataChannelInfo"/> class.
        /// </summary>
        /// <param name="code">The channel code.</param>
        /// <param name="displayCode">Code to display.</param>
        /// <param name="unit">Channel unit.</param>
        /// <param name="value">Channel value corresponding to the code.</param>
        /// <param name="rank">The channel rank.</param>
        /// <param name="format">The format in which the channel has to be displayed.</param>
        /// <param name="type">The actual type of channel values.</param>
        /// <param name="description">Description for the channel.</param>
        /// <param name="indexChannel">Corresponding index channel.</param>
        internal DataChannelInfo(string code,
                                 string displayCode, 
                                 string unit, 
                                 string value, 
                                 int rank, 
                                 string format, 
                                 Type type, 
                                 string description,
                                 IIndexChannel indexChannel) :
                                    base(
                                            code,
                                            displayCode,
                                            unit,
                                            value,
                                            rank,
                                            format,
                                            type,
                                            description)
        {
            // Holds at most one index when built here; with no index, GetValuesByMainIndexValues
            // finds no frames and returns null.
            this.m_IndexChannels = new List<IIndexChannel>();
            if (indexChannel != null)
            {
                this.m_IndexChannels.Add(indexChannel);
            }
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Gets the start index value.
        /// </summary>
        /// <param name="startIndexValue">The start index value.</param>
        /// <param name="stopIndexValue">The stop index value.</param>
        /// <returns>
        /// Start index.
        /// </returns>
        public Array GetValuesByMainIndexValues(double startIndexValue, double stopIndexValue)
        {
            bool isTopIndexExactMatch, isBottomIndexExactMatch;
            isTopIndexExactMatch = isBottomIndexExactMatch = false;

            #region Check for Range
            {
                // Without direction information the index is taken to be increasing.
                bool isIncreasingValue = this.Indexes.Count > 0 ? (this.Indexes[0].IsIncreasingIndex.HasValue ? this.Indexes[0].IsIncreasingIndex.Value : true) : true;

                // Frame positions are looked up on the first index channel, which must be a
                // ChannelInfo holding its own values; without an index no frame matches.
                long frameStartPosition = this.Indexes.Count > 0 ? (this.Indexes[0] as ChannelInfo).GetIndexValuePositionInBuffer(startIndexValue, true, isIncreasingValue, out isTopIndexExactMatch) : -1;
                long frameEndPosition = this.Indexes.Count > 0 ? (this.Indexes[0] as ChannelInfo).GetIndexValuePositionInBuffer(stopIndexValue, false, isIncreasingValue, out isBottomIndexExactMatch) : -1;

                // Any unmatched end, or a start after the end, returns null instead of a partial
                // range.
                if (frameStartPosition <= frameEndPosition && frameStartPosition != -1 && frameEndPosition != -1)
                {
                    // Inclusive span. Example: positions 120 and 125 request 125 - 120 + 1 = 6
                    // frames.
                    return this.GetRange(frameStartPosition, frameEndPosition - frameStartPosition + 1);
                }
                
                return null;
            }

            #endregion Check for Range
        }

        /// <summary>
        /// Gets the main index value.
        /// </summary>
        /// <param name="startIndexValue">The start index value.</param>
        /// <param name="stopIndexValue">The stop index value.</param>
        /// <param name="array">The array.</param>
        /// <returns>Actual length copied to the array.</returns>
        public long GetValuesByMainIndexValues(double startIndexValue, double stopIndexValue, ref Array array)
        {
            if (array == null)
            {
                throw new ArgumentNullException(SR.ArraySpecifiedIsNull);
            }

            // Same dimension, type and resize rules as the ref overload of ChannelInfo.GetRange.
            if ((array.Rank == 1 && this.Rank > 0) || (array.Rank != 1 && this.Rank == 0))
            {
                int requiredDimension = (this.Rank > 0) ? 2 : 1;
                throw new InvalidOperationException(string.Format(SR.ArrayDimensionToCopyvalues, requiredDimension));
            }

            Array actualArray = this.GetValuesByMainIndexValues(startIndexValue, stopIndexValue);

            if (actualArray == null)
            {
                return 0;
            }

            if (!actualArray.GetType().Equals(array.GetType()))
            {
                throw new InvalidOperationException(SR.ArrayTypesMismatch);
            }

            if (this.Rank != 0)
            {
                if (array.GetLength(1) < actualArray.GetLength(1))
                {
                    throw new InvalidOperationException(string.Format(SR.ArrayLengthInSecondDimension, actualArray.GetLength(1)));
                }
            }

            if (array.GetLength(0) != actualArray.GetLength(0))
            {
                LasConfiguration lasConfiguration = this.GetService<LasConfiguration>(typeof(LasConfiguration));
                
                Array creationArray = null;
                if(lasConfiguration.EnableTypeConversion)
                {
                    if (this.Rank == 0)
                    {
                        creationArray = Array.CreateInstance(this.DataType, actualArray.GetLength(0));
                    }
                    else
                    {
                        creationArray = Array.CreateInstance(this.DataType, actualArray.GetLength(0), array.GetLength(1));
                    }

                    //// Create new array for copying if Length differs.
                    array = creationArray;
                }
                else
                {
                    if (this.Rank == 0)
                    {
                        creationArray = Array.CreateInstance(typeof(string), actualArray.GetLength(0));
                    }
                    else
                    {
                        creationArray = Array.CreateInstance(typeof(string), actualArray.GetLength(0), array.GetLength(1));
                    }

                    //// Create new array for copying if Length differs.
                    array = creationArray;
                }
            }

            switch (this.Rank)
            {
                case 0:
                    actualArray.CopyTo(array, 0);
                    break;
                case 1:
                case 2:
                    for (int rowLength = 0; rowLength < actualArray.GetLength(0); rowLength++)
                    {
                        for (int columnLength = 0; columnLength < actualArray.GetLength(1); columnLength++)
                        {
                            array.SetValue(actualArray.GetValue(rowLength, columnLength), rowLength, columnLength);
                        }
                    }

                    break;
            }

            // Frames copied, which can be fewer than the index range suggests if the data channel
            // stops earlier.
            return array.GetLength(0);
        }

        #endregion Public Methods

        #region IDataChannel Members

        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <value>The index.</value>
        public IList<IIndexChannel> Indexes
        {
            get { return this.m_IndexChannels; }
        }

        #endregion IDataChannel Members

        #region Internal Members

        /// <summary>
        /// List of index channel on which this data channel depends.
        /// </summary>
        private readonly IList<IIndexChannel> m_IndexChannels;

        #endregion Internal Members
    }
}
