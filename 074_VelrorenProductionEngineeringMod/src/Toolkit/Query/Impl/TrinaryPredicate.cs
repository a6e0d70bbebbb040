namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Data;
    using global::System.Text;


    // <summary>
    // The structured query Predicate query trinary predicate push down information.
    // </summary>
    //
    public class TrinaryPredicate:Predicate,ITrinaryPredicate
    {
        private IOperand m_secondOperand;
        private IOperand m_thirdOperand;

        // <summary>
        // Constructor for class.
        // </summary>
        //
        // <param name="firstOprd">the first operand of the operation</param>
        // <param name="secOprd">the second operand of the operation</param>
        // <param name="thirdOprd">the third operand of the operation</param>
        // <param name="optor">the operator for this trinary operation</param>
        //
        // <exception cref="ArgumentNullException">the operand is null or operator is null</exception>
        // <exception cref="ArgumentException">the operator specified is not valid as described
        // in the structured query design document</exception>
        public TrinaryPredicate(IOperand firstOprd,IOperand secOprd,IOperand thirdOprd,PredicateOperator optor):base(optor,firstOprd)
        {
            if (secOprd == null)
                throw new ArgumentNullException("secOprd");
            if (thirdOprd == null)
                throw new ArgumentNullException("thirdOprd");
            // The base constructor runs before this check, so a null operator may already have
            // been used there before this line is reached.
            if (optor == null)
                throw new ArgumentNullException("optor");
            // Three operands only fit BETWEEN forms; the result reads "a BETWEEN b AND c".
            if ((!optor.Equals(PredicateOperator.BETWEEN)) && (!optor.Equals(PredicateOperator.NOT_BETWEEN)))
                throw new ArgumentException(ResourceHelper.Exception_InvalidPredicateOperator(optor.ToString()));

            m_secondOperand = secOprd;
            m_thirdOperand = thirdOprd;
        }


        #region ITrinaryPredicate Members
        // <summary>
        // The second operand in the operative.
        // </summary>
        public IOperand SecondOperand
        {
            get { return m_secondOperand; }
        }

        // <summary>
        // The third operand in the operative.
        // </summary>
        public IOperand ThirdOperand
        {
            get { return m_thirdOperand; }
        }
        #endregion

        #region ISQLToolkitModelElement Members

        // <summary>
        // The sql text for this trinary operation.
        // </summary>
        public override string Sql
        {
            get{
                StringBuilder strBuilder = new StringBuilder();
                GetSql(strBuilder);
                return strBuilder.ToString();
            }
        }

        #endregion

        // <summary>
        // Conditional type.
        // </summary>
        public override ConditionalType Type
        {
            get { return ConditionalType.TRINARY_PREDICATE; }
        }

        #region ISQLToolkitModelElement Members

        internal override void GetSql(StringBuilder strBuilder) 
        {
            GetSql(strBuilder, null, null, null);
        }

        internal override void GetSql(StringBuilder strBuilder, IDbConnection connection, string schema, IValueOperand[] parameterBindings) 
        {
            ((Operand)Operand).GetSql(strBuilder, connection, schema, parameterBindings);
            strBuilder.AppendFormat(" {0} ", Operator.Sql);
            ((Operand)m_secondOperand).GetSql(strBuilder, connection, schema, parameterBindings);
            // The text " AND " is fixed and has no format placeholders, so the empty argument
            // array adds nothing.
            strBuilder.AppendFormat(" AND ", Array.Empty<object>());
            ((Operand)m_thirdOperand).GetSql(strBuilder, connection, schema, parameterBindings);
        }
        #endregion

        internal override IList<IParameterOperand> GetParameters()
        {
            // Parameters are collected in the order first, second, third, so positions line up
            // with the left-to-right order of the SQL.
            List<IParameterOperand> parameters = new List<IParameterOperand>(base.GetParameters());

            if (m_secondOperand is IParameterOperand)
                parameters.Add((IParameterOperand)m_secondOperand);
            if (m_thirdOperand is IParameterOperand)
                parameters.Add((IParameterOperand)m_thirdOperand);

            return parameters;
        }
    }
}
