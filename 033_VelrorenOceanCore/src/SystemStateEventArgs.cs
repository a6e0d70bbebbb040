namespace Velroren.Ocean.Core
{
    using System;

    /// <summary>
    /// Represnets the data when system state changed event raised.
    /// </summary>
    public sealed class SystemStateEventArgs : EventArgs
    {
        /// <summary>
        /// Represents to the current state.
        /// </summary>
        private readonly SystemState state;

        /// <summary>
        /// Gets the new system state.
        /// </summary>
        /// <value>The state.</value>
        public SystemState State
        {
            // This is the state passed to the constructor. The value is fixed for the lifetime of
            // the arguments.
            get { return this.state; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemStateEventArgs"/> class.
        /// </summary>
        /// <param name="state">The state.</param>
        public SystemStateEventArgs(SystemState state)
        {
            // SetSystemState stores the new state before creating these arguments, so State and
            // CoreSystem.State agree during the event.
            this.state = state;
        }
    }
}
