using Velroren.Petrel.Log.Basics;

namespace Velroren.Petrel.Log.IO.Basics
{
    /// <summary>
    /// Interface for bulk data reading.
    /// </summary>
    public interface IBulkDataReader
    {
        /// <summary>
        /// Loads the bulk data buffer.
        /// </summary>
        void LoadBulkDataBuffer();

        /// <summary>
        /// Clears the bulk data buffer.
        /// </summary>
        void ClearBulkDataBuffer();
    }

    /// <summary>
    /// Visible only inside this assembly; columns are sized so a reader can seek through records by
    /// byte offset.
    /// </summary>
    internal interface IBulkDataColumn
    {
        #region Properties

        /// <summary>
        /// Represents the size of a single record value of the column, in bytes.
        /// </summary>
        /// <remarks>Some columns may have string records. In that case, the
        /// size of the biggest string of all records on the column
        /// will determine the size of the buffer. If a column has every kind
        /// of values, it will be of type string and the bulk data will be ASCII.
        /// Otherwise, the column size can be used to move the location of the stream 
        /// to go throug records.</remarks>
        int ColumnSize { get; }

        /// <summary>
        /// Represents the offset in byte to go through a frame.
        /// </summary>
        int FrameOffset { get; }

        /// <summary>
        /// Gets the absent value.
        /// </summary>
        byte[] AbsentValue { get; }

        /// <summary>
        /// Represents the <see cref="IDataType"/> of this column.
        /// </summary>
        IDataType DataType { get; }

        #endregion

        /// <summary>
        /// Accepts changes to the properties of the column.
        /// </summary>
        void ChangesAccepted();

        /// <summary>
        /// Rejects changes to the properties of the column.
        /// </summary>
        void ChangesRejected();

        /// <summary>
        /// The editing context is passed through untyped, so each implementation decides what it
        /// accepts; the count is a long to allow more frames than an int holds.
        /// </summary>
        long GetFrameCount(object editingContext);
    }
}
