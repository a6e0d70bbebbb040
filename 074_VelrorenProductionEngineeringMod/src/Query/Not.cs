/*
 * Negates one predicate with the "!" symbol. Create rebuilds the same node type around a new
 * subject, and Clone deep-copies the subject.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Query
{
    class Not : UnaryPredicate
    {
        public Not(Predicate subject)
            : base(subject, "!")
        {
        }

        internal override UnaryPredicate Create(Predicate subject)
        {
            return new Not(subject);
        }

        public override object Clone()
        {
            return new Not(this.Subject.Clone() as Predicate);
        }
    }
}
