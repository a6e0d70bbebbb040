using System;
using System.Configuration;

namespace Velroren.Ocean.Core.Configuration
{
	/// <summary>
	/// Configuration element of one module of a module group.
	/// </summary>
	public class ModuleElement : ConfigurationElement
	{
		/// <summary>
		/// Gets or sets the assembly qualified name of the module type.
		/// </summary>
		[ConfigurationProperty("moduleType", IsRequired = true, IsKey = true)]
		public string ModuleType
		{
			get { return (string)base["moduleType"]; }
			set { base["moduleType"] = value; }
		}

		/// <summary>
		/// Gets or sets the name that identifies the module.
		/// </summary>
		[ConfigurationProperty("name")]
		public string Name
		{
			get { return (string)base["name"]; }
			set { base["name"] = value; }
		}

		/// <summary>
		/// Gets the parameters handed to the module.
		/// </summary>
		[ConfigurationProperty("moduleParameters", IsDefaultCollection = false)]
		[ConfigurationCollection(typeof(ModuleParameterCollection))]
		public ModuleParameterCollection ModuleParameters
		{
			get { return (ModuleParameterCollection)base["moduleParameters"]; }
		}
	}

	/// <summary>
	/// Modules of a module group, keyed by module type.
	/// </summary>
	public sealed class ModuleCollection : ConfigurationElementCollection
	{
		protected override ConfigurationElement CreateNewElement()
		{
			return new ModuleElement();
		}

		protected override Object GetElementKey(ConfigurationElement element)
		{
			if (element == null) throw new ArgumentNullException("element");
			return ((ModuleElement)element).ModuleType;
		}
	}
}
