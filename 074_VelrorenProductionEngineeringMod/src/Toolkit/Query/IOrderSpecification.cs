/*
 * One ordering term: an operand, its direction and SQL text.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface IOrderSpecification
  {
    bool Ascending { get; }
    IOperand Operand { get; }
    string Sql { get; }
  }
}
