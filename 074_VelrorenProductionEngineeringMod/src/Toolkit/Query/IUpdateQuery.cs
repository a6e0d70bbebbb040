/*
 * Insert-shaped query plus a conditional that selects the rows to update.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface IUpdateQuery : IInsertQuery
  {
    IConditional Conditional { get; }
  }
}
