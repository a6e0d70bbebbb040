/*
 * Delegate form of a one-argument function from object to object.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Query.Internal.Functional
{
  internal delegate object UnaryFunctionD(object x);
}
