using System;
using System.Text;
using System.Data;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
    // <summary>
    // The structured query subquery predicate object.
    // </summary>
    //
    public class SubqueryPredicate:Predicate,ISubqueryPredicate
    {
        // <summary>
        // Constructor for class.
        // </summary>
        //
        // <param name="oprtor">the operator for the query</param>
        // <param name="oprand">the operand for the query</param>
        //
        // <exception cref="ArgumentException">the operator specified is not valid as described
        // in the structured query design document</exception>
        // <exception cref="ArgumentNullException">the operand is null</exception>
        // <exception cref="ArgumentException">the operand is an aggregate operand and can't be
        // used as a predicate</exception>
        internal SubqueryPredicate(PredicateOperator oprtor, ISubqueryOperand oprand):base(oprtor,oprand)
        {
            // Only set-style operators make sense against a subquery. Any other operator throws
            // after the base constructor has already run.
            if ((oprtor != PredicateOperator.ALL) && (oprtor != PredicateOperator.ANY) && 
                (oprtor != PredicateOperator.EXISTS) && (oprtor != PredicateOperator.SOME)&&
                (oprtor != PredicateOperator.IN) && (oprtor != PredicateOperator.NOT_IN))
                throw new ArgumentException(ResourceHelper.Exception_InvalidPredicateOperator(oprtor.ToString()));
        }

        #region ISubqueryPredicate Members

        /// <summary>
        /// Gets the subquery operand 
        /// </summary>
        public ISubqueryOperand SubqueryOperand
        {
            get { return (ISubqueryOperand)Operand; }
        }
        #endregion

        #region ISQLToolkitModelElement Members

        internal override void GetSql(StringBuilder strBuilder, IDbConnection connection, string schema, IValueOperand[] parameterBindings) 
        {
            // The output has the form operator(subquery), for example "IN(SELECT ...)". There is
            // no space before the parenthesis.
            strBuilder.AppendFormat("{0}(", Operator.Sql);
            ((SubqueryOperand)Operand).GetSql(strBuilder, connection, schema, parameterBindings);
            strBuilder.Append(")");
        }

        #endregion

        internal override IList<IParameterOperand> GetParameters()
        {
            // The parameters come from the inner select only. Any parameters on the base operand
            // are replaced, not merged.
            return ((SelectQuery)((SubqueryOperand)Operand).Subquery).Parameters;
        }
    }
}
