using System;
using System.Configuration;

namespace Velroren.Ocean.Core.Configuration
{
	/// <summary>
	/// Configuration element of an assembly whose modules are all added.
	/// </summary>
	public class AssemblyElement : ConfigurationElement
	{
		/// <summary>
		/// Gets or sets the name of the assembly.
		/// </summary>
		[ConfigurationProperty("name", IsRequired = true, IsKey = true)]
		public string Name
		{
			get { return (string)base["name"]; }
			set { base["name"] = value; }
		}

		/// <summary>
		/// Gets the parameters handed to the assembly's modules.
		/// </summary>
		[ConfigurationProperty("moduleParameters", IsDefaultCollection = false)]
		[ConfigurationCollection(typeof(ModuleParameterCollection))]
		public ModuleParameterCollection ModuleParameters
		{
			get { return (ModuleParameterCollection)base["moduleParameters"]; }
		}
	}

	/// <summary>
	/// Assemblies of a module group, keyed by name.
	/// </summary>
	public sealed class AssemblyCollection : ConfigurationElementCollection
	{
		protected override ConfigurationElement CreateNewElement()
		{
			return new AssemblyElement();
		}

		protected override Object GetElementKey(ConfigurationElement element)
		{
			if (element == null) throw new ArgumentNullException("element");
			return ((AssemblyElement)element).Name;
		}
	}

	/// <summary>
	/// Module parameters, keyed by key.
	/// </summary>
	public sealed class ModuleParameterCollection : ConfigurationElementCollection
	{
		protected override ConfigurationElement CreateNewElement()
		{
			return new ModuleParameterElement();
		}

		protected override Object GetElementKey(ConfigurationElement element)
		{
			if (element == null) throw new ArgumentNullException("element");
			return ((ModuleParameterElement)element).Key;
		}
	}
}
