using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace Velroren.Ocean.Core.Configuration
{
    /// <summary>
    /// A reader of a xml based configuration for the plug-in element
    /// </summary>
    internal class PluginXmlConfigurationReader : XmlConfigurationReader
    {
        private static XmlSerializer pluginSerializer;
        private static XmlSerializer pluginsSerializer;

        public PluginXmlConfigurationReader(XmlDocument doc)
            : base(doc)
        {
        }

        /// <summary>
        /// Reads the installed plugins from a xml node.
        /// </summary>
        /// <param name="installedPluginsNode">Xml node obtained from <see cref="SelectApplicationNode"/></param>
        /// <returns>List of PluginRuntimeInformation objects obtained from the <see cref="installedPluginsNode"/></returns>
        public static List<PluginRuntimeInformation> ReadPlugins(XmlNode installedPluginsNode)
        {
            // The serializer below is bound to an "InstalledPlugins" root, so the name is checked
            // first to give a clear argument error.
            if (installedPluginsNode == null)
            {
                throw new ArgumentNullException("installedPluginsNode");
            }
            if (installedPluginsNode.Name != "InstalledPlugins")
            {
                throw new ArgumentException("installedPluginsNode");
            }

            using (XmlReader reader = new XmlNodeReader(installedPluginsNode))
            {
                var xmlSerializer = pluginsSerializer ?? (pluginsSerializer = new XmlSerializer(typeof(List<PluginRuntimeInformation>), new XmlRootAttribute("InstalledPlugins")));
                var plugins = (List<PluginRuntimeInformation>)xmlSerializer.Deserialize(reader);
                return plugins;
            }
        }

        /// <summary>
        /// Reads the plugin from xml node.
        /// </summary>
        /// <param name="pluginNode">The plugin node.</param>
        /// <returns>
        /// An object containing de-serialized information from a particular Xml Node
        /// </returns>
        /// <exception cref="ArgumentNullException">
        ///  If pluginNode has null reference
        /// </exception>
        /// <exception cref="ArgumentException">
        ///  If pluginNode doesn't have the name plugin.
        /// </exception>
        public static PluginRuntimeInformation ReadPlugin(XmlNode pluginNode)
        {
            if (pluginNode == null)
            {
                throw new ArgumentNullException("pluginNode");
            }
            if (pluginNode.Name != "Plugin")
            {
                throw new ArgumentException("pluginNode");
            }
            using (XmlReader reader = new XmlNodeReader(pluginNode))
            {
                return ReadPlugin(reader);
            }
        }

        /// <summary>
        /// Reads the plugin from xml reader.
        /// </summary>
        /// <param name="reader">The plugin reader.</param>
        /// <returns>
        /// An object containing de-serialized information from a particular Xml Node
        /// </returns>
        internal static PluginRuntimeInformation ReadPlugin(XmlReader reader)
        {
            // No root override is given, so the reader must be on the element name
            // PluginRuntimeInformation maps to by default.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(PluginRuntimeInformation));
            var plugin = (PluginRuntimeInformation)xmlSerializer.Deserialize(reader);
            return plugin;
        }

        /// <summary>
        /// Gets all the installed plugins. Useful when called from within the plugin application to load up all the plugins.
        /// </summary>
        /// <param name="installPath">The installation path of the plugin container application, could be null if application installation path is not null</param>
        /// <returns>A List of matching plug-ins</returns>
        public List<PluginRuntimeInformation> ReadAllApplicationPlugins(string installPath)
        {
            // Returns an empty list instead of null when there is no application node or no
            // InstalledPlugins child, so callers can always enumerate the result.
            var appNode = SelectApplicationNode(installPath);
            if (appNode == null)
            {
                return new List<PluginRuntimeInformation>();
            }
            var plugins = appNode.SelectSingleNode("InstalledPlugins");
            if (plugins == null)
            {
                return new List<PluginRuntimeInformation>();
            }
            var installedPlugins = ReadPlugins(plugins);
            return installedPlugins;
        }

        /// <summary>
        /// Gets the default directory for the specified container application installation path
        /// </summary>
        /// <param name="installPath">The installation path of the plugin container application, could be null if application installation path is not null</param>
        /// <returns>Default directory for plugin configuration, null if can't find any.</returns>
        public string ReadDefaultDirectory(string installPath)
        {
            var appNode = SelectApplicationNode(installPath);
            if (appNode == null)
            {
                return null;
            }
            
            // The cast assumes any DefaultDirectory match is an element; GetAttribute returns an
            // empty string, not null, when Location is absent.
            var defaultDirectoryNode = (XmlElement)appNode.SelectSingleNode("DefaultDirectory");
            if(defaultDirectoryNode == null)
            {
                return null;
            }
            return defaultDirectoryNode.GetAttribute("Location");
        }

        private static XmlDocument LoadDoc(string xml)
        {
            var doc = new XmlDocument();
            // With no resolver, external DTDs and entities are never fetched while loading.
            doc.XmlResolver = null;
            // The argument counts as a path only if that file exists; anything else is parsed as
            // XML text, so a mistyped path ends up as a parse error.
            if (File.Exists(xml))
            {
                doc.Load(xml);
            }
            else
            {
                doc.LoadXml(xml);
            }
            return doc;
        }

        /// <summary>
        /// Internals the read plugins.
        /// </summary>
        /// <param name="fileNameOrText">Name of the file or text.</param>
        /// <param name="exception">The exception.</param>
        internal static List<PluginRuntimeInformation> ReadPlugins(string fileNameOrText, out Exception exception, bool validate = true)
        {
            exception = null;
            var installedPlugins = new List<PluginRuntimeInformation>();
            if (!String.IsNullOrEmpty(fileNameOrText))
            {
                try
                {
                    var doc = LoadDoc(fileNameOrText);
                    // The descendant search finds InstalledPlugins at any depth, so plugin lists
                    // at different depths of the document are all read.
                    var pluginsNodes = doc.SelectNodes("//InstalledPlugins/Plugin");
                    foreach (XmlNode node in pluginsNodes)
                    {
                        var xmlSerializer = pluginSerializer ?? (pluginSerializer = new XmlSerializer(typeof(PluginRuntimeInformation), new XmlRootAttribute("Plugin")));
                        using (XmlReader reader = new XmlNodeReader(node))
                        {
                            // Each Plugin element is read with its own XmlNodeReader, so the rest
                            // of the document does not have to match the plugin type.
                            var plugin = (PluginRuntimeInformation)xmlSerializer.Deserialize(reader);

                            if (plugin != null)
                            {
                                // A Validate failure aborts the loop; plugins already added are
                                // still returned with the exception set.
                                if (validate)
                                {
                                    plugin.Validate();
                                }
                                installedPlugins.Add(plugin);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures are reported through the out parameter instead of thrown, so
                    // callers get a partial or empty list and must check exception.
                    exception = ex;
                }
            }
            return installedPlugins;
        }

        /// <summary>
        /// Read dependent assemblies from an application configuration file
        /// </summary>
        /// <param name="fileNameOrText">File name or content</param>
        /// <param name="exception">Output value describing exception</param>
        /// <returns>List of assembly dependencies from several application configurations</returns>
        internal static List<DependentAssemblyInformation> ReadDependentAssemblies(string fileNameOrText, out Exception exception, bool validate = true)
        {
            exception = null;
            try
            {
                string text = fileNameOrText;
                if (File.Exists(fileNameOrText))
                {
                    text = File.ReadAllText(fileNameOrText);
                }
                // Text with no "assemblyBinding" at all is treated as having no redirects, returns
                // an empty list and leaves exception null.
                if (text.IndexOf("assemblyBinding", StringComparison.Ordinal) < 0)
                {
                    return new List<DependentAssemblyInformation>();
                }
                var xmlSerializer = new XmlSerializer(typeof(ConfigurationInformation));
                ConfigurationInformation configuration;
                using (StringReader reader = new StringReader(text))
                {
                    configuration = (ConfigurationInformation)xmlSerializer.Deserialize(reader);
                }
                // Runtime or DependentAssemblies stay null when the assemblyBinding element has
                // the wrong namespace, which is why the namespace is only checked after this
                // fails.
                if (configuration != null && configuration.Runtime != null && configuration.Runtime.DependentAssemblies != null)
                {
                    if (validate)
                    {
                        configuration.Runtime.Validate();
                    }
                    return configuration.Runtime.DependentAssemblies.ToList();
                }
                // The error is recorded only when the asm.v1 namespace is missing; otherwise the
                // empty list below is returned with no exception.
                if (text.IndexOf("assemblyBinding xmlns=\"urn:schemas-microsoft-com:asm.v1\"", StringComparison.Ordinal) < 0) 
                {
                    exception = new ArgumentException("Input XML assemblyBinding element does not specify xmlns=\"urn:schemas-microsoft-com:asm.v1\" attribute");
                }
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            return new List<DependentAssemblyInformation>();
        }
    }
}
