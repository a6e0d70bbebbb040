/*
 * Compound condition made of two conditionals joined by a logical operator.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface IBinaryConditional : IConditional
  {
    IConditional Conditional { get; }

    LogicalOperator LogicalOperator { get; }

    IConditional SecondConditional { get; }
  }
}
