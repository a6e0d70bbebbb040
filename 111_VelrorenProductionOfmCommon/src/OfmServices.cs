// Written for this build: the first commit uses this class of the Ofm common assembly but no part
// holds it. Only the members that its callers use.
using System;
using System.Collections.Generic;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Common
{
    /// <summary>
    /// The services the host and the dashboard register for the analyses, one per type. A service
    /// that is not registered is null.
    /// </summary>
    public static class OfmServices
    {
        private static readonly Dictionary<Type, object> Services = new Dictionary<Type, object>();

        public static IWorkspaceFacade WorkspaceFacade => GetService<IWorkspaceFacade>();

        public static IPluginManagerFacade PluginManagerFacade => GetService<IPluginManagerFacade>();

        public static IAnnotationServicesFacade AnnotationServicesFacade => GetService<IAnnotationServicesFacade>();

        public static IForecastServicesFacade DcaForecastServicesFacade => GetService<IForecastServicesFacade>();

        public static IMessageBox MessageBoxService => GetService<IMessageBox>();

        public static ISpectorService SpectorService => GetService<ISpectorService>();

        public static IInteractionService InteractionService => GetService<IInteractionService>();

        /// <summary>
        /// Registers the service under T, in place of any registered before.
        /// </summary>
        public static void AddService<T>(T service) where T : class
        {
            lock (Services)
            {
                Services[typeof(T)] = service;
            }
        }

        public static void RemoveService<T>() where T : class
        {
            lock (Services)
            {
                Services.Remove(typeof(T));
            }
        }

        /// <summary>
        /// Asks the plug-in manager to drop the analyses' cached data (the host calls this when the
        /// data changed); nothing happens while no plug-in manager is registered.
        /// </summary>
        public static void AnalysisDataCacheClear()
        {
            PluginManagerFacade?.AnalysisDataCacheClear();
        }

        private static T GetService<T>() where T : class
        {
            lock (Services)
            {
                object service;
                return Services.TryGetValue(typeof(T), out service) ? (T)service : null;
            }
        }
    }
}
