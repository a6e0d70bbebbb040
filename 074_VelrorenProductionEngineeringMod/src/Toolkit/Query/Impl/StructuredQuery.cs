using System;
using System.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryFormation;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
    /// <summary>
    /// Structured queries can be run agains a model instance and are doen so 
    /// </summary>
    public abstract class StructuredQuery : IStructuredQuery
    {
		/// <summary>
		/// The last sql generated
		/// </summary>
        private string                 m_LastSql = string.Empty;

		/// <summary>
		/// The last connection used to generate the last sql
		/// </summary>
        private IDbConnection          m_LastConnection;

        /// <summary>
        /// Resolved lazily on first use and then reused for the life of this query.
        /// </summary>
        private IDatabaseService _dbService = null;
        private IDatabaseService DbService
        {
            get 
            {
                if (_dbService == null)
                    _dbService = ServiceDirectory.GetService<IDatabaseService>();

                return _dbService;
            }
        }

        protected string TableNameAndColumn(string tableName, string columnName)
        {
            string cname;

            // Example: "t" and "c" give "t.c" when the database needs qualified operands,
            // otherwise just "c"; a null column gives "" only in the unqualified branch.
            if (DbService.NeedTableNameAndColumnNameForOperand)
            {
                cname = tableName + "." + columnName;
            }
            else
            {
                cname = columnName;

                // return empty string instead of null 
                if (columnName == null)
                    return "";
            }

            return cname;
        }

        #region Public Properties

		/// <summary>
		/// Sql for an empty connection
		/// </summary>
		public virtual string Sql
		{
			get
			{
				return this.GetSql(); 
			}
		}

		/// <summary>
		/// Model that query targets - it is derived in various queries, see the 
		/// derived queries for more information
		/// </summary>
		public abstract IModel Model
		{
			get;
		}

		/// <summary>
		/// Operand for the query
		/// </summary>
		public abstract global::System.Collections.Generic.IList<IParameterOperand> Parameters
		{
			get;
		}

		/// <summary>
		/// Type of the query
		/// </summary>
		public abstract StructuredQueryType Type
		{
			get;
		}

		#endregion

        #region Public Methods
        /// <summary>
        /// This method generates the structured SQL query according to the database 
        /// indicated by the connection
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="schema">table schema<</param>
        public abstract string GetSql(IDbConnection connection, string schema, IValueOperand[] parameterBindings);

        /// <summary>
        /// Subclasses override this to refuse caching when parts of their SQL depend on bindings.
        /// </summary>
        internal virtual bool Cacheable 
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Check if a cached sql is continued to be used, if so return it.
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        protected string GetCachedSql(IDbConnection connection)
        {
            // A hit needs the same connection object, by reference, or both connections null;
            // m_LastSql starts empty, so callers treat an empty result as a miss.
            if( (m_LastConnection == null && connection == null) || 
                (m_LastConnection != null && connection != null && m_LastConnection == connection) )
            {
                return m_LastSql;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Cache the sql if it is cacheable
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        protected string CacheSql( string sql, IDbConnection connection)
        {
            // Only the last SQL and connection are kept, so a different connection replaces the
            // entry.
            m_LastSql = sql;
            m_LastConnection = connection;
            return sql;
        }


        /// <summary>
        /// This method generates the structured SQL query for an empty instanbce
        /// </summary>
        public virtual string GetSql()
        {
            // With no connection, schema or bindings, the output is the generic SQL, and it is
            // cached against the null connection.
            return this.GetSql(null, null, null);
        }

        #endregion
    }
}
