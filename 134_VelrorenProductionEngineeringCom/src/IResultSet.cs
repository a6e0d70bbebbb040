using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.CommonInterfaces
{
    /// <summary>
    /// A result set over one table or query, opened by <see cref="IDatabaseService.ExecuteResultSet"/>:
    /// reads rows, seeks, and inserts or deletes rows.
    /// </summary>
    public interface IResultSet : IDisposable
    {
        int FieldCount { get; }
        int GetOrdinal(string name);
        IUpdatableRecord CreateRecord();
        void Insert(IUpdatableRecord record);
        bool Read();
        bool ReadFirst();
        void Delete();
        /// <summary>Deletes the rows whose <paramref name="whereFieldName"/> is one of the ids; false when the provider can't.</summary>
        bool DeleteRows(IEnumerable<int> objectIdsToDelete, string whereFieldName);
        bool Seek(DbSeekTypes dbSeekOptions, params object[] index);
        bool Seek(DbSeekTypes dbSeekOptions, IEnumerable<Dictionary<string, object>> keyValues);
        int GetInt32(int ordinal);
        object GetValue(int ordinal);
        int GetValues(object[] values);
        string GetString(int ordinal);
        bool IsDBNull(int ordinal);
    }
}
