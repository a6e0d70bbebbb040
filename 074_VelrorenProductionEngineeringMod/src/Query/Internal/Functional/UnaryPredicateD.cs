/*
 * Delegate form of a one-argument test that returns true or false.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Query.Internal.Functional
{
  internal delegate bool UnaryPredicateD(object x);
}
