namespace Velroren.Ocean.Core
{
    using System;
    using System.ComponentModel;

    /// <summary>Plugin event arguments</summary>
    [Serializable]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class PluginResolveByIdEventArgs : EventArgs
    {
        /// <summary>
        /// Gets identifier of plugin
        /// </summary>
         public PluginIdentifier PluginIdentifier { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginResolveByIdEventArgs"/> class.
        /// </summary>
        /// <param name="id">The plugin identifier.</param>
         public PluginResolveByIdEventArgs(PluginIdentifier id)
         {
             // The identifier is stored as given, and null is accepted.
             this.PluginIdentifier = id;
         }
    }
}
