using System;
using System.Configuration;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Config
{
    /// <summary>
    /// Class representing a <see cref="CommandConfigurationElement"/> parameter definition.
    /// </summary>
    public sealed class ParameterElement : ConfigurationElement
    {
        /// <summary>
        /// Gets or sets the target of the command parameter.
        /// </summary>
        [ConfigurationProperty("Target", IsRequired = true)]
        public String Target
        {
            get
            {
                // Target, Role and Name are marked IsRequired, so the configuration system rejects
                // a parameter element that leaves out any of these attributes.
                return (String)base["Target"];
            }

            set
            {
                base["Target"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the role of the command parameter.
        /// </summary>
        [ConfigurationProperty("Role", IsRequired = true)]
        public String Role
        {
            get
            {
                return (String)base["Role"];
            }

            set
            {
                base["Role"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the command parameter.
        /// </summary>
        [ConfigurationProperty("Name", IsRequired = true)]
        public String Name
        {
            get
            {
                return (String)base["Name"];
            }

            set
            {
                base["Name"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the command parameter.
        /// </summary>
        [ConfigurationProperty("Type", DefaultValue = null)]
        public String Type
        {
            get
            {
                // Type and Value are optional and read back as null when the attribute is omitted,
                // so callers must handle null here.
                return (String)base["Type"];
            }

            set
            {
                base["Type"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the command parameter.
        /// </summary>
        [ConfigurationProperty("Value", DefaultValue = null)]
        public String Value
        {
            get
            {
                return (String)base["Value"];
            }

            set
            {
                base["Value"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the parameters associated with the command.
        /// </summary>
        [ConfigurationProperty("", IsDefaultCollection = true)]
        public ParameterElementCollection Parameters
        {
            // The unnamed default collection lets nested parameter elements sit directly inside
            // this element without a wrapping tag. There is no setter, so the instance always
            // comes from the configuration system.
            get { return (ParameterElementCollection)base[""]; }
        }
    }
}
