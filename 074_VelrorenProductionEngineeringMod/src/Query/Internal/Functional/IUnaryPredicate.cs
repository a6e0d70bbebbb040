/*
 * One-argument predicate; its bool Eval hides the base interface's object-returning Eval.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Query.Internal.Functional
{
  internal interface IUnaryPredicate : IUnaryFunction
  {
    bool Eval(object x);
  }
}
