/*
 * Builds the runtime description of a plugin type. The public constructor checks the type, records
 * its assembly-qualified name and, for non-legacy plugins, creates an instance to copy its
 * metadata. StartMode is then set to Startup in every case. The private constructor exists for XML
 * serialization under the "Plugin" root.
 */
using System;
using Velroren.Ocean.Core.Configuration;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using System.Linq;
using System.ComponentModel;

namespace Velroren.Ocean.Core.Internal
{
    /// <summary>
    /// Plugin runtime information.
    /// </summary>
    [XmlRoot("Plugin")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class InternalPlugin: PluginRuntimeInformation
    {
        /// <summary>
        /// Hidden. Kept for serialization, not for use.
        /// </summary>
        private InternalPlugin()
        {
        }

        /// <summary>
        /// DO NOT USE. This is an internal class.
        /// </summary>
        public InternalPlugin(Type pluginType)
        {
            ArgumentValidation.CheckForNullReference(pluginType,"pluginType");
            // The name is recorded before the plugin-type check, but a failed check throws, so no
            // object is returned.
            this.PluginTypeName = pluginType.AssemblyQualifiedName;

            if (Util.IsPluginType(pluginType))
            {
                this.PluginType = pluginType;
                GetPropertiesFromPluginInstance();
            }
            else
            {
                throw new ArgumentException(pluginType.Name + " is not a plug-in type.");
            }
            // Set after the metadata copy, so Startup is used whatever the plugin reports.
            this.StartMode =PluginStartMode.Startup;
        }

        private void GetPropertiesFromPluginInstance()
        {
            // For legacy plugins no instance is created and only the type name and type are set.
            if (!this.IsLegacy)
            {
                Plugin plugin = null;
                try
                {
                    // Activator.CreateInstance needs a parameterless constructor and wraps any
                    // exception it throws in TargetInvocationException.
                    plugin = (Plugin)Activator.CreateInstance(PluginType);
                }
                catch (System.Reflection.TargetInvocationException x)
                {
                    if (x.InnerException != null)
                    {
                        // The inner exception is thrown with Source set to "ctor, " plus the type,
                        // so callers see the constructor's own error.
                        x.InnerException.Source = string.Format(CultureInfo.InvariantCulture, "ctor, {0}", this.PluginType);
                        throw x.InnerException;
                    }
                    x.Source = string.Format(CultureInfo.InvariantCulture, "ctor, {0}", this.PluginType);
                    throw;
                }
                this.PluginId = plugin.PluginId;
                // Null or empty values from the plugin leave the existing values in place.
                if (string.IsNullOrEmpty(plugin.Name) == false)
                {
                    this.Name = plugin.Name;
                }
                if (string.IsNullOrEmpty(plugin.Description) == false)
                {
                    this.Description = plugin.Description;
                }
                if (string.IsNullOrEmpty(plugin.ImageResourceName) == false)
                {
                    this.ImageResourceName = plugin.ImageResourceName;
                }
                if (null != plugin.PluginUri)
                {
                    // The Uri is stored as its absolute string form.
                    this.PluginUri = plugin.PluginUri.AbsoluteUri;
                }
                // Trust is taken from the plugin only while it still holds DefaultTrust.
                if (this.Trust == ModuleTrust.DefaultTrust)
                {
                    this.Trust = plugin.Trust;
                }
                if (string.IsNullOrEmpty(plugin.Author) == false)
                {
                    this.Author = plugin.Author;
                }
                if (string.IsNullOrEmpty(plugin.Contact) == false)
                {
                    this.Contact = plugin.Contact;
                }
                if (string.IsNullOrEmpty(plugin.AppVersion) == false)
                {
                    this.AppVersion = plugin.AppVersion;
                }
                if (null != plugin.Modules)
                {
                    // ToArray copies the modules into an array at this point.
                    this.Modules = plugin.Modules.ToArray();
                }
                if (null != plugin.Dependencies)
                {
                    this.Dependencies = plugin.Dependencies.ToArray();
                }
                // Assemblies is always reset to an empty array.
                this.Assemblies = new AssemblyInformation[] { };
                this.CodeBase = Path.GetDirectoryName(PluginType.Assembly.Location);
                // Copied without a null check, unlike the fields above.
                this.DeploymentFolder = plugin.DeploymentFolder;
            }
        }
    }
}
