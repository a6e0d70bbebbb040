/*
 * Delegate form of a two-argument function from objects to an object.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Query.Internal.Functional
{
  internal delegate object BinaryFunctionD(object x, object y);
}
