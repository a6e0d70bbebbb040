/*
 * Reads and writes one large text or binary column of one SQL Server row in place, finding the row
 * through the durable id resolved in the constructor. Open fetches the stored byte length and,
 * unless IsVarMaxDataType reports the column as such, a 16-byte text pointer. Read, Write and
 * SetLength then use either READTEXT/UPDATETEXT on that pointer or SUBSTRING and .WRITE statements
 * narrowed by BuildQueryCriteria. A shared m_MemStreamOffset is moved by reads, writes and
 * truncates. After each successful update Open is called again, and an update that touches no row
 * is reported as a concurrency violation.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using System.Text;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.BulkStream
{
    internal sealed class SqlBulkStream : AbstractBulkStream
    {
        /// <summary>
        /// Set by Open when the stored length comes back NULL. The next Write then assigns the
        /// whole value with a plain UPDATE, because SQL Server's .WRITE cannot change a NULL value
        /// and a NULL column has no usable text pointer. Write clears it once the value exists.
        /// </summary>
        private bool m_CreateBinary;

        /// <summary>
        /// This method causes the BulkStream load. This would be invoked when the stream is constructed.
        /// </summary>
        public SqlBulkStream( DurableId droid, string fieldName, ApplicationBulkDataType applicationDataType, ApplicationBulkDataType persistentDataType ) : base( applicationDataType, persistentDataType )
        {
            try
            {
                m_Droid = droid;
                // The source is cast to OdtDataSource because its DataAccessor connection carries
                // the schema and hands out the connections used by every query in this class.
                OdtDataSource dataObjSource = (OdtDataSource)NuDataManager.GetSource( droid.Source );
                DataSourceConnection = dataObjSource.DataAccessor.Connection;
                m_DataObj = (DataObject)dataObjSource.Resolve( droid );
                m_Field = fieldName;
                // The entity name is schema-qualified only when the connection has a schema. For
                // schema S and type name T it becomes "S.T", and otherwise just "T".
                if ( string.IsNullOrEmpty( DataSourceConnection.Schema ) )
                {
                    m_EntityName = ObjectId.TypeNameOf( droid );
                }
                else
                {
                    m_EntityName = string.Format( "{0}.{1}", DataSourceConnection.Schema, ObjectId.TypeNameOf( droid ) );
                }
                // This flag chooses between the text-pointer statements and the SUBSTRING/.WRITE
                // statements in every method below.
                m_IsVarMaxDataType = IsVarMaxDataType( m_EntityName, m_Field, out m_MaxBlobSize );

                // Open runs right away, so the length and pointer are cached before any Read,
                // Write or SetLength.
                Open( );
            }
            catch
            {
                throw;
            }
        }

        #region Public Methods

        public override void Open( )
        {
            // Open exits early once m_Opened is set. Its re-query after writes therefore depends
            // on m_Opened being false at that point.
            if ( m_Opened )
            {
                return;
            }

            SqlCommand command = null;
            SqlParameter sqlParam1 = null;
            SqlParameter sqlParam2 = null;
            StringBuilder sql = new StringBuilder( );
           
 
            // In the first branch only the length is needed, because .WRITE and SUBSTRING address
            // bytes by offset. The second branch also selects TEXTPTR into @Pointer, and later
            // UPDATETEXT/READTEXT statements use that pointer to name the value.
            if (m_IsVarMaxDataType) {
                sql.AppendFormat("Select @Length=DataLength({0}) from {1}", m_Field, m_EntityName);
            } else {
                sql.AppendFormat("Select @Pointer=TEXTPTR({0}), @Length=DataLength({1}) from {2}_", m_Field, m_Field, m_EntityName);
            }
            
            // BuildQueryCriteria appends the filter that limits the query to this object's row, so
            // the output parameters receive that row's values.
            BuildQueryCriteria( sql );
            using ( command = new SqlCommand( sql.ToString( ) ) )
            {
                if (!m_IsVarMaxDataType) {
                    // Text pointers are 16 bytes, so the output parameter is sized to hold one.
                    sqlParam1 = command.Parameters.Add("@Pointer", SqlDbType.VarBinary, 16);
                    sqlParam1.Direction = ParameterDirection.Output;
                }

                sqlParam2 = command.Parameters.Add( "@Length", SqlDbType.Int );
                sqlParam2.Direction = ParameterDirection.Output;
                using ( DataSourceConnection.GetConnection( command ) )
                {
                    command.ExecuteNonQuery( );
                    // If the Len value is dbnull, set the offset to be 0 and stream length to be 0           
                    if ( sqlParam2.Value == DBNull.Value )
                    {
                        m_CreateBinary = true;
                        m_DbStreamLength = 0;
                    }
                    else
                    {
                        // The pointer is kept only for pointer-based columns. Read and SetLength
                        // treat a null m_BlobData as having no value to address.
                        if (!m_IsVarMaxDataType && sqlParam1 != null)
                        {
                            m_BlobData = sqlParam1.Value;
                        }
                        // DataLength returns an int, so this cast matches the column's byte length
                        // as SQL Server reports it.
                        m_DbStreamLength = (int)sqlParam2.Value;
                    }
                }
            }
        }

        public override void Flush( )
        {
        }

        public override void SetLength( long value )
        {
            StringBuilder sql = new StringBuilder( );

            // SetLength can only shrink the value. A negative length or one past the stored length
            // throws ArgumentException, so growth has to go through Write.
            if ( value < 0 )
            {
                throw new ArgumentException( );
            }

            if ( !m_Opened )
            {
                Open( );
            }

            // A pointer-based column with no pointer (NULL value) has nothing to truncate, so this
            // fails with IOException before any SQL runs.
            if ( !m_IsVarMaxDataType && m_BlobData == null )
            {
                throw new global::System.IO.IOException( );
            }

            if ( value > m_DbStreamLength )
            {
                throw new ArgumentException( );
            }

            // Unlike Write, SetLength opens its own transaction and commits it before returning.
            using ( INuTransaction transaction = NuDataManager.NewTransaction( OdtTransactionManager.DefaultCurrentContext ) )
            {
                if (!m_IsVarMaxDataType) {
                    // UPDATETEXT with a NULL delete length and no insert data removes everything
                    // from @Offset to the end. The .WRITE form with NULL expression and NULL
                    // length likewise truncates at @Offset. For length 100 and value 40, bytes 40
                    // to 99 are removed.
                    sql.AppendFormat("UPDATETEXT {0}_.{1} @Pointer @Offset NULL WITH LOG", m_EntityName, m_Field);
                } else {
                    sql.AppendFormat("UPDATE {0} SET {1}.WRITE(NULL, @Offset, NULL)", m_EntityName, m_Field);
                    BuildQueryCriteria(sql);
                    // With concurrency checking on, the .WRITE update also requires the row's
                    // Update_Date to match the cached one. A row changed elsewhere then updates
                    // zero rows and is reported below.
                    if (!OdtDataAccessor.DisableConcurrencyCheck)
                    {
                        sql.Append(" AND Update_Date = @UpdateDate");
                    }
                }

                Collection<Exception> commitExceptions;
                using ( SqlCommand command = new SqlCommand( sql.ToString( ) ) )
                {
                    if (!m_IsVarMaxDataType) {
                        command.Parameters.Add("@Pointer", SqlDbType.VarBinary, 16).Value = m_BlobData;
                    } else if (!OdtDataAccessor.DisableConcurrencyCheck)
                    {
                        BulkStreamBase.AddUpdateDateParameter(DataObject, "UpdateDate", command);
                    }
                    command.Parameters.Add( "@Offset", SqlDbType.Int ).Value = value;
                    using ( DataSourceConnection.GetConnection( command ) )
                    {
                        int number_of_records_affected = command.ExecuteNonQuery( );
                        // Zero affected rows means the row was not found or its Update_Date had
                        // moved on. The cached object is dropped so the next access reloads it.
                        if ( number_of_records_affected <= 0 )
                        {
                            DataObject.Uncache( );
                            throw new OdtTransactionException( ResourceHelper.Error_ConcurrencyViolation( command.CommandText, DataObject.DurableId.ToString( ) ) );
                        }

                        if (!OdtDataAccessor.DisableConcurrencyCheck)
                        {
                            // The new Update_Date is reloaded so the next conditional update
                            // compares against the value this update just produced.
                            DataObject.Uncache( Update_Date );
                            DataObject.GetDate( Update_Date );
                        }
                        // The offset is pulled back into range. With the offset at 80 and a
                        // truncate to 40 it becomes 40, while an offset of 20 stays 20.
                        m_MemStreamOffset = Math.Min( m_MemStreamOffset, value );
                        m_TruncateOperation = false;
                    }
                }

                transaction.Commit( out commitExceptions );
                // Commit reports failures through the collection rather than by throwing, so they
                // are wrapped into one exception with the list attached under "CommitExceptions".
                if ( commitExceptions.Count > 0 )
                {
                    var transactionException = new OdtTransactionException(ResourceHelper.CouldNotCommitChanges);
                    transactionException.Data.Add( "CommitExceptions", commitExceptions );
                    throw transactionException;
                }

                // This re-runs Open so the cached length and pointer can follow the truncated
                // value.
                Open( );
            }
        }

        public override void Write( byte[] buffer, int offset, int count )
        {
            // Write does not start a transaction of its own. It throws unless the caller already
            // has one current in the default context.
            INuTransaction transaction = NuDataManager.TransactionManager.GetCurrent( OdtTransactionManager.DefaultCurrentContext );
            if ( transaction == null )
            {
                throw new InvalidOperationException( ResourceHelper.NotInsideATransaction );
            }

            StringBuilder sql = new StringBuilder( );

            int deletedByteCount = 0;

            SqlCommand command = null;

            if ( buffer == null || offset < 0 || count > buffer.Length )
            {
                throw new ArgumentException( );
            }

            // A partial buffer is copied into an exact-size array, because the @Bytes parameter
            // and the string decoding both take the whole array.
            if ( offset != 0 || count != buffer.Length )
            {
                byte[] writeBuffer = new byte[ count ];
                Array.Copy( buffer, offset, writeBuffer, 0, count );
                buffer = writeBuffer;
            }

            try
            {
                if ( !m_Opened )
                {
                    Open( );
                }

                // The value is currently NULL, so it is assigned in one statement and the stream
                // offset is not used. The buffer becomes the entire value.
                if ( m_CreateBinary )
                {
                    sql.AppendFormat( "UPDATE {0} SET {1} = @Bytes", m_EntityName, m_Field );
                    BuildQueryCriteria( sql );
                    if (!OdtDataAccessor.DisableConcurrencyCheck)
                    {
                        sql.Append( " AND Update_Date = @UpdateDate" );
                    }
                    using ( command = new SqlCommand( sql.ToString( ) ) )
                    {
                        switch ( ApplicationDataType )
                        {
                            // ASCII and Unicode application data share this path. Only the column
                            // type and the decoding differ.
                            case ApplicationBulkDataType.ASCII_STRING:
                            case ApplicationBulkDataType.UNICODE_STRING:
                                {
                                    SqlDbType encodingColumnType;
                                    if ( PersistentDataType == ApplicationBulkDataType.UNICODE_STRING )
                                    {
                                        encodingColumnType = SqlDbType.NText;
                                    }
                                    else
                                    {
                                        encodingColumnType = SqlDbType.Text;
                                    }

                                    // For text types the bytes are decoded as UTF-16 for Unicode
                                    // application data and with the system default code page
                                    // otherwise. NText or Text is chosen by the persistent type.
                                    command.Parameters.Add( "@Bytes", encodingColumnType ).Value = ( ApplicationDataType == ApplicationBulkDataType.UNICODE_STRING ? Encoding.Unicode : Encoding.GetEncoding( 0 ) ).GetString( buffer );
                                }
                                break;
                            // Application types other than these three add no @Bytes parameter.
                            case ApplicationBulkDataType.BINARY:
                                command.Parameters.Add( "@Bytes", SqlDbType.Image ).Value = buffer;
                                break;
                        }
                        if (!OdtDataAccessor.DisableConcurrencyCheck)
                        {
                            BulkStreamBase.AddUpdateDateParameter(DataObject, "UpdateDate", command);
                        }

                        using ( DataSourceConnection.GetConnection( command ) )
                        {
                            int number_of_records_affected = command.ExecuteNonQuery( );
                            if ( number_of_records_affected <= 0 )
                            {
                                DataObject.Uncache( );
                                throw new OdtTransactionException( ResourceHelper.Error_ConcurrencyViolation( command.CommandText, DataObject.DurableId.ToString( ) ) );
                            }

                            if (!OdtDataAccessor.DisableConcurrencyCheck)
                            {
                                DataObject.Uncache( Update_Date );
                                DataObject.GetDate( Update_Date );
                            }
                        }
                    }
                    m_CreateBinary = false;
                }
                else
                {
                    // m_TruncateOperation turns the write into a truncation at the current offset,
                    // which uses the same statements as SetLength and sends no data.
                    if ( !m_TruncateOperation )
                    {
                        if (!m_IsVarMaxDataType) {
                            // UPDATETEXT deletes @Delete bytes at @Offset and inserts @Bytes
                            // there. .WRITE(@Bytes, @Offset, @Delete) has the same
                            // replace-then-insert effect for the other column kind.
                            sql.AppendFormat("UPDATETEXT {0}_.{1} @Pointer @Offset @Delete WITH LOG @Bytes", m_EntityName, m_Field);
                        } else {
                            sql.AppendFormat("UPDATE {0} SET {1}.WRITE(@Bytes, @Offset, @Delete)", m_EntityName, m_Field);
                            BuildQueryCriteria(sql);
                            if (!OdtDataAccessor.DisableConcurrencyCheck)
                            {
                                sql.Append(" AND Update_Date = @UpdateDate");
                            }
                        }
                    }
                    else
                    {
                        if (!m_IsVarMaxDataType) {
                            sql.AppendFormat("UPDATETEXT {0}_.{1} @Pointer @Offset NULL WITH LOG", m_EntityName, m_Field);
                        } else {
                            sql.AppendFormat("UPDATE {0} SET {1}.WRITE(NULL, @Offset, NULL)", m_EntityName, m_Field);
                            BuildQueryCriteria(sql);
                            if (!OdtDataAccessor.DisableConcurrencyCheck)
                            {
                                sql.Append(" AND Update_Date = @UpdateDate");
                            }
                        }
                    }

                    using ( command = new SqlCommand( sql.ToString( ) ) )
                    {
                        if (!m_IsVarMaxDataType) {
                            command.Parameters.Add("@Pointer", SqlDbType.VarBinary, 16).Value = m_BlobData;
                        }
                        // An offset past the stored end cannot be addressed by either statement,
                        // so it is rejected before execution.
                        if ( m_MemStreamOffset > m_DbStreamLength )
                        {
                            throw new global::System.IO.IOException( ResourceStrings.SEEK_EXCEED_BUFFER_POSI );
                        }
                        if ( !m_TruncateOperation )
                        {
                            // Only the bytes that exist beyond the offset are replaced, and the
                            // rest is appended. For length 100, offset 90 and a 20-byte buffer, 10
                            // bytes are replaced and 10 appended, giving length 110. For offset 0
                            // and 20 bytes, the first 20 bytes are overwritten in place.
                            deletedByteCount = Math.Min((int)(m_DbStreamLength - m_MemStreamOffset), buffer.Length);
                        }

                        command.Parameters.Add( "@Offset", SqlDbType.Int ).Value = m_MemStreamOffset;

                        if ( !m_TruncateOperation )
                        {
                            command.Parameters.Add( "@Delete", SqlDbType.Int ).Value = deletedByteCount;
                            if ( ApplicationDataType == ApplicationBulkDataType.BINARY )
                            {
                                command.Parameters.Add( "@Bytes", SqlDbType.Image ).Value = buffer;
                            }
                            else
                            {
                                SqlDbType encodingColumnType;
                                if ( PersistentDataType == ApplicationBulkDataType.UNICODE_STRING )
                                {
                                    encodingColumnType = SqlDbType.NText;
                                }
                                else
                                {
                                    encodingColumnType = SqlDbType.Text;
                                }
                                command.Parameters.Add( "@Bytes", encodingColumnType ).Value = ( ApplicationDataType == ApplicationBulkDataType.UNICODE_STRING ? Encoding.Unicode : Encoding.GetEncoding( 0 ) ).GetString( buffer );
                            }
                        }
                        // The Update_Date parameter is added only for the .WRITE form, because
                        // only that statement carries the Update_Date predicate. The UPDATETEXT
                        // statement has none.
                        if (m_IsVarMaxDataType && !OdtDataAccessor.DisableConcurrencyCheck)
                        {
                            BulkStreamBase.AddUpdateDateParameter(DataObject, "UpdateDate", command);
                        }
                        using ( DataSourceConnection.GetConnection( command ) )
                        {
                            int number_of_records_affected = command.ExecuteNonQuery( );
                            if ( number_of_records_affected <= 0 )
                            {
                                DataObject.Uncache( );
                                throw new OdtTransactionException( ResourceHelper.Error_ConcurrencyViolation( command.CommandText, DataObject.DurableId.ToString( ) ) );
                            }

                            if (!OdtDataAccessor.DisableConcurrencyCheck)
                            {
                                DataObject.Uncache( Update_Date );
                                DataObject.GetDate( Update_Date );
                            }
                        }
                    }
                }

                // The offset moves by count, the number of bytes the caller supplied. For text
                // data that count can differ from the stored length of the decoded string.
                m_MemStreamOffset += count;
                m_TruncateOperation = false;
                // Open runs again so m_DbStreamLength reflects the grown or truncated value before
                // the next write computes @Delete.
                Open( );
            }
            finally
            {
                // command is disposed here as well as by its using blocks, so it is also released
                // when an exception leaves the try block.
                if ( command != null )
                {
                    command.Dispose( );
                }
            }
        }

        public override int Read( byte[] buffer, int offset, int count )
        {
            int retCount = count;
            int bytesRead = 0;
            StringBuilder sql = new StringBuilder( );

            SqlCommand command = null;
            SqlDataReader reader = null;

            if ( buffer == null || offset < 0 || count > buffer.Length )
            {
                throw new ArgumentException( );
            }
            if ( !m_Opened )
            {
                Open( );
            }

            // Reading a NULL value, or a pointer-based column without a pointer, returns 0 at once
            // as end of stream.
            if ( m_CreateBinary || (!m_IsVarMaxDataType && m_BlobData == null ))
            {
                return 0;
            }

            if (!m_IsVarMaxDataType) {
                sql.AppendFormat("READTEXT {0}_.{1} @Pointer @Offset @Size HOLDLOCK", m_EntityName, m_Field);
            } else {
                sql.AppendFormat("SELECT SUBSTRING({0}, @Offset, @Size) FROM {1}", m_Field, m_EntityName);
                BuildQueryCriteria(sql);
            }
            using ( command = new SqlCommand( sql.ToString( ) ) )
            {
                 if (!m_IsVarMaxDataType) {
                     command.Parameters.Add("@Pointer", SqlDbType.VarBinary, 16).Value = m_BlobData;
                 }
                 // SUBSTRING counts from 1 while READTEXT counts from 0, so stream offset 95 is
                 // sent as 96 for the SUBSTRING form and as 95 for READTEXT.
                 command.Parameters.Add("@Offset", SqlDbType.Int).Value = m_IsVarMaxDataType ? m_MemStreamOffset + 1 : m_MemStreamOffset;

                // Only Return available bytes
                if ( m_MemStreamOffset + count > m_DbStreamLength )
                {
                    retCount = (int)( m_DbStreamLength - m_MemStreamOffset );
                    if ( retCount <= 0 )
                    {
                        return 0;
                    }
                }

                // In the SUBSTRING form @Size is retCount + 1, but GetBytes below copies at most
                // retCount bytes into the caller's buffer.
                command.Parameters.Add( "@Size", SqlDbType.Int ).Value = m_IsVarMaxDataType ? retCount + 1 : retCount;
                using ( DataSourceConnection.GetConnection( command ) )
                {
                    reader = command.ExecuteReader( CommandBehavior.SingleResult );
                    reader.Read( );
                    // The number of bytes actually copied, not retCount, moves the offset and is
                    // returned.
                    bytesRead = (int)reader.GetBytes( 0, 0, buffer, offset, retCount ); // Should always be 1 row because TEXTPTR is unique across the db
                    reader.Dispose();
                    m_MemStreamOffset += bytesRead;
                    return bytesRead;
                }
            }
        }

        public override void Close( )
        {
            base.Close();
            // The cached text pointer is cleared after the base close, so a later Read returns 0
            // for pointer-based columns until Open sets the pointer again.
            m_BlobData = null;
        }

        #endregion
    }
}
