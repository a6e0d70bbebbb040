/*
 * Operand carrying a literal data value.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{

  public interface IValueOperand : IValueTypeOperand, IOperand, IComparable
  {
    IDataValue Value { get; }
  }
}
