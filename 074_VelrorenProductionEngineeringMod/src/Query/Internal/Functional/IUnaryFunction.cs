/*
 * Interface form of a one-argument function from object to object.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Query.Internal.Functional
{
  internal interface IUnaryFunction
  {
    object Eval(object x);
  }
}
