using System.Configuration;

namespace Velroren.Ocean.Core.Configuration
{
	/// <summary>
	/// Configuration element used to configure OCEAN framework module trust.
	/// </summary>
	public class ModuleTrustElement : ConfigurationElement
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
		/// Gets or sets the public key token.
		/// </summary>
		/// <value>The public key token.</value>
		[ConfigurationProperty("publicKeyToken", IsRequired = false)]
		[RegexStringValidator("(\\b[a-fA-F0-9]{16}\\b)?")]
		public string PublicKeyToken
		{
			get
			{
				return ((string)base["publicKeyToken"]);
			}
			set
			{
				base["publicKeyToken"] = value;
			}
		}
	}
}
