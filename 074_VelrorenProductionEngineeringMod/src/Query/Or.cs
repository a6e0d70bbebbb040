/*
 * Joins two predicates with the "||" symbol through BinaryPredicate. Create lets shared base code
 * rebuild the same node type from new operands, and Clone deep-copies both operands.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Query
{
    class Or : BinaryPredicate
    {
        public Or(Predicate left, Predicate right)
            : base(left, "||", right)
        {
        }

        internal override BinaryPredicate Create(Predicate left, Predicate right)
        {
            return new Or(left, right);
        }

        public override object Clone()
        {
            return new Or(this.LeftHandSide.Clone() as Predicate, this.RightHandSide.Clone() as Predicate);
        }
    }
}
