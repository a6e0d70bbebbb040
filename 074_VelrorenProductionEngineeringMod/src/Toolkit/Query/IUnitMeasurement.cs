/*
 * Node in a tree of measurements, with a parent, children, a base measurement and an untyped
 * enumerator over its units.
 */
using System;
using System.Collections;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface IUnitMeasurement : IUnitCatalogItem, IComparable
  {
    IBaseMeasurement BaseMeasurement { get; }

    IUnitMeasurement[] Children { get; }

    string Description { get; }

    string Name { get; }

    IUnitMeasurement Parent { get; }

    IEnumerator Units { get; }
  }
}
