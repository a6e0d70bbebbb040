/*
 * A predicate with no condition. It renders as an empty string, so it adds nothing when a query is
 * turned into text.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Query
{
    class Tautology : Predicate
    {
        public override string ToString()
        {
            return string.Empty;
        }

        public override object Clone()
        {
            return new Tautology();
        }
    }
}
