using System;
using System.Data;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
	/// <summary>
	/// This class describes an SQL query FROM/JOIN table reference that selects from
	/// a single table.
	/// 
	/// e.g. SELECT * FROM wells, use SimmpleTableReference("wells").
	/// </summary>
	public class SimpleTableReference : TableReference, ISimpleTableReference
	{
        private IEntityDefinition m_entity;

        private IParameterOperand m_entityParameter;

		private string m_correlationName;

		private LockTypes m_LockRequest;

		/// <summary>
		/// Calculated once in the constructor; the fields it uses are never changed afterwards, so
		/// the value stays valid.
		/// </summary>
		private int m_hashCode;

        internal override bool Cacheable
        {
            get
            {
                // A table name given by a parameter changes with each binding, so that SQL must
                // not be cached.
                return m_entityParameter == null;
            }
        }

		/// <summary>
		/// Construct a simple table reference (i.e. no table joins)
		/// </summary>
		/// <param name="entity">Entity definition for lookup table name</param>
		/// <param name="asName">Maybe set to null if there is no need for an alias</param>
		public SimpleTableReference(IEntityDefinition entity, string asName, LockTypes lockRequest)
		{
			if (entity == null)
				throw new ArgumentNullException("entity");

			m_entity          = entity;
			m_correlationName = asName;
			m_LockRequest     = lockRequest;

			this.ComputeHashCode();
		}

		/// <summary>
		/// Construct a simple table reference allowing the lookup table name to be set by parameter at binding time
		/// </summary>
		/// <param name="entityParameter">Parameterised Entity definition for lookup table name</param>
		/// <param name="asName">Maybe set to null if there is no need for an alias</param>
		public SimpleTableReference(IParameterOperand entityParameter, string asName, LockTypes lockRequest)
		{
			if (entityParameter == null)
				throw new ArgumentNullException("entityParameter");

			m_entityParameter = entityParameter;
			m_correlationName = asName;
			m_LockRequest     = lockRequest;
		
			this.ComputeHashCode();
		}

		protected virtual void ComputeHashCode()
		{
			// Exactly one of m_entity and m_entityParameter is non-null, because each constructor
			// sets one and rejects null for it.
			m_hashCode  = m_entity != null ? m_entity.GetHashCode() : m_entityParameter.GetHashCode();

			if (m_correlationName != null)
			{
				m_hashCode ^= m_correlationName.GetHashCode();
			}
		}

		/// <summary>
		/// Returns the alias correlation name if no "as name" was given when this simple table reference was constructed and is non-parameterised, 
		/// otherwise returns the correlation "as name" or lookup table name or sql parameter
		/// </summary>
		public string CorrelationName
		{
			get
			{
				// An empty alias counts as no alias, so the table name or the parameter's SQL is
				// used instead.
				if (this.AS)
				{
					return m_correlationName;
				}
				else if (m_entity != null)
				{
					return m_entity.TableName;
				}
				else
				{
					return m_entityParameter.Sql;
				}
			}
		}

		public IEntityDefinition QueryEntity
		{
			get
			{
				return m_entity;
			}
		}

		public IParameterOperand QueryEntityParameter
		{
			get
			{
				return m_entityParameter;
			}
		}

		public bool AS
		{
			get
			{
				return (!string.IsNullOrEmpty(m_correlationName));
			}
		}

		public LockTypes LockRequest
		{
			get
			{
				return m_LockRequest;
			}
		}

		/// <summary>
		/// Table sql at time of construction, may contain parameter sql
		/// </summary>
		public override string Sql 
		{  
			get
			{
                StringBuilder builder = new StringBuilder();
                // Throws for a parameterised table, because no bindings are available here.
                GetSql(builder);
                return builder.ToString();
			}
		}

		public override TableReferenceType Type 
		{
			get
			{
				return TableReferenceType.SIMPLE_TABLE_REFERENCE;
			}
		}

        internal override global::System.Collections.Generic.IList<IParameterOperand> GetParameters()
        {
            return this.QueryEntityParameter != null ? 
                 new IParameterOperand[] { this.QueryEntityParameter } :
                new IParameterOperand[0];
		}

        internal void GetSql(StringBuilder strBuilder)
        {
            if( m_entityParameter != null )
            {
                throw new ArgumentException( ResourceHelper.Exception_MissingEntityParameterBinding(m_entityParameter.Position) );
            }

            GetSql(strBuilder, null, null, null);
        }

        internal void GetSql(StringBuilder strBuilder, IValueOperand[] parameterBindings, IDbConnection connection, string schema)
        {
            if (connection == null)
            {
                GetSql(strBuilder, parameterBindings, schema);
                return;
            }

            AbstractDataSourceServiceProvider factory = AbstractDataSourceServiceProvider.ForConnection(connection);
            if (factory == null)
            {
                GetSql(strBuilder, parameterBindings, schema);
                return;
            }

            factory.GetSimpleTableReferenceSql( strBuilder, this, schema, parameterBindings );
        }

		public void GetSql(StringBuilder strBuilder, IValueOperand[] parameterBindings, string schema)
		{
			if (strBuilder == null) { throw new ArgumentNullException("strBuilder"); }

			string entityLookupTable;
			if (m_entityParameter == null)
			{
				entityLookupTable = m_entity.TableName;
			}
			else if (parameterBindings == null)
			{
				// With no bindings at all, the parameter's own SQL text stands in for the table
				// name.
				entityLookupTable = ((ParameterOperand)m_entityParameter).Sql;
			}
            else if (parameterBindings.Length > m_entityParameter.Position)
			{
				IValueOperand boundOperand = parameterBindings[m_entityParameter.Position];
                if( boundOperand.DataType != QueryDataTypes.DATAKEY )
                {
                    throw new ArgumentException( ResourceHelper.Exception_InvalidEntityParameterBinding(m_entityParameter.Position, boundOperand.DataTypeName) );
                }

				entityLookupTable = boundOperand.Value.Entity.TableName;
			}
			else
            {
                throw new ArgumentException( ResourceHelper.Exception_MissingEntityParameterBinding(m_entityParameter.Position) );
            }

			if (!this.AS)
			{
				if (string.IsNullOrEmpty(schema))
				{
					strBuilder.Append(entityLookupTable);
				}
				else
				{
					strBuilder.AppendFormat("{0}.{1}", schema, entityLookupTable);
				}
			}
			else
			{
				if (string.IsNullOrEmpty(schema))
				{
					// Example output: "wells w" with no schema, or "s.wells w" with schema "s".
					strBuilder.AppendFormat("{0} {1}", entityLookupTable, m_correlationName);
				}
				else
				{
					strBuilder.AppendFormat("{0}.{1} {2}", schema, entityLookupTable, m_correlationName);
				}
			}
		}

		public override bool Equals(object obj)
		{
			SimpleTableReference o = obj as SimpleTableReference;

			if (o != null)
			{
				// Aliases are compared with the string operator, so null and empty do not count as
				// equal here.
				if (m_correlationName != null)
				{
					if (m_correlationName != o.m_correlationName)
					{
						return false;
					}
				}
				else
				{
					if (o.m_correlationName != null)
					{
						return false;
					}
				}

				if (m_entity == null)
				{
					// Parameters and entities are compared by reference, not with Equals.
					return m_entityParameter == o.m_entityParameter;
				}
				else
				{
					return m_entity == o.m_entity;
				}
			}
			return false;
		}

		/// <summary>
		/// Retrieve the hashcode for this object
		/// </summary>
        public override int GetHashCode()
		{
			return this.GetHashCodeInternal();
		}

		private int GetHashCodeInternal()
		{
			return m_hashCode;
		}
	}
}
