#region Using Directives

using System;
using System.Collections.Generic;
using System.Configuration;

#endregion

namespace Velroren.Ocean.Core.Configuration
{
	/// <summary>
	/// Defines the XML element that configures a plug-in configuration.
	/// </summary>
	public class PluginProviderElement : ConfigurationElement
	{
		#region Properties

		/// <summary>
		/// Gets (or sets) the "uri" attribute for this XML element.
		/// </summary>
		/// <value>The "uri" attribute for this XML element.</value>
		[ConfigurationProperty("uri", IsRequired = false)]
		public string Uri
		{
			get { return (string)this["uri"]; }
		}

		/// <summary>
		/// Gets (or sets) the "typeName" attribute for this XML element.
		/// </summary>
		/// <value>The "typeName" attribute for this XML element.</value>
		[ConfigurationProperty("typeName", IsRequired = true)]
		public string TypeName
		{
			get { return (string)this["typeName"]; }
		}

		/// <summary>
		/// Gets (or sets) the "readonly" attribute for this XML element.
		/// </summary>
		/// <value>The "readonly" attribute for this XML element.</value>
		[ConfigurationProperty("readonly", DefaultValue = false, IsRequired = false)]
		public bool Readonly
		{
			// Defaults to false when the attribute is missing.
			get { return (bool)this["readonly"]; }
		}

		/// <summary>
		/// Gets (or sets) the "name" attribute for this XML element.
		/// </summary>
		/// <value>The "name" attribute for this XML element.</value>
		[ConfigurationProperty("name", IsRequired = true, IsKey = true)]
		public string Name
		{
			// This is the element's key. Together with typeName, it must be present in the XML.
			get { return (string)this["name"]; }
		}

		/// <summary>
		/// Gets (or sets) all the configuration properties for the plug-in.
		/// </summary>
		/// <value>All the configuration properties for the plug-in.</value>
		public Dictionary<string, string> AllProperties
		{
			get
			{
				Dictionary<string, string> props = new Dictionary<string, string>();
				foreach (ConfigurationProperty property in this.Properties)
				{
					// Builds a new dictionary on every call, so edits to it never reach the
					// element. Every declared property is included and each value is turned into
					// text; for example, an absent readonly attribute appears as "False".
					props.Add(property.Name, this[property].ToString());
				}
				return props;
			}
		}

		#endregion Properties
	}
}
