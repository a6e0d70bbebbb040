using System;
using System.Reactive.Disposables;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// Represents a state transition whose lifetime is managed by the <see cref="ModuleStateManager"/> 
    /// and a collection of <see cref="Behavior"/>s that are activated when the state is entered, 
    /// and deactivated when the state is left. 
    /// </summary>
    public sealed class ManagedStateTransition : IManagedStateTransition
    {
        readonly List<Func<IBehavior>> _behaviorConstructors;
        readonly ConditionalWeakTable<IManagedModuleState, StrongBox<int>> _registeredCounts;
        /// <summary>
        /// Initializes a new instance of the <see cref="ManagedStateTransition"/> class.
        /// </summary>
        public ManagedStateTransition()
        {
            _behaviorConstructors = new List<Func<IBehavior>>();
            _registeredCounts = new ConditionalWeakTable<IManagedModuleState, StrongBox<int>>();
        }

        /// <summary>
        /// An operation to do when the application is entering a new state.
        /// </summary>
        /// <param name="enteringState">The new state being entered.</param>
        /// <returns>The token that is required when the application is left again.</returns>
        public IDisposable Enter(IManagedModuleState enteringState)
        {
            // Locked so that Register calls made at the same time cannot change the list while it
            // is iterated.
            lock (_behaviorConstructors)
            {
                // A behavior is built only for constructors not yet used for this state; behaviors
                // registered on an earlier entry are kept by the state and reused. The table does
                // not keep a state alive.
                var registered = _registeredCounts.GetOrCreateValue(enteringState);
                for (var i = registered.Value; i < _behaviorConstructors.Count; i++)
                    enteringState.RegisterBehavior(_behaviorConstructors[i].Invoke());
                registered.Value = _behaviorConstructors.Count;
            }
            // Activation happens outside the lock, after all behaviors have been registered.
            enteringState.Enter();
            // Disposing the returned token is the only way the state is left and its behaviors
            // deactivated.
            return Disposable.Create(enteringState.Leave);
        }

        /// <summary>
        /// Registers a new behavior constructor to be called when the context is entered.
        /// </summary>
        /// <param name="behaviorConstructor">The function for constructing a new instance of the behavior.</param>
        public void Register(Func<IBehavior> behaviorConstructor)
        {
            lock (_behaviorConstructors)
            {
                _behaviorConstructors.Add(behaviorConstructor);
            }
        }
    }
}
