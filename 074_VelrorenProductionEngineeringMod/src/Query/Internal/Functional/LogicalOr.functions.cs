/*
 * Combines two unary predicates so that a subject passes when either one accepts it.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Query.Internal.Functional
{
    internal sealed class LogicalOr : LogicalOperationBase
    {
        public LogicalOr(IUnaryPredicate left, IUnaryPredicate right)
            : base(left,right)
        {}

        public override bool Eval(object subject)
        {
            // Short-circuits: right_ is skipped whenever left_ already returns true.
            return left_.Eval(subject) || right_.Eval(subject);
        }
    }
}
