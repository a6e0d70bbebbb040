using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Configuration;
using Velroren.Ocean.Core.Internal;

namespace Velroren.Ocean.Core.Configuration
{
	/// <summary>
	/// Provides access to OCEAN configuration file.
	/// </summary>
	public static class OceanConfigurationManager
	{
		/// <summary>
		/// Cached for the process lifetime; set once by the first call to
		/// ValidateConfigurationSection and cleared only by Reset.
		/// </summary>
		private static OceanConfigurationSection ocs;
		private static Dictionary<ModuleReference, Dictionary<string, string>> configParameters;
		private static Dictionary<ModuleReference, string> identifyingNames;
		/// <summary>
		/// Keyed by the collection instance, with the trust name as the value, so one trust name
		/// may appear against several collections.
		/// </summary>
		private static Dictionary<ModuleReferenceCollection, string> moduleCollections;
		private static Dictionary<ModuleReferenceCollection, string> enabledModuleCollections;
		private static Dictionary<ModuleReferenceCollection, string> mediumSecurityContingentModuleCollections;
		/// <summary>
		/// Trust names accepted under Medium only because their token is not weak; their
		/// collections go to the contingent set instead of the enabled set.
		/// </summary>
		private static List<string> mediumSecurityTrusts;
		private static List<ModuleTrust> moduleTrusts;

		/// <summary>
		/// Sets the ocean configuration section.
		/// </summary>
		/// <param name="oceanConfigurationSection">The ocean configuration section.</param>
		public static void SetOceanConfigurationSection(OceanConfigurationSection oceanConfigurationSection)
		{
			// Succeeds only before the section is loaded; once ocs is set, passing a non-null
			// section throws.
			ValidateConfigurationSection(oceanConfigurationSection);
		}

		/// <summary>
		/// Gets or sets a product name.
		/// </summary>
		/// <value>A product name.</value>
		public static string ProductName
		{
			get
			{
				// Passing null loads the section from the configuration file on first use, or
				// throws if it is absent.
				ValidateConfigurationSection(null);
				return ocs.ProductName;
			}
		}

		/// <summary>
		/// Gets or sets a product family name.
		/// </summary>
		/// <value>A product family name.</value>
		public static string ProductFamilyName
		{
			get
			{
				ValidateConfigurationSection(null);
				return ocs.ProductFamilyName;
			}
		}

		/// <summary>
		/// Gets or sets a collection of module collections grouped by trust names.
		/// </summary>
		/// <value>A collection of module collections.</value>
		public static Dictionary<ModuleReferenceCollection, string> ModuleCollections
		{
			get
			{
				if (moduleCollections == null)
				{
					EvaluateModuleGroups();
				}

				return moduleCollections;
			}
		}

		/// <summary>
		/// Gets or sets a collection of modules trusts.
		/// </summary>
		/// <value>A Ocean module trust collection.</value>
		public static ReadOnlyCollection<ModuleTrust> ModuleTrusts
		{
			get
			{
				if (moduleTrusts == null)
				{
					EvaluateModuleTrusts();
				}

				return new ReadOnlyCollection<ModuleTrust>(moduleTrusts);
			}
		}

		/// <summary>
		/// Gets configuration parameters for module defined by <paramref name="moduleReference"/>. This configuration file values are applied to all modules inside from same assembly and with the sam trust level.
		/// </summary>
		/// <param name="moduleReference">The module reference.</param>
		/// <returns>The module configuration parameters.</returns>
		public static Dictionary<string, string> GetModuleParameters(ModuleReference moduleReference)
		{
			if (configParameters == null)
			{
				EvaluateModuleGroups();
			}

			// A module with no configured parameters gets a new empty dictionary, so callers never
			// receive null.
			return configParameters.ContainsKey(moduleReference) ?
				configParameters[moduleReference] : new Dictionary<string, string>();
		}

		/// <summary>
		/// Gets configuration parameters for module defined by <paramref name="moduleType"/>. This configuration file value are applied to <paramref name="moduleType"/> module.
		/// </summary>
		/// <param name="moduleType">Type of the module.</param>
		/// <returns>The module configuration parameters.</returns>
		public static Dictionary<string, string> GetModuleParameters(Type moduleType)
		{
			return GetModuleParameters(new ModuleReference(moduleType));
		}

		/// <summary>
		/// Gets configuration parameters for the module of specific type T. This configuration is valid for all other modules defined in the same assembly and with the same trust name.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <returns>The module configuration parameters.</returns>
		public static Dictionary<string, string> GetModuleParameters<T>() where T : IModule
		{
			return GetModuleParameters(new ModuleReference(typeof(T)));
		}

		/// <summary>
		/// Returns an empty string, not null, when the module has no configured name.
		/// </summary>
		public static string GetModuleName(ModuleReference moduleReference)
		{
			string moduleName = "";

			if (identifyingNames == null)
			{
				EvaluateModuleGroups();
			}

			if (identifyingNames.ContainsKey(moduleReference))
			{
				moduleName = identifyingNames[moduleReference];
			}

			return moduleName;
		}

		public static string GetModuleName(Type moduleType)
		{
			return GetModuleName(new ModuleReference(moduleType));
		}

		public static string GetModuleName<T>() where T : IModule
		{
			return GetModuleName(new ModuleReference(typeof(T)));
		}

		/// <summary>
		/// Rebuilds all three lookup maps together, so parameters and names always match the module
		/// collections.
		/// </summary>
		private static void EvaluateModuleGroups()
		{
			ValidateConfigurationSection(null);

			moduleCollections = new Dictionary<ModuleReferenceCollection, string>();
			configParameters = new Dictionary<ModuleReference, Dictionary<string, string>>();
			identifyingNames = new Dictionary<ModuleReference, string>();

			foreach (ModuleGroupElement mge in ocs.ModuleGroups)
			{
				// Adding the same collection instance twice would throw, but each group yields a
				// new instance.
				moduleCollections.Add(AddModuleCollectionFromGroup(mge), mge.TrustName);
			}
		}

		private static void EvaluateModuleTrusts()
		{
			ValidateConfigurationSection(null);

			moduleTrusts = new List<ModuleTrust>();
			mediumSecurityTrusts = new List<string>();

			Assembly entryAssembly = Assembly.GetEntryAssembly();
			// Entry assembly is null when hosted under ASP.NET, so the provider is asked with a
			// null location.
			IPluginSecurityProvider pluginSecurityLevel = PluginManagerExtensions.GetPluginSecurityProviderSettings(entryAssembly != null ? entryAssembly.Location : null);

			foreach (ModuleTrustElement trustItem in ocs.ModuleTrusts)
			{
				ModuleTrust moduleTrust;
				if (String.IsNullOrEmpty(trustItem.PublicKeyToken))
				{
					moduleTrust = new ModuleTrust(trustItem.TrustName);
				}
				else
				{
					moduleTrust = new ModuleTrust(trustItem.TrustName, trustItem.PublicKeyToken);
				}

				// Only the first group carrying this trust name is checked; a trust with no group
				// is skipped without a warning.
				ModuleReferenceCollection moduleReferenceCollection = ModuleCollections.Where(x => x.Value == moduleTrust.Name).Select(x => x.Key).FirstOrDefault();
				if (moduleReferenceCollection != null)
				{
					switch (pluginSecurityLevel.SecurityLevel)
					{
						case PluginSecurityLevel.Medium:
							if (pluginSecurityLevel.TrustedPublishers.Contains(moduleTrust.Name))
							{
								moduleTrusts.Add(moduleTrust);
							}
							else if (VeryHighTrustCollection.Contains(moduleTrust))
							{
								moduleTrusts.Add(moduleTrust);
							}
							else if (!moduleTrust.IsWeak)
							{
								moduleTrusts.Add(moduleTrust);
								mediumSecurityTrusts.Add(moduleTrust.Name);
							}
							else
							{
								// log that Module doesn't meet the Medium security level
								foreach (ModuleReference moduleReference in moduleReferenceCollection)
								{
									CoreLogger.Warn(
										string.Format("Module {0} doesn't meet required \"Medium\" security level.", moduleReference.AssemblyQualifiedTypeName),
										"ModulePolicy.Warning");
								}
							}
							break;
						case PluginSecurityLevel.High:
							// High accepts only listed publishers or very-high trusts; a strong
							// key alone is not enough.
							if (pluginSecurityLevel.TrustedPublishers.Contains(moduleTrust.Name))
							{
								moduleTrusts.Add(moduleTrust);
							}
							else if (VeryHighTrustCollection.Contains(moduleTrust))
							{
								moduleTrusts.Add(moduleTrust);
							}
							else
							{
								// log that Module doesn't meet the High security level
								foreach (ModuleReference moduleReference in moduleReferenceCollection)
								{
									CoreLogger.Warn(
										string.Format("Module {0} doesn't meet required \"High\" security level.", moduleReference.AssemblyQualifiedTypeName),
										"ModulePolicy.Warning");
								}
							}
							break;
						case PluginSecurityLevel.VeryHigh:
							// VeryHigh ignores the trusted-publisher list entirely.
							if (VeryHighTrustCollection.Contains(moduleTrust))
							{
								moduleTrusts.Add(moduleTrust);
							}
							else
							{
								// log that Module doesn't meet the VeryHigh security level
								foreach (ModuleReference moduleReference in moduleReferenceCollection)
								{
									CoreLogger.Warn(
										string.Format("Module {0} doesn't meet required \"VeryHigh\" security level.", moduleReference.AssemblyQualifiedTypeName),
										"ModulePolicy.Warning");
								}
							}
							break;
						case PluginSecurityLevel.Low:
							// Low accepts every trust that has a module group, without checks.
							moduleTrusts.Add(moduleTrust);
							break;
					}
				}
			}
		}

		private static ModuleReferenceCollection AddModuleCollectionFromGroup(ModuleGroupElement moduleGroup)
		{
			ModuleReferenceCollection moduleReferenceCollection = new ModuleReferenceCollection();
			foreach (AssemblyElement assemblyInfo in moduleGroup.Assemblies)
			{
				CoreLogger.Debug(
					string.Format(CultureInfo.InvariantCulture,
					Resources.DebugAddingModulesFromAssembly0, assemblyInfo.Name));

				try
				{
					ModuleReferenceCollection moduleReferences = new ModuleReferenceCollection();
					// Load failures other than missing or unloadable files propagate and abort
					// evaluation of all groups.
					Assembly assembly = Assembly.Load(assemblyInfo.Name);
					moduleReferences.AddModules(assembly);

					if (moduleReferences.Count > 0)
					{
						Dictionary<string, string> parameters = new Dictionary<string, string>();
						if (assemblyInfo.ModuleParameters != null)
						{
							foreach (ModuleParameterElement parameterInfo in assemblyInfo.ModuleParameters)
							{
								// Indexer assignment, so a repeated key in an assembly's
								// parameters keeps the last value.
								parameters[parameterInfo.Key] = parameterInfo.Value;
								CoreLogger.Debug(
									string.Format(CultureInfo.InvariantCulture,
									Resources.DebugAddingModulesFromAssembly0Parameter1,
									assemblyInfo.Name, parameterInfo.Key));
							}
						}

						foreach (ModuleReference moduleReference in moduleReferences)
						{
							// Every module in the assembly shares this one dictionary instance, so
							// changing it for one module affects all of them.
							configParameters[moduleReference] = parameters;
						}

						moduleReferenceCollection.AddCollection(moduleReferences);
					}
				}
				catch (System.IO.FileLoadException)
				{
					CoreLogger.Warn(
						string.Format(CultureInfo.InvariantCulture,
						Resources.WarnAssembly0CannotBeLoaded,
						assemblyInfo.Name));
				}
				catch (System.IO.FileNotFoundException)
				{
					CoreLogger.Warn(
						string.Format(CultureInfo.InvariantCulture,
						Resources.WarnAssembly0NotFound,
						assemblyInfo.Name));
				}
			}

			foreach (ModuleElement moduleInfo in moduleGroup.Modules)
			{
				ModuleReference moduleReference = new ModuleReference(moduleInfo.ModuleType);

				if (!string.IsNullOrEmpty(moduleInfo.Name))
				{
					identifyingNames[moduleReference] = moduleInfo.Name;
					CoreLogger.Debug(
						string.Format(CultureInfo.InvariantCulture,
						Resources.DebugAddingModule0WithName1,
						moduleInfo.ModuleType, moduleInfo.Name));
				}
				else
				{
					CoreLogger.Debug(
						string.Format(CultureInfo.InvariantCulture,
						Resources.DebugAddingModule0,
						moduleInfo.ModuleType));
				}

				if (moduleInfo.ModuleParameters != null)
				{
					Dictionary<string, string> parameters = new Dictionary<string, string>();

					foreach (ModuleParameterElement parameterInfo in moduleInfo.ModuleParameters)
					{
						// Add, unlike the assembly loop, throws on a repeated key within one
						// module's parameters.
						parameters.Add(parameterInfo.Key, parameterInfo.Value);
						CoreLogger.Debug(
							string.Format(CultureInfo.InvariantCulture,
							Resources.DebugAddingModule0Parameter1,
							moduleInfo.ModuleType, parameterInfo.Key));
					}

					// Module parameters replace, not merge with, any assembly-level parameters set
					// for the same module earlier.
					configParameters[moduleReference] = parameters;
				}

				moduleReferenceCollection.Add(moduleReference);
			}

			return moduleReferenceCollection;
		}

		private static void ValidateConfigurationSection(OceanConfigurationSection oceanConfigurationSection)
		{
			if (ocs == null)
			{
				// A section passed in takes precedence over the configuration file only on the
				// first call.
				ocs = oceanConfigurationSection ?? OceanConfigurationSection.GetSection();

				if (ocs == null)
				{
					throw new ConfigurationErrorsException(
						string.Format(CultureInfo.InvariantCulture,
						Resources.ExceptionCannotFindSection0InConfig1,
						OceanConfigurationSection.SectionName, OpenConfiguration(ConfigurationUserLevel.None).FilePath));
				}
			}
			else if (oceanConfigurationSection != null)
			{
				throw new ConfigurationErrorsException(
					Resources.ExceptionOceanConfigurationManagerAlreadyInitialized);
			}
		}

		internal static System.Configuration.Configuration OpenConfiguration(ConfigurationUserLevel userLevel)
		{
			// In a web request the site's root web.config is used; otherwise the executable's
			// configuration.
			return HttpContext.Current != null ?
				WebConfigurationManager.OpenWebConfiguration("~") :
				ConfigurationManager.OpenExeConfiguration(userLevel);
		}

		//check whether configuration is valid
		internal static bool HasValidOceanConfigurationSection
		{
			get
			{
				if (ocs != null)
				{
					return true;
				}

				// Unlike ValidateConfigurationSection, this caches the section on success but
				// never throws when it is missing.
				ocs = OceanConfigurationSection.GetSection();

				if (ocs != null)
				{
					return true;
				}

				return false;
			}
		}

		#region Log info getters
		internal static IEnumerable<ComponentRuntimeInformation> InstalledPlugins
		{
			get
			{
				return CoreSystem.PluginManager.InstalledPlugins;
			}
		}

		/// <summary>
		/// Returns a list of plugins that were loaded into Ocean Core.
		/// Returns null if plugins hadn't been loaded yet.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static IEnumerable<ComponentRuntimeInformation> EnabledPlugins
		{
			get
			{
				return CoreSystem.PluginManager.LoadedPlugins;
			}
		}

		/// <summary>
		/// Gets or sets a collection of module collections grouped by trust names. These Module collections will be instantiated by OCEAN framework, and may be used by the product.
		/// </summary>
		/// <value>A collection of module collections.</value>
		public static Dictionary<ModuleReferenceCollection, string> EnabledModuleCollections
		{
			get
			{
				if (enabledModuleCollections == null)
				{
					EvaluateModuleCollections();
				}

				return enabledModuleCollections;
			}
		}

		public static Dictionary<ModuleReferenceCollection, string> MediumSecurityContingentModuleCollections
		{
			get
			{
				if (mediumSecurityContingentModuleCollections == null)
				{
					EvaluateModuleCollections();
				}

				return mediumSecurityContingentModuleCollections;
			}
		}

		/// <summary>
		/// Trusts must be evaluated after groups, because EvaluateModuleTrusts reads
		/// ModuleCollections.
		/// </summary>
		private static void EvaluateModuleCollections()
		{
			if (moduleCollections == null)
			{
				EvaluateModuleGroups();
			}

			if (moduleTrusts == null)
			{
				EvaluateModuleTrusts();
			}

			enabledModuleCollections = new Dictionary<ModuleReferenceCollection, string>();
			mediumSecurityContingentModuleCollections = new Dictionary<ModuleReferenceCollection, string>();

			foreach (KeyValuePair<ModuleReferenceCollection, string> item in moduleCollections)
			{
				var moduleTrustName = item.Value;
				var moduleReferenceCollection = item.Key;

				if (moduleTrusts.Contains(moduleTrustName) ||
					VeryHighTrustCollection.Contains(moduleTrustName))
				{
					// A null list means the trusts were not evaluated under Medium rules, so
					// everything allowed is enabled.
					if (mediumSecurityTrusts == null ||
						!mediumSecurityTrusts.Contains(moduleTrustName))
					{
						enabledModuleCollections.Add(moduleReferenceCollection, moduleTrustName);
					}
					else
					{
						mediumSecurityContingentModuleCollections.Add(moduleReferenceCollection, moduleTrustName);
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Resets the settings by triggering rehydration of configuration files.
		/// To ensure consistent state after this operation, all application modules
		/// should be reloaded - e.g. terminate them and restart after calling this.
		/// </summary>
		/// <remarks>Not for public use. API may change in future versions.</remarks>
		internal static void Reset()
		{
			ocs = null;
			configParameters = null;
			moduleTrusts = null;
			moduleCollections = null;
			identifyingNames = null;
			enabledModuleCollections = null;
			mediumSecurityTrusts = null;
			mediumSecurityContingentModuleCollections = null;
		}
	}
}
