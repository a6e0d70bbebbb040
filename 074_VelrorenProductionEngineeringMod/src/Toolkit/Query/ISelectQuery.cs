/*
 * Select query that adds to IQuery the list of entity definitions and the legacy Joins array.
 */
using System;


namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{

  public interface ISelectQuery : IQuery
  {
    IEntityDefinition[] EntityDefinitions { get; }

    [Obsolete("Create a select query with a joined table reference (IJoinedTableReference) to create a query with a join.")]
    IJoin[] Joins { get; }
  }
}
