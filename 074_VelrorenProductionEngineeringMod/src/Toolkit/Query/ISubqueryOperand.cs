/*
 * Operand wrapping a nested select query.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface ISubqueryOperand : IOperand
  {
    ISelectQuery Subquery { get; }
  }
}
