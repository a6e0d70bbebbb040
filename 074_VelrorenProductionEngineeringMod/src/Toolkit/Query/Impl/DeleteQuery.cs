using System;
using System.Data;
using System.Text;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
    /// <summary>
    /// A DELETE against one entity's table. A null conditional is allowed, and then no WHERE
    /// clause is written.
    /// </summary>
    public class DeleteQuery : StructuredQuery, IDeleteQuery
    {
        #region Constructors

        public DeleteQuery(IEntityDefinition entity, IConditional conditional)
        {
            #region Argument Checks
            if (entity == null)
                throw new ArgumentNullException("entity");
            #endregion

            m_entity = entity;
            m_conditional = conditional;

        }

        #endregion

        #region Public Properties

        public IConditional Conditional
        {
            get
            {
                return m_conditional;
            }
        }

        public IEntityDefinition EntityDefinition
        {
            get
            {
                return m_entity;
            }
        }

        public override StructuredQueryType Type
        {
            get
            {
                return StructuredQueryType.DELETE;
            }
        }

        public override string GetSql(IDbConnection connection, string schema, IValueOperand[] parameterBindings)
        {
            // Check in our list of cached queries to see if we already have one
            // for a query of this same type.
            string sql = GetCachedSql(connection);

            if (!String.IsNullOrEmpty(sql))
            {
                // We have a cached version of the Sql for this query, so return it as is,
                // no need to continue.  Note that at this point, we've already checked
                // to see if it is cacheable, so a cached query indictates we can use
                // the pre-generated Sql.
                return sql;
            }
            
            StringBuilder strBuilder = new StringBuilder();

            if (string.IsNullOrEmpty(schema))
            {
                strBuilder.AppendFormat("DELETE FROM {0}",
                    EntityDefinition.TableName);
            }
            else
            {
                // With a schema, the table is qualified as "schema.TABLE". An empty or null schema
                // leaves it unqualified.
                strBuilder.AppendFormat("DELETE FROM {0}.{1}",
                    schema, EntityDefinition.TableName);
            }

            if (Conditional != null)
            {
                strBuilder.Append(" WHERE ");
                ((Conditional)Conditional).GetSql(strBuilder, connection, schema, parameterBindings);
            }

            // CacheSql returns the text that GetSql passes on to the caller. Text that holds bound
            // values, such as IS NULL for a null binding, is returned uncached.
            if (Conditional != null && !((Conditional)Conditional).Cacheable)
                return strBuilder.ToString();
            return CacheSql(strBuilder.ToString(), connection);
        }

        #endregion

        #region PrivateFields

        private IEntityDefinition m_entity;
        private IConditional m_conditional;
        private IList<IParameterOperand> m_Parameters;

        #endregion
    
        /// <summary>
        /// Computed once and kept, so changes to the conditional after the first read are not
        /// reflected.
        /// </summary>
        public override IList<IParameterOperand> Parameters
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

        public override IModel Model
        {
            get { return m_entity.Model; }
        }

        private IList<IParameterOperand> GetParameters()
        {
            List<IParameterOperand> parameters = new List<IParameterOperand>();
            if (m_conditional != null)
            {
                parameters.AddRange(((Conditional)m_conditional).GetParameters());
            }
            return parameters;
        }
    }
}
