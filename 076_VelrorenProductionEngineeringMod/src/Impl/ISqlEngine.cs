using System.Collections.Generic;
using System.Data.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl
{
    /// <summary>
    /// Runs raw SQL against the schema of Connection; schema update actions receive it to apply
    /// their changes.
    /// </summary>
    public interface ISqlEngine
    {
        /// <summary>
        /// The connection used by the SqlEngine. This is useful for callers to know which schema is used.
        /// </summary>
        DbConnection Connection { get; }

        /// <summary>
        /// Each returned row is an object array in column order.
        /// </summary>
        ICollection<object[]> ExecuteQuery(string queryString);

        void ExecuteCommand(string commandString);

        /// <summary>
        /// Columns and values are paired by position, so both sequences must have the same length
        /// and order.
        /// </summary>
        void ExecuteCommand(string commandString, IEnumerable<string> columns, IEnumerable<object> values);
    }
}
