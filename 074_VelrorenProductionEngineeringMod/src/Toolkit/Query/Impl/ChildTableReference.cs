/*
 * Wraps a child select query as a derived table in a FROM clause, written as the subquery in
 * parentheses followed by the main table's correlation name. The constructor scans the subquery's
 * selected operands once to fix the main table reference and the operands kept as its key columns.
 * GetSql later renames that correlation name inside the subquery text, so the outer alias can
 * reuse the same name. Caching and parameters come straight from the child query.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
    public class ChildTableReference : TableReference, IChildTableReference
    {
        #region Constructors

        internal ChildTableReference(ISelectQuery subQuery)
        {
            m_ChildQuery = subQuery;
            List<IOperand> mainTables = new List<IOperand>();
            foreach (var s in subQuery.AttributeExpression.SelectedOperands)
            {
                IAttributeOperand o = s as IAttributeOperand;
                if (o != null)
                {
                    // The first attribute operand found decides the main table; operands that are
                    // not attribute operands are skipped, and if the subquery selects none, the
                    // reference stays null and the key array is empty.
                    if (m_MainTableReference == null)
                    {
                        m_MainTableReference = o.SimpleTableReference;
                    }
                    if (m_MainTableReference.QueryEntity == o.SimpleTableReference.QueryEntity)
                    {
                        mainTables.Add(s);
                    }
                    else
                    {
                        // if the referenced table has different name. check the OrderSpecifications
                        // of subquery
                        foreach (var os in subQuery.OrderSpecifications)
                        {
                            // An operand from another entity is kept once for each order
                            // specification that names the same entity and attribute, so two
                            // matching specifications add it twice.
                            if ((os.Operand as AttributeOperand).SimpleTableReference.QueryEntity == o.SimpleTableReference.QueryEntity
                                && (os.Operand as AttributeOperand).AttributeDefinition.Name == o.AttributeDefinition.Name
                                && m_MainTableReference.QueryEntity != o.SimpleTableReference.QueryEntity)
                            {
                                mainTables.Add(o);
                            }
                        }
                    }
                }
            }
            m_MainTablePrimaryKeys = mainTables.ToArray();
        }

        #endregion

        #region Private Fields

        private ISelectQuery m_ChildQuery;
        private ISimpleTableReference m_MainTableReference;
        private IOperand[] m_MainTablePrimaryKeys;

        #endregion

        #region Public Properties

        public ISelectQuery ChildQuery
        {
            get
            {
                return m_ChildQuery;
            }
        }

        public ISimpleTableReference MainTableReference
        {
            get
            {
                return m_MainTableReference;
            }
        }

        public IOperand[] MainTablePrimaryKeys
        {
            get
            {
                return m_MainTablePrimaryKeys;
            }
        }

        internal override bool Cacheable
        {
            get
            {
                return ((SelectQuery)m_ChildQuery).Cacheable;
            }
        }

        #endregion

        #region Internal Methods

        public override string Sql
        {
            get
            {
                StringBuilder strBuilder = new StringBuilder();
                GetSql(strBuilder);
                return strBuilder.ToString();
            }
        }

        public override TableReferenceType Type
        {
            get
            {
                return TableReferenceType.CHILD_TABLE_REFERENCE;
            }
        }

        internal void GetSql(StringBuilder strBuilder)
        {
            GetSql(strBuilder, null, null, null);
        }

        internal void GetSql(StringBuilder strBuilder, IValueOperand[] parameterBindings, IDbConnection connection,
            string schema)
        {
            string mainTableCN = m_MainTableReference.CorrelationName;
            // Example: a correlation name T1 gives T12 for the copy used inside the subquery.
            string sqMainTableCN = string.Format(CultureInfo.InvariantCulture, "{0}2", mainTableCN);
            StringBuilder sqSql = new StringBuilder();
            sqSql.Append(((SelectQuery)m_ChildQuery).GetSql(connection, schema, parameterBindings));
            // This is a plain text replace, so every occurrence of the name in the subquery SQL is
            // renamed: SELECT T1.ID FROM PARTS T1 becomes SELECT T12.ID FROM PARTS T12, and the
            // appended text is (SELECT T12.ID FROM PARTS T12) T1.
            sqSql.Replace(mainTableCN, sqMainTableCN);
            strBuilder.AppendFormat("({0}) {1}",
                sqSql.ToString(), mainTableCN);
        }

        internal override IList<IParameterOperand> GetParameters()
        {
            // The parameter list is the child query's own list, in its order.
            return ((SelectQuery)m_ChildQuery).Parameters;
        }
        #endregion
    }
}
