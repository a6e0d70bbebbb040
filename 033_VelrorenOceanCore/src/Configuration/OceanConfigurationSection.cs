using System.Configuration;

namespace Velroren.Ocean.Core.Configuration
{
	/// <summary>
	/// Extends the <see cref="T:System.Configuration.ConfigurationSection" />
	/// class in order to process the custom VELROREN.Ocean .Net Framework configuration
	/// file.
	/// </summary>
	public sealed class OceanConfigurationSection : ConfigurationSection
	{
		/// <summary>
		/// Element name the section must have in the configuration file for GetSection to find it.
		/// </summary>
		public const string SectionName = "oceanConfiguration";

		/// <summary>
		/// Initializes a new instance of the Velroren.Ocean.Core.Configuration.OceanConfigurationSection class.
		/// </summary>
		/// <param name="oceanConfigurationSection">Another configuration section from which the properties values will be copied</param>
		public OceanConfigurationSection(OceanConfigurationSection oceanConfigurationSection)
		{
			if (oceanConfigurationSection != null)
			{
				this.ProductName = oceanConfigurationSection.ProductName;
				this.ProductFamilyName = oceanConfigurationSection.ProductFamilyName;

				foreach (ModuleTrustElement trustItem in oceanConfigurationSection.ModuleTrusts)
				{
					this.ModuleTrusts.Add(trustItem);
				}

				foreach (ModuleGroupElement moduleGroup in oceanConfigurationSection.ModuleGroups)
				{
					this.ModuleGroups.Add(moduleGroup);
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the Velroren.Ocean.Core.Configuration.OceanConfigurationSection class.
		/// </summary>
		public OceanConfigurationSection()
		{
		}

		/// <summary>
		/// Gets the section.
		/// </summary>
		/// <returns></returns>
		public static OceanConfigurationSection GetSection()
		{
			// Returns null, not an exception, when the section is missing or is of a different
			// type.
			return (OceanConfigurationManager.OpenConfiguration(ConfigurationUserLevel.None).GetSection(OceanConfigurationSection.SectionName) as OceanConfigurationSection);
		}

		/// <summary>
		/// Gets or sets a product family name.
		/// </summary>
		/// <value>A product family name.</value>
		[ConfigurationProperty("productFamilyName")]
		public string ProductFamilyName
		{
			get
			{
				return (string)this["productFamilyName"];
			}
			set
			{
				this["productFamilyName"] = value;
			}
		}

		/// <summary>
		/// Gets or sets a product name.
		/// </summary>
		/// <value>A product name.</value>
		[ConfigurationProperty("productName")]
		public string ProductName
		{
			get
			{
				return (string)this["productName"];
			}
			set
			{
				this["productName"] = value;
			}
		}

		/// <summary>
		/// Gets a collection of modules trust settings.
		/// </summary>
		/// <value>A collection of Ocean modules trusts.</value>
		[ConfigurationProperty("moduleTrusts", IsDefaultCollection=false)]
		[ConfigurationCollection(typeof(ModuleTrustCollection))]
		public ModuleTrustCollection ModuleTrusts
		{
			get
			{
				return (ModuleTrustCollection)this["moduleTrusts"];
			}
		}

		/// <summary>
		/// Gets or sets a collection of modules collection groupped by trusts.
		/// </summary>
		/// <value>A collection of modules groupped by trusts.</value>
		[ConfigurationProperty("moduleGroups", IsDefaultCollection=false)]
		[ConfigurationCollection(typeof(ModuleGroupCollection))]
		public ModuleGroupCollection ModuleGroups
		{
			get
			{
				return (ModuleGroupCollection)this["moduleGroups"];
			}
		}

		/// <summary>
		/// Gets the plugin manager settings.
		/// </summary>
		/// <value>The plugin manager settings.</value>
		[ConfigurationProperty("pluginManagerSettings")]
		public PluginManagerSettingsElement PluginManagerSettings
		{
			get
			{
				return (PluginManagerSettingsElement)this["pluginManagerSettings"];
			}
		}
	}
}
