using System.Configuration;

namespace Velroren.Ocean.Core.Configuration
{
	/// <summary>
	/// Configuration element used modules configuration grouped by trust names.
	/// </summary>
	public class ModuleGroupElement : ConfigurationElement
	{
		/// <summary>
		/// Gets or sets the name of the trust.
		/// </summary>
		/// <value>The name of the trust.</value>
		[ConfigurationProperty("trustName", IsRequired = true)]
		public string TrustName
		{
			get
			{
				return ((string)base["trustName"]);
			}
			set
			{
				base["trustName"] = value;
			}
		}


		/// <summary>
		/// Gets a collection of modules.
		/// </summary>
		/// <value>A collection of modules.</value>
		[ConfigurationProperty("modules", IsDefaultCollection = false)]
		[ConfigurationCollection(typeof(ModuleCollection))]
		public ModuleCollection Modules
		{
			get
			{
				return ((ModuleCollection)(base["modules"]));
			}
		}

		/// <summary>
		/// Gets a collection of extensions.
		/// </summary>
		/// <value>A collection of extensions.</value>
		[ConfigurationProperty("extensions", IsDefaultCollection = false)]
		[ConfigurationCollection(typeof(ExtensionCollection))]
		public ExtensionCollection Extensions
		{
			get
			{
				return ((ExtensionCollection)(base["extensions"]));
			}
		}

		/// <summary>
		/// Gets a collection of assemblies from which modules are loaded.
		/// </summary>
		/// <value>A collection of assemblies.</value>
		[ConfigurationProperty("assemblies", IsDefaultCollection = false)]
		[ConfigurationCollection(typeof(AssemblyCollection))]
		public AssemblyCollection Assemblies
		{
			get
			{
				return ((AssemblyCollection)(base["assemblies"]));
			}
		}
	}
}
