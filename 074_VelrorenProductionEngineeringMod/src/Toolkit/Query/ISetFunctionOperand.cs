/*
 * Set function applied to one attribute operand.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{

  public interface ISetFunctionOperand : IOperand
  {
    IAttributeOperand AttributeOperand { get; }

    SetFunctionType Type { get; }
  }
}
