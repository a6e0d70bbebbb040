/*
 * Table reference for a join. It holds the left and right sides, the join type, the relationship
 * and conditional, natural and USING flags, the source and target simple tables, and every simple
 * table it spans.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface IJoinedTableReference : ITableReference
  {
    IRelationship JoinRelationship { get; }
    ISimpleTableReference JoinSourceTableReference { get; }
    ISimpleTableReference JoinTargetTableReference { get; }
    IConditional JoinConditional { get; }
    JoinType JoinType { get; }
    ITableReference Left { get; }
    ITableReference Right { get; }
    bool NaturalJoin { get; }
    bool Using { get; }
    IEnumerable<ISimpleTableReference> SimpleTableReferences { get; }
  }
}
