/*
 * Abstract base for WHERE-clause conditions: each subclass writes its SQL into a shared
 * StringBuilder, optionally substituting parameter bindings, and reports the parameter operands it
 * holds.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
    public abstract class Conditional : IConditional
    {
        #region IQueryExpression

        public abstract string Sql
        {
            get;
        }

        public abstract ConditionalType Type
        {
            get;
        }

        #endregion

        #region Internal Methods

        internal abstract void GetSql(StringBuilder strBuilder);

        internal virtual void GetSql(StringBuilder strBuilder, global::System.Data.IDbConnection connection, string schema)
        {
            GetSql(strBuilder, connection, null, null);
        }
        
        internal abstract void GetSql(StringBuilder strBuilder,
            global::System.Data.IDbConnection connection, string schema, IValueOperand[] parameterBindings);

        internal abstract IList<IParameterOperand> GetParameters();

        /// <summary>
        /// Defaults to true; subclasses such as BinaryPredicate return false when their SQL depends
        /// on bound values.
        /// </summary>
        internal virtual bool Cacheable
        {
            get
            {
                return true;
            }
        }
        #endregion
    }
}
