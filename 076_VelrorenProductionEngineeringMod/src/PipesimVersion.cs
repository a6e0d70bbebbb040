using System;
using System.Collections.Generic;
using System.Linq;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class PipesimVersion
    {
        /// <summary>
        ///  Given a valid workspace data root returns a new version history record to represent the workspace version at
        ///  the time of this function call it also updates the workspace data root to reflect it's new version incase it
        ///  wasn't before.
        /// </summary>
        /// <param name="workspaceDataRoot">Root of the workspace.</param>
        /// <param name="model">Pipesim model to add the version history entry to.</param>
        public static PipesimVersion AddNewEntry(WorkspaceDataRoot workspaceDataRoot, Model model)
        {
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                if (workspaceDataRoot == null)
                {
                    return null;
                }

                // Reset the upgraded from version if the workspace does not have one yet.
                if (workspaceDataRoot.UpgradedFromVersion == null)
                {
                    workspaceDataRoot.ResetUpgradedFromVersion();
                }

                var appInfo = ServiceDirectory.GetService<IApplicationInfoService>();
                if (appInfo == null)
                {
                    return null;
                }

                var versionHandling = VersionHandlingService.GetService();
                var pipesimVersion = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<PipesimVersion>(model.DataSource);
                transaction.Lock(pipesimVersion);
                pipesimVersion.AppName = appInfo.ApplicationName;
                pipesimVersion.SaveDate = DateTime.UtcNow;
                pipesimVersion.AppVersionLabel = appInfo.ApplicationVersion;
                pipesimVersion.DatabaseVersionFrom = workspaceDataRoot.UpgradedFromVersion.ToString();
                pipesimVersion.DatabaseVersionTo = versionHandling.LatestVersion.ToString();
                transaction.Commit();

                // Reset so that when the new workspace version is loaded subsequently  the upgraded from version of
                // the latest entry is the workspace version
                workspaceDataRoot.ResetUpgradedFromVersion();
                return pipesimVersion;
            }
        }
        /// <summary>
        /// <see cref="IPipesimVersion.VersionFrom"/>
        /// </summary>
        public Version VersionFrom
        {
            get
            {
                if (!Version.TryParse(this.DatabaseVersionFrom, out var version))
                {
                    return new Version(0, 0);
                }

                return version;
            }
        }

        /// <summary>
        /// <see cref="IPipesimVersion.VersionTo"/>
        /// </summary>
        public Version VersionTo
        {
            get
            {
                if (!Version.TryParse(this.DatabaseVersionTo, out var version))
                {
                    return new Version(0, 0);
                }

                return version;
            }
        }

        /// <summary>
        /// Get a list of updates that the Pipesim model has undergone so far.
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<PipesimVersion> GetHistory()
        {
            var criterion = new PipesimVersionAccessor.QueryCriteria();

            var context = ServiceDirectory.GetService<IDomainObjectHost>();
            if (context == null)
            {
                return Enumerable.Empty<PipesimVersion>();
            }

            var accessor = PipesimVersionAccessor.GetFacadeAccessor(context);
            if (accessor == null)
            {
                return Enumerable.Empty<PipesimVersion>();
            }

            var model = WorkspaceDataRoot.Current;
            if (model == null || model.DataSource == null)
            {
                return Enumerable.Empty<PipesimVersion>();
            }

            return accessor.Query(model.DataSource, criterion);
        }
    }
}
