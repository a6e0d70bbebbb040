/*
 * Loads a plugin assembly and returns each concrete public Plugin type in it as an XML string.
 * GetPluginsAsXmlNodes subscribes the assembly-resolve handler, loads the file and wraps each
 * found type in InternalPlugin, whose data the configuration writer adds under a "Main" element.
 * Failures for single types are tagged with the type name and collected, while other types are
 * still written. Dependencies the runtime cannot find are looked up in the directories registered
 * through AddProbingDirectory. Deriving from MarshalByRefObject lets the loader be called through
 * a proxy from another application domain.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace Velroren.Ocean.Core.Internal
{
    /// <summary>
    /// Class to load and query assemblies for plug-in.
    /// </summary>
    internal class AssemblyLoader : MarshalByRefObject
    {
        // Property of exception data to hold the plugin's string that caused the exception.
        internal const string PLUGINEXCEPTIONKEY = "PluginString";

        internal void LoadReferenceAssemblies(string[] assemblies)
        {
            foreach (string filename in assemblies)
            {
                Assembly.LoadFrom(filename);
            }
        }

        internal void AddProbingDirectory(string directory)
        {
            // Each directory is stored once, in the order it was first added.
            if (!_probingDir.Contains(directory))
            {
                _probingDir.Add(directory);
            }
        }

        private Assembly CurrentDomainAssemblyResolve(object sender,
          ResolveEventArgs args)
        {
            // The name from Util.GetTypeName is used as the base file name to probe.
            string name = Util.GetTypeName(args.Name);

            foreach (string dir in _probingDir)
            {
                // Directories are searched in insertion order, and in each one the .dll is tried
                // before the .exe, so the first match wins.
                string fileName = Path.Combine(dir, name + ".dll");
                if (File.Exists(fileName))
                {
                    return Assembly.LoadFile(fileName);
                }
                fileName = Path.Combine(dir, name + ".exe");
                if (File.Exists(fileName))
                {
                    return Assembly.LoadFile(fileName);
                }
            }

            // Returning null tells the runtime this handler could not resolve the assembly.
            return null;
        }


        internal String[] GetPluginsAsXmlNodes(string assemblyName,
            ref Collection<Exception> exceptions)
        {
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomainAssemblyResolve);
            XmlDocument document = new XmlDocument();
            XmlElement element = document.CreateElement("Main");

            document.AppendChild(element);

            Assembly assembly = null;

            try
            {
                assembly = Assembly.LoadFrom(assemblyName);
            }
            catch (BadImageFormatException)
            {
                // An unloadable image or a missing file gives an empty result instead of an
                // exception; other load errors propagate.
                return new string[]{};
            }
            catch (FileNotFoundException)
            {
                return new string[]{};
            }
                

            foreach (Type type in GetPluginsFromAssembly(assembly))
            {
                try
                {
                    PluginRuntimeInformation plugin = new InternalPlugin(type);
                    Configuration.PluginXmlConfigurationWriter.WritePlugin(element, plugin);
                }
                catch (Exception ex)
                {
                    // The plugin type's full name is stored under PLUGINEXCEPTIONKEY so the caller
                    // can tell which type failed; with a null collection the failure is dropped.
                    ex.Data[PLUGINEXCEPTIONKEY] = type.FullName;
                    if (exceptions != null)
                    {
                        exceptions.Add(ex);
                    }
                }
            }
            // The XPath "//Plugin" matches Plugin elements at any depth that the writer added.
            XmlNodeList nodes = document.SelectNodes("//Plugin");

            if (nodes == null) return new string[] { };

            return
                nodes
                .OfType<XmlNode>()
                .Select(node => node.OuterXml)
                .ToArray();
        }

        /// <summary>
        /// GetTypes runs when this method is called, outside the per-type try block, so its
        /// exceptions reach the caller; nested types are excluded because IsPublic is false for
        /// them.
        /// </summary>
        static IEnumerable<Type> GetPluginsFromAssembly(Assembly assembly)
        {
            return assembly
                .GetTypes()
                .Where(p => typeof(Plugin).IsAssignableFrom(p))
                .Where(p => p.IsPublic)
                .Where(p => !p.IsAbstract);
        }

        private readonly List<string> _probingDir = new List<string>();

    }
}
