using System;
using System.Data;
using System.Text;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
    ///<summary>Creates an instance of the string value function type. 
    /// Ex: UPPER (ATTRIBUTEOPERAND), LOWER (ATTRIBUTEOPERAND)..</summary>
    ///<class>IScalarFunctionOperand</class>
    public class ScalarFunctionOperand : Operand, IScalarFunctionOperand
    {
        #region private members

        private ScalarFunctionType m_funcType;
        private IAttributeOperand[] m_attrParams;
        #endregion

        #region constructors

        ///<summary> Constructor for the IScalarFunctionOperand.</summary>
        /// <param name = "funcType"> This represents the type of the IFunctionOperand.
        /// Refer<c>ScalarFunctionOperand</C> for details. </param>
        /// <param name ="attrParams"> This represents the actual operands to be used
        ///for the function.</param>
        /// <exception cref = "ArgumentException"> If funcType is not of the defined
        /// type of <c> funcType </c>.</exception>
        /// <exception cref = "ArgumentException"> If attrParams are not valid in the
        /// defined context.</exception>
        public ScalarFunctionOperand(ScalarFunctionType funcType, IAttributeOperand[] attrParams)
        {
            if (funcType == null)
            {
                throw new ArgumentNullException("funcType");
            }
            if (attrParams == null)
            {
                throw new ArgumentNullException("attrParams");
            }

            // Only these four single-argument functions are allowed.
            if (!funcType.Equals(ScalarFunctionType.ABS) && 
                !funcType.Equals(ScalarFunctionType.CHAR_LENGTH) && 
                !funcType.Equals(ScalarFunctionType.LOWER) && 
                !funcType.Equals(ScalarFunctionType.UPPER))
            {
                throw new ArgumentException(ResourceHelper.Exception_InvalidOperandType(funcType.ToString(), "funcType"));
            }

            // An empty array is rejected because GetSql reads the first element without any check.
            if (attrParams.Length == 0)
            {
                throw new ArgumentException(ResourceHelper.Exception_InvalidFunctionOperands(funcType.ToString()));
            }

            m_funcType = funcType;
            m_attrParams = attrParams;

        }
        #endregion

        #region IScalarFunctionOperand Members

        ///<summary> Returns the operand list that forms the function parameters.
        /// Refer - <c>IOperand</c></summary>
        public IAttributeOperand[] Parameters
        {
            get { return m_attrParams; }
        }

        ///<summary> Returns the type of Function operand.
        /// Refer - <c>IOperand</c>.</summary>
        public ScalarFunctionType Type
        {
            get { return m_funcType; }
        }

        #endregion

        #region Operand Overrides
        /// <summary>
        /// The <c>DataType</c> of this operand.
        /// </summary>
        /// <returns> OperandType.</returns>
        public override QueryDataTypes DataType
        {
            get { return null; }
        }

        /// <summary>
        /// The <c>TypeName</c> of this operand.
        /// </summary>
        /// <returns> String.</returns>
        public override string DataTypeName
        {
            get
            {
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
            get { return OperandType.SCALAR_FUNCTION_OPERAND; }
        }

        ///<summary> This is the IOperand interface over-ridden method to return the
        /// Sql representation of the operand i.e. <c>IFunctionOperand</c>.</summary>
        /// <returns> string representation of the Function Operand (called
        /// Function Operand) in Sql.</returns>
        public override string Sql
        {
            get
            {
                StringBuilder strBuilder = new StringBuilder();
                GetSql(strBuilder);
                return strBuilder.ToString();
            }
        }

        ///<summary> This is the IOperand interface over-ridden method to return the
        /// Sql representation of the operand i.e. <c>IFunctionOperand</c>.
        /// The results are populated in the supplied string builder.</summary>
        /// <param name = "strBuilder">output parameter to receive the Sql output.</param> 
        internal override void GetSql(StringBuilder strBuilder)
        {
            GetSql(strBuilder, null, null, null);
        }

        /// <summary>
        /// Only the first attribute operand is rendered; any further ones are ignored. The output
        /// has the form FUNC(alias.attr), for example UPPER(t1.NAME). The schema, connection and
        /// bindings arguments are not used.
        /// </summary>
        internal override void GetSql(StringBuilder strBuilder, IDbConnection connection, string schema, IValueOperand[] parameterBindings)
        {
            strBuilder.AppendFormat("{0}({1}.{2})", m_funcType.Sql, m_attrParams[0].SimpleTableReference.CorrelationName, m_attrParams[0].AttributeDefinition.Name);
        }

        #endregion
    }
}
