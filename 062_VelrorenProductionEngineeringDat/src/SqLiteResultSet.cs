/*
 * Wraps a SQLite query as a row cursor that can also insert and delete. The constructor turns the
 * incoming command into a SELECT, runs it and records the column names. In ReadOnly mode it
 * buffers every row into memory and closes the reader at once; in other modes rows are buffered on
 * the first data access. Read, ReadFirst and the typed getters all work on those buffered rows
 * through a shared row index. Deletes are queued by the key-value Seek and run by Delete, while
 * Insert and DeleteRows reuse the same command after closing the reader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using Velroren.Production.Engineering.CommonInterfaces;

// Ignore Spelling: sql

namespace Velroren.Production.Engineering.DatabaseProviderSqLite
{
    public class SqLiteResultSet : IResultSet
    {
        private SQLiteDataReader _reader;
        private ResultSetTypes _options;
        private string _tableName;
        private SQLiteCommand _command;
        /// <summary>
        /// One object array per buffered row, each FieldCount long; _index selects the current
        /// entry, and -1 means before the first row.
        /// </summary>
        private readonly List<object[]> _allData = [];
        private bool _allDataRead;
        private bool _columnNamesRead;
        private int _numRows;
        private int _index = -1;
        /// <summary>
        /// Both maps are kept so Insert can turn record ordinals into column names and GetOrdinal
        /// can go the other way; ReadColumnNames fills them together.
        /// </summary>
        private readonly Dictionary<int, string> _ordinalAndNames = [];
        private readonly Dictionary<string, int> _namesAndOrdinal = [];
        /// <summary>
        /// Each dictionary maps column names to values that together identify one row; Seek fills
        /// this queue and Delete drains it.
        /// </summary>
        private readonly List<Dictionary<string, object>> _objectIdsToDelete = [];



        public SqLiteResultSet(IDbCommand command, ResultSetTypes options, Action<string> executeReaderAction, string originalCommandText)
        {
            Initialize(command, options, originalCommandText);
        }


        public void Dispose()
        {
            CloseReader();
        }

        /// <summary>
        /// Name lookup is case-sensitive, and an unknown name throws KeyNotFoundException from the
        /// dictionary.
        /// </summary>
        public int GetOrdinal(string name)
        {
            if (!_columnNamesRead)
            {
                ReadColumnNames();
            }

            return _namesAndOrdinal[name];
        }



        public IUpdatableRecord CreateRecord()
        {
            return new SqLiteUpdateableRecord();
        }

        public int FieldCount { get; private set; }

        public void Insert(IUpdatableRecord record)
        {
            var sqLiteRecord = record as SqLiteUpdateableRecord;
            if (sqLiteRecord == null)
            {
                // Records of any other type carry no KeyValues map, so they are rejected before
                // the reader is closed or any SQL is built.
                throw new NullReferenceException(SqLiteResourceStrings.CommandNotSqlCeCommand);
            }

            // The command runs the insert, so its reader is closed first, as in Delete.
            CloseReader();

            var insert = "INSERT INTO " + _tableName + " ";

            var fieldNames = new List<string>();
            var fieldvalues = new List<string>();
            _command.Parameters.Clear();
            // Only ordinals set on the record become columns, and each parameter is named after
            // its column. With columns Id, Name, Note and values set at 0 and 2, the text becomes
            // INSERT INTO T (Id,Note) VALUES (@Id,@Note). An ordinal with no known column throws
            // KeyNotFoundException.
            foreach (var keyValue in sqLiteRecord.KeyValues)
            {
                var parameter = _command.Parameters.AddWithValue(_ordinalAndNames[keyValue.Key], keyValue.Value);
                fieldNames.Add(parameter.ParameterName);
                fieldvalues.Add("@" + parameter.ParameterName);
            }

            insert += "(" + string.Join(",", fieldNames) + ") VALUES (" + string.Join(",", fieldvalues) + ")";

            _command.CommandText = insert;

            var index = _command.ExecuteNonQuery(CommandBehavior.Default);

            // Must clear things after using otherwise values persist
            _command.Parameters.Clear();
        }



        public bool Read()
        {
            // In UpdatableExclusive mode the result set serves only as a handle for Seek and
            // Delete, so Read succeeds without loading any rows.
            if (_options == ResultSetTypes.UpdatableExclusive)
            {
                // Don't need any read, return true and ignore the rest
                return true;
            }

            CheckAllDataRead();

            // _index is -1 after buffering, so the first call moves to row 0; with three rows, the
            // fourth call tests 3 < 3 and returns false.
            _index++;
            return _index < _numRows;
        }

        public bool ReadFirst()
        {
            CheckAllDataRead();

            // Rewinds to row 0 without re-reading the data; on an empty result it returns false,
            // and the index then points past the data.
            _index = 0;
            return _numRows > 0;
        }

        public void Delete()
        {
            CloseReader();

            // Each queued dictionary becomes one statement whose conditions are joined with AND.
            // Parameters are named by position, so {A=1, B=2} gives DELETE FROM T WHERE  A = @p0
            // AND B = @p1.
            foreach (var idToDelete in _objectIdsToDelete)
            {
                var delete = "DELETE FROM " + _tableName + " WHERE ";
                var whereStatements = new List<string>();
                _command.Parameters.Clear();

                foreach (var idNamePair in idToDelete)
                {
                    var parameterName = "@p" + whereStatements.Count;
                    _command.Parameters.AddWithValue(parameterName, idNamePair.Value);
                    whereStatements.Add(string.Format("{0} = {1}", idNamePair.Key, parameterName));
                }

                delete += " " + string.Join(" AND ", whereStatements);

                _command.CommandText = delete;

                var index = _command.ExecuteNonQuery(CommandBehavior.Default);

                _command.Parameters.Clear();
            }

            // This is reached only after every statement has run; if one throws, the queue keeps
            // all of its entries.
            _objectIdsToDelete.Clear();
        }


        public bool DeleteRows(IEnumerable<int> objectIdsToDelete, string whereFieldName)
        {
            CloseReader();
            foreach (var idToDelete in objectIdsToDelete)
            {
                // Each id is written into the SQL text and run as its own statement; the method
                // returns true however many rows each statement removed.
                var delete = string.Format("DELETE FROM {0} WHERE {1} = {2}", _tableName, whereFieldName, idToDelete);

                _command.CommandText = delete;

                var index = _command.ExecuteNonQuery(CommandBehavior.Default);
            }

            return true;
        }

        public bool Seek(DbSeekTypes dbSeekOptions, params object[] index)
        {
            throw new NotSupportedException();
        }

        public bool Seek(DbSeekTypes dbSeekOptions, IEnumerable<Dictionary<string, object>> keyValues)
        {
            // Key-value seeks only queue rows for Delete, and that needs UpdatableExclusive mode;
            // any other mode throws.
            if (_options != ResultSetTypes.UpdatableExclusive)
            {
                throw new SQLiteException("Seek with keyValues found not in updatable exclusive mode");
            }

            // Nothing runs against the database here; the keys wait until Delete is called.
            _objectIdsToDelete.AddRange(keyValues);

            return true;
        }
        
        public int GetInt32(int ordinal)
        {
            // Convert.ToInt32 accepts the Int64 values SQLite returns for integer columns. It
            // throws OverflowException outside the int range and InvalidCastException on DBNull.
            return Convert.ToInt32(ReadOneValue(ordinal));
        }

        public object GetValue(int ordinal)
        {
            return ReadOneValue(ordinal);
        }

        /// <summary>
        /// The caller's array must hold at least the row's column count, or Array.Copy throws; the
        /// return value is the number of values copied.
        /// </summary>
        public int GetValues(object[] values)
        {
            CheckAllDataRead();
            var allColumns = _allData[_index];
            Array.Copy(allColumns, values, allColumns.Length);

            return allColumns.Length;
        }

        public int SetValues(object[] values)
        {
            throw new NotSupportedException();
        }

        public string GetString(int ordinal)
        {
            // A DBNull value gives an empty string, since DBNull.ToString returns String.Empty.
            return ReadOneValue(ordinal).ToString();
        }

        public bool IsDBNull(int ordinal)
        {
            return DBNull.Value.Equals(ReadOneValue(ordinal));
        }

        private void CheckAllDataRead()
        {
            if (!_allDataRead)
            {
                // The first time someone tries to use data, we should have already read all of it so we can close the db
                ReadAllData();
            }
        }

        private void Initialize(IDbCommand command, ResultSetTypes options, string originalCommandText)
        {
            _command = command as SQLiteCommand;
            // On entry the command text holds the table name, so it is saved here before the
            // SELECT below replaces it.
            _tableName = command.CommandText;
            _options = options;

            // Try to parse command
            // If we successfully parsed select all, reset the command text
            var originalCommandTextSelectIndex = originalCommandText.ToUpper().IndexOf("SELECT", StringComparison.InvariantCulture);
            var modifiedCommandText = "SELECT * FROM " + command.CommandText;
            // When the original text contains SELECT, everything before it and everything from
            // ORDER BY onward is dropped, so "x SELECT a FROM T ORDER BY a" becomes "SELECT a FROM
            // T ". Without SELECT, the whole table is queried.
            if (originalCommandTextSelectIndex >= 0)
            {
                // Cut off everything before select
                modifiedCommandText = originalCommandText.Substring(originalCommandTextSelectIndex);

                var torderByTextSelectIndex = modifiedCommandText.ToUpper().IndexOf("ORDER BY", StringComparison.InvariantCulture);
                if (torderByTextSelectIndex >= 0)
                {
                    // Cut off the order by and everything after it
                    modifiedCommandText = modifiedCommandText.Substring(0, torderByTextSelectIndex);
                }
            }

            _command.CommandText = modifiedCommandText;
            try
            {
                _reader = _command.ExecuteReader();
                FieldCount = _reader.FieldCount;
                ReadColumnNames();
            }
            catch (Exception ex)
            {
                // The exception is written to the console and then rethrown unchanged, so the
                // constructor still fails for the caller.
                Console.WriteLine(ex);
                throw;
            }

            if (options == ResultSetTypes.ReadOnly)
            {
                // All rows are read before the reader is closed.
                ReadAllData();
                CloseReader();
                // CloseReader clears _allDataRead, so the flag is set again afterwards. Without
                // this, the next data access would call ReadAllData on the closed reader.
                _allDataRead = true;
            }
        }

        private void ReadColumnNames()
        {
            _ordinalAndNames.Clear();
            _namesAndOrdinal.Clear();
            for (var n = 0; n < _reader.FieldCount; n++)
            {
                var name = _reader.GetName(n);
                _ordinalAndNames[n] = name;
                // If two columns share a name, the later ordinal wins in the name-to-ordinal map.
                _namesAndOrdinal[name] = n;
            }

            _columnNamesRead = true;
        }

        private void ReadAllData()
        {
            _allData.Clear();
            // Column names are refreshed before the rows so that the ordinals match the values
            // buffered below.
            ReadColumnNames();
            while (_reader.Read())
            {
                var values = new object[FieldCount];
                _reader.GetValues(values);
                _allData.Add(values);
            }

            _allDataRead = true;
            _numRows = _allData.Count;
            // The index is reset so that Read moves onto the first row, or ReadFirst jumps to it.
            _index = -1;
        }

        private object ReadOneValue(int ordinal)
        {
            CheckAllDataRead();
            // Before Read or ReadFirst the index is -1, so any getter called then throws
            // ArgumentOutOfRangeException.
            return _allData[_index][ordinal];
        }

        private void CloseReader()
        {
            _reader?.Close();
            _reader?.Dispose();
            _reader = null;
            // Clearing the flag marks the buffer as unread. Code that needs it set must do so
            // after this call, as Initialize does.
            _allDataRead = false;
        }
    }
}
