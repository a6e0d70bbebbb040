namespace Velroren.Ocean.Core.Configuration
{
    using System.Collections.Generic;
    using System.Configuration;

    /// <summary>
    /// A XML Element mapped onto a .Net Configuration element for Security entry in the .config file.
    /// </summary>
    public class SecurityProviderElement : ConfigurationElement
    {
        /// <summary>
        /// Gets the URI of a member provider.
        /// </summary>
        [ConfigurationProperty("uri", IsRequired = true, IsKey = true)]
        public string Uri
        {
            get
            {
                return (string)this["uri"];
            }
        }

        /// <summary>
        /// Gets the type name.
        /// </summary>
        [ConfigurationProperty("typeName", IsRequired = true)]
        public string TypeName
        {
            get
            {
                return (string)this["typeName"];
            }
        }

        /// <summary>
        /// Contains all of the property names and values from the login provider
        /// element configuration section.
        /// </summary>
        public Dictionary<string, string> AllProperties
        {
            // A new dictionary is built on every get, so edits to the returned map never reach the
            // element.
            get
            {
                Dictionary<string, string> properties = new Dictionary<string, string>();
                foreach (ConfigurationProperty prop in this.Properties)
                {
                    // This includes uri and typeName as well as any other declared properties; an
                    // unset property with no default would make ToString throw, and a repeated
                    // name would make Add throw.
                    properties.Add(prop.Name, this[prop].ToString());
                }
                return properties;
            }
        }
    }
}
