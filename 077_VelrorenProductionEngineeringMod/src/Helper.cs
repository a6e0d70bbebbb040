using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi
{
    /// <summary>
    /// Written for the build: the version of the model this program writes (the domain model's
    /// assembly version), which the cloud service compares with the server's version.
    /// </summary>
    internal static class Helper
    {
        public static Version VersionInfo => typeof(Model).Assembly.GetName().Version;
    }
}
