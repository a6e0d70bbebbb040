using System;
using System.Configuration;

namespace Velroren.Ocean.Core.Configuration
{
    public sealed class PluginProviderCollection : ConfigurationElementCollection
    {

        protected override ConfigurationElement CreateNewElement()
        {
            return new PluginProviderElement();
        }

        /// <summary>
        /// Elements are keyed by Name, so two providers with the same name in the config count as a
        /// duplicate key.
        /// </summary>
        protected override Object GetElementKey(ConfigurationElement element)
        {
            if (element == null) throw new ArgumentNullException("element");
            return ((PluginProviderElement)element).Name;
        }
    }
}
