/*
 * Query parameter placeholder identified by its position, with a maximum size.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface IParameterOperand : IValueTypeOperand, IOperand, IComparable
  {
    int Position { get; }
    int MaximumSize { get; }
  }
}
