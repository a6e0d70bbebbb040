namespace Velroren.Production.Engineering.Model.Infrastructure.System
{
    using global::System;
    
    /// <summary>
    /// Arguments for the System state changed event
    /// </summary>
    public sealed class NuSystemStateEventArgs :
        EventArgs
    {
        private readonly NuSystemState state;

        /// <summary>
        /// Current state
        /// </summary>
        public NuSystemState State
        {
            get
            {
                return state;
            }
        }

        /// <summary>
        /// Creates a new instance of NuSystemStateEventArgs
        /// </summary>
        public NuSystemStateEventArgs(NuSystemState state)
        {
            this.state = state;
        }
    }
}
