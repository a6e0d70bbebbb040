using System;
using System.Data;
using System.Text;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
    /// <summary> Sub-interface of <c>ICondition</C> that designates a "true/false" test.
    /// Refer - SQL: 1999, Part2, section 6.35 for details.</summary>
    /// <class>IPredicate</class>
    public class Predicate : Conditional, IPredicate
    {
        #region Private & Protected Members

        private PredicateOperator m_operator;
        private IOperand m_operand;

        #endregion

        #region constructors

        ///<summary> Constructor not using any simpletable to get the attribute defination.</summary>
        ///<param name="oprtor"> Oprator to be used in the predicate.</param>
        ///<param name="oprand">The operand to be part of the predicate.</param>		
        ///<exception cref="ArgumentNullException">null operator or operand is sent.</exception>		
        public Predicate(PredicateOperator oprtor, IOperand oprand)
        {
            if (oprtor == null)
            {
                throw new ArgumentNullException("oprtor");
            }
            if (oprand == null)
            {
                throw new ArgumentNullException("oprand");
            }

            m_operator = oprtor;
            m_operand = oprand;
        }
        #endregion

        #region public methods

        #region IPredicate Members

        /// <summary> Returns the predicate operator.</summary>
        ///<returns> PredicateOperator.</returns>
        public PredicateOperator Operator
        {
            get { return m_operator; }
        }

        /// <summary> Returns the operand that is part of this predicate.</summary>
        ///<returns> IOperand.</returns>
        public IOperand Operand
        {
            get { return m_operand; }
        }
        #endregion
        #endregion

        #region Conditional Overrides

        #region IConditional Members

        /// <summary>Returns the conditional type..</summary>
        public override ConditionalType Type
        {
            get { return ConditionalType.PREDICATE; }
        }

        /// <summary>
        /// Returns the sql representation of <c>IPredicate</c>.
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

        internal override void GetSql(StringBuilder strBuilder)
        {
            GetSql(strBuilder, null, null, null);
        }

        /// <summary>
        /// Returns the Sql representation of the IConditional
        /// </summary>
        /// <param name="strBuilder">Represents the string builder the sql
        /// representation will be outputted to.</param>
        internal override void GetSql(StringBuilder strBuilder, IDbConnection connection, string schema, IValueOperand[] parameterBindings)
        {
            ((Operand)m_operand).GetSql(strBuilder, connection, schema, parameterBindings);

            // Only IS NULL and IS NOT NULL are rendered. Any other operator throws here, after the
            // operand has already been appended to strBuilder, so that builder is left partly
            // written.
            if (!m_operator.Equals(PredicateOperator.IS_NULL) && !m_operator.Equals(PredicateOperator.IS_NOT_NULL))
            {
                throw new NotSupportedException(ResourceHelper.Exception_InvalidPredicateOperator(m_operator.ToString()));
            }
            strBuilder.AppendFormat(" {0}", m_operator.Sql);
        }
        #endregion

        /// <summary>
        /// A parameter is reported only when the operand itself is a ParameterOperand. Parameters
        /// inside other operand types are not collected here.
        /// </summary>
        internal override IList<IParameterOperand> GetParameters()
        {
            if (m_operand is ParameterOperand)
            {
                return new IParameterOperand[] { (IParameterOperand)m_operand };
            }
            return new IParameterOperand[0];
        }
        #endregion
    }
}
