/*
 * Registers states by Id with an optional transition, moves to a state Id with a typed target
 * value, or returns to the default state.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
   public interface IModuleStateManager
   {
      void Register(Id stateId, IModuleStateTransition moduleStateTransition = null);

      void MoveTo<TState>(Id stateId, TState target);

      void MoveToDefaultState();
   }
}
