using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Principal;
using Velroren.Ocean.Core.Configuration;

namespace Velroren.Ocean.Core
{
    static class PluginManagerExtensions
    {
        /// <summary>
        /// Installs a plug-ins defined in a PIP file to the file defined in target.
        /// </summary>
        /// <param name="pluginManager"></param>
        /// <param name="target">The provider responsible for storing plug-ins.</param>
        /// <param name="pipFile">A file containing plug-ins to install.</param>
        /// <param name="installerId"></param>
        /// <remarks>
        /// The specified plug-ins will be appended to the provider's data.
        /// </remarks>
        internal static void Install(this PluginManager pluginManager, IPluginProvider target, string pipFile, string installerId = "")
        {
            IPluginPackage package = new PipPackage(pipFile, installerId);
            Install(pluginManager, target, package);
        }

        /// <summary>
        /// Installs a plug-in into hosting application plug-in provider, based on scope.
        /// </summary>
        /// <remarks>Fails if a plug-in has already been installed to another provider.</remarks>
        internal static void Install(this PluginManager pluginManager, IPluginPackage package)
        {
            IPluginProvider provider = GetTarget(pluginManager, false);
            Install(pluginManager, provider, package);
        }

        /// <summary>
        /// Installs a plug-in into the specified provider.
        /// </summary>
        /// <remarks>Fails if a plug-in has already been installed to another provider.</remarks>
        internal static void Install(this PluginManager pluginManager, IPluginProvider target, IPluginPackage package)
        {
            IPluginProvider provider = pluginManager.GetPluginProvider(package.Plugin.PluginId);
            if (provider != null && provider != target)
            {
                // Installing again into the same provider is allowed. The provider's InstallPlugin
                // decides what happens to an existing entry.
                throw new PluginManagerException(string.Format("Plug-in is already installed in {0}.", provider.Name));
            }

            target.InstallPlugin(package);
        }

        /// <summary>
        /// Removes plug-ins marked for delayed removal. Waits for a given host process to exit.
        /// </summary>
        /// <param name="pluginManager"></param>
        /// <param name="hostingAppPath">Full path to the hosting process.</param>
        /// <param name="runFromInstaller">Flag that indicates if this method was called by the installer.</param>
        internal static bool DelayedUninstall(this PluginManager pluginManager, string hostingAppPath, bool runFromInstaller)
        {
            string hostingAppFullPath = Path.GetFullPath(hostingAppPath);
            Process[] processes = Process.GetProcesses();
            foreach (Process process in processes)
            {
                string processPath = null;
                try
                {
                    // Reading MainModule can throw for processes owned by other users or for
                    // system processes. Those processes are skipped, not treated as the host.
                    processPath = Path.GetFullPath(process.MainModule.FileName);
                }
                catch (Exception)
                {
                    continue;
                }

                if (string.Equals(hostingAppFullPath, processPath, StringComparison.OrdinalIgnoreCase))
                {
                    // Waits up to 15000 ms, that is 15 seconds, for each matching host instance.
                    // Any instance still running after that stops the whole delayed removal.
                    if (!process.WaitForExit(15000))
                    {
                        throw new PluginManagerException(
                            string.Format("Hosting process {0} has not terminated, stopping delayed uninstallation.",
                                          hostingAppPath));
                    }
                }   
            }

            return DelayedUninstall(pluginManager, runFromInstaller);
        }

        /// <summary>
        /// Removes plug-ins marked for delayed removal.
        /// </summary>
        /// <param name="pluginManager"></param>
        /// <param name="runFromInstaller">Flag that indicates if this method was called by the installer.</param>
        private static bool DelayedUninstall(this PluginManager pluginManager, bool runFromInstaller)
        {
            bool success = false;
            bool allSucceeded = true;
            var exceptions = new List<PluginFileManagerException>();

            foreach (var plugin in pluginManager.InstalledPlugins.Where(p => p.StartupAction == PluginStartupAction.Remove))
            {
                var provider = pluginManager.GetPluginProvider(plugin.PluginId);
                try
                {
                    // With the installer flag set, an installer-based plug-in is removed directly
                    // instead of being marked again for delayed removal.
                    allSucceeded &= Uninstall(pluginManager, provider, plugin, runFromInstaller);
                    PluginManagerLogging.Log(string.Format("DelayedUninstall of {0} succeeded.", plugin.PluginId));
                }
                catch (PluginFileManagerException exception)
                {
                    // Something went wrong during removal, fallback to manual uninstall and
                    // change status to disabled since most likely more recent version of the plug-in is installed 
                    // and we don't want the installer+delayed removal to undermine it
                    
                    PluginManagerLogging.Log(string.Format("DelayedUninstall of {0} failed.", plugin.PluginId));

                    // Disabling the plug-in keeps a failed removal from loading it. StartupAction
                    // is cleared only with administrator rights, so otherwise the removal is
                    // retried later.
                    plugin.StartMode = PluginStartMode.Disable;
                    if (UserHasAdministratorRights())
                    {
                        plugin.StartupAction = PluginStartupAction.None;   
                    }
                    // success is never set to true, so any failure makes allSucceeded false.
                    allSucceeded &= success;
                    exceptions.Add(exception);
                }
            }

            if (exceptions.Count == 0)
            {
                return allSucceeded;
            }

            if (exceptions.Count == 1)
            {
                // Exceptions are collected so that every plug-in is attempted before anything is
                // thrown. A single failure is rethrown unwrapped, and several are wrapped in an
                // AggregateException.
                throw exceptions[0];
            }

            throw new AggregateException(exceptions);
        }

        /// <summary>
        /// Checks for user's elevated privileges
        /// </summary>
        /// <returns>True if user is in admin role, false otherwise</returns>
        internal static bool UserHasAdministratorRights()
        {
            var identity = WindowsIdentity.GetCurrent();
            var principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Removes a plug-in from the system. Fails if the plug-in has not been installed or its dependency is not satisfied.
        /// </summary>
        internal static bool Uninstall(this PluginManager pluginManager, ComponentRuntimeInformation plugin, bool runFromInstaller = false)
        {
            return Uninstall(pluginManager, plugin, runFromInstaller, false);
        }

        /// <summary>
        /// Removes a plug-in from the system. Fails if the plug-in has not been installed or its dependency is not satisfied.
        /// </summary>
        internal static bool Uninstall(this PluginManager pluginManager, ComponentRuntimeInformation plugin, bool runFromInstaller = false, bool skipInstallerIdCheck = false)
        {
            // Resolves the provider by plug-in Id. If no provider lists the plug-in, a null
            // provider is passed on.
            var provider = pluginManager.GetPluginProvider(plugin.PluginId);
            return Uninstall(pluginManager, provider, plugin, runFromInstaller, skipInstallerIdCheck);
        }

        /// <summary>
        /// Removes a plug-in from the system. Fails if the plug-in has not been installed or its dependency is not satisfied.
        /// </summary>
        internal static bool Uninstall(this PluginManager pluginManager, IPluginProvider target, string pluginId, bool runFromInstaller)
        {
            var plugin = target.GetPlugin(pluginId);
            if (plugin == null)
            {
                throw new PluginManagerException(string.Format("Could not locate plug-in {0} in file {1}.", pluginId, target.Name));
            }

            return Uninstall(pluginManager, target, plugin, runFromInstaller);
        }

        /// <summary>
        /// Removes a plug-in from the system. Fails if the plug-in has not been installed or its dependency is not satisfied.
        /// </summary>
        internal static bool Uninstall(this PluginManager pluginManager, IPluginProvider target, ComponentRuntimeInformation plugin, bool runFromInstaller, bool skipInstallerIdCheck = false)
        {
            // The installer path is skipped when the installer itself is the caller, because the
            // installer is already removing the files.
            if (!string.IsNullOrEmpty(plugin.InstallerId) && !runFromInstaller)
            {
                // Plug-in was installed with MSI. Proceed only if no other plug-ins from the same source are installed.
                PluginRuntimeManager active = null;

                // Determine if the plug-in is loaded in this app domain.
                // CoreSystem.PluginManager throws if core system is not initialized yet.
                try
                {
                    // Reading LoadedPlugins here can trigger a full plug-in load in the active
                    // runtime manager.
                    active = CoreSystem.PluginManager;
                }
                catch(LifecycleException)
                {
                }

                var provider = target as PluginXmlProvider;
                // Contains uses the plug-in object's equality, so an instance read separately from
                // configuration may not match the loaded one.
                if (active == null || !active.LoadedPlugins.Contains(plugin))
                {
                    // Plug-in is not loaded. Uninstall it with the installer.
                    if (!skipInstallerIdCheck && !CheckInstaller(pluginManager, plugin.InstallerId))
                    {
                        throw new PluginManagerException("More than one plug-in have been installed with the same installer. You can remove these plug-ins with Windows' Add or Remove Programs.");
                    }

                    PluginManagerLogging.Log("Calling MSI uninstaller");

                    // RunMSIUninstaller swallows every failure, so this call never signals an
                    // error and the return value stays false.
                    RunMSIUninstaller(plugin.InstallerId);

                    // reset and load the latest plugin information from the plugin configuration provider
                    if (provider != null)
                    {
                        // The installer changed the configuration files on disk, so the provider
                        // is re-read to drop the entries it removed.
                        provider.Read(true);
                    }

                    // A false result means the removal went through the installer; the plug-in
                    // entry was not removed here directly.
                    return false;
                }

                // Plug-in is loaded. Mark it for uninstallation by flagging it to be delayed uninstall.
                if (provider != null)
                {
                    // A plug-in that is loaded cannot have its files removed now, so it is flagged
                    // for DelayedUninstall to handle after the host exits.
                    provider.MarkPluginForUninstall(plugin.PluginId);
                    return true;
                }

                return false;
            }
            else
            {
                // External plug-ins without installer information can just be removed manually.
                target.UninstallPlugin(plugin.PluginId);
                return true;
            }
        }

        /// <summary>
        /// Returns true if a plug-in that has been installed from a given installer is the only on defined by the installer.
        /// </summary>
        /// <remarks>
        /// It is allowed to define several plug-ins in a msi file. Uninstalling any of them results removing other plug-ins
        /// defined in the same file.
        /// </remarks>
        private static bool CheckInstaller(this PluginManager pluginManager, string installerId)
        {
            // Comparison is exact and case-sensitive. The check passes when at most one installed
            // plug-in has this installer Id.
            return pluginManager.InstalledPlugins.Count(p => p.InstallerId == installerId) < 2;
        }

        private static void RunMSIUninstaller(string installerId)
        {
            try
            {
                var info = new ProcessStartInfo
                               {
                                   UseShellExecute = false,
                                   FileName = "msiexec.exe"
                               };

                // Quotes are stripped so the Id cannot end the quoted argument early. A null Id
                // becomes an empty quoted argument.
                string arguments = "/x \"" + (installerId ?? string.Empty).Replace("\"", string.Empty) + "\"";

                if (PluginManagerLogging.QuietMode)
                {
                    arguments += " /quiet";
                }

                info.Arguments = arguments;

                ExternalProcess.Invoke(info, true);
            }
            catch
            {
                // Timeout or other issue with the process, ignore.
                return;
            }
        }

        /// <summary>
        /// Checks to see if any plug-ins have been flagged for delayed uninstall during plug-in management
        /// operations like plug-in install and plug-in remove.
        /// </summary>
        internal static bool IsDelayedUninstallationNeeded(this PluginManager pluginManager)
        {
            return pluginManager.InstalledPlugins.Any(p => p.StartupAction == PluginStartupAction.Remove);
        }

        /// <summary>
        /// Removes all plug-ins installed on a specific plug-in provider.
        /// </summary>
        /// <returns>true, if all plug-ins are unstalled. false, if installer plug-ins still need to be unistalled.</returns>
        internal static bool UninstallPlugins(this PluginManager pluginManager, IPluginProvider target)
        {
            bool success = true;
            // ToArray takes a snapshot because removing a plug-in changes the provider's
            // collection during the loop.
            foreach (var plugin in target.Plugins.ToArray())
            {
                // Installer-based plug-ins are never removed here; they only make the overall
                // result false.
                if (!string.IsNullOrWhiteSpace(plugin.InstallerId))
                {
                    success = false;
                    PluginManagerLogging.Log(string.Format("Issue occured during running MSI uninstaller of plug-in {0}. It cannot be uninstalled.", plugin.PluginId));
                }
                else
                {
                    try
                    {
                        bool uninstalledSucceeded = pluginManager.Uninstall(target, plugin, false);
                        if (uninstalledSucceeded)
                        {
                            // Writes after each successful removal, so plug-ins already removed
                            // stay removed if a later one fails.
                            target.Write();
                        }
                        success &= uninstalledSucceeded;
                    }
                    catch (Exception e)
                    {
                        PluginManagerLogging.Log(string.Format("Exception occured during uninstalling plug-in {0}", plugin.PluginId));
                        for (Exception exception = e; exception != null; exception = exception.InnerException)
                        {
                            PluginManagerLogging.Log(exception.Message);
                        }
                        success = false;
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Gets the set of plug-ins that depends on the specified one.
        /// </summary>
        internal static IEnumerable<ComponentRuntimeInformation> GetDependency(this PluginManager pluginManager, ComponentRuntimeInformation plugin)
        {
            // This is a lazy iterator, so InstalledPlugins is read when the caller enumerates, not
            // when the method is called.
            foreach (var p in pluginManager.InstalledPlugins)
            {
                // disabled plug-ins are not taken into account
                if (p.StartMode != PluginStartMode.Disable && null != p.Dependencies)
                {
                    if (p.Dependencies.Any(d => d == plugin.PluginId))
                    {
                        yield return p;
                    }
                }
            }
        }

        /// <summary>
        /// Retrieves plug-in provider instances as defined in the configuration of an application.
        /// </summary>
        /// <param name="appPath">Location of the application configuration. Passing null will use app.confog of the local executing assembly.</param>
        /// <returns>List of plug-in providers in the formal defined as IPluginProvider.</returns>
        internal static List<IPluginProvider> GetPluginProviderSettings(string appPath)
        {
            var providers = new List<IPluginProvider>();

            var configuration = appPath == null ? ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None) :
                                                  ConfigurationManager.OpenExeConfiguration(appPath);

            var section = configuration.GetSection("oceanConfiguration") as OceanConfigurationSection;
            if (null == section)
            {
                return providers;
            }

            // OpenExeConfiguration(ConfigurationUserLevel.None) will automatically figure out app path.
            if (appPath == null && configuration.FilePath != null)
            {
                appPath = configuration.FilePath;
            }

            // Retrieve <oceanConfiguration><plugins> element.
            if (section.PluginManagerSettings == null)
            {
                return providers;
            }

            var plugins = section.PluginManagerSettings;
            foreach (PluginProviderElement ps in plugins.PluginProviders)
            {
                // An unknown type name makes providerType null, and CreateInstance then throws. A
                // type that does not implement IPluginProvider adds a null entry.
                var providerType = Type.GetType(ps.TypeName);
                var settings = new XmlConfigurationFile(Path.GetFullPath(appPath), ps.AllProperties);
                var provider = Activator.CreateInstance(providerType, settings) as IPluginProvider;

                providers.Add(provider);
            }

            return providers;
        }

        internal static IPluginSecurityProvider GetPluginSecurityProviderSettings(string appPath)
        {
            var configuration = appPath == null ? ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None) :
                                                  ConfigurationManager.OpenExeConfiguration(appPath);

            var section = configuration.GetSection("oceanConfiguration") as OceanConfigurationSection;
            // A section that has no plug-in manager settings falls back to the default security
            // provider, as GetPluginProviderSettings returns early in that case.
            if (section != null && section.PluginManagerSettings != null && section.PluginManagerSettings.SecurityProvider != null)
            {
                var securityProviderSettings = section.PluginManagerSettings.SecurityProvider;

                var providerType = Type.GetType(securityProviderSettings.TypeName);
                if (providerType == null)
                {
                    // An unresolvable type name falls back to PluginSecurityProvider instead of
                    // failing.
                    providerType = typeof(PluginSecurityProvider);
                }

                // OpenExeConfiguration(ConfigurationUserLevel.None) will automatically figure out app path.
                if (appPath == null && configuration.FilePath != null)
                {
                    appPath = configuration.FilePath;
                }

                var settings = new XmlConfigurationFile(appPath, securityProviderSettings.AllProperties);

                return Activator.CreateInstance(providerType, settings) as IPluginSecurityProvider;
            }
            else
            {
                return new DefaultSecurityProvider();
            }
        }

        /// <summary>
        /// Creates a plug-in manager as defined in the configuration of an application.
        /// </summary>
        /// <param name="appPath">Location of the application configuration. Passing null will use app.config of the local executing assembly.</param>
        /// <returns>Plug-in manager based on the defined configuration.</returns>
        internal static PluginManager CreatePluginManager(string appPath)
        {
            return new PluginManager(GetPluginProviderSettings(appPath));
        }

        internal static PluginRuntimeManager CreatePluginRuntimeManager(string appPath)
        {
            return new PluginRuntimeManager(GetPluginProviderSettings(appPath), GetPluginSecurityProviderSettings(appPath));
        }

        internal static IPluginProvider GetTarget(this PluginManager pluginManager, bool allUsers)
        {
            return GetTarget(pluginManager.PluginProviders, allUsers);
        }

        internal static IPluginProvider GetTarget(IEnumerable<IPluginProvider> providers, bool allUsers)
        {
            if (allUsers)
            {
                // SingleOrDefault throws if two providers have the same name. Names are compared
                // exactly.
                var provider = providers.SingleOrDefault(p => p.Name == "CommonAppData");
                if (provider == null)
                {
                    throw new PluginManagerException("Provider is not defined for CommonAppData.");
                }

                return provider;
            }

            var userProvider = providers.SingleOrDefault(p => p.Name == "UserAppData");
            if (userProvider == null)
            {
                throw new PluginManagerException("Provider is not defined for UserAppData.");
            }

            return userProvider;
        }
    }
}
