/*
 * Builds an INSERT statement for one entity from parallel arrays of attribute definitions and
 * values, matched by index. GetSql first tries the per-connection cached text, then writes the
 * column list and the value list, turning a null or DBNull binding into a literal NULL instead of
 * a parameter marker. Text holding such a literal is returned uncached, so the cache only gets
 * marker-only text. Cacheable and Parameters both read the value array: string-typed parameters
 * block caching, and every parameter operand is listed in value order.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
    public class InsertQuery : StructuredQuery, IInsertQuery
    {
        #region Constructors

        public InsertQuery(IAttributeDefinition[] attrDefs, IEntityDefinition entity,
            IValueTypeOperand[] vals)
        {
            #region Argument checks
            if (attrDefs == null)
                throw new ArgumentNullException("attrDefs");
            if (entity == null)
                throw new ArgumentNullException("entity");
            if (vals == null)
                throw new ArgumentNullException("vals");
            // Columns and values pair by position, so the two arrays must have the same length.
            if (attrDefs.Length != vals.Length)
                throw new ArgumentException(ResourceHelper.Exception_InconsistentValuesAndAttributes);
            #endregion

            m_attrDefinitions = attrDefs;
            m_entityDefinition = entity;
            m_values = vals;
        }

        #endregion

        #region Public Properties

        public IAttributeDefinition[] AttributeDefinitions
        {
            get
            {
                return m_attrDefinitions;
            }
        }

        public IValueTypeOperand[] Values
        {
            get
            {
                return m_values;
            }
        }

        public IEntityDefinition EntityDefinition
        {
            get
            {
                return m_entityDefinition;
            }
        }

        public override StructuredQueryType Type
        {
            get
            {
                return StructuredQueryType.INSERT;
            }
        }

        public override string GetSql(IDbConnection connection, string schema, IValueOperand[] parameterBindings)
        {
            // Check in our list of cached queries to see if we already have one
            // for a query of this same type.
            string sql = GetCachedSql(connection);

            // We have a cached version of the Sql for this query, so return it as is,
            // no need to continue.  Note that at this point, we've already checked
            // to see if it is cacheable, so a cached query indictates we can use
            // the pre-generated Sql.
            if (!String.IsNullOrEmpty(sql))
            {
                bool isNull = false;

                // The cached text has a marker where a null binding needs NULL, so any null entry,
                // null Value or DBNull blocks its reuse. Example: bindings 5 and DBNull set isNull
                // on the second and the text is rebuilt. With no bindings at all, the cached text
                // is returned.
                if (null != parameterBindings)
                {
                    foreach (IValueOperand p in parameterBindings)
                    {
                        isNull = (null == p
                            || null == p.Value
                            || p.Value.Object is DBNull);
                        if (isNull)
                            break;
                    }
                }
                if (!isNull)
                {
                    return sql;
                }
            }

            StringBuilder strBuilder = new StringBuilder();

            if (string.IsNullOrEmpty(schema))
            {
                strBuilder.AppendFormat("INSERT INTO {0}(", m_entityDefinition.TableName);
            }
            else
            {
                strBuilder.AppendFormat("INSERT INTO {0}.{1}(", schema, m_entityDefinition.TableName);
            }
            for (int i = 0; i < m_attrDefinitions.Length; i++)
            {
                if (i > 0) strBuilder.Append(",");

                // For an OleDb connection each column name is wrapped in square brackets; other
                // connections get the bare name.
                if (connection is global::System.Data.OleDb.OleDbConnection)
                {
                    strBuilder.AppendFormat("[{0}]", m_attrDefinitions[i].Name);
                } else {
                    strBuilder.Append(m_attrDefinitions[i].Name);
                }
            }
            strBuilder.AppendFormat(") VALUES (");
            bool hasNullLiteral = false;
            for (int i = 0; i < m_values.Length; i++)
            {
                if (i > 0) strBuilder.Append(",");
                ParameterOperand p = m_values[i] as ParameterOperand;
                // A parameter is resolved through the binding at its Position; without bindings,
                // or for a literal value, the operand writes its own SQL.
                if (p != null && parameterBindings != null)
                {
                    IValueOperand value = parameterBindings[p.Position];
                    // An array binding is passed through as a parameter marker without a null
                    // check. A binding whose Value is null is left to the null check below.
                    object[] arrayValue = value.Value == null ? null : value.Value.Object as object[];
                    // Array-valued bindings skip the null check and are written as a parameter
                    // marker.
                    if (arrayValue != null)
                    {
                        p.GetSql(strBuilder, connection, schema, parameterBindings);
                        continue;
                    }
                    if (parameterBindings[p.Position].Value == null ||
                        parameterBindings[p.Position].Value.Object is global::System.DBNull)
                    {
                        // For Oracle, can't use the '?' parameter -- has to be left
                        // as the 'NULL' SQL standard paradigm.
                        strBuilder.Append("NULL");
                        hasNullLiteral = true;
                    }
                    else p.GetSql(strBuilder, connection, schema, parameterBindings);

                }
                else
                {
                  ((ValueTypeOperand)m_values[i]).GetSql(strBuilder, connection, schema, parameterBindings);
                }
                
            }
            strBuilder.Append(")");

            // A literal NULL ties the text to these bindings; caching it would hand later calls
            // NULL where they need a marker.
            if (hasNullLiteral)
            {
                return strBuilder.ToString();
            }

            return CacheSql(strBuilder.ToString(), connection);
        }

        #endregion

        #region PrivateFields

        private IAttributeDefinition[] m_attrDefinitions;
        private IEntityDefinition m_entityDefinition;
        private IValueTypeOperand[] m_values;
        private IList<IParameterOperand> m_Parameters;

        #endregion

        public override IList<IParameterOperand> Parameters
        {
            get
            {
                if (m_Parameters == null)
                {
                    m_Parameters = GetParameters();
                }

                return m_Parameters;
            }

        }

        /// <summary>
        /// Once false it stays false; while true it is recomputed on each read.
        /// </summary>
        internal override bool Cacheable
        {
            get
            {
                if (m_Cacheable == false)
                {
                    return false;
                }

                m_Cacheable = GetCacheable();

                return m_Cacheable;
            }
        }


        private bool GetCacheable()
        {
        
            foreach (ValueTypeOperand p in m_values)
            {
                ParameterOperand pm = p as ParameterOperand;
                // Any parameter of a string type makes the insert uncacheable; literal values
                // never do.
                if (null != pm && 
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryFormation.QueryBuilder.IsStringType(pm.DataType))
                {
                    return false;
                }
            }
            return true;
        }

        public override IModel Model
        {
            get { return m_entityDefinition.Model; }
        }

        /// <summary>
        /// Lists only the parameter operands among the values, in the same order as the VALUES
        /// list.
        /// </summary>
        private IList<IParameterOperand> GetParameters()
        {
            List<IParameterOperand> parameters = new List<IParameterOperand>();
            foreach (IValueTypeOperand p in m_values)
            {
                if (p is IParameterOperand)
                {
                    parameters.Add((IParameterOperand)p);
                }
            }
            return parameters;
        }

        private bool m_Cacheable = true;
    }
}
