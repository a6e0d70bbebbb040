using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
    /// <summary>
    /// Table or collection of joined tables, comprising part or all of the input subject to query
    /// </summary>
    public abstract class TableReference : ITableReference
    {
        /// <summary>
        /// SQL for the table reference
        /// </summary>
        public abstract string Sql { get; }

        /// <summary>
        /// The type of the table reference
        /// </summary>
        public abstract TableReferenceType Type { get; }

        /// <summary>
        /// Each kind of table reference must decide whether its SQL may be reused from the cache.
        /// </summary>
        internal abstract bool Cacheable { get; }

        internal virtual IList<IParameterOperand> GetParameters()
        {
            // By default a new empty array is returned, so callers can enumerate it without a null
            // check. The array must not be added to.
            return new IParameterOperand[0];
        }
    }
}
