/*
 * Declares upgrade steps for an INuDataSource. It reads the upgrade status and returns the version
 * through an out parameter. It upgrades to the latest or a given target version, taking a List of
 * Action and an optional status object. It reads the app version and updates the schema version.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain {

  public interface IWorkspaceUpgradeService {

    UpgradeStatus GetUpgradeStatus(INuDataSource dataSource, out Version version);

    Version Upgrade(INuDataSource dataSource, List<Action> actions, Object status = null);

    Version UpgradeTo(INuDataSource dataSource, Version targetVersion, List<Action> actions, Object status = null);

    Version GetAppVersion(INuDataSource dataSource); 

    void UpdateSchemaVersion(INuDataSource dataSource);
  }
}
