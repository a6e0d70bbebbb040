/*
 * Holds the plugin manager's settings: plugin validation, plugin providers and the security
 * provider, each read from its own child element.
 */
using System.ComponentModel;
using System.Configuration;

namespace Velroren.Ocean.Core.Configuration
{
	/// <summary>
	/// This class contains settings for the plug-in manager.
	/// </summary>
	public class PluginManagerSettingsElement : ConfigurationElement
	{
		public override bool IsReadOnly()
		{
			// Returning false keeps this element editable at runtime, even after it was loaded
			// from a configuration file.
			return false;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[ConfigurationProperty("pluginValidation")]
		public PluginValidationElement PluginValidation
		{
			get { return (PluginValidationElement)this["pluginValidation"]; }
		}

		[ConfigurationProperty("pluginProviders")]
		public PluginProviderCollection PluginProviders
		{
			get
			{
				var plugins = (PluginProviderCollection)this["pluginProviders"];

				if (plugins != null)
					return plugins;

				// This fallback collection is not stored on the element, so items added to it are
				// not kept.
				return new PluginProviderCollection();
			}
		}

		[ConfigurationProperty("securityProvider")]
		public SecurityProviderElement SecurityProvider
		{
			get { return (SecurityProviderElement)this["securityProvider"]; }
		}
	}
}
