/*
 * Named measurement with a description and a base unit description, comparable for ordering.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface IBaseMeasurement : IComparable
  {
    string BaseUnitDescription { get; }

    string Description { get; }

    string Name { get; }
  }
}
