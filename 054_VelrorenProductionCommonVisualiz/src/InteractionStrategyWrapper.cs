using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Integration;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// Represents an interaction strategy.
    /// </summary>
    public sealed class InteractionStrategyWrapper : IInteractionStrategy
    {
        /// <summary>
        /// Holds the delegate as given; a null delegate is not rejected here and only fails when
        /// Execute runs.
        /// </summary>
        readonly InteractionStrategy _op;
        /// <summary>
        /// Initializes a new instance of the <see cref="InteractionStrategyWrapper"/> class.
        /// </summary>
        /// <param name="op">The delegate type that represents a mouse button event operation.</param>
        public InteractionStrategyWrapper(InteractionStrategy op)
        {
            _op = op;
        }

        /// <summary>
        /// Executes the strategy using the specified mouse button information.
        /// </summary>
        /// <param name="info">The current state of the mouse buttons associated with the event and the model coordinates of the mouse.</param>
        public void Execute(IMouseButtonEventInfo info)
        {
            // Runs the delegate synchronously on the caller's thread, so any exception it throws
            // reaches the caller.
            _op(info);
        }
    }
}
