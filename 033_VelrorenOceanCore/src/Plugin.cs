using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Velroren.Ocean.Core
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Abstract class that represents a plugin.
    /// </summary>
    public abstract class Plugin
    {
        /// <summary>
        /// Unique string identifier.
        /// </summary>
        public abstract PluginIdentifier PluginId { get; }

        /// <summary>
        /// Plugin name.
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Plugin description.
        /// </summary>
        public abstract string Description { get; }

        /// <summary>
        /// Name of the image resource.
        /// </summary>
        public abstract string ImageResourceName { get; }

        /// <summary>
        /// Uri points to the plugin documentation.
        /// </summary>
        public abstract Uri PluginUri { get; }

        /// <summary>
        /// Trust object.
        /// </summary>
        public abstract ModuleTrust Trust { get; }

        /// <summary>
        /// A string with contact information of the provider.
        /// </summary>
        public abstract string Contact { get; }

        /// <summary>
        /// A string with the name of the author of the plugin.
        /// </summary>
        public abstract string Author { get; }

        /// <summary>
        /// A string represents the version of application the plugin is built against.
        /// </summary>
        public abstract String AppVersion { get; }

        /// <summary>
        /// An enumerable list of Modules.
        /// </summary>
        public abstract IEnumerable<ModuleReference> Modules { get; }

        /// <summary>
        /// An enumerable list of PluginIdentifiers.
        /// </summary>
        public abstract IEnumerable<PluginIdentifier> Dependencies { get; }
        
        /// <summary>
        /// The folder to which this plugin is to be deployed
        /// </summary>
        public virtual string DeploymentFolder
        {
            // This returns null unless a subclass overrides it, so a caller reading it must allow
            // for no folder.
            get { return null; }
        }
    }
}
