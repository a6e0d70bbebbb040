using System;
using System.Configuration;

namespace Velroren.Ocean.Core.Configuration
{
	/// <summary>
	/// Configuration element of an extension, read from its manifest.
	/// </summary>
	public class ExtensionElement : ConfigurationElement
	{
		/// <summary>
		/// Gets or sets the path of the extension manifest, relative to the install path.
		/// </summary>
		[ConfigurationProperty("manifestPath", IsRequired = true, IsKey = true)]
		public string ManifestPath
		{
			get { return (string)base["manifestPath"]; }
			set { base["manifestPath"] = value; }
		}
	}

	/// <summary>
	/// Extensions of a module group, keyed by manifest path.
	/// </summary>
	public sealed class ExtensionCollection : ConfigurationElementCollection
	{
		protected override ConfigurationElement CreateNewElement()
		{
			return new ExtensionElement();
		}

		protected override Object GetElementKey(ConfigurationElement element)
		{
			if (element == null) throw new ArgumentNullException("element");
			return ((ExtensionElement)element).ManifestPath;
		}
	}
}
