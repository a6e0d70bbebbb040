using Velroren.Production.Common.Visualization.Drawing.Events;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// Runs the strategy when the click is released.
    /// </summary>
    public sealed class ClickInteraction : Interaction, IMouseClickInteraction
    {
        private readonly InteractionStrategy _op;

        public ClickInteraction(InteractionStrategy strategy)
        {
            _op = strategy;
        }

        public void Start(IMouseButtonEventInfo startInfo)
        {
        }

        public void Commit(IMouseButtonEventInfo finishInfo)
        {
            _op(finishInfo);
        }
    }
}
