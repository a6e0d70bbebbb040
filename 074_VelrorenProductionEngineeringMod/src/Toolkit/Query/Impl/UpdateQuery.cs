using System;
using System.Text;
using System.Collections.Generic;
using System.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
    // <summary>
    // The structured update query class.
    // </summary>
    //
    public class UpdateQuery:StructuredQuery,IUpdateQuery
    {
        private IConditional m_cond;
        private IAttributeDefinition[] m_attrDefs;
        private IValueTypeOperand[] m_vals;
        private IEntityDefinition m_entity;

        // <summary>
        // Constructor for class.
        // </summary>
        // <param name="cond">conditional</param>
        // <param name="attrDefs">attributes to update</param>
        // <param name="vals">values of the attributes to be updated in</param>
        // <param name="entity">entity to update within</param>
        // <exception cref="ArgumentNullException">some param is null</exception>
        // <exception cref="ArgumentException">the number of attribute definitions must equals the number
        // of values for each attribute</exception>
        // <exception cref="ArgumentException">the types of the values must be consistent with
        // the types of the attributes the values are assigned to</exception>
        public UpdateQuery(IConditional cond, IAttributeDefinition[] attrDefs, IValueTypeOperand[] vals, IEntityDefinition entity)
        {
            if (attrDefs == null)
                throw new ArgumentNullException("attrDefs");
            if (vals == null)
                throw new ArgumentNullException("vals");
            if (entity == null)
                throw new ArgumentNullException("entity");
            m_cond = cond;
            m_attrDefs = attrDefs;
            m_vals = vals;
            m_entity = entity;

            // Attributes and values are paired by index, so their counts must be equal. SET
            // clauses are built from this pairing.
            if (attrDefs.Length != vals.Length)
                throw new ArgumentException(ResourceHelper.Exception_InconsistentValuesAndAttributes);

            // validate that each attribute is a type consistent with the
            // value associated with it for insertion

            for (int i = 0; i < attrDefs.Length; i++)
            {
                IAttributeDefinition theAttribute = attrDefs[i];
                
                // Data type can be null if no join table available - do not check as PQ Toolkit does not
                // supply metadata information that could be used for this purpose
                if ((theAttribute.DataType != null) && !(theAttribute.DataType.Equals(vals[i].DataType)))
                    throw new ArgumentException(ResourceHelper.Exception_InconsistentAttributeAndValueType(theAttribute.Name, theAttribute.DataType.ToString(), vals[i].DataType.ToString()));
            }
        }

        #region IUpdateQuery Members

        /// <summary>
        /// Get the conditional of the update query
        /// </summary>
        public IConditional Conditional
        {
            get { return m_cond; }
        }

        /// <summary>
        /// Get the attribute definitions that are part of the udpate
        /// </summary>
        public IAttributeDefinition[] AttributeDefinitions
        {
            get { return m_attrDefs; }
        }

        /// <summary>
        /// Get the values of the attributes that are part of the udpate
        /// </summary>
        public IValueTypeOperand[] Values
        {
            get { return m_vals; }
        }

        /// <summary>
        /// Get the entity the attributes are part of
        /// </summary>
        public IEntityDefinition EntityDefinition
        {
            get { return m_entity; }
        }

        #endregion

        #region ISQLToolkitModelElement Members

        // SQL 92 format:
        //
        // UPDATE <table name> SET <attribute1>=<val1> {,<attributen>=<valn>}
        //    {WHERE <search condition>}
        public override StructuredQueryType Type
        {
            get { return StructuredQueryType.UPDATE; }
        }
        #endregion

        #region IStructuredQuery Members
        /// <summary>
        /// this states whether the query will be add to the query cache irrespective whether it are dynamic or not. User can overwrite the default setting too.
        /// </summary>
        internal override bool Cacheable
        {
            get
            {
                // Once false, this stays false, because a query rendered with NULL or with string
                // parameters is never put back in the cache.
                if (!m_Cacheable)
                    return false;

                m_Cacheable = GetCacheable();
                return m_Cacheable;
            }
        }

        /// <summary>
        /// Gets the list of query parameters
        /// </summary>
        public override IList<IParameterOperand> Parameters
        {
            get
            {
                if (m_Parameters == null)
                    m_Parameters = GetParameters();

                return m_Parameters;
            }
        }

        private bool m_Cacheable = true;
        private IList<IParameterOperand> m_Parameters;

        private bool GetCacheable()
        {
            // Each value is cast to ValueTypeOperand inside the loop, so any other
            // IValueTypeOperand implementation throws InvalidCastException here.
            foreach (ValueTypeOperand value in m_vals)
            {
                ParameterOperand paramOperand = value as ParameterOperand;

                // String parameters make the query uncacheable, presumably because their rendered
                // text depends on the bound value.
                if (null != paramOperand && QueryFormation.QueryBuilder.IsStringType(paramOperand.DataType))
                    return false;
            }

            return true;
        }

        public override string GetSql(IDbConnection connection, string schema, IValueOperand[] parameterBindings)
        {
            string cachedString = GetCachedSql(connection);

            if (!String.IsNullOrEmpty(cachedString))
            {
                //we want this in there to help determine whether we are passing nulls as parameters.
                //we are not allowed to cache SQL code with nulls, because update SQL does not include IS NULL
                bool containsNulls = false;
                if (parameterBindings != null)
                    foreach (IValueOperand o in parameterBindings)
                    {
                        // A null binding, or a binding that wraps DBNull, renders as SET col =
                        // NULL, which differs from the parameter text. Cached text must not be
                        // reused in that case.
                        containsNulls = (o == null) || (o.Value == null) || (o.Value.Object is DBNull);
                        if (containsNulls)
                            break;
                    }
                //null not in the parameters so we can return the cached sql
                if (!containsNulls)
                    return cachedString;
            }

            StringBuilder strbldr = new StringBuilder();
            if (String.IsNullOrEmpty(schema))
                strbldr.AppendFormat("UPDATE {0} SET ", m_entity.TableName);
            else
                strbldr.AppendFormat("UPDATE {0}.{1} SET ", schema, m_entity.TableName);

            int count = 0;
            foreach (IAttributeDefinition attrDef in m_attrDefs)
            {
                ValueTypeOperand curValue = m_vals[count] as ValueTypeOperand;
                if (count > 0)
                    strbldr.Append(",");

                if (curValue != null)
                {
                    string tableNameAndColumn = TableNameAndColumn(m_entity.TableName, attrDef.Name);

                    strbldr.AppendFormat("{0} = ", tableNameAndColumn);

                    //is this operand a parameter?
                    ParameterOperand param = curValue as ParameterOperand;
                    if ((param != null) && parameterBindings != null)
                    {
                        //yes, then we will need to find the parameter
                        IValueOperand bindValue = parameterBindings[param.Position];

                        //is this an array value?
                        if (bindValue != null && bindValue.Value != null && bindValue.Value.Object is object[])
                        {
                            curValue.GetSql(strbldr, connection, schema, parameterBindings);
                        }
                        else if (bindValue == null || bindValue.Value == null || bindValue.Value.Object is DBNull)
                        {
                            //don't cache null parameter queries
                            m_Cacheable = false;

                            strbldr.Append("NULL");
                        }
                        else
                        {
                            curValue.GetSql(strbldr, connection, schema, parameterBindings);
                        }
                    }
                    else
                    {
                        curValue.GetSql(strbldr, connection, schema, parameterBindings);
                    }
                }
                else
                {
                    // Values that are not ValueTypeOperand fall back to their own Sql with a bare
                    // column name, without the table qualifier used above.
                    strbldr.AppendFormat("{0} = {1}", attrDef.Name, m_vals[count].Sql);
                }


                count++;
            }

            // Conditional
            if ((m_cond != null) && (m_cond is Conditional))
            {
                strbldr.Append(" WHERE ");
                ((Conditional)m_cond).GetSql(strbldr, connection, schema, parameterBindings);
            }

            // The built text is stored for this connection and returned, so the next call with
            // non-null bindings can reuse it; text with a NULL literal is returned uncached.
            return m_Cacheable ? CacheSql(strbldr.ToString(), connection) : strbldr.ToString();
        }

        public override IModel Model
        {
            get { return m_entity.Model; }
        }

        #endregion

        private IList<IParameterOperand> GetParameters()
        {
            List<IParameterOperand> parameters = new List<IParameterOperand>();

            // Conditional parameters are listed before the SET values, even though the SET clause
            // comes before WHERE in the SQL text.
            if (m_cond != null)
                parameters.AddRange(((Conditional)m_cond).GetParameters());
            
            foreach (IValueTypeOperand value in m_vals)
            {
                if (value is IParameterOperand)
                    parameters.Add((IParameterOperand)value);
            }

            return parameters;
        }
    }
}
