using System.Collections.Immutable;
using Velroren.Production.Common.Visualization.Integration;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// Represents a state whose lifetime is managed by the <see cref="ModuleStateManager"/> 
    /// and a collection of <see cref="Behavior"/>s that are activated when the state is entered, 
    /// and deactivated when the state is left. 
    /// </summary>
    public class ManagedState : IManagedModuleState
    {
        /// <summary>
        /// Immutable, so Enter and Leave iterate a snapshot even if a behavior is registered during
        /// the loop.
        /// </summary>
        IImmutableList<IBehavior> _behaviors;
        /// <summary>
        /// Initializes a new instance of the <see cref="ManagedState"/> class.
        /// </summary>
        public ManagedState()
        {
            _behaviors = ImmutableList<IBehavior>.Empty;
        }

        /// <summary>
        /// Registers the behavior to be managed.
        /// </summary>
        /// <param name="behavior">The behavior to be managed.</param>
        public void RegisterBehavior(IBehavior behavior)
        {
            // Duplicates are kept, so a behavior registered twice is activated and deactivated
            // twice.
            _behaviors = _behaviors.Add(behavior);
        }

        /// <summary>
        /// Called when the state is left.
        /// </summary>
        public virtual void Leave()
        {
            // Behaviors are deactivated in registration order, which is the same order used for
            // activation.
            _behaviors.ForEach(b => b.Deactivate());
        }

        /// <summary>
        /// Called when the state is entered.
        /// </summary>
        public virtual void Enter()
        {
            _behaviors.ForEach(b => b.Activate());
        }
    }
}
