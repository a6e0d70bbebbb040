/*
 * Unit of measure with a name, symbol, standard form, base measurement, scale and offset.
 * IsEquivalent compares it with another unit.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query 
{
   public interface IUnit : IUnitCatalogItem, IComparable
  {

    bool IsEquivalent (IUnit unit);

    IBaseMeasurement BaseMeasurement { get; }

    string Description { get; }

    string Name { get; }

    double Offset { get; }

    double Scale { get; }

    string StandardForm { get; }

    string Symbol { get; }
  }
}
