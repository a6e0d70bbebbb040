/*
 * Builds the SQL text of a select query from an attribute expression, either a table reference
 * tree or a non-empty array of entity definitions, an optional conditional and optional order
 * specifications. GetSql first tries the text the base class cached for the same connection.
 * Otherwise it either hands the whole build to a provider found for the connection or assembles
 * the clauses itself through GetSqlInternal. Building FROM and WHERE can clear m_Cacheable, and
 * the new text is stored back in the cache only while that flag is still set. The parameter list
 * is gathered once from the table reference and the conditional, then kept.
 */
using System;
using System.Data;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryFormation;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.CommonInterfaces;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
	/// <summary>
	/// This class defines a structural query that can be used to perform select operations
	/// </summary>
	public class SelectQuery : StructuredQuery, ISelectQuery
	{
		private IAttributeExpression                    m_attributeExpression;
		/// <summary>
		/// Set only by the entity-array constructor, which rejects null or empty arrays; Model and
		/// GetFrom read element 0 when there is no table reference.
		/// </summary>
		private IEntityDefinition[]                     m_entities;
		private IJoin[]                                 m_joins;
		private IConditional                            m_conditional;
		private IOrderSpecification[]                   m_orderSpecifications;
		private ITableReference                         m_tableReference;
		private global::System.Collections.Generic.IList<IParameterOperand>   m_Parameters;
		/// <summary>
		/// Starts true and is only ever set to false, by the Cacheable getter, GetFrom or GetWhere;
		/// nothing here sets it back, so once cleared this query never stores its SQL again.
		/// </summary>
		private bool                                    m_Cacheable = true;
		/// <summary>
		/// Stays -1 unless the row-limit constructor supplies another value.
		/// </summary>
		private int                                     m_RowLimit = -1;

		/// <summary>
		/// Constructor
		/// </summary>
		public SelectQuery() : base() { }

        /// <summary>
        /// Returns false at once if the flag was already cleared. Otherwise it asks the table
        /// reference and then the conditional, and records a false answer in m_Cacheable so later
        /// reads stop early. The casts expect the concrete TableReference and Conditional types;
        /// other implementations of the interfaces would throw InvalidCastException.
        /// </summary>
        internal override bool Cacheable
        {
            get
            {
                if( !m_Cacheable )
                    return false;

                if( m_tableReference != null && !((TableReference)m_tableReference).Cacheable )
                {
                    m_Cacheable = false;
                    return false;
                }

                if( m_conditional != null && !((Conditional)m_conditional).Cacheable )
                {
                    m_Cacheable = false;
                    return false;
                }

                return true;
            }
        }

        #region Properties

        /// <summary>
        /// Computed by GetParameters on the first read; later reads return the same list instance.
        /// </summary>
        public override global::System.Collections.Generic.IList<IParameterOperand> Parameters
		{
			get
			{
				if( m_Parameters == null )
				{
					m_Parameters = GetParameters();
				}

				return m_Parameters;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="attributeExpression"></param>
		/// <param name="entities"></param>
		/// <param name="joins"></param>
		/// <param name="conditional"></param>
		/// <param name="orderSpecifications"></param>
		public SelectQuery(IAttributeExpression attributeExpression, IEntityDefinition[] entities, IJoin[] joins, IConditional conditional, IOrderSpecification[] orderSpecifications)
		{
			if (attributeExpression == null)
				throw new ArgumentNullException("attributeExpression");

			if (entities == null)
				throw new ArgumentNullException("entities");

			// An empty array is rejected because Model and the single-entity FROM branch index
			// element 0.
			if (entities.Length == 0)
				throw new ArgumentException(ResourceHelper.Exception_InvalidEntitiesArray, "entities");

			m_attributeExpression = attributeExpression;
			m_entities = entities;
			m_joins = joins;
			m_conditional = conditional;
			m_orderSpecifications = orderSpecifications;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="attributeExpression"></param>
		/// <param name="tableReference"></param>
		/// <param name="conditional"></param>
		/// <param name="orderSpecifications"></param>
		public SelectQuery(IAttributeExpression attributeExpression, ITableReference tableReference, IConditional conditional, IOrderSpecification[] orderSpecifications)
		{
			if (attributeExpression == null)
				throw new ArgumentNullException("attributeExpression");

			// These constructors leave m_entities null, so Model and GetFrom depend on the table
			// reference being present.
			if (tableReference == null)
				throw new ArgumentNullException("tableReference");

			m_attributeExpression = attributeExpression;
			m_conditional = conditional;
			m_tableReference = tableReference;
			m_orderSpecifications = orderSpecifications;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="attributeExpression"></param>
		/// <param name="tableReference"></param>
		/// <param name="conditional"></param>
		/// <param name="orderSpecifications"></param>
		/// <param name="rowLimit">The maximum number of rows to return (-1 means all)</param>
		public SelectQuery(IAttributeExpression attributeExpression, ITableReference tableReference, IConditional conditional, IOrderSpecification[] orderSpecifications, int rowLimit)
		{
			if (attributeExpression == null)
				throw new ArgumentNullException("attributeExpression");

			if (tableReference == null)
				throw new ArgumentNullException("tableReference");

			m_attributeExpression = attributeExpression;
			m_conditional = conditional;
			m_tableReference = tableReference;
			m_orderSpecifications = orderSpecifications;
			m_RowLimit = rowLimit;
		}

		public int RowLimit
		{
			get
			{
				return m_RowLimit;
			}
		}

		/// <summary>
		/// Join for this query
		/// </summary>
		[Obsolete("Create a select query with a joined table reference (IJoinedTableReference) to create a query with a join.")]
		public IJoin[] Joins
		{
			get
			{
				// Returns a new empty array on every read, whatever joins the entity-array
				// constructor received.
				return new IJoin[0];
			}
		}
		/// <summary>
		/// Attributes being selected
		/// </summary>
		public IAttributeExpression AttributeExpression
		{
			get
			{
				return m_attributeExpression;
			}
		}

		/// <summary>
		/// Conditional for the query
		/// </summary>
		public IConditional Conditional
		{
			get
			{
				return m_conditional;
			}
		}
		/// <summary>
		/// Order By for the query
		/// </summary>
		public IOrderSpecification[] OrderSpecifications
		{
			get
			{
				return m_orderSpecifications;
			}
		}

		/// <summary>
		/// Entities used to select data 
		/// </summary>
		public IEntityDefinition[] EntityDefinitions
		{
			get
			{
				return m_entities;
			}
		}

		/// <summary>
		/// Table reference tree
		/// </summary>
		public ITableReference TableReference
		{
			get
			{
				return m_tableReference;
			}
		}

		/// <summary>
		///  Returns the type of query - SELECT or NON-SELECT
		/// </summary>
		public override StructuredQueryType Type
		{
			get
			{
				return StructuredQueryType.SELECT;
			}
		}

		/// <summary>
		/// Walks the tree depth first, left before right. It returns the model of the first simple
		/// reference whose model is not null, so if the left side yields null the right side is
		/// tried. Any reference that is neither simple nor joined is cast to IJoinedTableReference
		/// and would throw.
		/// </summary>
		private IModel GetModel(ITableReference tableReference)
		{
			if (tableReference == null)
			{
				return null;
			}

			ISimpleTableReference simpleTableReference;
			if ((simpleTableReference = tableReference as ISimpleTableReference) != null)
			{
				return simpleTableReference.QueryEntity.Model;
			}

			IJoinedTableReference joinedTableReference = (IJoinedTableReference)tableReference;
			IModel model = GetModel(joinedTableReference.Left); 
			if (model == null)
			{
				model = GetModel(joinedTableReference.Right);
			}

			return model;
		}

		/// <summary>
		/// Model for the query
		/// </summary>
		public override IModel Model
		{
			// Prefers the table reference tree; without one it uses the first entity, which the
			// entity constructor guarantees exists.
			get
			{
				if (m_tableReference != null)
				{
					return GetModel(m_tableReference);
				}
				else
				{
					return m_entities[0].Model;
				}
			}
		}

		#endregion

		#region Private Methods

        /// <summary>
        /// Appends SELECT and the attribute list. For a child table reference it then rewrites
        /// every "alias.column AS name" fragment anywhere in the builder to the bare name. For
        /// example, alias t, attribute WELL_ID and correlation name W turn "t.WELL_ID AS W" into
        /// "W". The loop expects every selected operand to be an AttributeOperand.
        /// </summary>
        private void GetSelect(StringBuilder strBuilder)
        {
            strBuilder.Append("SELECT ");

            ((AttributeExpression)m_attributeExpression).GetSql(strBuilder);

            if (m_tableReference is IChildTableReference)
            {
                foreach (IOperand operand in ((AttributeExpression)m_attributeExpression).SelectedOperands)
                {
                    AttributeOperand attributeOperand = operand as AttributeOperand;

                    // fix those which have AS in them - for Oracle
                    if (attributeOperand.AS)
                    {
                        string fix = string.Format("{0}.{1} AS {2}", attributeOperand.SimpleTableReference.CorrelationName, attributeOperand.AttributeDefinition.Name, attributeOperand.CorrelationName);
                        string fixed1 = attributeOperand.CorrelationName;
                        strBuilder.Replace(fix, fixed1);
                    }
                }
            }
        }



        /// <summary>
        /// Picks the branch by concrete type. The three known reference types emit "FROM " plus
        /// their own SQL and clear m_Cacheable when they report they cannot be cached. Any other
        /// reference type appends only its Sql property, with no FROM prefix. With entities only,
        /// the table names are written, prefixed with the schema when one is given.
        /// </summary>
        private void GetFrom(StringBuilder strBuilder, IValueOperand[] parameterBindings, IDbConnection connection, string schema)
		{
            if( m_tableReference != null )
            {
                SimpleTableReference tableSimpleReference = m_tableReference as SimpleTableReference;
                JoinedTableReference tableJoinedReference = m_tableReference as JoinedTableReference;
                ChildTableReference tableChildReference = m_tableReference as ChildTableReference;

                if( tableSimpleReference != null )
                {
                    strBuilder.Append("FROM ");
                    tableSimpleReference.GetSql(strBuilder, parameterBindings, connection, schema);

                    if( !tableSimpleReference.Cacheable ) 
                        m_Cacheable = false;
                }
                else if( tableJoinedReference != null )
                {
                    strBuilder.Append("FROM ");
                    tableJoinedReference.GetSql(strBuilder, parameterBindings, connection, schema);

                    if( !tableJoinedReference.Cacheable )
                        m_Cacheable = false;
                }
                else if( tableChildReference != null )
                {
                    strBuilder.Append("FROM ");
                    tableChildReference.GetSql(strBuilder, parameterBindings, connection, schema);

                    if( !tableChildReference.Cacheable )
                        m_Cacheable = false;
                }
                else if( m_tableReference != null )
                {
                    strBuilder.Append(m_tableReference.Sql);
                }
            }
            else if( m_entities != null )
            {
                // Each table is written followed by a comma and the trailing comma is removed
                // afterwards. For example, schema S with tables A and B gives "FROM S.A,S.B".
                if( m_entities.Length > 1 )
                {
                    strBuilder.Append("FROM ");

                    foreach( IEntityDefinition entity in m_entities )
                    {
                        if( string.IsNullOrEmpty(schema) )
                            strBuilder.AppendFormat("{0},", entity.TableName);
                        else
                            strBuilder.AppendFormat("{0}.{1},", schema, entity.TableName);
                    }

                    // remove the last char (comma)
                    strBuilder.Remove(strBuilder.Length - 1, 1);
                }
                else
                {
                    strBuilder.Append("FROM ");

                    if (string.IsNullOrEmpty(schema))
                    {
                        strBuilder.Append(m_entities[0].TableName);
                    }
                    else
                    {
                        strBuilder.AppendFormat("{0}.{1}", schema, m_entities[0].TableName);
                    }
                }
            }
		}

		/// <summary>
		/// Reached only when a conditional exists. The conditional's Cacheable flag is read after
		/// its SQL has been generated, and a false value clears m_Cacheable so GetSql will not
		/// store this text.
		/// </summary>
		private void GetWhere(StringBuilder strBuilder, IDbConnection connection, string schema, IValueOperand[] parameterBindings )
		{
			if( m_conditional != null )
			{
				strBuilder.Append("WHERE ");

				((Conditional)m_conditional).GetSql(strBuilder, connection, schema, parameterBindings);

				// This is necessry to reset the cacheable flag to false.
				if (((Conditional)m_conditional).Cacheable != true)
				{
					m_Cacheable = false;
				}
			}
		}

		/// <summary>
		/// Called only with at least one specification. Each one is followed by a comma and the
		/// last comma is then removed, so two specifications x and y give "ORDER BY x,y".
		/// </summary>
		private void GetOrder(StringBuilder strBuilder, IDbConnection connection)
		{
			strBuilder.Append("ORDER BY ");

			foreach (IOrderSpecification orderSpec in m_orderSpecifications)
			{
				((OrderSpecification)orderSpec).GetSql(strBuilder, connection);

				strBuilder.Append(",");
			}
			// remove the last char (comma)
			strBuilder.Remove(strBuilder.Length - 1, 1);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Get the SQL for this query using the specified connection
		/// </summary>
		/// <param name="connection"></param>
		/// <param name="schema">table schema</param>
		/// <returns></returns>
		public override string GetSql(IDbConnection connection, string schema, IValueOperand[] parameterBindings)
		{
			// first check that no datakey parameters bound to null, we cannot cache sql that has null values bound
			string sql = GetCachedSql(connection);
			// Cached text is reused only if no binding is null and no binding holds a null value.
			// For example, bindings [5, null] set contains_null at the second entry, break out of
			// the loop and force a rebuild, since SQL generated for null values is not reused.
			if( !string.IsNullOrEmpty(sql) )
			{
				bool contains_null = false;
				if( parameterBindings != null )
				{
					foreach( IValueOperand parameter in parameterBindings )
					{
                        contains_null = parameter == null || QueryBuilder.IsNull(parameter.Value.Object);
						if( contains_null )
							break;
					}
				}

				if( !contains_null )
					return sql;
			}


			StringBuilder strBuilder = new StringBuilder();

			if( connection != null )
			{
				// A provider registered for the connection's type generates the whole select. With
				// no provider, or no connection, the generic clause builder is used.
				AbstractDataSourceServiceProvider factory = AbstractDataSourceServiceProvider.ForConnection(connection);
				
				if (factory != null)
				{
					factory.GetSelectSql(strBuilder, this, connection, schema, parameterBindings);
				}
				else
				{
					GetSqlInternal(strBuilder, connection, schema, parameterBindings); 				
				}
			}
			else
			{
				GetSqlInternal(strBuilder, connection, schema, parameterBindings); 
			}

            // CacheSql records this text together with the connection, so a later GetSql call with
            // the same connection instance can return it without rebuilding.
            if( m_Cacheable )
				return CacheSql(strBuilder.ToString(), connection);
			else
				return strBuilder.ToString();
		}


		/// <summary>
		/// Get the SQL for this query using the specified connection
		/// </summary>
		/// <param name="connection"></param>
		/// <param name="schema">table schema</param>
		/// <returns></returns>
		internal void GetSqlInternal(StringBuilder strBuilder, IDbConnection connection, string schema, IValueOperand[] parameterBindings)
		{
			// Clauses are appended in the order SELECT, FROM, optional WHERE, optional ORDER BY,
			// then the limit written by the attribute expression, each of the first three followed
			// by a space. The finished text is then passed through the database service's
			// FixJointQuery, and the builder's contents are replaced with the result, so the
			// caller's builder holds the rewritten SQL. This step requires an IDatabaseService to
			// be registered in ServiceDirectory.
			GetSelect(strBuilder); strBuilder.Append(" ");

			GetFrom(strBuilder, parameterBindings, connection, schema); strBuilder.Append(" ");

			if (this.Conditional != null)
			{
				GetWhere(strBuilder, connection, schema, parameterBindings); strBuilder.Append(" ");
			}
			if (this.OrderSpecifications != null && this.OrderSpecifications.Length != 0)
			{
				GetOrder(strBuilder, connection);		
			}

			((AttributeExpression)m_attributeExpression).GetLimit(strBuilder);

			IDatabaseService _dbService = ServiceDirectory.GetService<IDatabaseService>();
			string fixed_strBuilder = _dbService.FixJointQuery(strBuilder.ToString());
			strBuilder.Clear();
			strBuilder.Append(fixed_strBuilder);
		}

		/// <summary>
		/// Returns a list of parameters used in this structured query
		/// </summary>
		/// <returns></returns>
		private global::System.Collections.Generic.IList<IParameterOperand> GetParameters()
		{
			// Parameters from the table reference come before those of the conditional. Queries
			// built from an entity array add none for their entities.
			global::System.Collections.Generic.List<IParameterOperand> parameters = new global::System.Collections.Generic.List<IParameterOperand>();

			// begin - add any entity based parameters
			if (m_tableReference != null)
			{
				parameters.AddRange(((TableReference)m_tableReference).GetParameters());
			}
			// end

			// begin - add any normal parameters
			if (m_conditional != null)
			{
				parameters.AddRange(((Conditional)m_conditional).GetParameters());
			}
			// end

			return parameters;
		}

		#endregion
	}
}
