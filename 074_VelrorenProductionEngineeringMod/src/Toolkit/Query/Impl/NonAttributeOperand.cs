using System;
using System.Data;
using System.Text;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
    /// <summary>
    /// Implementing the <c>INonAttributeOperand</c>.
    /// Refer - SQL: 1999,  Part2, section 6.24 for details.
    /// </summary>
    /// <class>INonAttributeOperand</class>
    public class NonAttributeOperand : Operand, INonAttributeOperand
    {
        #region Private Members
		
		/// <summary>
		/// Rendering depends entirely on this type's Sql text; the operand itself contributes
		/// nothing else.
		/// </summary>
		private NonAttributeType m_naType;
        #endregion

        #region public 		

		#region constructor
		
        public NonAttributeOperand(NonAttributeType naType)
        {
            m_naType = naType;
        }
		
		#endregion
		
        #region INonAttributeOperand Members

        /// <summary>
        /// Returns the type of the non-attribute operand.
        /// </summary>
        /// <returns>NonAttributeType - Returns the type of the <c>INonAttributeOperand</c></returns> 
        public NonAttributeType Type
        {
            get { return m_naType; }
        }

		#endregion

        #endregion

		#region Operand Overrides
		
		/// <summary>
        /// The <c>DataType</c> of this operand.
        /// </summary>
        /// <returns> OperandType.</returns>
        public override QueryDataTypes DataType
        {
            // Gives no data type, so DataTypeName is always null as well. Callers that check types
            // must allow for null.
            get { return null; }
        }

        /// <summary>
        /// The <c>TypeName</c> of this operand.
        /// </summary>
        /// <returns> String.</returns>
        public override string DataTypeName
        {
            get {
                if (DataType != null)
                    return DataType.ToString();
                else
                    return null;
            }
        }

        /// <summary>
        /// The type of this operand.
        /// </summary>
        /// <returns> OperandType.</returns>
        public override OperandType OperandType
        {
            get { return OperandType.NONATTRIBUTE_OPERAND; }
        }

        ///<summary> This is the <c>IOperand</c> interface over-ridden method to return the
        /// Sql representation of the operand i.e. non-attribute operand.</summary>
        /// <returns>Returns the Sql representation of the 
        /// non-attribute operand.</returns>
        public override string Sql
        {
            get
            {
                StringBuilder strBuilder = new StringBuilder();
                GetSql(strBuilder);
                return strBuilder.ToString();
            }
        }

        /// <summary> This is the IOperand interface over-ridden method to return the
        /// Sql representation of the operand i.e. non-attribute operand.
        /// The results are populated in the supplied string builder.</summary>
        /// <param name = "strBuilder">output parameter to receive the Sql output.</param> 
        internal override void GetSql(StringBuilder strBuilder)
        {
            GetSql(strBuilder, null, null, null);
        }

        /// <summary>
        /// Connection, schema and bindings are ignored, because the output does not depend on any
        /// table or parameter.
        /// </summary>
        internal override void GetSql(StringBuilder strBuilder, IDbConnection connection, string schema, IValueOperand[] parameterBindings)
        {
            strBuilder.AppendFormat("{0}", m_naType.Sql);
        }

		#endregion
    }
}
