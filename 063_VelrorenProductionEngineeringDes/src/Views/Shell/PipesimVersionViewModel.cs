/*
 * Presents one PipesimVersion record as read-only display text. The application name is worked out
 * once in the constructor. The other properties read the record on every get. UpgradedFrom and
 * UpgradedTo pair a database version with the version-map description of the matching version, and
 * errors from that lookup go to NuLogger.Error.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade.VersionMapping;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using System;

namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    public class PipesimVersionViewModel : ViewModel
    {
        private readonly PipesimVersion version;
        private readonly string applicationName;
        private readonly string title;

        private PipesimVersion Version
        {
            get { return version; }
        }

        public PipesimVersionViewModel(PipesimVersion version)
        {
            this.version = version;
            // Removes " (x64)" in any letter case, so "App (X64)" becomes "App". A null version
            // throws here.
            applicationName = version.AppName.Replace(" (x64)", "", StringComparison.InvariantCultureIgnoreCase);
        }

        public string ApplicationName
        {
            get { return applicationName; }
        }

        public string ApplicationVersion
        {
            get { return Version.AppVersionLabel; }
        }

        public string UpgradedFrom
        {
            // Yields the database version followed by the map text in parentheses, for example "V
            // (info)".
            get { return Version.DatabaseVersionFrom + " ("  + VersionMap.GetVersionInfo(Version.VersionFrom, NuLogger.Error) + ")"; }
        }

        public string UpgradedTo
        {
            get { return Version.DatabaseVersionTo + " (" + VersionMap.GetVersionInfo(Version.VersionTo, NuLogger.Error) + ")"; }
        }

        public DateTime SaveDate
        {
            get { return Version.SaveDate; }
        }

        public override string Title
        {
            get { return title; }
        }
    }
}
