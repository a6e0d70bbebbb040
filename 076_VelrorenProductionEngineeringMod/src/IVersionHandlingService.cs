/*
 * Declares read access to the latest version, the latest app version and a JsonVersionFingerPrint.
 * Setter methods exist only for the latest version and the metadata, and LatestAppVersion has
 * none.
 */
using System;
using Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade.VersionMapping;

namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IVersionHandlingService {
    Version LatestVersion { get; }

    Version LatestAppVersion { get; }
    JsonVersionFingerPrint Metadata { get; }

    void SetLatestVersion(Version version);

    void SetMetadata(JsonVersionFingerPrint metadata);
  }
}
