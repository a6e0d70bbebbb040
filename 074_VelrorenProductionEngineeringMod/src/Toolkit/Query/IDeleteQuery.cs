/*
 * Delete statement: the target entity and the conditional selecting rows.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface IDeleteQuery : IStructuredQuery
  {
    IConditional Conditional { get; } 
    IEntityDefinition EntityDefinition { get; }
  }
}
