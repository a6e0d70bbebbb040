using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.CommonInterfaces.QueryInterfaces
{
    /// <summary>
    /// An INSERT of one row into a table, its values passed as parameters. Disposing it runs
    /// the insert when Execute was not called.
    /// </summary>
    public interface ITableInsertQuery : IDisposable
    {
        void AddValues(IEnumerable<string> columnNames, IEnumerable<object> values);
        void Execute();
    }
}
