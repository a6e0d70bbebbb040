/*
 * Keeps the schema version used for upgrades, the version of the running assembly and a JSON
 * version fingerprint, and returns the instance registered with the ServiceDirectory. The
 * constructor sets both versions. SetLatestVersion and SetMetadata can replace them later.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.StandardDomain.Impl;
using Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade.VersionMapping;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Version handling service which stores versions for versioning and upgrading.
    /// </summary>
    public class VersionHandlingService : VersionHandlingServiceBase, IVersionHandlingService
    {
        public Version LatestVersion { get; private set; }

        public Version LatestAppVersion { get; private set; }

        public JsonVersionFingerPrint Metadata { get; private set; }

        public VersionHandlingService()
        {
            LatestVersion = UpgradeActionFactory.LatestVersion;
            // GetType() returns the runtime type, so a subclass declared in another assembly
            // reports that assembly's version.
            var assemblyName = System.Reflection.Assembly.GetAssembly(this.GetType()).GetName();
            LatestAppVersion = assemblyName.Version;
        }

        public void SetLatestVersion(Version version)
        {
            this.LatestVersion = version;
        }

        public void SetMetadata(JsonVersionFingerPrint metadata)
        {
            this.Metadata = metadata;
        }

        public static IVersionHandlingService GetService()
        {
            var service = ServiceDirectory.GetService<IVersionHandlingService>();

            // When no service is registered, this throws an ArgumentNullException instead of
            // returning null, so callers never receive null.
            if (service == null)
            {
                throw new ArgumentNullException();
            }

            return service;
        }
    }
}
