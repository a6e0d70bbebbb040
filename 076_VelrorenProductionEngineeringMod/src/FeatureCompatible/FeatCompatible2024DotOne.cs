/*
 * Compatibility action that records a row under the given version's major number when the current
 * model holds at least one good advanced well with dual-string tubing. With no model, or no such
 * well, nothing is inserted.
 */
using System;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Interfaces;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade.VersionMapping;

// ReSharper disable once CheckNamespace
namespace Velroren.Production.Engineering.Model.StandardDomain.FeatureCompatible
{
  public class FeatCompatible2024DotOne : IFeatCompatibleAction
  {
    public void Execute(Version version, IFeatCompatibleCommandProvider compatibilityCommandProvider)
    {
      Model model = Model.GetCurrentModel();
      if (model == null)
      {
        return;
      }
      if (!model.DefaultNetwork.AdvancedWells.Any(w => w.IsGood && w.TubingConfig == TubingConfigType.DualString))
      {
        return;
      }
      // Version lookup problems go to NuLogger.Error, and the returned text is embedded in a fixed
      // notice.
      string versionInfo = VersionMap.GetVersionInfo(version, NuLogger.Error);
      string message = "Open Sim 4Point Beta 6 " + versionInfo + ". Change to dual stream architecture.";
      compatibilityCommandProvider.InsertRow(version.Major, message);
    }
  }
}
