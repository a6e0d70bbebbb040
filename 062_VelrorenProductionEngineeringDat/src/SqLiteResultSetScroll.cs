/*
 * Loads a SQLite query into memory and reads it as a forward cursor, with no write support. The
 * constructor trims the command text to start at SELECT, runs it and records the column names, but
 * leaves the reader open. Rows are buffered on the first call to Read, ReadFirst, the parameter
 * Seek or any getter, and those calls then share one row index. Insert, Delete, DeleteRows and the
 * key-value Seek throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using Velroren.Production.Engineering.CommonInterfaces;

namespace Velroren.Production.Engineering.DatabaseProviderSqLite
{
    public class SqLiteResultSetScroll : IResultSet
    {
        private SQLiteDataReader _reader;
        private ResultSetTypes _options;
        private string _tableName;
        private SQLiteCommand _command;
        /// <summary>
        /// Buffered rows, one array of FieldCount values each, selected by _index, which is -1
        /// before the first Read.
        /// </summary>
        private readonly List<object[]> _allData = [];
        private bool _allDataRead;
        private bool _columnNamesRead;
        private int _numRows;
        private int _index = -1;
        private readonly Dictionary<int, string> _ordinalAndNames = [];
        private readonly Dictionary<string, int> _namesAndOrdinal = [];
        private readonly List<Dictionary<string, object>> _objectIdsToDelete = [];


        /// <summary>
        /// tableName is stored as given; the query itself comes from the command's own text.
        /// </summary>
        public SqLiteResultSetScroll(IDbCommand command, ResultSetTypes options, Action<string> executeReaderAction, string tableName)
        {
            Initialize(command, options, tableName);
        }


        public void Dispose()
        {
            CloseReader();
        }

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
            throw new NotSupportedException();
        }

        public bool Read()
        {
            // In UpdatableExclusive mode Read reports success without buffering any row.
            if (_options == ResultSetTypes.UpdatableExclusive)
            {
                // Don't need any read, return true and ignore the rest
                return true;
            }

            CheckAllDataRead();

            // After buffering, the index is -1, so the first call lands on row 0, and the call
            // after the last row returns false.
            _index++;
            return _index < _numRows;
        }

        public bool ReadFirst()
        {
            CheckAllDataRead();

            _index = 0;
            return _numRows > 0;
        }

        public void Delete()
        {
            throw new NotSupportedException();
        }

        public bool DeleteRows(IEnumerable<int> objectIdsToDelete, string whereFieldName)
        {
            throw new NotSupportedException();
        }

        public bool Seek(DbSeekTypes dbSeekOptions, params object[] index)
        {
            // The seek options and values are not used. Outside UpdatableExclusive mode, the call
            // only makes sure all rows are buffered and then returns true.
            if (_options == ResultSetTypes.UpdatableExclusive)
            {
                throw new SQLiteException("Seek with params No Seek options for updatable scroll, not error is thrown");
            }

            CheckAllDataRead();

            return true;
        }

        public bool Seek(DbSeekTypes dbSeekOptions, IEnumerable<Dictionary<string, object>> keyValues)
        {
            throw new NotSupportedException();
        }

        public int GetInt32(int ordinal)
        {
            // Convert.ToInt32 handles the Int64 integers SQLite returns, but throws on DBNull or
            // on values beyond the int range.
            return Convert.ToInt32(ReadOneValue(ordinal));
        }

        public object GetValue(int ordinal)
        {
            return ReadOneValue(ordinal);
        }

        public int GetValues(object[] values)
        {
            CheckAllDataRead();
            var allColumns = _allData[_index];
            // The target array must be at least as long as the row, or Array.Copy throws; before
            // the first Read the index is -1 and the lookup throws.
            Array.Copy(allColumns, values, allColumns.Length);

            return allColumns.Length;
        }

        public int SetValues(object[] values)
        {
            throw new NotSupportedException();
        }

        public string GetString(int ordinal)
        {
            // DBNull values come back as an empty string.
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

        private void Initialize(IDbCommand command, ResultSetTypes options, string tableName)
        {
            _command = command as SQLiteCommand;
            _options = options;
            _tableName = tableName;

            // If the text has no SELECT, it runs unchanged. Otherwise only the prefix is cut and
            // any ORDER BY is kept, so "x SELECT a FROM T ORDER BY a" runs as "SELECT a FROM T
            // ORDER BY a".
            var modifiedCommandText = _command.CommandText;

            try
            {
                var originalCommandTextSelectIndex = _command.CommandText.ToUpper().IndexOf("SELECT", StringComparison.InvariantCulture);
                if (originalCommandTextSelectIndex >= 0)
                {
                    // Cut off everything before select
                    modifiedCommandText = _command.CommandText.Substring(originalCommandTextSelectIndex);
                }

                _command.CommandText = modifiedCommandText;
                _reader = _command.ExecuteReader();
                FieldCount = _reader.FieldCount;
                ReadColumnNames();
            }
            catch (Exception ex)
            {
                // The exception is logged to the console and rethrown, so the constructor still
                // fails.
                Console.WriteLine(ex);
                throw;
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
                // A repeated column name maps to its last ordinal.
                _namesAndOrdinal[name] = n;
            }

            _columnNamesRead = true;
        }

        private void ReadAllData()
        {
            // Column names are not read again here; they come from Initialize, or from GetOrdinal.
            _allData.Clear();
            while (_reader.Read())
            {
                var values = new object[FieldCount];
                _reader.GetValues(values);
                _allData.Add(values);
            }

            _allDataRead = true;
            _numRows = _allData.Count;
            // The index is reset so that the first Read moves onto row 0; any getter called before
            // that throws, because the index is -1.
            _index = -1;
        }

        private object ReadOneValue(int ordinal)
        {
            CheckAllDataRead();
            return _allData[_index][ordinal];
        }

        /// <summary>
        /// Dispose calls this; because _reader is set to null, a second call does nothing.
        /// </summary>
        private void CloseReader()
        {
            _reader?.Close();
            _reader?.Dispose();
            _reader = null;
            _allDataRead = false;
        }
    }
}
