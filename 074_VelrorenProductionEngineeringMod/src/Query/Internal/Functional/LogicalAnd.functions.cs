/*
 * Combines two unary predicates so that a subject passes only when both of them accept it.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Query.Internal.Functional
{
    internal sealed class LogicalAnd : LogicalOperationBase
    {
        public LogicalAnd(IUnaryPredicate left, IUnaryPredicate right)
            : base(left,right)
        {}

        public override bool Eval(object subject)
        {
            // Short-circuits: right_ is never evaluated when left_ returns false.
            return left_.Eval(subject) && right_.Eval(subject);
        }
    }
}
