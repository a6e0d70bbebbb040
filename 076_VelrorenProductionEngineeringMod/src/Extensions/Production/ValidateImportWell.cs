/*
 * Provides static checks used when a well model or data source is imported. One check decides
 * whether the model's separators keep it single-branch. Another reads the workspace upgrade
 * status, logs a warning when an upgrade is not possible, and upgrades the source when write
 * permission is required. A helper lists the wells of the default network that are not templates.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Export;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain.Extensions.Production
{
    public class ValidateImportWell
    {
        /// <summary>
        /// A null model or a model with no networks is treated as single-branch.
        /// </summary>
        public static ImportStatus IsSingleBranch(Model wellModel)
        {
            if (wellModel != null && wellModel.Networks.Any())
            {
                var seperator = wellModel.Networks.SelectMany(x => x.Equipment).OfType<TwoPhaseSeparator>();
                if (seperator.Any())
                {
                    // Only the first two-phase separator found across all networks is checked; any
                    // later ones are not inspected.
                    var seperatorfirst = seperator.First();
                    if (seperatorfirst != null && seperatorfirst.HasMultipleOutlets) { return ImportStatus.NotSingleBrnachModel; }
                }
                var sep = wellModel.Networks.SelectMany(x => x.Equipment).OfType<ThreePhaseSeparator>();
                if (sep.Any())
                {
                    // Only the first three-phase separator is checked, so a model passes if that
                    // one has a single outlet.
                    var sepfirst = sep.First();
                    if (sepfirst != null && sepfirst.HasMultipleOutlets) { return ImportStatus.NotSingleBrnachModel; }
                }
            }

            return ImportStatus.Success;
        }

        public static ImportStatus IsUpgradeWorkspaceRequired(SeabedDataSource importWellDataSource)
        {
            var upgrade = ServiceDirectory.GetService<IWorkspaceUpgradeService>();
            UpgradeStatus needUpgrade;

            needUpgrade = upgrade.GetUpgradeStatus(importWellDataSource, out _);
            // A NotPossible status is downgraded to NotRequired and only logged with the
            // workspace's app version, so import continues without an upgrade.
            if (needUpgrade == UpgradeStatus.NotPossible)

            {
                needUpgrade = UpgradeStatus.NotRequired;

                var workspaceVersion = upgrade.GetAppVersion(importWellDataSource);
                string message = string.Format("工作空间中的应用程序版本（为 {0}）低于文件中的版本（为 10206.0.39.4），但是降级失败。", workspaceVersion);
                ContextCoreLogger.Warn(message, "ValidateImportWell:IsUpgradeWorkspaceRequired");
            }

            // The upgrade runs only for RequiredWritePermission; the method returns Success in
            // every case that reaches the end.
            if (needUpgrade == UpgradeStatus.RequiredWritePermission)
            {
                upgrade.Upgrade(importWellDataSource, new List<Action>(), Status.Any());
            }

            return ImportStatus.Success;
        }

        public static List<WellHead> GetNonTemplateWells(Model wellModel)
        {
            // Only the default network is searched; wells in other networks are not returned.
            return wellModel.DefaultNetwork.Wells.Where(e => e.IsTemplate == false).ToList();
        }
    }
}
