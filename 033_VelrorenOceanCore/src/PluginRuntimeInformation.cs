using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// Information about plugin. This information is packaged with plugin in the PluginIndex.xml
    /// file.
    /// </summary>
    /// <remarks>
    /// This is a data transfer object, which is marked as EditorBrowsable.Never as API. The public
    /// members are required for serialization/deserialization in PluginIndex.xml. If the structure
    /// of plugin index changes, it needs to be reflected here.
    /// </remarks>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [XmlType("Plugin")]
    public class PluginRuntimeInformation : ComponentRuntimeInformation
    {
        /// <summary>
        /// A list of help files in .CHM format. Folder hierarchy can be specified in the file names.
        /// </summary>
        [XmlArray]
        [XmlArrayItem(typeof(PluginFile), ElementName = "File")]
        public PluginFile[] HelpFiles { get; set; }

        /// <summary>
        /// Get deployment folder for the plugin.
        /// </summary>
        /// <returns>
        /// Deployment folder name for this plugin. If DeploymentFolder is set in index file,
        /// it will be used, otherwise {Plugin name}_version is returned as deployment folder name.
        /// When installed from index, DeploymentFolder is set by PluginLocker.
        /// </returns>
        internal override string GetDeploymentFolder()
        {
            // An explicit folder, set by PluginLocker on install, takes precedence over the
            // derived name.
            if (!String.IsNullOrEmpty(DeploymentFolder))
            {
                return DeploymentFolder;
            }

            // For example, Name "Foo" with version "1.2" gives "Foo_1.2".
            return Name + "_" + PluginId.VersionString;
        }


        /// <summary>
        /// Gets the plugin attributes
        /// </summary>
        /// <param name="type">Type of attribute</param>
        /// <returns>Plugin Attributes</returns>
        public override IEnumerable<object> GetComponentAttributes(Type type)
        {
            // Valid only after PluginType has been resolved by the type-resolving policies.
            if (this.PluginType == null)
            {
                throw new ApplicationException("Not a good time to query PluginType property");
            }

            // inherit is false, so attributes declared only on base classes are not returned.
            return PluginType.GetCustomAttributes(type, false);
        }
    }
}
