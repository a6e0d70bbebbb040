/*
 * Holds the configured validation rule sets, creating a RuleSetElement for each entry and keying
 * each by its required ruleSet attribute.
 */
using System;
using System.ComponentModel;
using System.Configuration;

namespace Velroren.Ocean.Core.Configuration
{
    /// <summary>
    /// Additional validation rule sets collection
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class RuleSetCollection : ConfigurationElementCollection
    {

        protected override ConfigurationElement CreateNewElement()
        {
            return new RuleSetElement();
        }

        protected override Object GetElementKey(ConfigurationElement element)
        {
            if (element == null) throw new ArgumentNullException("element");
            // Two entries with the same ruleSet value share a key, so they count as duplicates.
            return ((RuleSetElement)element).RuleSetType;
        }
    }
}
