using System;

namespace Velroren.Petrel.Log.Basics
{
    /// <summary>
    /// A log channel: a named column of values, one value (or one array of values) per frame.
    /// </summary>
    public interface IChannel
    {
        /// <summary>
        /// The channel mnemonic.
        /// </summary>
        string Code { get; }

        string Unit { get; }

        /// <summary>
        /// The type of the channel's values.
        /// </summary>
        Type DataType { get; }

        /// <summary>
        /// Returns the values of frameLength frames from framePosition on: one dimension for a
        /// plain channel, two (frames, elements) for an array channel.
        /// </summary>
        Array GetRange(long framePosition, long frameLength);
    }

    /// <summary>
    /// A channel whose values index the frames, such as depth or time.
    /// </summary>
    public interface IIndexChannel : IChannel
    {
        /// <summary>
        /// True when the values increase, false when they decrease, null when not known.
        /// </summary>
        bool? IsIncreasingIndex { get; }

        /// <summary>
        /// The step between two frames of a regular index; null for an irregular one.
        /// </summary>
        double? Spacing { get; }

        /// <summary>
        /// Finds the first and last frames whose index values lie between the two values.
        /// </summary>
        /// <returns>False when no frame lies between them.</returns>
        bool GetFramePositionByIndexValues(double topIndexValue, double bottomIndexValue, out long frameStartPosition, out long frameEndPosition);
    }

    /// <summary>
    /// A channel of measured values, indexed by the index channels of its section.
    /// </summary>
    public interface IDataChannel : IChannel
    {
    }

    /// <summary>
    /// The value that stands for a missing value of one type.
    /// </summary>
    public interface IAbsentValue
    {
        object AbsentValue { get; }

        Type ForType { get; }

        bool IsAbsentValue(object value);

        /// <summary>
        /// Size in bytes of a value of the type.
        /// </summary>
        int TypeSize { get; }
    }

    /// <summary>
    /// Holds the absent value of each type.
    /// </summary>
    public interface IAbsentValueProvider
    {
        event EventHandler<EventArgs> Changed;

        /// <summary>
        /// Returns true when the type had no absent value before.
        /// </summary>
        bool Register(Type type, IAbsentValue absentValue);

        bool Unregister(Type type);

        /// <summary>
        /// The absent value of the type, or null.
        /// </summary>
        IAbsentValue this[Type type] { get; }
    }
}
