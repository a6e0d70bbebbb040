using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Velroren.Ocean.Core.Configuration
{
    /// <summary>
    /// A writer of a xml based configuration for the plugin element.
    /// </summary>
    internal class PluginXmlConfigurationWriter : XmlConfigurationWriter
    {
        private static XmlSerializer pluginsSerializer;

        public PluginXmlConfigurationWriter(XmlDocument document) : base(document)
        {
        }

        /// <summary>
        /// Writes all of the plugins. If required, will create the XmlNode
        /// </summary>
        /// <param name="appNode"></param>
        /// <param name="plugins"></param>
        public static void WritePlugins(XmlNode appNode, List<PluginRuntimeInformation> plugins)
        {
            if(appNode == null)
            {
                throw new ArgumentNullException("appNode");
            }
            if(appNode.Name != "ApplicationShell")
            {
                throw new ArgumentException("appNode");
            }
            if(plugins == null)
            {
                throw new ArgumentNullException("plugins");
            }

            // serialize the plugins
            using (MemoryStream memStream = new MemoryStream())
            {
                using (XmlWriter writer = XmlWriter.Create(memStream))
                {
                    XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                    // The empty prefix mapping keeps xsi and xsd namespace declarations off the
                    // written element.
                    ns.Add(String.Empty, string.Empty);
                    var xmlSerializer = pluginsSerializer ?? (pluginsSerializer = new XmlSerializer(typeof(List<PluginRuntimeInformation>), new XmlRootAttribute("InstalledPlugins")));
                    xmlSerializer.Serialize(writer, plugins, ns);

                    // Rewinding here, while the writer is still open, assumes the serializer has
                    // already flushed into the stream.
                    memStream.Position = 0;
                    using (XmlReader reader = XmlReader.Create(memStream))
                    {
                        reader.MoveToContent();
                        // ReadNode builds the node in the target document, so it can be appended
                        // there without calling ImportNode.
                        var pluginsNode = appNode.OwnerDocument.ReadNode(reader);
                        // An existing list is replaced as a whole, so plugins not in the list
                        // passed in are dropped from the document.
                        var existingPlugins = appNode.SelectSingleNode("InstalledPlugins");
                        if(existingPlugins == null)
                        {
                            appNode.AppendChild(pluginsNode);
                        }
                        else
                        {
                            appNode.ReplaceChild(pluginsNode, existingPlugins);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes one plugin to xml. 
        /// This is useful when you need to add a new plugin
        /// </summary>
        /// <param name="parent">The parent of the node to write</param>
        /// <param name="plugin">The plugin to write</param>
        public static void WritePlugin(XmlNode parent, PluginRuntimeInformation plugin)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("installedPluginsNode");
            }
            if (plugin == null)
            {
                throw new ArgumentNullException("plugin");
            }

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // serialize the plugin
            using (MemoryStream memStream = new MemoryStream())
            {
                using (XmlWriter writer = XmlWriter.Create(memStream, settings))
                {
                    XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                    ns.Add(String.Empty, string.Empty);
                    var xmlSerializer = new XmlSerializer(plugin.GetType());
                    xmlSerializer.Serialize(writer, plugin, ns);

                    memStream.Position = 0;
                    using (XmlReader reader = XmlReader.Create(memStream))
                    {
                        reader.MoveToContent();
                        var pluginNode = parent.OwnerDocument.ReadNode(reader);
                        // The PluginId is placed into the XPath unescaped, so an id containing a
                        // double quote makes the query invalid.
                        var existingPluginNode = parent.SelectSingleNode(string.Format("Plugin[PluginId=\"{0}\"]", plugin.PluginId));
                        // A plugin with a matching PluginId is replaced in place, so its position
                        // among siblings is kept.
                        if (existingPluginNode == null)
                        {
                            parent.AppendChild(pluginNode);
                        }
                        else
                        {
                            parent.ReplaceChild(pluginNode, existingPluginNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Write list of plugins to an xml file as a root
        /// </summary>
        /// <param name="plugins">List of plugins to write to xml</param>
        /// <param name="fileName">Xml file name</param>
        internal static void WritePluginXmlFile(List<PluginRuntimeInformation> plugins, string fileName)
        {
            // Passing null for plugins throws NullReferenceException, since no argument check is
            // made before ToArray.
            var wrapper = new PluginXmlWrapper();
            wrapper.InstalledPlugins = plugins.ToArray();
            var xmlSerializer = new XmlSerializer(typeof(PluginXmlWrapper));
            // StreamWriter overwrites any existing file at this path.
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                xmlSerializer.Serialize(writer, wrapper);
            }
        }

        /// <summary>
        /// Write list of dependent assemblies to an xml file 
        /// </summary>
        /// <param name="dependentAssemblies">List of assembly dependencies to write to xml</param>
        /// <param name="fileName">Xml file name</param>
        internal static void WriteAppConfigXmlFile(List<DependentAssemblyInformation> dependentAssemblies, string fileName)
        {
            // A new configuration is built with only the runtime section, so any other settings
            // already in the file are not kept when it is overwritten.
            var configuration = new ConfigurationInformation();
            configuration.Runtime = new RuntimeInformation();
            configuration.Runtime.DependentAssemblies = dependentAssemblies.ToArray();
            var xmlSerializer = new XmlSerializer(typeof(ConfigurationInformation));
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                xmlSerializer.Serialize(writer, configuration);
            }
        }
    }
}
