using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Velroren.Production.Engineering.CommonInterfaces
{
    /// <summary>
    /// Runs schema upgrade statements the way the provider's database can take them.
    /// </summary>
    public interface IDatabaseUpgrade
    {
        bool SupportsUpgrade { get; }
        void Upgrade(DbConnection connection, IEnumerable<string> upgradeQueries, Action<string, Exception> errorAction);
    }
}
