/*
 * Delegate form of an argument-less function that produces an object.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Query.Internal.Functional
{
  internal delegate object GeneratorD();
}
