using System.ComponentModel;
using System.Configuration;

namespace Velroren.Ocean.Core.Configuration
{
    /// <summary>
    /// Element describing a rule set to apply during plugin assembly validation
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class RuleSetElement : ConfigurationElement
    {

        /// <summary>
        /// Gets the rule set type element.
        /// </summary>
        [ConfigurationProperty("ruleSet", IsRequired = true, IsKey = true)]
        public string RuleSetType
        {
            get
            {
                return (string)this["ruleSet"];
            }
        }
    }
}
