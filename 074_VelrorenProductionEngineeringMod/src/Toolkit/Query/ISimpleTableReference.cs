/*
 * Reference to a single entity, given directly or by a parameter operand, with a correlation name,
 * an AS flag and a requested lock.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{

  public interface ISimpleTableReference : ITableReference
  {
    string CorrelationName { get; }

    IEntityDefinition QueryEntity { get; }

    IParameterOperand QueryEntityParameter { get; }
    bool AS { get; }
    LockTypes LockRequest { get; }

  }
}
