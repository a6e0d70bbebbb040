namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.BulkStream
{
    using global::System;
    using global::System.Data;
    using global::System.Data.Common;
    using global::System.Globalization;
    using global::System.IO;
    using global::System.Text;
    using Connection;
    using Data;
    using DataObjectManagement;
    using Hosting;

    /// <summary>
    /// A stream over one large (blob) field of a data object in its data store. The derived streams
    /// read and write the stored value; this base keeps the field, the object and the offsets, and
    /// builds the criteria that select the object's row.
    /// </summary>
    public abstract class AbstractBulkStream : Stream
    {
        /// <summary>The column that holds a row's last update time, checked for concurrent changes.</summary>
        protected const string Update_Date = "Update_Date";

        protected DurableId m_Droid;
        protected DataObject m_DataObj;
        protected AbstractDataSourceConnection m_DataSourceConn;
        protected string m_EntityName;
        protected string m_Field;
        protected bool m_Opened;
        protected bool m_TruncateOperation;
        protected bool m_IsVarMaxDataType;
        protected int m_MaxBlobSize;
        protected object m_BlobData;

        /// <summary>The offset into the stored value, the next write offset and the stored length.</summary>
        protected long m_DbStreamOffset;
        protected long m_MemStreamOffset;
        protected long m_DbStreamLength;

        protected AbstractBulkStream(ApplicationBulkDataType applicationDataType, ApplicationBulkDataType persistentDataType)
        {
            ApplicationDataType = applicationDataType;
            PersistentDataType = persistentDataType;
        }

        /// <summary>How the application reads and writes the value.</summary>
        public ApplicationBulkDataType ApplicationDataType { get; }

        /// <summary>How the data store keeps the value.</summary>
        public ApplicationBulkDataType PersistentDataType { get; }

        protected AbstractDataSourceConnection DataSourceConnection
        {
            get { return m_DataSourceConn; }
            set { m_DataSourceConn = value; }
        }

        protected DataObject DataObject
        {
            get { return m_DataObj; }
        }

        public abstract void Open();

        public override bool CanRead
        {
            get { return true; }
        }

        public override bool CanSeek
        {
            get { return true; }
        }

        public override bool CanWrite
        {
            get { return true; }
        }

        public override long Length
        {
            get
            {
                Open();
                return m_DbStreamLength;
            }
        }

        public override long Position
        {
            get { return m_DbStreamOffset; }
            set { Seek(value, SeekOrigin.Begin); }
        }

        /// <summary>Moves within the stored value; a position from the end never passes the end.</summary>
        public override long Seek(long offset, SeekOrigin origin)
        {
            Open();
            switch (origin)
            {
                case SeekOrigin.Begin:
                    m_DbStreamOffset = offset;
                    break;
                case SeekOrigin.Current:
                    m_DbStreamOffset += offset;
                    break;
                default:
                    m_DbStreamOffset = m_DbStreamLength + Math.Min(offset, 0);
                    break;
            }

            m_MemStreamOffset = m_DbStreamOffset;
            return m_DbStreamOffset;
        }

        /// <summary>
        /// Appends the criteria that select the object's row: its key pairs, for example
        /// " WHERE Id = 7". Keys are numbers, written as such.
        /// </summary>
        protected void BuildQueryCriteria(StringBuilder sql)
        {
            string[] pairs = new ObjectId(m_Droid.Instance).GetPairs();
            string separator = " WHERE ";
            for (int i = 0; i < pairs.Length; i += 2)
            {
                if (pairs[i] != "Type")
                {
                    sql.Append(separator).Append(pairs[i]).Append(" = ")
                        .Append(long.Parse(pairs[i + 1], CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
                    separator = " AND ";
                }
            }
        }

        /// <summary>
        /// Tells whether the column is declared with the (max) size, which has no text pointer; gives
        /// the declared size otherwise.
        /// </summary>
        protected bool IsVarMaxDataType(string entityName, string field, out int maxBlobSize)
        {
            using (DbCommand command = DataSourceConnection.ProviderFactory.CreateCommand())
            {
                command.CommandText = "SELECT CHARACTER_MAXIMUM_LENGTH FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @Table AND COLUMN_NAME = @Column";
                AddParameter(command, "@Table", entityName.Substring(entityName.LastIndexOf('.') + 1));
                AddParameter(command, "@Column", field);
                using (DataSourceConnection.GetConnection(command))
                {
                    object size = command.ExecuteScalar();
                    maxBlobSize = size == null || size == DBNull.Value ? 0 : Convert.ToInt32(size, CultureInfo.InvariantCulture);
                }
            }

            return maxBlobSize == -1;
        }

        private static void AddParameter(IDbCommand command, string name, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }

    /// <summary>Helpers shared by the bulk streams.</summary>
    internal static class BulkStreamBase
    {
        /// <summary>Adds the object's last update time as a parameter, for the concurrency check.</summary>
        public static void AddUpdateDateParameter(DataObject dataObject, string parameterName, IDbCommand command)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = "@" + parameterName;
            parameter.DbType = DbType.DateTime;
            parameter.Value = dataObject.GetDate("Update_Date");
            command.Parameters.Add(parameter);
        }
    }

    /// <summary>
    /// The bulk stream of a flat file data source: the value lives in memory with the object.
    /// </summary>
    internal sealed class FlatFileBulkStream : AbstractBulkStream
    {
        private readonly MemoryStream m_Memory = new MemoryStream();

        public FlatFileBulkStream(ApplicationBulkDataType applicationDataType, ApplicationBulkDataType persistentDataType)
            : base(applicationDataType, persistentDataType)
        {
        }

        public override void Open()
        {
            m_DbStreamLength = m_Memory.Length;
        }

        public override void Flush()
        {
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            m_Memory.Position = m_DbStreamOffset;
            int read = m_Memory.Read(buffer, offset, count);
            m_DbStreamOffset += read;
            return read;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            m_Memory.Position = m_DbStreamOffset;
            m_Memory.Write(buffer, offset, count);
            m_DbStreamOffset += count;
            m_DbStreamLength = m_Memory.Length;
        }

        public override void SetLength(long value)
        {
            m_Memory.SetLength(value);
            m_DbStreamLength = value;
        }
    }
}
