/*
 * Gives stream access to one large column of a SQL Server Compact row by staging its bytes in a
 * temporary file. Open only reads the stored length. Read copies the whole value out to a temp
 * file and reads from it. Write and SetLength either export the current value or start an empty
 * file, then change the file. Flush or Close writes the whole file back with one UPDATE. The first
 * Read or Write fixes the direction in m_fileAccess, and the opposite operation throws until Close
 * resets it. Close also deletes the temp file.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection.SqlCeClient;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.BulkStream
{
    internal sealed class SqlCeBulkStream : AbstractBulkStream
    {
        /// <summary>
        /// The direction chosen by the first Read, Write, SetLength or Flush. It stays null until
        /// then and goes back to null in Close, and CanRead and CanWrite follow it.
        /// </summary>
        private FileAccess? m_fileAccess;
        private String m_tempFileName;
        /// <summary>
        /// When set, this stream is the authority for Length, Position and Seek. When null, those
        /// use m_DbStreamLength and m_DbStreamOffset.
        /// </summary>
        private FileStream m_tempFileStream;

        public SqlCeBulkStream(DurableId droid, String fieldName, ApplicationBulkDataType applicationDataType, ApplicationBulkDataType persistentDataType)
            : base(applicationDataType, persistentDataType)
        {
            INuDataSource src = NuDataManager.GetSource(droid.Source);
            m_DataObj = (DataObject)src.Resolve(droid);
            m_DataSourceConn = ((OdtDataSource)src).DataAccessor.Connection;

            m_Droid = droid;
            // string.Join with a schema S and type name T yields "S.T", the same qualified form
            // used by queries built on this name.
            m_EntityName = string.IsNullOrEmpty(DataSourceConnection.Schema)
                 ? ObjectId.TypeNameOf(droid)
                 : string.Join(".", DataSourceConnection.Schema, ObjectId.TypeNameOf(droid));
            m_Field = fieldName;

            m_Opened = false;
            m_TruncateOperation = false;
        }

        public override void Open()
        {
            if (m_Opened)
            {
                return;
            }

            // m_Opened is set before the query runs, so a failed query is not retried by later
            // calls to Open.
            m_Opened = true;

            var databaseService = ServiceDirectory.GetService<IDatabaseService>();
            var lengthQuery = databaseService.GetBlobLengthQuery(m_EntityName, m_Field);
            var sqlQuery = new StringBuilder(lengthQuery);
            BuildQueryCriteria(sqlQuery);

            using (var command = new SqlCeCommand(sqlQuery.ToString()))
            using (DataSourceConnection.GetConnection(command.AsDbCommand()))
            using (var reader = command.ExecuteReader())
            {
                // When there is no row or the length is NULL, m_DbStreamLength keeps its previous
                // value, which is 0 on a new or closed stream.
                if (reader.Read
                    ()
                    &&
                    !reader.IsDBNull(0))
                {
                    var val = reader.GetValue(0);
                    m_DbStreamLength = Convert.ToInt64(val);
                }
            }
        }

        public override void Flush()
        {
            // Flush counts as a write. It throws if the stream has already been read from.
            if (!m_fileAccess.HasValue || m_fileAccess == FileAccess.Write)
            {
                m_fileAccess = FileAccess.Write;
            }
            else
            {
                throw new Exception("Stream opened for reading, unable to flush");
            }

            if (m_tempFileStream != null)
            {
                // Position and length are captured before the file is closed, so the offset
                // survives. A later Write with a nonzero offset exports the just-saved value again
                // and seeks back to this point.
                m_DbStreamOffset = m_tempFileStream.Position;
                m_DbStreamLength = m_tempFileStream.Length;
                m_tempFileStream.Dispose();
                m_tempFileStream = null;

                // The whole file content replaces the column value. Because the file stream is
                // nulled here, a later Close does not import it a second time.
                var dataToPersist = m_tempFileName != null ? File.ReadAllBytes(m_tempFileName) : new byte[0];
                ImportFromTempFile(dataToPersist);
            }
        }

        public override void SetLength(long value)
        {
            if (!m_fileAccess.HasValue || m_fileAccess == FileAccess.Write)
            {
                m_fileAccess = FileAccess.Write;
            }
            else
            {
                throw new Exception("Stream already used for reading, unable to write or set length");
            }

            // Only shrinking does anything. A value at or above the current length leaves the
            // stream and its direction unchanged apart from marking it for writing.
            if (value < m_DbStreamLength)
            {
                if (m_tempFileStream == null)
                {
                    var exportResult = ExportToTempFile();
                    m_tempFileStream = new FileStream(exportResult, FileMode.Open,
                        FileAccess.Write,
                        FileShare.None);
                    // The file is positioned at the stream's logical offset, so the Position read
                    // after SetLength is still correct even when the export was just created.
                    m_tempFileStream.Seek(m_DbStreamOffset, SeekOrigin.Begin);
                }

                m_tempFileStream.SetLength(value);
                m_DbStreamOffset = m_tempFileStream.Position;
                m_DbStreamLength = m_tempFileStream.Length;
            }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (!m_fileAccess.HasValue || m_fileAccess == FileAccess.Write)
            {
                m_fileAccess = FileAccess.Write;
            }
            else
            {
                throw new Exception("Stream already used for reading, unable to write or set length");
            }

            if (m_tempFileStream == null)
            {
                // A nonzero offset means the caller seeked into existing data. The current value
                // is exported so bytes before and after the write are kept. At offset 0 an empty
                // file is created instead, so the saved value becomes only what is written from
                // here.
                if (m_DbStreamOffset != 0)
                {
                    var exportResult = ExportToTempFile();
                    m_tempFileStream = new FileStream(exportResult, FileMode.Open,
                        FileAccess.Write,
                        FileShare.None);
                    m_tempFileStream.Seek(m_DbStreamOffset, SeekOrigin.Begin);
                }
                else
                {
                    m_tempFileName = TempRandomFile.GetTempFileName();
                    m_tempFileStream = new FileStream(m_tempFileName, FileMode.Create,
                        FileAccess.Write,
                        FileShare.None);
                }
            }

            m_tempFileStream.Write(buffer, offset, count);
            // Offset and length are mirrored from the file after every write, and Flush uses them
            // when it closes the file.
            m_DbStreamOffset = m_tempFileStream.Position;
            m_DbStreamLength = m_tempFileStream.Length;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (!m_fileAccess.HasValue || m_fileAccess == FileAccess.Read)
            {
                m_fileAccess = FileAccess.Read;
            }
            else
            {
                throw new Exception("Stream already used for writing, unable to read");
            }

            // The full value is exported once, on the first Read, and every later Read is served
            // from the file.
            if (m_tempFileStream == null)
            {
                var exportResult = ExportToTempFile();
                m_tempFileStream = new FileStream(exportResult, FileMode.Open,
                    FileAccess.Read, FileShare.None);
                m_tempFileStream.Seek(m_DbStreamOffset, SeekOrigin.Begin);
            }

            return m_tempFileStream.Read(buffer, offset, count);
        }

        public override void Close()
        {
            var isTempFileStreamOpen = false;
            if (m_tempFileStream != null)
            {
                m_tempFileStream.Dispose();
                m_tempFileStream = null;
                isTempFileStreamOpen = true;
            }

            // Data is written back only for a write-mode stream whose file is still open. A
            // read-only stream, or one already flushed, updates nothing.
            if (m_fileAccess == FileAccess.Write && isTempFileStreamOpen)
            {
                var dataToPersist = File.ReadAllBytes(m_tempFileName);
                ImportFromTempFile(dataToPersist);
            }

            // The temp file is deleted whether or not data was written back, and all state is
            // reset so the object can be opened and used again.
            if (m_tempFileName != null && File.Exists(m_tempFileName))
            {
                File.Delete(m_tempFileName);
            }

            m_fileAccess = null;
            m_Opened = false;
            m_DbStreamOffset = 0;
            m_DbStreamLength = 0;
            m_tempFileName = null;
            m_tempFileStream = null;
        }

        public override Boolean CanRead
        {
            get { return ((!m_fileAccess.HasValue || m_fileAccess == FileAccess.Read)); }
        }

        public override Boolean CanSeek
        {
            get { return true; }
        }

        public override Boolean CanTimeout
        {
            get { return false; }
        }

        public override Boolean CanWrite
        {
            get { return ((!m_fileAccess.HasValue || m_fileAccess == FileAccess.Write)); }
        }

        public override long Length
        {
            get
            {
                // While a temp file is in use its length is current. Otherwise Open makes sure the
                // stored length has been read.
                if (m_tempFileStream != null) return m_tempFileStream.Length;

                Open();
                return m_DbStreamLength;
            }
        }

        public override long Position
        {
            get
            {
                if (m_tempFileStream == null) return m_DbStreamOffset;

                return m_tempFileStream.Position;
            }
            set { Seek(value, SeekOrigin.Begin); }
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            // While the temp file is open, seeking goes to it directly. Otherwise only the logical
            // offset changes, and it is applied when a file is later created.
            if (m_tempFileStream != null) return m_tempFileStream.Seek(offset, origin);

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
                    // End-relative seeks clamp positive offsets to the end. For length 100, an
                    // offset of -10 gives 90 and an offset of 5 gives 100. Begin and Current
                    // offsets are not checked against the length.
                    m_DbStreamOffset = m_DbStreamLength + Math.Min(offset, 0);
                    break;
            }

            return m_DbStreamOffset;
        }

        private String ExportToTempFile()
        {
            var tempFile = TempRandomFile.GetTempFileName();
            // The name is stored so that Flush and Close later read back and delete this file.
            m_tempFileName = tempFile;

            using (var fileStream = new FileStream(tempFile, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                var sql = new StringBuilder(string.Join(" ", "SELECT", m_Field, "FROM", m_EntityName));
                BuildQueryCriteria(sql);

                using (var command = new SqlCeCommand(sql.ToString()))
                using (DataSourceConnection.GetConnection(command.AsDbCommand()))
                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read()
                        &&
                        !reader.IsDBNull(0))
                    {
                        var buf = new byte[32*1024];
                        var idx = 0L;
                        var lng = 0L;
                        // The value is copied in 32 KiB chunks at increasing offsets until
                        // GetBytes returns 0. For a 70,000-byte value that means chunks of 32,768,
                        // 32,768 and 4,464 bytes. A missing row or a NULL value leaves the file
                        // empty.
                        while ((lng = reader.GetBytes(0, idx, buf, 0, buf.Length)) > 0)
                        {
                            fileStream.Write(buf, 0, (int) lng);
                            idx += lng;
                        }
                    }
                }
            }

            return tempFile;
        }

        private void ImportFromTempFile(byte[] data)
        {
            var updateQuery = new StringBuilder(string.Join(" ", "UPDATE", m_EntityName, "SET", m_Field, "= @p0"));
            BuildQueryCriteria(updateQuery);

            using (var command = new SqlCeCommand(updateQuery.ToString()))
            using (DataSourceConnection.GetConnection(command.AsDbCommand()))
            {
                // The whole byte array is sent as one Image parameter sized to its length, so the
                // column is replaced outright. An empty array stores a zero-length value, not
                // NULL.
                command.AddParameter("p0", SqlDbType.Image, data.Length).Value = data;

                command.ExecuteNonQuery();
            }
        }
    }
}
