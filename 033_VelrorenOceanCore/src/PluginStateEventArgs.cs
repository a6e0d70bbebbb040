namespace Velroren.Ocean.Core
{
    using System;

    /// <summary>Plugin event arguments</summary>
    [Serializable]
    internal sealed class PluginStateEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the plugin that caused the event
        /// </summary>
        public PluginRuntimeInformation PluginInfo { get; private set; }

        /// <summary>
        /// Gets the new state of the plugin.
        /// </summary>
        /// <value>The state.</value>
        public PluginState PluginState { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginStateEventArgs"/> class.
        /// </summary>
        /// <param name="plugin">The plugin.</param>
        /// <param name="state">The state.</param>
        public PluginStateEventArgs(PluginRuntimeInformation plugin, PluginState state)
        {
            // PercentProgress is not set here and starts at 0. Callers assign it afterwards.
            this.PluginInfo = plugin;
            this.PluginState = state;
        }

        /// <summary>
        /// Gets or sets the percentage of operation progress. Value between 0..100
        /// </summary>
        public int PercentProgress { get; set; }
    }
}
