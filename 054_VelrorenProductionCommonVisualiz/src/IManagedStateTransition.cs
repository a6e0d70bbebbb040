/*
 * Transition into managed module states that registers factory functions producing behaviors
 * instead of taking behavior instances.
 */
using System;

using Velroren.Production.Common.Visualization.Drawing.Events;

namespace Velroren.Production.Common.Visualization.Integration
{
    public interface IManagedStateTransition : IModuleStateTransition<IManagedModuleState>
   {
      void Register(Func<IBehavior> behaviorConstructor);
   }
}
