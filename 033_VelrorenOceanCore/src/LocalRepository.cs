/*
 * Discovers plugins in a file or directory on disk by loading assemblies in a separate AppDomain.
 * Setting Location chooses the mode: an existing file path sets the file, and any other path is
 * treated as a directory. Plugins clears the shared exceptions collection, then either scans the
 * single file or recurses through the directory tree. The scan creates an AssemblyLoader in a new
 * domain, which hands back plugin descriptions as XML strings that are turned into
 * PluginRuntimeInformation here. Loader and XML failures are collected in Exceptions rather than
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.IO;
using System.Collections.ObjectModel;
using System.Reflection;
using Velroren.Ocean.Core.Configuration;
using Velroren.Ocean.Core.Internal;

namespace Velroren.Ocean.Core
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Xml;

    [Serializable, EditorBrowsable(EditorBrowsableState.Never)]
    public class LocalRepository : IRepository
    {
        #region Private and Internal Fields

        /// <summary>
        /// Location and IsReady check _directory first, and the setter never clears the other
        /// field. Once a directory is set, it takes precedence over any file.
        /// </summary>
        private DirectoryInfo _directory;
        private FileInfo _file;
        /// <summary>
        /// When true, the scanning AppDomain is left loaded after the scan instead of being
        /// unloaded.
        /// </summary>
        private readonly bool _bypassValidationByLoadingIntoAppDomain;

        #endregion

        #region Public Overrides and Members

        /// <summary>
        /// The Location setter ignores null or empty values, so such a path would otherwise leave
        /// the repository with no target and IsReady false.
        /// </summary>
        public LocalRepository(string path)
        {
            ArgumentValidation.CheckForEmptyString(path, "path");

            Location = path;
        }

        internal LocalRepository(string path, bool bypassValidationByLoadingIntoAppDomain)
            : this(path)
        {
            this._bypassValidationByLoadingIntoAppDomain = bypassValidationByLoadingIntoAppDomain;
        }

        #region IRepository Members

        #region Private Members

        /// <summary>
        /// Shared by every scan and also used as the lock object in Plugins. Each Plugins read
        /// clears it first, so it holds only failures from the latest scan.
        /// </summary>
        private Collection<Exception> _exceptions = new Collection<Exception>();

        /// <summary>
        /// Gets an enumerable list of plugins from the specified files.
        /// </summary>
        /// <param name="files">An enumerable list of files.</param>
        private IEnumerable<PluginRuntimeInformation> GetPlugins(IEnumerable<FileInfo> files, ref Collection<Exception> exceptions)
        {
            // Failures outside the inner handler, such as creating or unloading the domain, reach
            // the outer catch, which returns an empty list without recording them.
            try
            {
                // 2. Create an app domain to load the type and its dlls.
                string executingAssemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                string loaderAssemblyPath = Assembly.GetExecutingAssembly().Location;

                // The new domain copies the current domain's setup information, so it resolves
                // from the same application base. Plugin assemblies loaded there can be dropped by
                // unloading it.
                AppDomain domain =
                    AppDomain.CreateDomain("PluginScanning", null, AppDomain.CurrentDomain.SetupInformation);
                try
                {
                    try
                    {
                        // 4. create an assembly loader type.
                        var loader =
                            (AssemblyLoader)
                            domain.CreateInstanceFromAndUnwrap(loaderAssemblyPath,
                                                               "Velroren.Ocean.Core.Internal.AssemblyLoader");
                        loader.AddProbingDirectory(executingAssemblyPath);
                        loader.AddProbingDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase);
                        loader.LoadReferenceAssemblies(new[] { typeof(IModule).Assembly.Location });

                        // Each distinct folder of the scanned files is registered once. For
                        // example, a.dll and b.dll in one folder add that folder a single time.
                        var probingDirectories = new List<string>();
                        foreach (var file in files)
                        {
                            var probingDirectory = file.DirectoryName;

                            if (!probingDirectories.Contains(probingDirectory))
                            {
                                probingDirectories.Add(probingDirectory);
                            }
                        }

                        probingDirectories.ForEach(p => loader.AddProbingDirectory(p));

                        // 5. Load the type and get the plugins as xml.
                        var xmlList = new List<string>();
                        // Files are processed one at a time. Each file's loader errors are tagged
                        // with that FileInfo, unless one is already recorded, and appended to the
                        // caller's collection, while XML strings build up for materialisation.
                        foreach (var file in files)
                        {
                            var subExceptions = new Collection<Exception>();
                            xmlList.AddRange(loader.GetPluginsAsXmlNodes(file.FullName, ref subExceptions));
                            if (subExceptions.Count != 0)
                            {
                                foreach (var item in subExceptions)
                                {
                                    if (!item.Data.Contains(typeof(FileInfo)))
                                    {
                                        item.Data[typeof(FileInfo)] = file;
                                    }
                                }

                                foreach (var e in subExceptions)
                                {
                                    exceptions.Add(e);
                                }
                            }
                        }
                        return MaterializePluginsFromXml(xmlList, ref exceptions);
                    }
                    catch (Exception ex)
                    {
                        // A failure here records the exception and each nested inner exception,
                        // then falls through to return an empty list. XML already collected for
                        // earlier files is discarded.
                        exceptions.Add(ex);
                        for (var inner = ex.InnerException; inner != null; inner = inner.InnerException)
                        {
                            exceptions.Add(inner);
                        }
                    }
                }
                finally
                {
                    // With bypass set, unloading is skipped, so the domain and its loaded
                    // assemblies stay in memory.
                    if (!this._bypassValidationByLoadingIntoAppDomain && domain != null)
                    {
                        AppDomain.Unload(domain);
                    }
                }
                return new List<PluginRuntimeInformation>();
            }
            catch
            {
                return new List<PluginRuntimeInformation>();
            }
        }

        /// <summary>
        /// Parses each string with external XML resolution disabled and reads the first Plugin
        /// element found anywhere in it. Read failures are recorded and that item is skipped.
        /// LoadXml sits outside the try, so malformed XML propagates to the caller's catch, which
        /// drops the whole batch.
        /// </summary>
        private static IEnumerable<PluginRuntimeInformation> MaterializePluginsFromXml(List<string> xmlList, ref Collection<Exception> exceptions)
        {
            var runtimeInformations = new List<PluginRuntimeInformation>();
            foreach (var xml in xmlList)
            {
                var document = new XmlDocument { XmlResolver = null };
                document.LoadXml(xml);
                try
                {
                    var node = document.SelectSingleNode("//Plugin");
                    var pri = PluginXmlConfigurationReader.ReadPlugin(node);
                    runtimeInformations.Add(pri);
                }
                catch (Exception ex)
                {
                    exceptions.Add(ex);
                }
            }
            return runtimeInformations;
        }

        /// <summary>
        /// Scans the .dll and .exe files in this folder as one batch, then recurses into each
        /// subfolder. Because the count check runs after recursion, it applies to the whole tree: a
        /// root with no plugin and two subfolders holding one each counts 2 and throws at the root.
        /// </summary>
        private IEnumerable<PluginRuntimeInformation> GetPlugins(DirectoryInfo directory)
        {
            var metaList = new List<PluginRuntimeInformation>();
            var files = directory.GetFiles("*.dll").ToList();
            files.AddRange(directory.GetFiles("*.exe"));

            if (files.Count > 0)
            {
                metaList.AddRange(this.GetPlugins(files, ref _exceptions));
            }

            foreach (var subDir in directory.GetDirectories())
            {
                metaList.AddRange(this.GetPlugins(subDir));
            }

            if (metaList.Count > 1)
            {
                throw new InvalidOperationException(
                    String.Format("The {0} directory contains more than one plug-ins.", directory.FullName));
            }

            return metaList;
        }

        #endregion

        #region IRepository Members

        public string Location
        {
            get
            {
                if (_directory != null)
                {
                    return _directory.FullName;
                }

                return _file != null ? _file.FullName : null;
            }
            set
            {
                // A path that is not an existing file, including a missing one, is taken as a
                // directory. A not-yet-created file path therefore becomes a directory that
                // IsReady reports as missing.
                if (!string.IsNullOrEmpty(value))
                {
                    // If it points to a file... else assume it's a directory
                    if (File.Exists(value))
                    {
                        _file = new FileInfo(value);
                    }
                    else
                    {
                        this._directory = new DirectoryInfo(value);
                    }
                }
            }
        }

        public IEnumerable<PluginRuntimeInformation> Plugins
        {
            get
            {
                // The lock serialises scans, so concurrent readers cannot clear and fill the
                // collection at once. The result lists are built eagerly inside the lock.
                lock (_exceptions)
                {
                    _exceptions.Clear();

                    if (this.IsReady())
                    {
                        if (this._directory != null)
                        {
                            return GetPlugins(this._directory);
                        }

                        // A single file goes through the same domain scan wrapped in an array,
                        // without the more-than-one-plugin check used for directories.
                        return this.GetPlugins(new[] { this._file }, ref _exceptions);
                    }

                    return new List<PluginRuntimeInformation>();
                }
            }
        }

        /// <summary>
        /// Returns the live collection, which the next Plugins read clears.
        /// </summary>
        public Collection<Exception> Exceptions
        {
            get { return _exceptions; }
        }

        public bool IsReady()
        {
            if (this._directory != null)
            {
                return (this._directory.Exists);
            }

            return (this._file != null && this._file.Exists);
        }

        #endregion

        #endregion

        #endregion
    }
}
