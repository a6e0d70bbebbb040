/*
 * Module state that accepts registered behaviors and is notified through Enter and Leave.
 */
using Velroren.Production.Common.Visualization.Drawing.Events;

namespace Velroren.Production.Common.Visualization.Integration
{
   public interface IManagedModuleState : IModuleState
   {
      void RegisterBehavior(IBehavior behavior);
      void Enter();
      void Leave();
   }
}
