namespace Velroren.Production.Common.Visualization.Primitives
{
    /// <summary>
    /// Marks where a piece of work enters and leaves a state, for whoever needs to observe it;
    /// DoNothing observes nothing.
    /// </summary>
    public sealed class SignalContextInjection
    {
        public static readonly SignalContextInjection DoNothing = new SignalContextInjection();

        private SignalContextInjection()
        {
        }

        public void SignalEnteringState()
        {
        }

        public void SignalExitingState()
        {
        }
    }
}
