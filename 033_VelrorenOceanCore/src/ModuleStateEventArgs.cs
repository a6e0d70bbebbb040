namespace Velroren.Ocean.Core
{
    using System;

    /// <summary>
    /// Represnets the data when module state changed event raised.
    /// </summary>
    public sealed class ModuleStateEventArgs : EventArgs
    {
        /// <summary>
        /// Represents to the current state.
        /// </summary>
        private readonly ModuleState state;

        /// <summary>
        /// Gets the new module state.
        /// </summary>
        /// <value>The state.</value>
        public ModuleState State
        {
            // This is the state passed to the constructor. The value is fixed for the lifetime of
            // the arguments.
            get { return this.state; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleStateEventArgs"/> class.
        /// </summary>
        /// <param name="state">The state.</param>
        public ModuleStateEventArgs(ModuleState state)
        {
            // The module is not stored here; it is the event sender.
            this.state = state;
        }
    }
}
