/*
 * Insert statement for one entity, holding the attributes to set and the value operands for them.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{

  public interface IInsertQuery : IStructuredQuery
  {
    IAttributeDefinition[] AttributeDefinitions { get; }

    IEntityDefinition EntityDefinition { get; }

    IValueTypeOperand[] Values { get; }
  }
}
