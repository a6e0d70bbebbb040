/*
 * Operand that is not an attribute; its kind is given by NonAttributeType.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface INonAttributeOperand : IOperand
  {
    NonAttributeType Type { get; }
  }
}
