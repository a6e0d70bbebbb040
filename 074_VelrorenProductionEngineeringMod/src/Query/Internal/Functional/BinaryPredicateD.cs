/*
 * Delegate form of a two-argument test that returns true or false.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Query.Internal.Functional
{
  internal delegate bool BinaryPredicateD(object x, object y);
}
