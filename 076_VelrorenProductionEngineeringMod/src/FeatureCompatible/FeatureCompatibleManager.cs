/*
 * Reads and rewrites a feature-compatibility table through the current workspace's default ODT
 * data source. FeatCompatibleCommand opens a connection and an empty command, and leaves Command
 * null whenever a link in that chain is missing. FeatCompatibleCommandProvider owns one command
 * and forwards InsertRow to FeatureCompatibleTable. FeatureCompatibleManager maps versions to
 * actions: UpdateFeatureTable deletes the rows for each action's major number and lets the action
 * re-insert them, and CanOpen checks the table against the latest upgrade version's major. A
 * missing command or an exception in CanOpen yields (true, empty), so opening is allowed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Interfaces;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.StandardDomain.Impl;
using JetBrains.Annotations;

// ReSharper disable once CheckNamespace
namespace Velroren.Production.Engineering.Model.StandardDomain.FeatureCompatible
{
  public class FeatCompatibleCommandProvider : IFeatCompatibleCommandProvider, IDisposable
  {
    /// <summary>
    /// Built together with the provider, so constructing a provider already opens the connection.
    /// </summary>
    private readonly FeatCompatibleCommand _FeatCompatibleCommand = new FeatCompatibleCommand();
    public IDbCommand Command => _FeatCompatibleCommand.Command;

    public void InsertRow(int version, string message)
    {
      FeatureCompatibleTable.InsertRow(this, version, message);
    }

    public void Dispose()
    {
      _FeatCompatibleCommand.Dispose();
    }
  }

  public class FeatCompatibleCommand : IDisposable
  {
    private readonly ConnectionWrapper _connection;
    public IDbCommand Command { get; }

    /// <summary>
    /// Each early return leaves Command, and possibly _connection, null instead of throwing;
    /// callers test Command for null.
    /// </summary>
    public FeatCompatibleCommand()
    {
      ProductionWorkspace currentWorkspace = ProductionWorkspace.CurrentWorkspace;
      if (currentWorkspace == null)
      {
        return;
      }

      object defaultSource = currentWorkspace.DefaultSource;
      OdtDataSource odtDataSource = defaultSource as OdtDataSource;
      if (odtDataSource == null)
      {
        //Can't get data from OdtDataSource
        return;
      }
      if (odtDataSource.DataAccessor == null || odtDataSource.DataAccessor.Connection == null)
      {
        return;
      }
      _connection = odtDataSource.DataAccessor.Connection.GetConnection();
      if (_connection == null)
      {
        return;
      }

      Command = _connection.CreateCommand("");
    }

    /// <summary>
    /// Null-conditional because the constructor may have stopped before creating either object.
    /// </summary>
    public void Dispose()
    {
      _connection?.Dispose();
      Command?.Dispose();
    }
  }

  public static class FeatureCompatibleManager
  {
    /// <summary>
    /// Rows are deleted by each key's Major, and the action receives the whole key.
    /// </summary>
    private static readonly Dictionary<Version,IFeatCompatibleAction> FeatCompatibleActions = new Dictionary<Version, IFeatCompatibleAction>(); 

    static FeatureCompatibleManager()
    {
      // Add throws on a duplicate Version, which would make the static constructor fail.
      FeatCompatibleActions.Add(new Version(197, 0), new FeatCompatible2024DotOne());

      FeatCompatibleActions.Add(new Version(201, 0), new FeatCompatible2024DotThree());
    }

    /// <summary>
    /// Check if current version applications is compatible to hide some features.
    /// </summary>
    public static (bool canOpen, string infoMessage) CanOpen()
    {
      try
      {
        // Each call opens its own connection and disposes it on leaving the using block, including
        // on early returns.
        using (var compatibilityCommandProvider = new FeatCompatibleCommandProvider())
        {
          if (compatibilityCommandProvider.Command == null)
          {
            NuLogger.Error("[FeatureCompatibleManager.CanOpen]: Cannot create new command, so we can't continue checking");
            return (true, string.Empty);
          }

          var latestVersion = UpgradeActionFactory.LatestVersion;
          return FeatureCompatibleTable.CanOpen(compatibilityCommandProvider, latestVersion.Major);
        }
      }
      catch (Exception exception)
      {
        NuLogger.Error("Exception on FeatureCompatibleManager,CanOpen: Can't compare FeatureCompatibility", exception);
        return (true, string.Empty);
      }
    }
    /// <summary>
    /// Update the feature table with the given version info
    /// </summary>
    public static void UpdateFeatureTable()
    {
      try
      {
        // A fresh provider per action gives each action its own connection.
        foreach (KeyValuePair<Version, IFeatCompatibleAction> kvp in FeatCompatibleActions)
        {
          using (var compatibilityCommandProvider = new FeatCompatibleCommandProvider())
          {
            if (compatibilityCommandProvider.Command == null)
            {
              NuLogger.Error( "[FeatureCompatibleManager.UpdateFeatureTable]:Cannot create new command, so we can't continue update feature table");
              // Stops the remaining actions; the using block still disposes this provider.
              break;
            }

            try {
              // Deleting first makes the action's rows replace the old ones rather than add to
              // them. When the action inserts nothing, that major is left with no rows.
              FeatureCompatibleTable.Delete(compatibilityCommandProvider, kvp.Key.Major);
              kvp.Value.Execute(kvp.Key, compatibilityCommandProvider);
            }
            catch (Exception exception)
            {
              NuLogger.Error("[FeatureCompatibleManager.UpdateFeatureTable]: UpdateFeatureTable errors", exception);
              // A failing action also ends the loop, so later actions are not run.
              break;
            }
          }
        }
      }
      catch (Exception exception)
      {
        NuLogger.Error("Exception on FeatureCompatibleManager,UpdateFeatureTable: Can't Update Feature table!",exception);
      }
    }
  }
}
