#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Xml;
using System.Text;

#endregion

namespace Velroren.Ocean.Core.Configuration
{
	internal sealed class PluginXmlProvider : IPluginProvider
	{
		private readonly PluginList _plugins = new PluginList();
		private readonly ISettingsProvider _settingsProvider;
		private IPluginFileManager _pluginFileManager;
		private bool _loaded;
		private FileVersionInfo _applicationInfo;
		private string _defaultDirectory;

		/// <summary>
		/// Initializes an instance of the {see cref="PluginXmlProvider"/> class.
		/// </summary>
		/// <param name="settingsProvider">An instance of settings provider.</param>
		public PluginXmlProvider(ISettingsProvider settingsProvider)
			: this(settingsProvider, null)
		{
		}

		/// <summary>
		/// Initializes an instance of the {see cref="PluginXmlProvider"/> class.
		/// </summary>
		/// <param name="settingsProvider">An instance of settings provider.</param>
		/// <param name="pluginFileManager">An instance of the plug-in file the manager.</param>
		public PluginXmlProvider(ISettingsProvider settingsProvider, IPluginFileManager pluginFileManager)
		{
			_settingsProvider = settingsProvider;
			_pluginFileManager = pluginFileManager;
		}

		#region IPluginProvider Members

		/// <summary>
		/// Gets a value indicating if data has changed since last load of update.
		/// </summary>
		/// <value><c>true</c> if data has changed since last load of update, <c>false</c> otherwise.</value>
		public bool Changed
		{
			get { return _plugins.Changed; }
		}

		/// <summary>
		/// Gets the plug-ins the provider contains.
		/// </summary>
		/// <value>The plug-ins the provider contains.</value>
		public IEnumerable<ComponentRuntimeInformation> Plugins
		{
			get
			{
				if (!_loaded)
					Read();

				return _plugins;
			}
		}

		/// <summary>
		/// Reads the configuration data.
		/// </summary>
		public void Read()
		{
			Read(false);
		}

		/// <summary>
		/// Writes the configuration data.
		/// </summary>
		public void Write()
		{
			// This ensures the list is loaded, so an unread list is never written over the stored
			// one. The whole document is then reloaded to keep the rest of the file.
			Read();

			XmlDocument doc = new XmlDocument();
			using (Stream stream = _settingsProvider.OpenRead())
			{
				if (stream == null)
				{
					doc.LoadXml("<OceanApplicationShell/>");
				}
				else
				{
					doc.Load(new StreamReader(stream, Encoding.UTF8));
				}
			}

			PluginXmlConfigurationWriter writer = new PluginXmlConfigurationWriter(doc);
			// The shell node is matched by install path. If it is absent, it is created from the
			// executable's product name and version.
			XmlNode appShellNode = writer.SelectApplicationShell(_settingsProvider.InstallPath);
			if (appShellNode == null)
			{
				appShellNode = writer.WriteApplicationShell(ApplicationInfo.ProductName, ApplicationInfo.ProductVersion,
					_settingsProvider.InstallPath);
			}

			PluginXmlConfigurationWriter.WritePlugins(appShellNode, _plugins);

			using (Stream stream = _settingsProvider.OpenWrite())
			using (XmlTextWriter xWriter = new XmlTextWriter(stream, Encoding.UTF8))
			{
				xWriter.Formatting = Formatting.Indented;
				doc.WriteTo(xWriter);
			}

			// Flags are reset only after a successful write. A failure leaves them set.
			_plugins.Changed = false;
		}

		/// <summary>
		/// Returns whether the provider from which plug-ins are read can.
		/// </summary>
		/// <returns><c>true</c> if the plug-ins can be added to or remove from the 
		/// provider, else <c>false</c>.</returns>
		public bool CanWrite()
		{
			return _settingsProvider.CanWrite();
		}

		/// <summary>
		/// Installs or into a store representation, that is read by this provider.
		/// </summary>
		/// <param name="package">The plugin package to install.</param>
		public void InstallPlugin(IPluginPackage package)
		{
			PluginRuntimeInformation plugin = package.Plugin;

			// By default only one version of a plug-in can be installed at any time. If the same version of
			// the plug-in is attempted installed, an exception will be thrown. If a newer version of the plug-in
			// is attempted installed, the current version of the plug-in will be uninstalled, then the new
			// version of the plug-in will be attempted installed. Exception will only be thrown if the version
			// already installed is more recent than the plug-in that is attempted installed.
			ComponentRuntimeInformation comp = Plugins.SingleOrDefault(p => p.PluginId.Id == package.Plugin.PluginId.Id);
			if (comp != null)
			{
				// A plug-in with the same id is rejected if the installed release date is later,
				// or if the installed version is equal or higher. For example, installed 2.0
				// against new 2.0 is rejected. Installed 2.0 against new 2.1 with an earlier
				// release date is also rejected.
				if (comp.ReleaseDate > plugin.ReleaseDate || comp.PluginId.Version >= plugin.PluginId.Version)
				{
					throw new PluginXmlProviderException(string.Format("The plug-in is already installed with version " +
						"number {0} and release date {1}. ", comp.PluginId.VersionString, comp.ReleaseDate.ToString("yyyy-MM-dd")) +
						string.Format("Plug-in with version number {0} and release date {1} cannot be installed. ", plugin.PluginId.VersionString,
						plugin.ReleaseDate.ToString("yyyy-MM-dd")) +
						"The version number should be greater and the release " +
						"date should be the same or later compared to the actually installed version of the plug-in.");
				}
				else
				{
					// When a file-manager failure occurs here, UninstallPlugin has already
					// disabled the old entry, marked it for removal and written the store.
					// Installation then carries on.
					try
					{
						UninstallPlugin(comp.PluginId);
					}
					catch (PluginFileManagerException)
					{
					}
				}
			}

			// A redirect error aborts before the package files are installed.
			string error = PluginUtil.ValidateBindingRedirects(plugin, plugin.DependentAssemblies);

			if (!string.IsNullOrEmpty(error))
				throw new PluginXmlProviderException(string.Format("Failed to validate binding redirects: {0}", error));

			// The GAC check only warns, and it reports the first match found.
			error = CheckIfAssemblyIsInGac(plugin.DependentAssemblies);

			if (!string.IsNullOrEmpty(error))
				CoreLogger.Warn(string.Format("Binding redirect(s) for '{0}' might not work: '{1}'", plugin.Name, error));

			// Nothing is persisted here. The added entry is saved by a later Write.
			plugin.CodeBase = _pluginFileManager.Install(package);
			_plugins.Add(plugin);
		}

		internal string CheckIfAssemblyIsInGac(DependentAssemblyInformation[] dependentAssemblies)
		{
			if (dependentAssemblies == null)
				return null;

			foreach (DependentAssemblyInformation depAssembly in dependentAssemblies)
			{
				if (GacUtil.IsAssemblyInGac(depAssembly.AssemblyIdentity.Name, null, null,
					depAssembly.AssemblyIdentity.PublicKeyToken, null))
				{
					return string.Format(
						"The assembly {0} is installed in the GAC. Please uninstall it to ensure that binding redirect works as expected.",
						depAssembly.AssemblyIdentity);
				}
			}

			return null;
		}

		/// <summary>
		/// Uninstalls a plug-in, making it unusable until the the plug-in will be installed again.
		/// </summary>
		/// <param name="id">The plug-in identifier.</param>
		public void UninstallPlugin(PluginIdentifier id)
		{
			PluginRuntimeInformation plugin = Plugins.SingleOrDefault(p => p.PluginId == id) as PluginRuntimeInformation;

			if (plugin == null)
				throw new PluginXmlProviderException(string.Format("Could not locate plug-in {0} in file {1}.", id, Name));

			try
			{
				// Legacy plug-ins skip file removal, and only their list entry is removed.
				if (!plugin.IsLegacy)
					_pluginFileManager.Uninstall(plugin);

				_plugins.Remove(plugin);
			}
			catch (PluginFileManagerException)
			{
				// On failure the entry stays in the list and its installer id is cleared. It is
				// then disabled, marked for removal and written to the store before the exception
				// is rethrown.
				if (!string.IsNullOrEmpty(plugin.InstallerId))
					plugin.InstallerId = null;

				DisableAndRemovePlugin(plugin);

				throw;
			}
		}

		/// <summary>
		/// No files are touched here. The entry is disabled, marked for removal and written to the
		/// store immediately.
		/// </summary>
		internal void MarkPluginForUninstall(PluginIdentifier id)
		{
			PluginRuntimeInformation plugin = Plugins.SingleOrDefault(p => p.PluginId == id) as PluginRuntimeInformation;

			if (plugin == null)
				throw new PluginXmlProviderException(string.Format("Could not locate plug-in {0} in file {1}.", id, Name));

			DisableAndRemovePlugin(plugin);
		}

		internal void Read(bool force)
		{
			if (_loaded && !force)
				return;

			using (Stream stream = _settingsProvider.OpenRead())
			{
				XmlDocument doc = new XmlDocument();
				if (stream == null)
				{
					CoreLogger.Warn(string.Format("Provider {0} cannot be read. Please check if it is available.", _settingsProvider["name"]));
					doc.LoadXml("<OceanApplicationShell/>");
				}
				else
				{
					doc.Load(new StreamReader(stream, Encoding.UTF8));
				}

				PluginXmlConfigurationReader reader = new PluginXmlConfigurationReader(doc);

				// Clear and AddRange are the base List methods, so they do not set the list's own
				// change flag. Any unsaved in-memory changes are discarded.
				_plugins.Clear();
				_plugins.AddRange(
					reader.ReadAllApplicationPlugins(_settingsProvider.InstallPath));
				_defaultDirectory =
					ReplaceBreadCrumbs(reader.ReadDefaultDirectory(_settingsProvider.InstallPath));

				// When no file manager was injected, one is created on the first read.
				// DefaultDirectory is evaluated before _loaded is set, so it reads the store again
				// itself.
				if (_pluginFileManager == null)
					_pluginFileManager = new PluginFileManager(_settingsProvider.InstallPath, DefaultDirectory);
			}

			// This is set only after parsing succeeds, so a failed read is retried on next access.
			_loaded = true;
		}

		private string ReplaceBreadCrumbs(string uri)
		{
			if (string.IsNullOrEmpty(uri))
				return uri;

			return XmlConfigurationFile.ReplaceBreadCrumbs(uri, _settingsProvider.InstallPath);
		}

		private void DisableAndRemovePlugin(PluginRuntimeInformation plugin)
		{
			plugin.StartMode = PluginStartMode.Disable;
			plugin.StartupAction = PluginStartupAction.Remove;

			Write();
		}

		private FileVersionInfo ApplicationInfo
		{
			get
			{
				if (_applicationInfo == null)
					_applicationInfo = FileVersionInfo.GetVersionInfo(_settingsProvider.ApplicationPath);

				return _applicationInfo;
			}
		}

		/// <summary>
		/// Gets the default extensions directory.
		/// </summary>
		/// <value>The default extensions directory.</value>
		public string DefaultDirectory
		{
			get
			{
				// Before a full load, the store is read just for this value. If the store is
				// unreadable, the previous value is kept.
				if (!_loaded)
				{
					using (Stream stream = _settingsProvider.OpenRead())
					{
						if (stream != null)
						{
							XmlDocument doc = new XmlDocument();
							doc.Load(new StreamReader(stream, Encoding.UTF8));

							PluginXmlConfigurationReader reader = new PluginXmlConfigurationReader(doc);
							_defaultDirectory =
								ReplaceBreadCrumbs(reader.ReadDefaultDirectory(_settingsProvider.InstallPath));
						}
					}
				}

				if (!string.IsNullOrEmpty(_defaultDirectory))
				{
					// A relative value is resolved under the Extensions folder. For example,
					// install path C:\App with value Custom gives C:\App\Extensions\Custom.
					if (!Path.IsPathRooted(_defaultDirectory))
						return Path.Combine(_settingsProvider.InstallPath, "Extensions", _defaultDirectory);

					return _defaultDirectory;
				}

				return Path.Combine(_settingsProvider.InstallPath, "Extensions");
			}
		}

		/// <summary>
		/// Gets the name of the store at which plug-in lists are read.
		/// </summary>
		/// <value>The name of the store at which plug-in lists are read.</value>
		public string Name
		{
			get { return _settingsProvider["name"]; }
		}
		#endregion IPluginProvider Members

		internal void MergePlugin(PluginRuntimeInformation plugin)
		{
			// Replaces any entry with the same id. The code base comes from the file manager, not
			// from the incoming object.
			PluginRuntimeInformation duplicate = Plugins.SingleOrDefault(p => p.PluginId == plugin.PluginId) as PluginRuntimeInformation;
			if (duplicate != null)
				_plugins.Remove(duplicate);

			plugin.CodeBase = _pluginFileManager.GetCodeBase(plugin);
			_plugins.Add(plugin);
		}

		/// <summary>
		/// This rebuilds existing help files from the indexed URI to ensure updated ones are available.
		/// </summary>
		/// <param name="appPath">Path to Ocean.exe</param>
		/// <returns>True if the operation worked; false otherwise.</returns>
		public bool ReIndexHelpFiles(string appPath)
		{
			// find all help files
			foreach (ComponentRuntimeInformation component in Plugins)
			{
				PluginRuntimeInformation plugin = component as PluginRuntimeInformation;

				if (plugin.HelpFiles != null && plugin.HelpFiles.Length > 0)
				{
					// retrieve the code base
					string uri = Path.Combine(component.CodeBase, plugin.HelpFiles[0].Path);

					// re-index them.
					DocIndexer indexer = new DocIndexer(Path.GetDirectoryName(appPath));
					// Only the first help file entry of each plug-in is indexed, relative to its
					// code base.
					indexer.Execute(DocIndexerOperation.Update, uri);
				}
			}
			// This always returns true, so failures surface only as exceptions.
			return true;
		}
		private class PluginList : List<PluginRuntimeInformation>
		{
			private bool _changed;

			public bool Changed
			{
				get
				{
					if (_changed)
						return true;

					// if there have been any additions or removals of plug-ins, return 
					// true, otherwise - iterate through all plug-ins, returning true, 
					// if any of them have been changed
					return this.Any(p => p.Changed);
				}
				// Any assignment clears this list's flag and every plug-in's flag. The assigned
				// value is not used.
				set
				{
					_changed = false;
					// call setter for all plug-ins in this collection
					ForEach(p => p.Changed = false);
				}
			}

			/// <summary>
			/// Add and Remove hide the base methods. Calls made through a
			/// List&lt;PluginRuntimeInformation&gt; reference therefore skip the change flag.
			/// </summary>
			public new void Add(PluginRuntimeInformation item)
			{
				_changed = true;
				base.Add(item);
			}

			public new void Remove(PluginRuntimeInformation item)
			{
				_changed = true;
				base.Remove(item);
			}
		}
	}

	/// <summary>
	/// Represents errors
	/// </summary>
	public class PluginXmlProviderException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PluginXmlProviderException"/> class.
		/// </summary>
		public PluginXmlProviderException()
			: base()
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="PluginXmlProviderException"/> class.
		/// </summary>
		/// <param name="message">Exception message.</param>
		public PluginXmlProviderException(string message)
			: base(message) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="PluginXmlProviderException"/> class.
		/// </summary>
		/// <param name="message">Exception message.</param>
		/// <param name="inner">Inner exception.</param>
		public PluginXmlProviderException(string message, Exception inner)
			: base(message, inner) { }
	}
}
