/*
 * Interface form of a function that evaluates two objects into one result.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Query.Internal.Functional
{
  internal interface IBinaryFunction
  {
    object Eval(object x, object y);
  }
}
