/*
 * Scalar function call operand that takes attribute operands as its arguments.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface IScalarFunctionOperand : IOperand
  {
    IAttributeOperand[] Parameters { get; }

    ScalarFunctionType Type { get; }
  }
}
