/*
 * Metadata for one attribute of an entity: its query data type and type name, unit measurement,
 * optionality, extra properties and bulk flag. It is comparable for ordering.
 */
using System;
using System.Collections;


namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{

  public interface IAttributeDefinition : IComparable
  {
    QueryDataTypes DataType { get; }

    string DataTypeName { get; }

    string Description { get; }

    IEntityDefinition Entity { get; }

    IUnitMeasurement Measurement { get; }

    string Name { get; }

    Optionality Optionality { get; }

    IDictionary Properties { get; }

    bool IsBulk { get; }
  }
}
