/*
 * Condition made of one operand and a predicate operator.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{

  public interface IPredicate : IConditional
  {
    IOperand Operand { get; }

    PredicateOperator Operator { get; }
  }
}
