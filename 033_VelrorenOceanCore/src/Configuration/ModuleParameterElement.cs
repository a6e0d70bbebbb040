using System.Configuration;

namespace Velroren.Ocean.Core.Configuration
{
	/// <summary>
	/// Configuration element used to configure single module parameter.
	/// </summary>
	public class ModuleParameterElement : ConfigurationElement
	{
		/// <summary>
		/// <see cref="T:Velroren.Ocean.Core.Configuration.ModuleParameterElement"/> constructor
		/// </summary>
		public ModuleParameterElement()
		{
		}

		/// <summary>
		/// Gets or sets the parameter identifier used by the module.
		/// </summary>
		/// <value>The key.</value>
		[ConfigurationProperty("key", IsRequired = true, IsKey = true)]
		public string Key
		{
			get
			{
				return (string)base["key"];
			}
			set
			{
				base["key"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the parameter used by the module.
		/// </summary>
		/// <value>The value.</value>
		[ConfigurationProperty("value")]
		public string Value
		{
			get
			{
				return (string)base["value"];
			}
			set
			{
				base["value"] = value;
			}
		}
	}
}
