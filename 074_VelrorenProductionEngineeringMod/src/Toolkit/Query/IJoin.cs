/*
 * Join between a primary entity and a secondary entity with a join type.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface IJoin
  {
    IEntityDefinition PrimaryEntity { get; }

    IEntityDefinition SecondaryEntity { get; }

    JoinType Type { get; }
  }
}
