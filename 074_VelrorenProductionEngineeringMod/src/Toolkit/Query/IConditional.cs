/*
 * Common base of query conditions: SQL text and a conditional type.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface IConditional
  {
    string Sql { get; }
    ConditionalType Type { get; }
  }
}
