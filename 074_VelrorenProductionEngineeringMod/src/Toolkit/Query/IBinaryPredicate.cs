/*
 * Predicate with a second operand. The second IPredicate is fully qualified because the
 * unqualified name resolves to the IPredicate in this namespace.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Query;


namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query 
{
  public interface IBinaryPredicate : IPredicate, IConditional, Velroren.Production.Engineering.Model.Infrastructure.Query.IPredicate
  {
    IOperand SecondOperand { get; }
  }
}
