/*
 * Table reference built from a child select query, tied to a main table reference and its primary
 * key operands.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface IChildTableReference : ITableReference
  {
    ISelectQuery ChildQuery { get; }
    ISimpleTableReference MainTableReference { get; }
    IOperand[] MainTablePrimaryKeys { get; }
  }
}
