using System.ComponentModel;
using System.Configuration;

namespace Velroren.Ocean.Core.Configuration
{
    /// <summary>
    /// A xml element describing LoadingIntoAppDomainElement entry in the .config file.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class LoadingIntoAppDomainElement : ConfigurationElement
    {
        /// <summary>
        /// Gets the boolean value indicating whether verification of the module type can be performed
        /// by loading it into the application domain
        /// </summary>
        [ConfigurationProperty("Enabled", DefaultValue = true)]
        public bool Enabled
        {
            // Enabled defaults to true, so the load check stays on unless the config sets it to
            // false.
            get
            {
                return (bool)this["Enabled"];
            }
        }
    }
}
