/*
 * Plugin store that keeps the plugin list as DataContract XML in the file named by PluginsFile.
 * Load reads the whole list and reports failures through the caller's error list instead of
 * throwing. It then points each entry point back at its owning plugin. Save creates the folder if
 * needed and overwrites the file. Load returns an empty array when PluginsFile is blank, but Save
 * needs it set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace Velroren.Production.Engineering.Model.Infrastructure.Plugins
{
    public class PluginFileStoreBase:PluginStore
    {
        /// <summary>
        /// We save and load plugins on this file
        /// </summary>
        public string PluginsFile { get; set; }

        /// <summary>
        /// Serializes concurrent Save calls on the same instance; Load does not take this lock.
        /// </summary>
        private readonly Object _pluginsLockObj = new Object();

        public PluginFileStoreBase() : base()
        {
           
        }

        /// <summary>
        /// Returns an empty array, never null, when the path is blank, the file is missing or
        /// reading fails. errors is only touched on failure, so it must be non-null then.
        /// </summary>
        public override Plugin[] Load(IList<PluginLoadError> errors)
        {
            // the file exist
            if (!string.IsNullOrWhiteSpace(PluginsFile) && File.Exists(PluginsFile))
            {
                try
                {
                    using (var fileStream = new FileStream(PluginsFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                    using (var reader = new StreamReader(fileStream))
                    using (var xml = new PluginXmlReader(reader))
                    {
                        var serializer = new DataContractSerializer(typeof(List<Plugin>));
                        List<Plugin> pluginsFromFile;
                        // The inner catch reports a deserialization failure with the file path and
                        // returns at once. The outer catch handles failures in opening the file or
                        // setting up the readers.
                        try
                        {
                            pluginsFromFile = (List<Plugin>)serializer.ReadObject(xml);
                        }
                        catch(Exception x)
                        {
                            var pleerror = new PluginLoadError()
                            {
                                Error = "Loading plugins file : " + PluginsFile + " failed",
                                Exception = x
                            };
                            errors.Add(pleerror);
                            return new Plugin[0];
                        }

                        // we should connect them back since they got serialized
                        foreach (var plugin in pluginsFromFile)
                        {
                            foreach (var e in plugin.EntryPoints)
                            {
                                e.Plugin = plugin;
                            }
                        }

                        return pluginsFromFile.ToArray();
                    }
                }
                catch (Exception x)
                {
                    var pleerror = new PluginLoadError()
                    {
                        Error = "Loading plugins failed",
                        Exception = x
                    };
                    errors.Add(pleerror);
                }
            }
            return new Plugin[0];
        }

        /// <summary>
        /// FileMode.Create truncates any existing file, and FileShare.None keeps others out while
        /// it is written.
        /// </summary>
        public override void Save(List<Plugin> plugins)
        {
            // For a bare file name GetDirectoryName returns an empty string, so no folder is
            // created.
            var pluginsDir = Path.GetDirectoryName(this.PluginsFile);

            // dir doesnt exist
            if (!string.IsNullOrWhiteSpace(pluginsDir) && !Directory.Exists(pluginsDir) )
            {
                // create it
                Directory.CreateDirectory(pluginsDir);
            }

            // lock it
            lock (_pluginsLockObj)
            {
                // open
                using (var fileStream = new FileStream(PluginsFile, FileMode.Create, FileAccess.Write, FileShare.None))
                using (var writer = XmlWriter.Create(fileStream))
                {
                    // The root type must stay List<Plugin>, matching Load, or the saved file
                    // cannot be read back.
                    var serializer = new DataContractSerializer(typeof(List<Plugin>));
                    serializer.WriteObject(writer, plugins);
                }
            }
        }
    }
}
