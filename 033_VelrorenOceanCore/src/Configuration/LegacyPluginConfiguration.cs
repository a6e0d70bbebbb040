using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Ocean.Core.Configuration
{
	/// <summary>
	/// Provides read only access to the old plugins configuration information.
	/// </summary>
	/// <remarks>
	/// This is for backwards compatibility testing.
	/// </remarks>
	internal class LegacyPluginConfiguration : IPluginProvider
	{
		#region Construction
		readonly IDictionary<ModuleReferenceCollection, string> _initialModuleCollections;
		readonly List<ModuleTrust> _initialModuleTrusts;
		readonly List<LegacyRuntimeInformation> _plugins = new List <LegacyRuntimeInformation> ();

		/// <summary>
		/// Constructs this object.
		/// </summary>
		/// <param name="initialModuleCollections">Read from all the ocean.config file.</param>
		/// <param name="initialModuleTrusts">Read from the ocean.config file(s).</param>
		public LegacyPluginConfiguration (IDictionary<ModuleReferenceCollection, string> initialModuleCollections,
		 IEnumerable<ModuleTrust> initialModuleTrusts)
		{
			if (initialModuleCollections == null)
				throw new ArgumentNullException ("initialModuleCollections");

			if (initialModuleTrusts == null)
				throw new ArgumentNullException ("initialModuleTrusts");

			_initialModuleCollections = initialModuleCollections;
			// The trusts are copied to a list once so that every Read can search them. The
			// dictionary is kept by reference, so later changes to it show up on the next Read.
			_initialModuleTrusts = initialModuleTrusts.ToList ();
		}
		#endregion

		#region IPluginProvider
		/// <summary>
		/// Contains all the plugins stored in this configuration.
		/// </summary>
		public IEnumerable<ComponentRuntimeInformation> Plugins
		{
			// This is the live list: it is empty until Read runs and is replaced in place by every
			// Read.
			get { return _plugins; }
		}

		/// <summary>
		/// Reads the configuration information.
		/// </summary>
		/// <exception cref="PluginProviderException">some exception occured while
		/// reading the provider.</exception>
		public void Read ()
		{
			// Clearing first keeps Read repeatable, so a second call replaces the plugins instead
			// of adding them again.
			_plugins.Clear ();
			foreach (KeyValuePair<ModuleReferenceCollection, string> kvp in _initialModuleCollections) {
				foreach (ModuleReference m in kvp.Key) {
					// The lookup is by the collection's trust name, which is the dictionary value,
					// so all modules in one collection share a trust. SingleOrDefault throws
					// InvalidOperationException if two trusts have that name.
					ModuleTrust trust = _initialModuleTrusts.SingleOrDefault (t => t.Name == kvp.Value);
					// Strongly named by definition, but not in the list of module trusts
					if (trust == null) {
						// With no configured trust, a new trust is built for each module: from its
						// public key token when signed, or by name only when the token is null or
						// empty.
						byte [] key = m.ModuleAssemblyName.GetPublicKeyToken ();
						if (key != null && key.Length > 0)
							trust = new ModuleTrust (kvp.Value, key);
						else
							trust = new ModuleTrust (kvp.Value);
					}
					_plugins.Add (new LegacyRuntimeInformation (m, trust));
				}
			}
		}

		/// <summary>
		/// Writes the configuration information.
		/// </summary>
		/// <exception cref="NotSupportedException">Thrown unconditionally.</exception>
		public void Write ()
		{
			throw new NotSupportedException ();
		}

		/// <summary>
		/// Determines if this object, once constructed, can write.
		/// </summary>
		/// <returns>Returns false.</returns>
		public bool CanWrite ()
		{
			// Always false, matching Write, InstallPlugin and UninstallPlugin, which always throw.
			return false;
		}

		/// <summary>
		/// Installs a new plugin.
		/// </summary>
		/// <param name="package"></param>
		/// <exception cref="NotSupportedException">Thrown unconditionally.</exception>
		public void InstallPlugin (IPluginPackage package)
		{
			throw new NotSupportedException ();
		}

		/// <summary>
		/// Uninstalls an old plugin.
		/// </summary>
		/// <param name="id"></param>
		/// <exception cref="NotSupportedException">Thrown unconditionally.</exception>
		public void UninstallPlugin (PluginIdentifier id)
		{
			throw new NotSupportedException ();
		}

		/// <summary>
		/// Supports being a pretty name for this provider.
		/// </summary>
		public string Name
		{
			get { return "Legacy Plug-in Configuration"; }
		}

		/// <summary>
		/// Supports being an opaque reference installation path.
		/// </summary>
		/// <exception cref="NotSupportedException">Thrown unconditionally.</exception>
		public string InstallPath
		{
			get { throw new NotSupportedException (); }
		}

		/// <summary>
		/// Re-indexes Documentation_HelpFiles
		/// </summary>
		/// <exception cref="NotSupportedException">Thrown unconditionally.</exception>
		public bool ReIndexHelpFiles(string appPath)
		{
			throw new NotSupportedException();
		}
		#endregion
	}
}
