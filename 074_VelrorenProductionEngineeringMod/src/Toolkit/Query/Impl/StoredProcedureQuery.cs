/*
 * Holds a stored procedure name, its procedure type and its ADO.NET parameters. GetSql returns
 * only the procedure name, prefixed with the schema when one is given, and caches it per
 * connection through the base class. The Parameters, Model and Type overrides throw
 * NotImplementedException, so callers read StoredProcParameters and ProcedureType instead.
 */
using System;
using System.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
	/// <summary>
	/// Storec procedure query
	/// </summary>
	public class StoredProcedureQuery : StructuredQuery, IStoredProcedureQuery
	{
		private IDataParameter[] m_Parameters; 
		private StoredProcedureType m_type;
		private string m_StoredProcName;


		#region Constructor

		/// <summary>
		/// No arguments are checked; the parameter array is stored as passed.
		/// </summary>
		public StoredProcedureQuery(string procName, StoredProcedureType storedProcType, IDataParameter[] parameters)
		{
			m_Parameters = parameters;
			m_type = storedProcType;
			m_StoredProcName = procName;
	
		}

		#endregion
		public StoredProcedureType ProcedureType
		{
			get
			{
				return m_type;
			}
		}

		public string StoredProcName
		{
			get
			{
				return m_StoredProcName;
			}
		}

		public IDataParameter[] StoredProcParameters
		{
			get
			{
				return m_Parameters;
			}
		}

		#region IStructuredQuery Members

		public override global::System.Collections.Generic.IList<IParameterOperand> Parameters
		{
			get
			{
				throw new NotImplementedException( ResourceHelper.Exception_PropertyNotImplemented("Parameters", this.GetType().ToString()) );
			}
		}

		public override IModel Model
		{
			get
			{
				throw new NotImplementedException(ResourceHelper.Exception_PropertyNotImplemented("Model", this.GetType().ToString()));
			}
		}

        public override StructuredQueryType Type
		{
			get
			{
				throw new NotImplementedException(ResourceHelper.Exception_PropertyNotImplemented("Type", this.GetType().ToString()));
			}
		}

		/// <summary>
		/// Any text cached for this connection is returned as is, and the bindings are never read.
		/// For example, schema S and procedure P give "S.P", and without a schema the result is
		/// "P".
		/// </summary>
		public override string GetSql(IDbConnection connection, string schema, IValueOperand[] parameterBindings)
		{
			string sql = GetCachedSql(connection);
			if( !string.IsNullOrEmpty(sql) )
			{
				return sql;
			}

			if (string.IsNullOrEmpty(schema))
			{
				return CacheSql(m_StoredProcName, connection);
			}
			else
			{
			    return CacheSql(string.Format("{0}.{1}", schema, m_StoredProcName), connection);
            }
		}

		#endregion
	}
}
