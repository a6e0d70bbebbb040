/*
 * Exports a single well head into a standalone workspace file at a target path, or several wells
 * in one batch. The single-well path checks that the target can be written, stores the current
 * workspace, and builds a fresh well workspace from the empty-database template, then frees that
 * file again. The private Export then opens the template file, copies the global catalog, clones
 * the well's connected nodes and removes the template's own objects. ArchiveSaveHelper then writes
 * the result to the target, and both temporary files are queued for deletion. ExportMultipleWells
 * runs the same private Export on one copy of an empty workspace per well, with the shallow-export
 * flag set.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Export
{
  using System;
  using System.Collections.Generic;
  using System.Collections.Immutable;
  using System.Collections.ObjectModel;
  using System.Data.Common;
  using System.IO;
  using System.Linq;
  using Velroren.Production.Common.Diagnostics;
  using Velroren.Production.Common.Radix;
  using CommonInterfaces;
  using Infrastructure.Basics;
  using Infrastructure.Data;
  using Infrastructure.Hosting;
  using Infrastructure.Plugins;
  using Infrastructure.System;
  using Infrastructure.Toolkit.Common;
  using Infrastructure.Toolkit.DataObjectManagement;
  using Infrastructure.Transaction;
  using Infrastructure.Workspace;


  public static class WellheadExporter
  {
    /// <summary>
    /// Has an entry for each failure status but not for Success, so reading Success through the
    /// indexer throws KeyNotFoundException.
    /// </summary>
    private static readonly IImmutableDictionary<ExportStatus, string> ErrorMessageMap =
      new Dictionary<ExportStatus, string>
      {
        {ExportStatus.UnableToFindWorkspace, CoreResourceStrings.Export_UnableToFindWorkspace},
        {ExportStatus.UnableToFindModel, CoreResourceStrings.Export_UnableToFindModel},
        {ExportStatus.UnableToFindWell, CoreResourceStrings.Export_UnableToFindWell},
        {ExportStatus.UnableToFindNodes, CoreResourceStrings.Export_UnableToFindNodes},
        {ExportStatus.NoWellStreamOutlet, CoreResourceStrings.Export_NoWellStreamOutlet},
        {ExportStatus.FileAccessError, CoreResourceStrings.Export_NoWriteAccess},
      }.ToImmutableDictionary();

    public static IImmutableDictionary<ExportStatus, string> WellExportErrorMessageMap
    {
      get { return ErrorMessageMap; }
    }

    public static ExportStatus Export(IWellHead sourceWellHead, string target, IDisposable disposable)
    {
      var pluginService = ServiceDirectory.GetService<IPluginService>();
      var archiveService = ServiceDirectory.GetService<IArchiveService>();
      // A head that is not a WellHead reaches the overload as null; the caller's disposable is
      // wrapped in a factory so the overload can scope it with using.
      return Export(
        sourceWellHead as WellHead,
        archiveService.WorkingModelPath, target, pluginService, () => disposable);
    }

    public static WorkspaceDataRoot CreateNewWorkspace(out string workingModelPath, out ProductionWorkspace currentWorkspace)
    {
      var archiveService = ServiceDirectory.GetService<IArchiveService>();
      // The archive service makes the new database file from the empty-database template; the
      // returned path goes into the connection string on the next lines.
      workingModelPath = archiveService.CreateForWellExport(EmptyDatabaseManager.EmptyDatabaseFullPath);
      var databaseService = ServiceDirectory.GetService<IDatabaseService>();
      DbConnectionStringBuilder cwsb = databaseService.NewConnectionString(null);
      cwsb[Constants.PropertyNames.DatabaseFileField] = workingModelPath;
      currentWorkspace = new ProductionWorkspace(cwsb.ConnectionString, "");
      ReadOnlyCollection<Exception> errors;
      NuSystem.WorkspaceManager.AddWorkspace(currentWorkspace, false, out errors);
      // The root is created as a Well workspace, and the method returns the workspace's default
      // root.
      currentWorkspace.CreateWorkspaceRoot(CoreResourceStrings.NewWorkspace, WorkspaceType.Well);
      var emptyWorkspace = currentWorkspace.DefaultWorkspaceRoot;
      return emptyWorkspace;
    }

    /// <summary>
    /// Returns None when the source and target counts differ or when any well fails. If an
    /// exception is thrown, it is reported to status and the dictionary of wells exported so far is
    /// still returned as Some.
    /// </summary>
    public static IStrictOption<Dictionary<WellHead, string>> ExportMultipleWells(IEnumerable<IWellHead> sourceWellHeads,
      IEnumerable<string> targets, IStatus status)
    {
      var exportedWellHeads = new Dictionary<WellHead, string>();
      using (Model.SuspendWellChangesForWellExport())
        try
        {
          using (FacadeAccessor.StartPriming())
          {
            // OfType drops heads that are not WellHead, so passing those can make the count check
            // below fail before anything is exported.
            var sources = sourceWellHeads.OfType<WellHead>().ToList();
            WellHeadAccessor.Prime(sources);

            var targetList = targets.ToList();
            if (sources.Count != targetList.Count)
              return StrictOption.None<Dictionary<WellHead, string>>();
            using (var targetDsc = WellImportExportHelper.InitializeDataSource(true))
            {
              for (int index = 0; index < sources.Count; index++)
              {
                // Each well gets its own copy of the empty workspace under a GUID name, so exports
                // in the same batch never share a file.
                string tempPath = Path.Combine(targetDsc.TempWorkFolder, Guid.NewGuid().ToString());
                File.Copy(targetDsc.EmptyWorkspacePath, tempPath);
                ExportStatus exportStatus = Export(sources[index], targetList[index], tempPath, true);
                if (exportStatus != ExportStatus.Success)
                {
                  status.SignalError(Resources.ErrorWhileExportingWell + sources[index].Name);
                  // The first failed well stops the batch; files already written for earlier wells
                  // are left in place.
                  return StrictOption.None<Dictionary<WellHead, string>>();
                }

                exportedWellHeads[sources[index]] = targetList[index];
              }
            }
          }
        }
        catch (Exception ex)
        {
          status.SignalException(ex);
        }

      return StrictOption.Some(exportedWellHeads);
    }

    /// <summary>
    /// Returns only the file path: the workspace is removed from the manager and disposed so that
    /// the private Export can open the file through its own data source. Returns null when no root
    /// was produced.
    /// </summary>
    private static string CreateNewWorkspace()
    {
      string path;
      ProductionWorkspace ws;
      var sourceDataRoot = CreateNewWorkspace(out path, out ws);
      if (sourceDataRoot == null)
        return null;

      RemoveAndDispose(sourceDataRoot, ws);
      return path;
    }

    /// <summary>
    /// Returns FileAccessError, UnableToFindWorkspace or the status of the private Export;
    /// pluginService and workingModelPath are taken but not read here.
    /// </summary>
    public static ExportStatus Export(WellHead sourceWellHead,
      string workingModelPath, 
      string target,
      IPluginService pluginService,
      Func<IDisposable> disposable)
    {
      //check file accessibility
      try
      {
        // Write access is probed by opening the target; any existing file at that path is then
        // deleted, even if the export fails later.
        var fs = new FileStream(target, FileMode.OpenOrCreate, FileAccess.Write);
        fs.Dispose();
        File.Delete(target);
      }
      catch (Exception e)
      {
        Console.WriteLine(e);
        return ExportStatus.FileAccessError;
      }

      using (disposable())
      {
        using (Model.SuspendWellChangesForWellExport())
        {
          // The current workspace is stored before a new workspace is created and registered.
          ProductionWorkspace.CurrentWorkspace.Store();
          var pathToExportWorkspace = CreateNewWorkspace();
          if (string.IsNullOrEmpty(pathToExportWorkspace))
            return ExportStatus.UnableToFindWorkspace;

          var exportStatus = Export(sourceWellHead, target, pathToExportWorkspace, false);
          return exportStatus;
        }
      }
    }

    /// <summary>
    /// Lazy iterator: nothing runs and neither transaction commits until the caller enumerates it
    /// to the end, which objs.AddRange does. Only the first global catalog is copied. When none
    /// exists, no objects are yielded and no transaction is opened.
    /// </summary>
    private static IEnumerable<IDomainObject> CopyGlobalCatalog(INuDataSource sourceDataSource, INuDataSource targetDataSource)
    {
      var gcQuery = new GlobalCatalogAccessor.QueryCriteria();

      var globalCatalogs = (FacadeAccessor.Query<GlobalCatalog>(sourceDataSource, gcQuery));

      if (!globalCatalogs.Any())
        yield break;


      var sourceGlobalCatalog = globalCatalogs.First();
      var cvQuery = new CatalogVersionAccessor.QueryCriteria()
      {
        CatalogEntry = sourceGlobalCatalog
      };

      var sourceCatalogVersions = FacadeAccessor.Query<CatalogVersion>(sourceDataSource, cvQuery);

      // Holds the new versions in the same order as sourceCatalogVersions, which is what lets the
      // blob loop below pair them by index.
      var nuCatalogVersions = new List<CatalogVersion>();
      using (var transaction = NuDataManager.NewTransaction())
      {
        var newGlobalCatalog = FacadeAccessor.Create<GlobalCatalog>(targetDataSource);
        newGlobalCatalog.Name = sourceGlobalCatalog.Name;
        newGlobalCatalog.CatalogType = sourceGlobalCatalog.CatalogType;
        newGlobalCatalog.LastVersion = sourceGlobalCatalog.LastVersion;

        yield return newGlobalCatalog;

        foreach (var sourceCatalog in sourceCatalogVersions)
        {
          var catalog = FacadeAccessor.Create<CatalogVersion>(targetDataSource);
          nuCatalogVersions.Add(catalog);
          catalog.VersionNumber = sourceCatalog.VersionNumber;
          catalog.Comments = sourceCatalog.Comments;
          catalog.CatalogEntry = newGlobalCatalog;
          yield return catalog;
        }

        transaction.Commit();
      }

      // Blobs are copied in a second transaction, after the catalog and version objects from the
      // first transaction have been committed.
      using (var transaction = NuDataManager.NewTransaction())
      {
        for (var i = 0; i < sourceCatalogVersions.Count; i++)
        {
          var source = sourceCatalogVersions[i];
          var target = nuCatalogVersions[i];
          CopyFileBlobStream(source, target);
        }

        transaction.Commit();
      }
    }

    /// <summary>
    /// Copies the whole source blob from its start in 4096-byte chunks, then truncates the target
    /// to the bytes written. If the target held 10000 bytes and the source has 5000,
    /// SetLength(5000) drops the stale tail. Only the target stream is disposed.
    /// </summary>
    private static void CopyFileBlobStream(CatalogVersion source, CatalogVersion target)
    {
      var from = source.BlobData;
      using (var to = target.BlobData)
      {
        from.Seek(0, SeekOrigin.Begin);
        to.Seek(0, SeekOrigin.Begin);
        int read;
        var chuck = new byte[4096];
        while ((read = from.Read(chuck, 0, chuck.Length)) > 0)
          to.Write(chuck, 0, read);

        to.SetLength(to.Position);
        to.Seek(0, SeekOrigin.Begin);
      }
    }

    /// <summary>
    /// tempFile is the workspace file to fill; tempFileName is a further random path used only for
    /// a copy of it. Returns Success only when saving does not throw, since exceptions from
    /// SaveModelAndMetadata pass through the finally block.
    /// </summary>
    private static ExportStatus Export(WellHead sourceWellHead, string target, string tempFile, bool shallowWellExport)
    {
      var tempFileName = TempRandomFile.GetTempFileName();
      ArchiveSaveHelper asHelpr;

      var objs = new List<IDomainObject>();
      using (var dataSource = new WellImportExportDataSourceContext(tempFile, false))
      {
        ((OdtDataSource)dataSource.DataSource).IsShallowWellExport = shallowWellExport;
        // SingleOrDefault yields null when there is no root but throws when the file holds more
        // than one.
        var workspace = Enumerable.SingleOrDefault(FacadeAccessor.GetAll<WorkspaceDataRoot>(dataSource.DataSource));
        if (workspace == null)
          return ExportStatus.UnableToFindWorkspace;
        var model = workspace.Model;
        var workspaceUpgradeService = ServiceDirectory.GetService<IWorkspaceUpgradeService>();
        workspaceUpgradeService.UpdateSchemaVersion(dataSource.DataSource);
        if (model == null)
          return ExportStatus.UnableToFindModel;

        // Throws if the model has no network.
        var sourceNetwork = model.Networks.First();

        //Add artificial WellOutlet to non-PIPESIM wells
        if (sourceWellHead.WellOutletEquipment == null)
          TransactionHelper.InsideTransaction(sourceWellHead, delegate(INuTransaction transaction) { sourceWellHead.WellOutletEquipment = sourceWellHead; });

        objs.AddRange(CopyGlobalCatalog(WorkspaceDataRoot.Current.DataSource, workspace.DataSource));

        // Nodes come from the paths between the well head and its outlet; an empty result ends the
        // export with UnableToFindNodes.
        var nodes = sourceWellHead.Network.FindPathsConnectingNodes(sourceWellHead, sourceWellHead.WellOutletEquipment, true).ToList();

        if (nodes.Count == 0)
          return ExportStatus.UnableToFindNodes;

        using (var transaction = NuDataManager.NewTransaction())
        using (var cloneWellForExport = new CloneWellForExport())
        {
          if (cloneWellForExport.ClonedModel != null)
            cloneWellForExport.ClonedModel.Name = sourceWellHead.Name;
          cloneWellForExport.CloneWell(sourceWellHead, model, sourceNetwork, nodes, transaction);
          transaction.Commit();
          objs.AddRange(cloneWellForExport.ObjectsToBeDeleted);
          // The helper is built here but used only after the data source is disposed, outside this
          // using block.
          asHelpr = new ArchiveSaveHelper(workspace, cloneWellForExport.ClonedModel, tempFile, target);
        }

        using (var transaction = NuDataManager.NewTransaction())
        {
          // Delete all additional objects from target workspace
          foreach (var domainObject in objs)
          {
            transaction.Lock(domainObject);
            FacadeAccessor.Delete(domainObject);
          }

          // After the extra objects, which are the copied catalog entries and the clone's
          // ObjectsToBeDeleted, the template's model, first network and workspace root are locked
          // and deleted.
          transaction.Lock(model);
          transaction.Lock(sourceNetwork);
          transaction.Lock(workspace);

          FacadeAccessor.Delete(model);
          FacadeAccessor.Delete(sourceNetwork);
          FacadeAccessor.Delete(workspace);
        }

        objs.Clear();
      }

      try
      {
        // Copy the model to a tempFile so that it doesn't get locked
        File.Copy(tempFile, tempFileName);
        // Save the WorkspaceData root, Model and other required infrastructural data
        asHelpr.SaveModelAndMetadata();
      }
      finally
      {
        // Both temporary files are deleted later at ContextIdle priority. If no invoke service is
        // registered, neither file is deleted.
        var invokeService = ServiceDirectory.GetService<IInvokeMethodService>();
        
        invokeService?.BeginInvoke(delegate
        {
          DeleteTempFile(tempFileName);
        }, PipesimDispatcherPriority.ContextIdle);

        // Cleanup the source WellExport Model
        invokeService?.BeginInvoke(delegate
        {
          DeleteTempFile(tempFile);
        }, PipesimDispatcherPriority.ContextIdle);
      }

      GC.Collect();

      return ExportStatus.Success;
    }

    /// <summary>
    /// A failed delete, for whatever reason, is logged as a warning and never thrown, so cleanup
    /// cannot fail an export that has already finished.
    /// </summary>
    private static void DeleteTempFile(string path)
    {
      try
      {
        if (File.Exists(path))
          File.Delete(path);
      }
      catch (Exception)
      {
        NuLogger.Warn(Resources.UnableToCleanupTemp + path);
      }
    }

    /// <summary>
    /// Removes the workspace from the manager before disposing it. Its default source is disposed
    /// first, but only when it is an OdtDataSource.
    /// </summary>
    private static void RemoveAndDispose(WorkspaceDataRoot emptyWorkspace, ProductionWorkspace currentWorkspace)
    {
      ReadOnlyCollection<Exception> errors;
      ProductionWorkspace.NuWorkspaceManager.RemoveWorkspace(currentWorkspace, out errors, false);
      var dispose = currentWorkspace.DefaultSource as OdtDataSource;
      dispose?.Dispose();
      currentWorkspace.Dispose();
    }
  }
}
