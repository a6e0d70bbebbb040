using System;

namespace Velroren.Ocean.Core
{
    [Serializable]
    internal sealed class PluginNotFoundException : PluginException
    {
        /// <summary>
        /// Gets or sets the plug-in.
        /// </summary>
        /// <value>The <see cref="PluginRuntimeInformation"/> object to load.</value>
        internal PluginRuntimeInformation Plugin
        {
            get;
            private set;
        }

         /// <summary>
         /// This constructor leaves Plugin null.
         /// </summary>
         internal PluginNotFoundException()
        {
        }

        internal PluginNotFoundException(PluginRuntimeInformation plugin)
        {
            this.Plugin = plugin;
        }
    }
}
