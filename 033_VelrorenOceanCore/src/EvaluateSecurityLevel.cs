using System.Collections.Generic;
using Velroren.Ocean.Core;
using Velroren.Ocean.Core.Configuration;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// Verify each plugin satisfies corresponding plugin security level specified in the configuration.
    /// </summary>
    /// <remarks>
    /// The expectation for security level is configured by the end user using
    /// TrustedPublishers element in Config/DomainSettings.xml.
    /// The plugins which do not satisfy corresponding security level are discarded.
    /// </remarks>
    internal class EvaluateSecurityLevel : IPluginPolicy
    {
        readonly PluginRuntimeManager _pluginRuntimeManager;
        readonly IPluginSecurityProvider _securityProvider;

        internal EvaluateSecurityLevel(PluginRuntimeManager pluginRuntimeManager, IPluginSecurityProvider securityProvider)
        {
            _pluginRuntimeManager = pluginRuntimeManager;
            _securityProvider = securityProvider;
        }

        /// <summary>
        /// Picks the policy for the configured level. The level is read from the provider on every
        /// call, so a change made to the provider takes effect on the next Apply.
        /// </summary>
        IPluginPolicy FindPluginSecurityEvaluator()
        {
            switch (_securityProvider.SecurityLevel)
            {
                case PluginSecurityLevel.VeryHigh:
                    return new EvaluateSecurityLevelVeryHigh();

                case PluginSecurityLevel.High:
                    return new EvaluateSecurityLevelHigh(_securityProvider.TrustedPublishers);

                case PluginSecurityLevel.Medium:
                    return new EvaluateSecurityLevelMedium(_pluginRuntimeManager, _securityProvider.TrustedPublishers);

                case PluginSecurityLevel.Low:
                    return new EvaluateSecurityLevelLow();
            }

            // Reached only for a value outside the four defined levels, for example an integer
            // cast to the enum.
            return null;
        }

        #region IPlginPolicy

        public IEnumerable<ComponentRuntimeInformation> Apply(IEnumerable<ComponentRuntimeInformation> plugins)
        {
            // A new evaluator is built on each Apply, so the trusted publishers are also read
            // again each time.
            IPluginPolicy policy = FindPluginSecurityEvaluator();
            if (policy == null)
            {
                // Fails the whole batch instead of passing plugins through, so an unknown level
                // never acts like Low.
                throw new PluginPolicyException("Cannot evaluate unexpected plug-in security level.");
            }

            return policy.Apply(plugins);
        }

        #endregion
    }

    /// <summary>
    /// All the plugins to satisfy "High" security level.
    /// </summary>
    /// <remarks>
    /// OfficialPlugin should have public key token in trusted publishers.
    /// If not, it will not satisfy "High" level.
    /// CustomnizedPlugin signed by Petrel Publisher's key also satisfies "High" level.
    /// </remarks>
    internal class EvaluateSecurityLevelHigh : IPluginPolicy
    {
        readonly IEnumerable<ModuleTrust> _trustedPublishers;
        public EvaluateSecurityLevelHigh(IEnumerable<ModuleTrust> trustedPublishers)
        {
            _trustedPublishers = trustedPublishers;
        }

        /// <summary>
        /// Verify the whether the plugins meet the "High" security level.
        /// </summary>
        /// <remarks>
        /// 1. The plugin which is signed using trusted publiser key satisfies "High" level.
        /// 2. The plugin which has highly strong key token satisfies "High" level.
        /// We can filter the plugin by comparing the "High" security level with the weak identity.
        /// </remarks>
        public IEnumerable<ComponentRuntimeInformation> Apply(IEnumerable<ComponentRuntimeInformation> plugins)
        {
            // Lazy iterator: nothing is filtered or logged until the caller enumerates the result,
            // and each enumeration filters and logs again.
            foreach (ComponentRuntimeInformation plugin in plugins)
            {
                //Verify by comparing public key tokens.
                if (null != plugin.Trust && _trustedPublishers.Contains(plugin.Trust.Name))
                {
                    yield return plugin;
                    continue;
                }

                //Verify by comparing assembly or process name in verywhite list.
                if (Internal.VeryHighTrustCollection.Contains(plugin.Trust))
                {
                    yield return plugin;
                    continue;
                }

                // Rejected plugins are only logged and left out of the result; no exception is
                // thrown.
                PluginPolicyLogger.Warning("Plug-in does not meet required \"High\" security level.", plugin);

            }
        }
    }

    /// <summary>
    /// No security concerns
    /// </summary>
    internal class EvaluateSecurityLevelLow : IPluginPolicy
    {
        public IEnumerable<ComponentRuntimeInformation> Apply(IEnumerable<ComponentRuntimeInformation> plugins)
        {
            // Returns the same sequence unchanged, so every plugin passes, including those with no
            // Trust.
            return plugins;
        }
    }

    /// <summary>
    /// Assemblies which meet high security level are used otherwise refelection only load is performed
    /// to determine whether assemblies meet high security level. If assemblies meet high security,
    /// plug-in is moved to do contigent runtime reinitiized otherwise removed.
    /// </summary>
    internal class EvaluateSecurityLevelMedium : IPluginPolicy
    {
        readonly PluginRuntimeManager _pluginRuntimeManager;
        readonly IEnumerable<ModuleTrust> _trustedPublishers;

        public EvaluateSecurityLevelMedium(PluginRuntimeManager pluginRuntimeManager, IEnumerable<ModuleTrust> trustedPublishers)
        {
            _pluginRuntimeManager = pluginRuntimeManager;
            _trustedPublishers = trustedPublishers;
        }

        public IEnumerable<ComponentRuntimeInformation> Apply(IEnumerable<ComponentRuntimeInformation> plugins)
        {
            // Each plugin ends in one of three ways: it is returned, it is handed to the
            // contingent runtime, or it is dropped with a warning.
            foreach (ComponentRuntimeInformation plugin in plugins)
            {
                // Checked first because the checks below dereference plugin.Trust.
                if (null == plugin.Trust)
                {
                    PluginPolicyLogger.Warning("Plug-in does not meet required \"Medium\" security level.", plugin);
                    continue;
                }

                //Verify by comparing public key tokens.
                if (_trustedPublishers.Contains(plugin.Trust.Name))
                {
                    yield return plugin;
                    continue;
                }

                //Verify by comparing assembly or process name in verywhite list.
                if (Internal.VeryHighTrustCollection.Contains(plugin.Trust))
                {
                    yield return plugin;
                    continue;
                }

                //Move to contingent runtime if the plugin meets "Medium" security level..
                if (!plugin.Trust.IsWeak)
                {
                    _pluginRuntimeManager.AddMediumSecurityContingentPlugin(plugin);
                    continue;
                }

                PluginPolicyLogger.Warning("Plug-in does not meet required \"Medium\" security level.", plugin);
            }
        }
    }

    /// <summary>
    /// The plugins expected to satisfy "VeryHigh" level can be the following cases:
    /// 1. The plugin signed by within the machine. 
    /// 2. The specified plugins by its assembly name, Location and Base64 String token in very trust list.
    /// 3. The specified applications by its process name, FileVersionInfo and Base64 String token in very trust list.
    /// </summary>
    internal class EvaluateSecurityLevelVeryHigh : IPluginPolicy
    {
        public IEnumerable<ComponentRuntimeInformation> Apply(IEnumerable<ComponentRuntimeInformation> plugins)
        {
            foreach (ComponentRuntimeInformation plugin in plugins)
            {
                // Only the very-high trust list counts here; configured trusted publishers are
                // ignored at this level.
                if (Internal.VeryHighTrustCollection.Contains(plugin.Trust))
                {
                    yield return plugin;
                    continue;
                }

                PluginPolicyLogger.Warning("Plug-in does not meet required \"VeryHigh\" security level.", plugin);
            }
        }
    }

    static class PluginPolicyLogger
    {
        const string WarningCategory = "PluginPolicy.Warning";
        const string ErrorCategory = "PluginPolicy.Error";

        public static void Warning(string message, ComponentRuntimeInformation plugin)
        {
            // Prefixing the plugin name lets log lines be traced back to a plugin. plugin must be
            // non-null.
            CoreLogger.Write(string.Format("{0}: {1}", plugin.Name, message), WarningCategory, System.Diagnostics.TraceEventType.Warning);
        }

        public static void Error(string error, ComponentRuntimeInformation plugin)
        {
            CoreLogger.Write(string.Format("{0}: {1}", plugin.Name, error), ErrorCategory, System.Diagnostics.TraceEventType.Error);
        }

        public static void Error(System.Exception ex, ComponentRuntimeInformation plugin)
        {
            // Formatting the exception uses its ToString, so the stack trace and inner exceptions
            // go into the log.
            CoreLogger.Write(string.Format("{0}: {1}", plugin.Name, ex), ErrorCategory, System.Diagnostics.TraceEventType.Error);
        }
    }
}
