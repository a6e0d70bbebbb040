using System;
using System.Windows;

using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Common.Diagnostics;
using System.Reflection;
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Desktop.Services
{
    public class ApplicationInfoService : IApplicationInfoService
    {
        public ApplicationInfoService(Version ptsVersion)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            ApplicationName = assembly.GetName().Name + " Electron";
            ApplicationVersion = string.Format("v~{0} - v~{1}", assembly.GetName().Version, ptsVersion);
        }

        public ApplicationInfoService()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            ApplicationName = assembly.GetName().Name;
            ApplicationVersion = String.Format(StringResources.Version + " {0}", assembly.GetName().Version);
        }

        /// <summary>
        /// Gets the version of the application.
        /// </summary>
        /// <value>
        /// The version of the application.
        /// </value>
        public String ApplicationVersion { get; set; }

        /// <summary>
        /// Gets the name of the application.
        /// </summary>
        /// <value>
        /// The name of the application.
        /// </value>
        public String ApplicationName { get; set; }
    }
}
