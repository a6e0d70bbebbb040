using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
    /// <summary>
    /// Implementing the <c>INOTConditional</c>.
    /// </summary>
    /// <calss>INOTConditional</calss>
    public class NotConditional : Conditional, INOTConditional
    {
        #region Private Members
		
        /// <summary>
        /// This can be null or an IConditional that does not derive from Conditional. In either
        /// case GetSql writes nothing.
        /// </summary>
        private IConditional m_cond;
		
        #endregion

        #region Constructors
		
        public NotConditional(IConditional cond)
        {
            m_cond = cond;
        }
        #endregion

        #region INOTConditional Members

        /// <summary>
        /// Returns the operand of NOT operator.
        /// </summary>
        /// <returns> ICondition - returns the condition applied over the NOT.</returns>
        public IConditional Conditional
        {
            get { return m_cond; }
        }

        #endregion

        #region Conditional Overrides

        #region IConditional Members

        /// <summary>
        /// Returns the sql representation of the conditional.
        /// </summary>
        /// <returns>String - Returns the outputted the sql.</returns>
        public override string Sql
        {
            get
            {
                StringBuilder strBuilder = new StringBuilder();
                GetSql(strBuilder);
                return strBuilder.ToString();
            }
        }

        /// <summary>
        /// Returns the sql representation of the conditional.
        /// </summary>
        /// <param name="strBuilder">Represents the string builder the sql
        /// representation will be outputted to.</param>
        internal override void GetSql(StringBuilder strBuilder)
        {
            GetSql(strBuilder, null, null, null);
        }

        /// <summary>
        /// The inner condition is always wrapped in parentheses, so NOT applies to the whole of it
        /// whatever its operator precedence.
        /// </summary>
        internal override void GetSql(StringBuilder strBuilder, IDbConnection connection, string schema, IValueOperand[] parameterBindings)
        {
            if (m_cond is Conditional)
            {
                strBuilder.AppendFormat("NOT (");
                ((Conditional)m_cond).GetSql(strBuilder, connection, schema, parameterBindings);
                strBuilder.AppendFormat(")");
            }
        }

        /// <summary>
        /// Returns the type of the IConditional. 
        /// </summary>
        /// <returns>ConditionalType - Returns<c> NOT_CONDITIONAL </c>.</returns>
        public override ConditionalType Type
        {
            get { return ConditionalType.NOT_CONDITIONAL; }
        }
        #endregion

        /// <summary>
        /// Returns the inner condition's parameters unchanged, since NOT adds no parameters of its
        /// own. The cast assumes the inner condition derives from Conditional.
        /// </summary>
        internal override IList<IParameterOperand> GetParameters()
        {
            if (m_cond != null)
            {
                return ((Conditional)m_cond).GetParameters();
            }
            return new IParameterOperand[0];
        }
        #endregion
    }

}
