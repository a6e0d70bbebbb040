/*
 * Query parts: a row limit, selected attributes, a table reference, a filter conditional and
 * ordering terms.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface IQuery : IStructuredQuery
  {
    int RowLimit { get; }

    IAttributeExpression AttributeExpression { get; }

    IConditional Conditional { get; }

    ITableReference TableReference { get; }

    IOrderSpecification[] OrderSpecifications { get; }
  }
}
