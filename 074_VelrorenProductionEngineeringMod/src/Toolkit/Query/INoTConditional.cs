/*
 * NOT of one inner conditional.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface INOTConditional : IConditional
  {
    IConditional Conditional { get; }
  }
}
