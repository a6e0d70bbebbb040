/*
 * Interface form of an argument-less evaluator that yields an object.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Query.Internal.Functional
{
  internal interface IGenerator
  {
    object Eval();
  }
}
