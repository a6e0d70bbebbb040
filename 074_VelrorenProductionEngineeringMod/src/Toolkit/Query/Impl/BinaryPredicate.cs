using System;
using System.Text;
using System.Collections.Generic;
using System.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
    /// <summary>
    /// A comparison between two operands, such as COL = ?, COL IN (...) or COL LIKE ?. The
    /// generated SQL depends on the bound values, so callers must check Cacheable after calling
    /// GetSql.
    /// </summary>
    public class BinaryPredicate : Predicate, IBinaryPredicate
    {
        #region Constructors

        internal BinaryPredicate(IOperand firstOpd, PredicateOperator optor,
            IOperand secOpd)
            : base(optor, firstOpd)
        {
            #region Check Arguments
            if (secOpd == null)
                throw new ArgumentNullException("secOpd");
            // Only these comparison operators are accepted. Any other operator throws here, so a
            // BinaryPredicate can never hold one.
            if (!(optor.Equals(PredicateOperator.EQUAL_TO)
                    || optor.Equals(PredicateOperator.GREATER_THAN)
                    || optor.Equals(PredicateOperator.GREATER_THAN_OR_EQUAL_TO)
                    || optor.Equals(PredicateOperator.IN)
                    || optor.Equals(PredicateOperator.LESS_THAN)
                    || optor.Equals(PredicateOperator.LESS_THAN_OR_EQUAL_TO)
                    || optor.Equals(PredicateOperator.LIKE)
                    || optor.Equals(PredicateOperator.NOT_EQUAL_TO)
                    || optor.Equals(PredicateOperator.NOT_IN)
                    || optor.Equals(PredicateOperator.NOT_LIKE)
                    || optor.Equals(PredicateOperator.NOT_SIMILAR_TO)
                    || optor.Equals(PredicateOperator.SIMILAR_TO)))
                throw new ArgumentException(ResourceHelper.Exception_InvalidPredicateOperator(optor.ToString()));
            #endregion

            m_secOperand = secOpd;
        }

        #endregion

        #region Public Properties

        public IOperand SecondOperand
        {
            get
            {
                return m_secOperand;
            }
        }

        public override ConditionalType Type
        {
            get
            {
                return ConditionalType.BINARY_PREDICATE;
            }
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

        internal override void GetSql(StringBuilder strBuilder)
        {
            GetSql(strBuilder, null, null, null);
        }

        internal override void GetSql(StringBuilder strBuilder, IDbConnection connection, string schema, IValueOperand[] parameterBindings)
        {
            Operand leftOperand = (Operand)Operand;
            Operand rightOperand = (Operand)SecondOperand;
            // This is null when the right side is not a parameter. In that case the IS NULL
            // rewrite below is skipped, even if the right side is a literal null.
            ParameterOperand param = rightOperand as ParameterOperand;

            // Check to see if we're doing an EQUAL_TO or a NOT_EQUAL_TO
            // against a null value (ie SELECT * FROM TABLE1 WHERE COL = NULL
            // or SELECT * FROM TABLE1 WHERE COL NOT EQUAL NULL.
            if ((Operator == PredicateOperator.EQUAL_TO
                || Operator == PredicateOperator.NOT_EQUAL_TO)
                && param != null
                && parameterBindings != null
                && QueryFormation.QueryBuilder.IsNull(parameterBindings[param.Position].Value.Object))
            {
                // The layers above this are not able to support
                // caching a query that uses an IsNull value.  This is because 
                // the parameter collection of the query is changed by the time
                // the caching starts to use it.
                m_Cacheable = false;
                // For Oracle, can't use the '?' parameter -- has to be left
                // as the 'NULL' SQL standard paradigm.

                // A comparison with a literal null never returns true, even when the 
                // literal is compared to null (http://msdn.microsoft.com/en-us/library/aa937307(SQL.80).aspx).
                // Use IS NULL or IS NOT NULL instead.

                leftOperand.GetSql(strBuilder, connection, schema, parameterBindings);
                // If the binding is null, "COL = ?" becomes "COL IS NULL" and "COL <> ?" becomes
                // "COL IS NOT NULL". The right operand is not emitted.
                if (Operator == PredicateOperator.EQUAL_TO)
                {
                    strBuilder.AppendFormat(" IS NULL");                                        
                }
                else
                {
                    strBuilder.Append(" IS NOT NULL");
                }    
                          
                // An early return is needed here. Falling through would append the operator and
                // the right operand after the IS NULL text.
                return;
            }

            if (Operator == PredicateOperator.IN || Operator == PredicateOperator.NOT_IN)
            {
                // For IN and NOT_IN predicates, we need to have a seperate
                // binding for each parameter in the set in order to support
                // our attempt to speed up retrieval of cached queries (which
                // is effectively to do less string formatting).  In these cases
                // we'll gain more from enabling query caching than we can achieve
                // by doing the work of trying to calculate what binding data goes
                // for each parameter of this type.

                // If the left is a ParameterOperand

                ParameterOperand leftParam = leftOperand as ParameterOperand;
                if (null != leftParam)
                {
                    int leftPos = leftParam.Position;

                    // The bound value is written inline in place of the parameter marker, so this
                    // text is only valid for these bindings. A position past the end of the
                    // bindings leaves the marker unchanged.
                    if (null != parameterBindings && leftPos < parameterBindings.Length)
                    {
                        // This cast throws if a binding is not a ValueOperand.
                        leftOperand = (ValueOperand)parameterBindings[leftPos];
                        m_Cacheable = false;
                    }
                }

                // If the right is a ParameterOperand
                if (null!= param)
                {
                    int pos = param.Position;

                    // If there are binding values, format the Sql from those
                    // values
                    if (null != parameterBindings && pos < parameterBindings.Length)
                    {
                        rightOperand = (ValueOperand)parameterBindings[pos];
                        m_Cacheable = false;
                    }
                }
            }


            // The output is "left op right" with one space on each side of the operator, for
            // example "A.X IN (1,2)".
            leftOperand.GetSql(strBuilder, connection, schema, parameterBindings);
            strBuilder.AppendFormat(" {0} ", Operator.Sql);
            rightOperand.GetSql(strBuilder, connection, schema, parameterBindings);
        }

        /// <summary>
        /// Returns the base operand's parameters plus the second operand's. Array-typed parameters
        /// are skipped because GetSql writes their values inline instead of binding them.
        /// </summary>
        internal override IList<IParameterOperand> GetParameters()
        {
            IList<IParameterOperand> parameters =
                new List<IParameterOperand>(base.GetParameters());

            IParameterOperand param = m_secOperand as IParameterOperand;
            if (param != null)
                if (param.DataType != QueryDataTypes.STRING_ARRAY && param.DataType != QueryDataTypes.INTEGER_ARRAY)
                    parameters.Add(param);

            return parameters;
        }
        #endregion

        #region Private Fields

        private IOperand m_secOperand;

        #endregion

        /// <summary>
        /// Once GetSql has cleared m_Cacheable, this stays false for the life of the object.
        /// Otherwise, equality tests on character-typed parameters are never cached, and neither is
        /// an IN with any parameter.
        /// </summary>
        internal override bool Cacheable
        {
            get
            {
                if (m_Cacheable == false)
                {
                    return m_Cacheable;
                }

                if (Operator == PredicateOperator.EQUAL_TO ||
                        Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IParameterOperand paramOpd1 = Operand as IParameterOperand;
                    IParameterOperand paramOpd2 = SecondOperand as IParameterOperand;

                    // This is true only when neither side is an NVARCHAR, VARCHAR, CHAR or NCHAR
                    // parameter. Literals and non-parameter operands do not affect the result.
                    return (paramOpd1 == null ||
                            (paramOpd1.DataType != QueryDataTypes.NVARCHAR && paramOpd1.DataType != QueryDataTypes.VARCHAR && 
                            paramOpd1.DataType != QueryDataTypes.CHAR  && paramOpd1.DataType != QueryDataTypes.NCHAR )) &&
                            (paramOpd2 == null ||
                            (paramOpd2.DataType != QueryDataTypes.NVARCHAR && paramOpd2.DataType != QueryDataTypes.VARCHAR &&
                            paramOpd2.DataType != QueryDataTypes.CHAR  && paramOpd2.DataType != QueryDataTypes.NCHAR )); 
                }

                // If we're doing an IN or NOT IN predicate, only with
                // literal values (ie no parameters) then allow it to
                // be cacheable, given that we no longer have to 
                // do all the stringformatting to put it back together.

                if (Operator == PredicateOperator.IN ||
                        Operator == PredicateOperator.NOT_IN)
                {
                    if ((Operand is IParameterOperand) ||
                        (SecondOperand is IParameterOperand))
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        private bool m_Cacheable = true;

    }
}
