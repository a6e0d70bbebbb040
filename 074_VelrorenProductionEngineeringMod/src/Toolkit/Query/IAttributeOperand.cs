/*
 * Query operand naming one attribute within a simple table reference, with its correlation name
 * and AS flag. It is comparable to other attribute operands.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface IAttributeOperand : IOperand, IComparable<IAttributeOperand>
  {
    IAttributeDefinition AttributeDefinition { get; }

    [Obsolete("Use SimpleTableReference.QueryEntity instead")]
    IEntityDefinition QueryEntityDefinition { get; }

    ISimpleTableReference SimpleTableReference { get; }

    string CorrelationName { get; }

    bool AS { get; }
  }
}
