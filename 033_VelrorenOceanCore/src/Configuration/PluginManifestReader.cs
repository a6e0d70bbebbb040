using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Velroren.Ocean.Core.Configuration
{
    /// <summary>
    /// Reads information about a plugin from a .plugin manifest file.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Static utilities for reading a Plugin manifest are separated from the 
    /// rest of the configuration file classes. This is because the 
    /// .plugin manifests file format is structurally quite different from
    /// other Ocean v1 configuration files, and there may be in future
    /// multiple versions.
    /// </para>
    /// <para>
    /// Whereas most of the information about an Ocean v1 plug-ins is derived 
    /// from the constituent .NET assemblies, there is one exception in Ocean v1.
    /// Users who create plug-in install packages can optionally declare help 
    /// documents to be installed. These help files are mentioned nowhere in 
    /// the .NET metadata, so Ocean creates an extra file with this extra information
    /// when a plug-in's .exe package is created.
    /// </para>
    /// </remarks>
    internal class PluginManifestReader
    {
        private static XmlSerializer filesSerializer;
        private static XmlSerializer helpFilesSerializer;

        /// <summary>
        /// Reads the list of plugin files from the .plugin manifest xml file. 
        /// </summary>
        /// <param name="filesNode">
        /// The xml element called 'Files' within the Xml document parsed from a plugin manifest.
        /// </param>
        /// <returns>
        /// List of Ocean PluginFile objects extracted.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// If filesDocument parameter is null.
        /// </exception>
        public static List<PluginFile> ReadPluginFiles(XmlNode filesNode)
        {
            // The element name is checked before deserializing because the serializer is built
            // with a fixed "Files" root and would fail on any other element with a less direct
            // error.
            if (filesNode == null)
            {
                throw new ArgumentNullException("filesNode");
            }
            if (filesNode.Name != "Files")
            {
                throw new ArgumentException("filesNode");
            }

            // XmlNodeReader reads the node in place, so the caller's document is never reparsed or
            // changed.
            using (XmlReader reader = new XmlNodeReader(filesNode))
            {
                // The root override lets a plain List<PluginFile> map onto a "Files" element
                // instead of the default list root name.
                var xmlSerializer = filesSerializer ?? (filesSerializer = new XmlSerializer(typeof(List<PluginFile>), new XmlRootAttribute("Files")));

                var files = (List<PluginFile>)xmlSerializer.Deserialize(reader);
                return files;
            }
        }

        /// <summary>
        /// Reads the list of plugin help files from the .plugin manifest xml file. 
        /// </summary>
        /// <param name="helpFilesNode">
        /// Xml node called 'HelpFiles' within a plugin manifest file
        /// </param>
        /// <returns>List of PluginFile objects loaded from the &gt;HelpFiles&lt; node</returns>
        public static List<PluginFile> ReadPluginHelpFiles(XmlNode helpFilesNode)
        {
            if (helpFilesNode == null)
            {
                throw new ArgumentNullException("helpFilesNode");
            }
            // Only the node overload checks the name; the XmlReader overload trusts the caller to
            // be positioned on "HelpFiles".
            if (helpFilesNode.Name != "HelpFiles")
            {
                throw new ArgumentException("helpFilesNode");
            }

            using (XmlReader reader = new XmlNodeReader(helpFilesNode))
            {
                return ReadPluginHelpFiles(reader);
            }
        }

        /// <summary>
        /// Reads the list of plugin help files from an xml reader set up to 
        /// 'HelpFiles' within a plugin manifest file. 
        /// </summary>
        /// <param name="reader">
        /// A xml reader set up to the 'HelpFiles' node within a plugin manifest file.
        /// </param>
        /// <returns>List of PluginFile objects loaded from the &gt;HelpFiles&lt; node</returns>
        public static List<PluginFile> ReadPluginHelpFiles(XmlReader reader)
        {
            // The serializer expects a "HelpFiles" root, so a reader positioned on any other
            // element makes Deserialize throw InvalidOperationException.
            var xmlSerializer = helpFilesSerializer ?? (helpFilesSerializer = new XmlSerializer(typeof(List<PluginFile>), new XmlRootAttribute("HelpFiles")));
            var help = (List<PluginFile>)xmlSerializer.Deserialize(reader);
            return help;
        }
    }
}
