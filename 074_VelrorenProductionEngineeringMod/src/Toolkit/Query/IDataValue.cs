/*
 * Typed query value with one accessor per primitive type, a Null flag, an Object form, and a unit
 * and entity. Datatype reports which query data type it holds.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface IDataValue : IComparable
  {
    QueryDataTypes Datatype();

    string DataTypeName();

    bool Boolean { get; }

    /// <summary>
    /// Typed sbyte, so the range is -128 to 127.
    /// </summary>
    sbyte Byte { get; }

    double Double { get; }

    float Float { get; }

    int Int { get; }

    long Long { get; }

    bool Null { get; }

    Object Object { get; }

    short Short { get; }

    string String { get; }

    IUnit Unit { get; }

    IEntityDefinition Entity { get; }
  }
}
