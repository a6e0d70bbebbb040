using System.ComponentModel;
using System.Configuration;

namespace Velroren.Ocean.Core.Configuration
{
    /// <summary>
    /// A Xml Element mapped onto a .Net Configuration element within the .config file.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class PluginValidationElement : ConfigurationElement
    {
        /// <summary>
        /// Collection of rule sets to apply at validation time
        /// </summary>
        [ConfigurationProperty("ruleSets")]
        public RuleSetCollection RuleSets
        {
            // The fallback collection is not attached to the element, so anything added to it is
            // not saved with the configuration.
            get
            {
                var rulesetsCollection = (RuleSetCollection)base["ruleSets"];

                if (rulesetsCollection != null)
                {
                    return rulesetsCollection;
                }
                return new RuleSetCollection();
            }
        }

        /// <summary>
        /// Element to enable/disable additional check for loading into application during validation of a plugin assembly
        /// </summary>
        [ConfigurationProperty("loadingIntoAppDomain", IsRequired = false)]
        public LoadingIntoAppDomainElement LoadingIntoAppDomain
        {
            // This may come back as an element with default values when the config omits it, so
            // callers should read Enabled rather than test for null.
            get
            {
                return (LoadingIntoAppDomainElement)base["loadingIntoAppDomain"];
            }
        }
    }
}
