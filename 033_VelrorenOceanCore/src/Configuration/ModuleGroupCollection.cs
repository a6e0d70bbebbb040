using System;
using System.Configuration;

namespace Velroren.Ocean.Core.Configuration
{
	/// <summary>
	/// Module groups of the ocean configuration, keyed by trust name.
	/// </summary>
	public sealed class ModuleGroupCollection : ConfigurationElementCollection
	{
		/// <summary>
		/// Adds a module group.
		/// </summary>
		public void Add(ModuleGroupElement element)
		{
			BaseAdd(element);
		}

		protected override ConfigurationElement CreateNewElement()
		{
			return new ModuleGroupElement();
		}

		protected override Object GetElementKey(ConfigurationElement element)
		{
			if (element == null) throw new ArgumentNullException("element");
			return ((ModuleGroupElement)element).TrustName;
		}
	}

	/// <summary>
	/// Module trusts of the ocean configuration, keyed by trust name.
	/// </summary>
	public sealed class ModuleTrustCollection : ConfigurationElementCollection
	{
		/// <summary>
		/// Adds a module trust.
		/// </summary>
		public void Add(ModuleTrustElement element)
		{
			BaseAdd(element);
		}

		protected override ConfigurationElement CreateNewElement()
		{
			return new ModuleTrustElement();
		}

		protected override Object GetElementKey(ConfigurationElement element)
		{
			if (element == null) throw new ArgumentNullException("element");
			return ((ModuleTrustElement)element).TrustName;
		}
	}
}
