/*
 * Enter returns an IDisposable, and because TState is contravariant, a transition for a base state
 * type also accepts derived states.
 */
using System;

namespace Velroren.Production.Common.Visualization.Integration
{
   public interface IModuleStateTransition<in TState> : IModuleStateTransition
   {
      IDisposable Enter(TState enteringState);
   }
}
