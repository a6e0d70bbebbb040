/*
 * Common base of table sources in a query: SQL text and reference kind.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface ITableReference
  {
    string Sql { get; }
    TableReferenceType Type { get; }
  }
}
