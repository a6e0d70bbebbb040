/*
 * Predicate that takes a second and a third operand beside the first.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface ITrinaryPredicate : IPredicate, IConditional
  {
    IOperand SecondOperand { get; }

    IOperand ThirdOperand { get; }
  }
}
