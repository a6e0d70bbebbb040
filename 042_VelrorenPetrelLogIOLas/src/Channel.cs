using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Velroren.Petrel.Log.IO.Basics;
using Velroren.Petrel.Log.IO.Las;
using SR = Velroren.Petrel.Log.IO.Las.SR;

namespace Velroren.Petrel.Log.Basics
{
    /// <summary>
    /// A channel of the LAS object model that <see cref="LasWriter"/> writes: its curve definition
    /// and its values, one value per frame, or Count values per frame for an array channel.
    /// It is also a column of its section's bulk data rows.
    /// </summary>
    public abstract class Channel : IChannel, IBulkDataColumn
    {
        private List<object> m_Values = new List<object>();
        private List<IChannel> m_AssociatedChannels = new List<IChannel>();
        private List<Parameter> m_AssociatedParameters = new List<Parameter>();
        private int m_FrameOffset;
        private byte[] m_AbsentValue;

        protected Channel(string code, string unit, LasDataFormat format, string logCode, string description, Type dataType, int count)
        {
            if (string.IsNullOrEmpty(code))
            {
                throw new ArgumentNullException(SR.ArgumentNull);
            }

            if (!LasWriterHelper.IsValidName(code))
            {
                throw new ArgumentException(SR.InvalidParameterName);
            }

            if (!LasWriterHelper.IsValidUnit(unit))
            {
                throw new ArgumentException(SR.InvalidUnit);
            }

            if (!LasWriterHelper.IsValidDescription(description))
            {
                throw new ArgumentException(SR.InvalidDescription);
            }

            if (dataType == null || !LasWriterHelper.IsValidType(dataType))
            {
                throw new ArgumentException(SR.InvalidDataType);
            }

            Code = code;
            Unit = unit;
            Format = format;
            LogCode = logCode;
            Description = description;
            DataType = dataType;
            Count = count;
            Comments = new Comments();
        }

        public string Code { get; private set; }

        public string Unit { get; private set; }

        public string LogCode { get; private set; }

        public string Description { get; private set; }

        public Type DataType { get; private set; }

        /// <summary>
        /// The export format of the values.
        /// </summary>
        public LasDataFormat Format { get; set; }

        /// <summary>
        /// The number of values in each frame of an array channel; 0 for a plain channel.
        /// </summary>
        public int Count { get; internal set; }

        public Comments Comments { get; set; }

        /// <summary>
        /// The number of frames that hold values.
        /// </summary>
        public long FrameCount
        {
            get { return m_Values.Count; }
        }

        internal Section Parent { get; set; }

        internal Type BulkType { get; set; }

        internal int BulkWidth { get; set; }

        internal string BulkFormat { get; set; }

        internal int ColumnSize { get; private set; }

        /// <summary>
        /// Returns the values of the frames from framePosition on, at most frameLength of them:
        /// a one-dimensional array of <see cref="DataType"/>, or (frames, Count) for an array
        /// channel.
        /// </summary>
        public Array GetRange(long framePosition, long frameLength)
        {
            long start = Math.Max(0, framePosition);
            int length = (int)Math.Max(0, Math.Min(frameLength, m_Values.Count - start));
            Array range = Count > 0 ? Array.CreateInstance(DataType, length, Count) : Array.CreateInstance(DataType, length);
            for (int frame = 0; frame < length; frame++)
            {
                object value = m_Values[(int)start + frame];
                if (Count > 0)
                {
                    object[] elements = (object[])value;
                    for (int element = 0; element < Count; element++)
                    {
                        range.SetValue(elements[element], frame, element);
                    }
                }
                else
                {
                    range.SetValue(value, frame);
                }
            }

            return range;
        }

        /// <summary>
        /// Stores the values as the frames from framePosition on, replacing values already there
        /// and adding frames past the last one. The array is shaped as <see cref="GetRange"/>
        /// returns it, and its values are converted to <see cref="DataType"/>.
        /// </summary>
        /// <exception cref="ArgumentNullException">values is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">framePosition is negative or past the last frame.</exception>
        public void SetRange(long framePosition, Array values)
        {
            if (values == null)
            {
                throw new ArgumentNullException(SR.ArraySpecifiedIsNull);
            }

            if (framePosition < 0 || framePosition > m_Values.Count)
            {
                throw new ArgumentOutOfRangeException(SR.IndexOutOfRangeException);
            }

            int requiredRank = Count > 0 ? 2 : 1;
            if (values.Rank != requiredRank)
            {
                throw new InvalidOperationException(string.Format(SR.ArrayDimensionToCopyvalues, requiredRank));
            }

            for (int frame = 0; frame < values.GetLength(0); frame++)
            {
                object value;
                if (Count > 0)
                {
                    object[] elements = new object[Count];
                    for (int element = 0; element < Count && element < values.GetLength(1); element++)
                    {
                        elements[element] = ToDataType(values.GetValue(frame, element));
                    }

                    value = elements;
                }
                else
                {
                    value = ToDataType(values.GetValue(frame));
                }

                long position = framePosition + frame;
                if (position < m_Values.Count)
                {
                    m_Values[(int)position] = value;
                }
                else
                {
                    m_Values.Add(value);
                }
            }
        }

        internal IEnumerable<IChannel> GetChannelAssociationsBase()
        {
            return m_AssociatedChannels;
        }

        internal IEnumerable<Parameter> GetParameterAssociationsBase()
        {
            return m_AssociatedParameters;
        }

        /// <summary>
        /// A channel is associated with the whole of an array channel, so all its element indexes
        /// (1 to Count) are listed.
        /// </summary>
        internal IList<int> GetAssociatedArrayChannelIndexesBase(IChannel channel)
        {
            return Enumerable.Range(1, ((Channel)channel).Count).ToList();
        }

        internal void AddAssociations(List<IChannel> channels)
        {
            m_AssociatedChannels.AddRange(channels.Where(channel => !m_AssociatedChannels.Contains(channel)));
        }

        internal void AddAssociations(List<Parameter> parameters)
        {
            m_AssociatedParameters.AddRange(parameters.Where(parameter => !m_AssociatedParameters.Contains(parameter)));
        }

        /// <summary>
        /// Places the channel in its section's bulk data rows.
        /// </summary>
        /// <param name="frameOffset">Byte offset of the channel's field in a row.</param>
        /// <param name="ordinal">Position of the channel in the row.</param>
        /// <param name="absentValue">The section's NULL value as ASCII bytes.</param>
        internal void InitializeBulk(int frameOffset, int ordinal, byte[] absentValue)
        {
            m_FrameOffset = frameOffset;
            m_AbsentValue = absentValue;
            ColumnSize = SectionProviderHelper.GetElementSize(DataType) * Math.Max(1, Count);
        }

        /// <summary>
        /// A copy of the definition, without values, associations or section.
        /// </summary>
        public object Clone()
        {
            Channel clone = (Channel)MemberwiseClone();
            clone.m_Values = new List<object>();
            clone.m_AssociatedChannels = new List<IChannel>();
            clone.m_AssociatedParameters = new List<Parameter>();
            clone.Comments = new Comments();
            clone.Parent = null;
            LasWriterHelper.CopyAssociations(this, clone);
            return clone;
        }

        private object ToDataType(object value)
        {
            if (value == null || DataType.IsInstanceOfType(value))
            {
                return value;
            }

            return Convert.ChangeType(value, DataType, CultureInfo.InvariantCulture);
        }

        #region IBulkDataColumn Members

        int IBulkDataColumn.ColumnSize
        {
            get { return ColumnSize; }
        }

        int IBulkDataColumn.FrameOffset
        {
            get { return m_FrameOffset; }
        }

        byte[] IBulkDataColumn.AbsentValue
        {
            get { return m_AbsentValue; }
        }

        IDataType IBulkDataColumn.DataType
        {
            get { return DataType == typeof(string) ? new StringDataType() : null; }
        }

        /// <summary>
        /// The channel keeps its values itself, so there is nothing to commit.
        /// </summary>
        void IBulkDataColumn.ChangesAccepted()
        {
        }

        void IBulkDataColumn.ChangesRejected()
        {
        }

        long IBulkDataColumn.GetFrameCount(object editingContext)
        {
            return FrameCount;
        }

        #endregion
    }

    /// <summary>
    /// The index channel of a channel section, such as depth or time.
    /// </summary>
    public class IndexChannel : Channel, IIndexChannel
    {
        internal IndexChannel(string code, string unit, LasDataFormat format, string logCode, string description, bool isRegular, double spacing, double startIndex, Type dataType, bool isTimeIndex)
            : base(code, unit, format, logCode, description, dataType, 0)
        {
            IsRegular = isRegular;
            if (isRegular)
            {
                Spacing = spacing;
                StartIndex = startIndex;
            }

            IsTimeIndex = isTimeIndex;
        }

        internal IndexChannel(string code, string unit, LasDataFormat format, string logCode, string description, Type dataType)
            : base(code, unit, format, logCode, description, dataType, 0)
        {
        }

        /// <summary>
        /// True when the frames are evenly spaced by <see cref="Spacing"/>.
        /// </summary>
        public bool IsRegular { get; private set; }

        /// <summary>
        /// True for a time index; a regular time index holds OLE automation dates.
        /// </summary>
        public bool IsTimeIndex { get; private set; }

        public double? Spacing { get; private set; }

        public double? StartIndex { get; private set; }

        public bool? IsIncreasingIndex
        {
            get
            {
                if (Spacing != null)
                {
                    return Spacing.Value >= 0;
                }

                if (FrameCount < 2)
                {
                    return null;
                }

                return Convert.ToDouble(GetValue(FrameCount - 1), CultureInfo.InvariantCulture) >= Convert.ToDouble(GetValue(0), CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The index value of a frame.
        /// </summary>
        public object GetValue(long framePosition)
        {
            return GetRange(framePosition, 1).GetValue(0);
        }

        public bool GetFramePositionByIndexValues(double topIndexValue, double bottomIndexValue, out long frameStartPosition, out long frameEndPosition)
        {
            frameStartPosition = frameEndPosition = -1;
            double low = Math.Min(topIndexValue, bottomIndexValue);
            double high = Math.Max(topIndexValue, bottomIndexValue);
            for (long frame = 0; frame < FrameCount; frame++)
            {
                double value = Convert.ToDouble(GetValue(frame), CultureInfo.InvariantCulture);
                if (value >= low && value <= high)
                {
                    if (frameStartPosition < 0)
                    {
                        frameStartPosition = frame;
                    }

                    frameEndPosition = frame;
                }
            }

            return frameStartPosition >= 0;
        }
    }

    /// <summary>
    /// The index channel of a LAS 3.0 channel section.
    /// </summary>
    public class IndexChannel30 : IndexChannel
    {
        internal IndexChannel30(string code, string unit, LasDataFormat format, string logCode, string description, bool isRegular, double spacing, double startIndex, Type dataType, bool isTimeIndex)
            : base(code, unit, format, logCode, description, isRegular, spacing, startIndex, dataType, isTimeIndex)
        {
        }

        internal IndexChannel30(string code, string unit, LasDataFormat format, string logCode, string description, Type dataType)
            : base(code, unit, format, logCode, description, dataType)
        {
        }
    }

    /// <summary>
    /// A data channel: a plain curve, or an array curve of Count values per frame.
    /// </summary>
    public class DataChannel : Channel, IDataChannel
    {
        private List<SecondaryIndexChannel> m_SecondaryIndexChannels = new List<SecondaryIndexChannel>();

        internal DataChannel(string code, string unit, string logCode, int count, LasDataFormat format, string description, Type dataType)
            : base(code, unit, format, logCode, description, dataType, count)
        {
        }

        internal DataChannel(string code, string unit, string logCode, LasDataFormat format, string description, IEnumerable<SecondaryIndexChannel> secondaryIndexChannels, Type dataType)
            : base(code, unit, format, logCode, description, dataType, GetSecondaryIndexLength(secondaryIndexChannels))
        {
            m_SecondaryIndexChannels.AddRange(secondaryIndexChannels);
        }

        /// <summary>
        /// The secondary indexes of the array elements, such as the times of a waveform.
        /// </summary>
        public IList<SecondaryIndexChannel> SecondaryIndexChannels
        {
            get { return m_SecondaryIndexChannels; }
        }

        internal void AddSecondaryIndexChannel(SecondaryIndexChannel secondaryIndexChannel)
        {
            m_SecondaryIndexChannels.Add(secondaryIndexChannel);
        }

        /// <summary>
        /// The number of array elements the secondary indexes describe: the length of the
        /// longest one.
        /// </summary>
        internal static int GetSecondaryIndexLength(IEnumerable<SecondaryIndexChannel> secondaryIndexChannels)
        {
            return secondaryIndexChannels.Select(channel => channel.Values.Count).DefaultIfEmpty(0).Max();
        }

        /// <summary>
        /// A copy of the definition, secondary indexes included, without values.
        /// </summary>
        public new object Clone()
        {
            DataChannel clone = (DataChannel)base.Clone();
            clone.m_SecondaryIndexChannels = new List<SecondaryIndexChannel>();
            LasWriterHelper.CopySecondaryIndexChannels(this, clone);
            return clone;
        }
    }

    /// <summary>
    /// The data channel of a LAS 3.0 channel section.
    /// </summary>
    public class DataChannel30 : DataChannel
    {
        internal DataChannel30(string code, string unit, string logCode, int count, LasDataFormat format, string description, Type dataType)
            : base(code, unit, logCode, count, format, description, dataType)
        {
        }

        internal DataChannel30(string code, string unit, string logCode, LasDataFormat format, string description, IEnumerable<SecondaryIndexChannel> secondaryIndexChannels, Type dataType)
            : base(code, unit, logCode, format, description, secondaryIndexChannels, dataType)
        {
        }
    }

    /// <summary>
    /// The index of the elements of an array channel, such as the times of a waveform.
    /// </summary>
    public class SecondaryIndexChannel : Channel
    {
        public SecondaryIndexChannel(string code, string unit, LasDataFormat format, IEnumerable<double> values)
            : base(code, unit, format, string.Empty, string.Empty, typeof(double), 0)
        {
            Values = values.ToList();
        }

        /// <summary>
        /// The index value of each array element.
        /// </summary>
        public IList<double> Values { get; private set; }
    }
}
