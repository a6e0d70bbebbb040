using System;
using System.Data;
using System.Text;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
    /// <summary>
    /// Subquery operand, used by subquery predicate
    /// </summary>
    public class SubqueryOperand : Operand, ISubqueryOperand
    {
        private ISelectQuery m_Query;
        
        internal override bool Cacheable
        {
            get
            {
                // A subquery's caching follows its inner select. This cast assumes the concrete
                // SelectQuery type and throws for other ISelectQuery implementations.
                return ((SelectQuery)m_Query).Cacheable;
            }
        }

        internal SubqueryOperand(ISelectQuery query)
        {
            // Null is rejected here, so Subquery, Sql and GetSql can dereference m_Query without a
            // check.
            if (query == null)
                throw new ArgumentNullException("query");

            m_Query = query;
        }
        #region ISubqueryOperand Members

        /// <summary>
        /// Gets the subquery referenced by the subquery operand
        /// </summary>
        public ISelectQuery Subquery
        {
            get { return m_Query; }
        }

        #endregion

        #region IOperand Members

        /// <summary>
        /// Gets the data type of the operand
        /// </summary>
        public override QueryDataTypes DataType
        {
            get { return QueryDataTypes.OTHER; }
        }

        /// <summary>
        /// Gets the name of the native data type for the operand
        /// </summary>
        public override string DataTypeName
        {
            get { return "OTHER"; }
        }

        /// <summary>
        /// Gets the operand type
        /// </summary>
        public override OperandType OperandType
        {
            get { return OperandType.SUBQUERY_OPERAND; }
        }

        #endregion

        #region ISQLToolkitModelElement Members

        /// <summary>
        /// Gets the sql describing the operand
        /// </summary>
        public override string Sql
        {
            get { return Subquery.Sql; }
        }

        internal override void GetSql(StringBuilder strBuilder)
        {
            GetSql(strBuilder, null, null, null );
        }

        internal override void GetSql(StringBuilder strBuilder, IDbConnection connection, string schema, IValueOperand[] parameterBindings)
        {
            // The connection, schema and bindings are passed into the inner select, so nested SQL
            // is rendered the same way as the outer query, including its Oracle date form.
            string strSubquerySql = ((SelectQuery)m_Query).GetSql(connection, schema, parameterBindings);

            strBuilder.Append(strSubquerySql);
        }

        #endregion
    }
}
