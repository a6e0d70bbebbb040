using System;

namespace Velroren.Petrel.Log.Basics
{
    /// <summary>
    /// A value type a log channel can hold, with the conversion of its values to and from the
    /// fixed-size byte field that a bulk data column keeps for each value.
    /// </summary>
    public interface IDataType
    {
        Type Type { get; }

        string Name { get; }

        /// <summary>
        /// Size in bytes of the field that holds one value.
        /// </summary>
        int Size { get; }

        /// <summary>
        /// False when values have a variable length and are stored with a length prefix.
        /// </summary>
        bool IsFixedSize { get; }

        void ConvertToByteArray(object userTypeData, byte[] byteArray);

        object ConvertFromByteArray(byte[] byteArray);
    }

    /// <summary>
    /// Base of the <see cref="IDataType"/> implementations.
    /// </summary>
    public abstract class DataTypeBase : IDataType
    {
        protected DataTypeBase(Type type, string name, int size, bool isFixedSize)
        {
            Type = type;
            Name = name;
            Size = size;
            IsFixedSize = isFixedSize;
        }

        public Type Type { get; private set; }

        public string Name { get; private set; }

        public int Size { get; private set; }

        public bool IsFixedSize { get; private set; }

        public abstract void ConvertToByteArray(object userTypeData, byte[] byteArray);

        public abstract object ConvertFromByteArray(byte[] byteArray);
    }
}
