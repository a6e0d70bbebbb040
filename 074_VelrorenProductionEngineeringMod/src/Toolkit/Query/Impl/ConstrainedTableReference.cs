/*
 * Turns a simple table reference plus a column list and a condition into a derived table of the
 * form (SELECT columns FROM table WHERE condition) alias, so the filter applies before the outer
 * query uses the table. The condition's SQL is built first and its alias prefixes are removed,
 * because the inner select names the table without an alias. Caching needs both the table
 * reference and the condition to be cacheable, and parameters are gathered from both.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
    public class ConstrainedTableReference : TableReference, IConstrainedTableReference
    {
        #region Constructors

        internal ConstrainedTableReference(ISimpleTableReference table, IList<IOperand> attributes,
            IConditional constraints)
        {
            m_TableReference = table;
            m_Attributes = attributes;
            m_Constraints = constraints;
        }

        #endregion

        #region IQueryExpression Methods

        public override string Sql
        {
            get
            {
                StringBuilder strBuilder = new StringBuilder();
                GetSql(strBuilder);
                return strBuilder.ToString();
            }
        }

        internal void GetSql(StringBuilder strBuilder)
        {
            GetSql(strBuilder, null, null, null);
        }

        internal void GetSql(StringBuilder strBuilder, IValueOperand[] parameterBindings, IDbConnection connection,
            string schema)
        {
            StringBuilder attrExpr = new StringBuilder();
            // A null or empty attribute list selects every column with *; otherwise only the bare
            // attribute names are written, comma separated, with no alias prefix.
            if (m_Attributes == null || m_Attributes.Count <= 0)
                attrExpr.Append("*");
            else
            {
                attrExpr.Append(((IAttributeOperand)m_Attributes[0]).AttributeDefinition.Name);
                for (int i = 1; i < m_Attributes.Count; i++)
                    attrExpr.AppendFormat(",{0}",
                        ((IAttributeOperand)m_Attributes[i]).AttributeDefinition.Name);
            }

            StringBuilder constrExpr = new StringBuilder();
            ((Conditional)m_Constraints).GetSql(constrExpr, connection, schema, parameterBindings);
            // Example: with alias T1, the condition T1.STATUS = ? becomes STATUS = ?, giving
            // (SELECT ID,NAME FROM PARTS WHERE STATUS = ?) T1.
            constrExpr.Replace(string.Format("{0}.", m_TableReference.CorrelationName), string.Empty);

            // Need to use the table name rather than the entity name.  In various
            // cases these differ, eg CONFIGS and CONFIG_REFCO_1.
            string tableName = string.IsNullOrEmpty(schema) ? m_TableReference.QueryEntity.Name :
                string.Format("{0}.{1}", schema, m_TableReference.QueryEntity.Name);

            // The entity's TableName is the name written, prefixed with the schema and a dot when
            // a schema is given.
            tableName = string.IsNullOrEmpty(schema) ? m_TableReference.QueryEntity.TableName :
                string.Format("{0}.{1}", schema, m_TableReference.QueryEntity.TableName);

            strBuilder.AppendFormat("(SELECT {0} FROM {1} WHERE {2}) {3}",
                attrExpr.ToString(), tableName,
                constrExpr.ToString(), m_TableReference.CorrelationName);
        }

        internal override bool Cacheable
        {
            get
            {
                return ((SimpleTableReference)m_TableReference).Cacheable &&
                        ((Conditional)m_Constraints).Cacheable;
            }
        }

        internal override IList<IParameterOperand> GetParameters()
        {
            List<IParameterOperand> parameters = new List<IParameterOperand>();

            if (m_TableReference != null)
            {
                // Table parameters come before condition parameters in the returned list.
                parameters.AddRange(((TableReference)m_TableReference).GetParameters());
            }

            if (m_Constraints != null)
            {
                parameters.AddRange(((Conditional)m_Constraints).GetParameters());
            }

            return parameters;
        }
        #endregion

        #region Public Properties

        public override TableReferenceType Type
        {
            get
            {
                return TableReferenceType.CONSTRAINED_TABLE_REFERENCE;
            }
        }

        public IList<IOperand> Attributes
        {
            get { return m_Attributes; }
        }

        public ISimpleTableReference TableReference
        {
            get { return m_TableReference; }
        }

        public IConditional Constraints
        {
            get { return m_Constraints; }
        }
        #endregion

        #region Private Fields

        private IList<IOperand> m_Attributes;
        private ISimpleTableReference m_TableReference;
        private IConditional m_Constraints;

        #endregion
    }
}
