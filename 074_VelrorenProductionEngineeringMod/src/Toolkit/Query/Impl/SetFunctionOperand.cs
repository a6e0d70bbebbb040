#region [ Using Directives ]

using System;
using System.Data;
using System.Text;

#endregion [ Using Directives ]

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
    /// <summary>
    /// Represents operand that represents number value that is derived from a set of values.
    /// <br/> <para><b>Creation date    : </b>13th March 2008</para>
    /// <para><b>Creation time    : </b>12 PM </para>
    /// </summary>
    public class SetFunctionOperand : Operand, ISetFunctionOperand
    {
        #region [ Private Member Variables ]

        /// <summary>The type of this set function operand</summary>
        private SetFunctionType m_funcType;

        /// <summary>The attribute operand over which the set function needs to be applied</summary>
        private IAttributeOperand m_attrOprd;

        /// <summary>
        /// A boolean flag representing whether the attribute operand of this set
        /// function operand needs to have duplicates eliminated
        /// </summary>
        private bool m_distinct;

        #endregion [ Private Member Variables ]

        #region [ Constructor ]

        /// <summary>
        /// Constructor for the set function operand for the function type specified 
        /// over the specified attribute operand.
        /// </summary>
        /// <param name="funcType">The set function type enumerator that represents the type of this set function operand</param>
        /// <param name="attrOprd">The attribute operand over which the set function is to be applied</param>
        public SetFunctionOperand(SetFunctionType funcType, IAttributeOperand attrOprd)
            : this(funcType, attrOprd, false)
        {
        }

        /// <summary>
        /// Constructor for the set function operand for the function type specified 
        /// over the specified attribute operand.
        /// The boolean flag specifies whether duplicate values of the attribute 
        /// operand are to be eliminated by this set function operand or not
        /// </summary>
        /// <param name="funcType">The set function type enumerator that represents the type of this set function operand</param>
        /// <param name="attrOprd">The attribute operand over which the set function is to be applied</param>
        /// <param name="isDistinct">Boolean flag specififying whether duplicates are to be eliminated by this set function operand</param>
        public SetFunctionOperand(SetFunctionType funcType, IAttributeOperand attrOprd, bool isDistinct)
        {
            // The arguments are stored unchecked, so the attribute may be null.
            this.m_funcType = funcType;
            this.m_attrOprd = attrOprd;
            this.m_distinct = isDistinct;
        }

        #endregion [ Constructor ]

        #region [ Public Properties ]

        #region ISetFunctionOperand Members

        /// <summary>Gets the attribute backing this set function operand</summary>
        public IAttributeOperand AttributeOperand
        {
            get {return this.m_attrOprd; }
        }

        /// <summary>Gets the type of this set function operand</summary>
        public SetFunctionType Type
        {
            get { return this.m_funcType; }
        }

        #endregion

        #region IValueOperand members

        /// <summary>Gets the datatype of this set function operand</summary>
        public override QueryDataTypes DataType
        {
            // The result type follows the attribute's type, and is null when no attribute was
            // given.
            get { return this.m_attrOprd == null ? null : this.m_attrOprd.DataType; }
        }

        /// <summary>Gets the datatype name of this set function operand as defined in IDataTypes interface</summary>
        public override string DataTypeName
        {
            // Stays null rather than throwing when DataType is null.
            get { return DataType == null ? null : DataType.ToString(); }
        }

        #endregion

        #region IOperand members

        /// <summary>Gets the type of this operand</summary>
        public override OperandType OperandType
        {
            // The property is itself named OperandType, so the enum type has to be qualified
            // through Query to avoid resolving to the property.
            get { return Query.OperandType.SET_FUNCTION_OPERAND; }
        }

        /// <summary>Gets the sequel equivalent of this operand with placeholders for parameters</summary>
        public override string Sql
        {
            get
            {
                // A new builder is used on every read, so the SQL is rebuilt each time it is
                // requested.
                StringBuilder strBuilder = new StringBuilder();
                GetSql(strBuilder);
                return strBuilder.ToString();
            }
        }

        /// <summary>
        /// Appends the sequel equivalent of this operand into the supplied StringBuilder object 
        /// with placeholders for parameters 
        /// </summary>
        /// <param name="strBuilder">The StringBuilder to append the SQL to</param>
        internal override void GetSql(StringBuilder strBuilder)
        {
            // Passes no connection, schema or bindings, so parameters stay as placeholders.
            GetSql(strBuilder, null, null, null);
        }

        /// <summary>
        /// Appends the sequel equivalent of this operand into the 
        /// supplied StringBuilder object 
        /// </summary>
        /// <param name="strBuilder">The StringBuilder to append the SQL to</param>
        /// <param name="connection">The database connection</param>
        /// <param name="schema">The schema name for the query</param>
        /// <param name="parameterBindings">The parameter bindings to be used, if possible</param>
        internal override void GetSql(StringBuilder strBuilder, IDbConnection connection, string schema, IValueOperand[] parameterBindings)
        {
            // Only a concrete AttributeOperand is written out; any other implementation, or a null
            // attribute, appends nothing at all.
            if (m_attrOprd is AttributeOperand)
            {
                // If Type.Sql is COUNT and distinct is set, the output is "COUNT(DISTINCT " +
                // attribute SQL + ") ", trailing space included.
                strBuilder.AppendFormat("{0}(", m_funcType.Sql);

                if (m_distinct)
                {
                    // DISTINCT has to sit inside the parentheses, ahead of the attribute, so it
                    // must be appended after the opening bracket.
                    strBuilder.Append("DISTINCT ");
                }
              
                ((AttributeOperand)m_attrOprd).GetSql(strBuilder, connection, schema, parameterBindings);
                // The trailing space keeps the closing bracket apart from whatever fragment the
                // caller appends next.
                strBuilder.Append(") ");
            }
        }

        #endregion

        #endregion [ Public Properties ]
    }
}
