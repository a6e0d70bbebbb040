/*
 * Predicate whose operand is a subquery operand.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface ISubqueryPredicate : IPredicate
  {
    ISubqueryOperand SubqueryOperand { get; }
  }
}
