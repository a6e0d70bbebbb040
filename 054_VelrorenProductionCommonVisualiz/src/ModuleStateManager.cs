using System;
using System.Threading;
using System.Collections.Concurrent;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// Represents a manager for controlling different state modalities, such as Selecting and Modifying,
    /// in different contexts, such as an Editor or Tracker contexts.
    /// </summary>
    public sealed class ModuleStateManager : IModuleStateManager
    {
        /// <summary>
        /// Marker stored while a transition is running; other callers spin until it is replaced.
        /// </summary>
        static readonly NullDisposable InTransitionStateToken = new NullDisposable();
        /// <summary>
        /// Null means no current state, and TryLeave then does nothing.
        /// </summary>
        IDisposable _currentStateToken;

        /// <summary>
        /// Moves to the specified state.
        /// </summary>
        public void MoveTo<TState>(Id stateId, TState proposedState)
        {
            IDisposable previousStateToken;
            var spin = new SpinWait();
            // Spins until this caller swaps in the marker, so only one transition runs at a time.
            while (!BeginTransition(out previousStateToken))
            {
                spin.SpinOnce();
            }
            try
            {
                TryLeave(previousStateToken);
                // The old state is left before the new one is entered, so the behaviors of both
                // are never active together.
                EndTransition(TryEnter(stateId, proposedState));
            }
            catch (Exception)
            {
                // On failure the manager ends with no current state, so the next move does not try
                // to leave the old state again.
                EndTransition(null);
                throw;
            }
        }

        /// <summary>
        /// Moves to the default state.
        /// </summary>
        public void MoveToDefaultState()
        {
            // Every default move uses the default Id, so a transition must be registered under
            // that key.
            MoveTo<IDefaultModuleState>(default(Id), new DefaultState());
        }

        readonly ConcurrentDictionary<Id, IModuleStateTransition> _transitionTable = new ConcurrentDictionary<Id, IModuleStateTransition>();
        /// <summary>
        /// Registers the state transition function for a state instance.
        /// </summary>
        /// <param name="stateId">The ID of the state.</param>
        /// <param name="stateTransition">The state transition operation to perform.</param>
        public void Register(Id stateId, IModuleStateTransition stateTransition)
        {
            // Registering the same Id again replaces the earlier transition.
            _transitionTable[stateId] = stateTransition;
        }

        /// <summary>
        /// Invokes the dispose operation of the state transition object.
        /// </summary>
        /// <param name="previousStateToken">The state transition token.</param>
        static void TryLeave(IDisposable previousStateToken)
        {
            if (previousStateToken != null)
            {
                previousStateToken.Dispose();
            }
        }

        bool BeginTransition(out IDisposable previousStateToken)
        {
            previousStateToken = _currentStateToken;
            // Fails when another transition holds the marker or the token changed after it was
            // read, and the caller then retries.
            return (previousStateToken != InTransitionStateToken && 
                    Interlocked.CompareExchange(ref _currentStateToken, InTransitionStateToken, previousStateToken) == previousStateToken);
        }

        void EndTransition(IDisposable proposedStateToken)
        {
            Interlocked.Exchange(ref _currentStateToken, proposedStateToken);
        }

        IDisposable TryEnter<T>(Id stateId, T state)
        {
            // Throws KeyNotFoundException for an unregistered Id and InvalidCastException if the
            // transition's type does not match.
            return ((IModuleStateTransition<T>)_transitionTable[stateId]).Enter(state);
        }

        // This class handles re-entrance while moving between states.
        class NullDisposable : IDisposable
        {
            public void Dispose()
            { }
        }
    }
}
