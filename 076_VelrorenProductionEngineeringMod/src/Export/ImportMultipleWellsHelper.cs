/*
 * Imports a batch of well files into the current model, one well at a time, and keeps the network
 * diagram in step with the replaced equipment. ImportMultipleWells suspends well change handling,
 * validation and priming, and builds one map from equipment id to existing item view. It then
 * opens each file through the archive service and calls ImportOneWell, which runs the
 * WellImporter, moves or creates item views, deletes the replaced well and commits in its own
 * transaction. The item-view map is shared by every well in the batch, and reused entries are
 * removed from it. After the loop, orphaned boundary pairs and local constraints are deleted; any
 * failure ends the batch with None.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export
{
    /// <summary>
    /// Helper class for importing multiple wells at once.
    /// </summary>
    [UsedByWebApi]
    public class ImportMultipleWellsHelper
    {
        /// <summary>
        /// Lazily cached diagram view taken from the first Model in the default source; it is never
        /// reset in this class, so later calls keep the first view found, and while no model exists
        /// it stays null and is looked up again on each access.
        /// </summary>
        private static NetworkView ourNetworkView;

        /// <summary>
        /// Shared no-op token handed to WellImporter.ImportWell through GetEmptyToken, so the
        /// importer receives a disposable whose Dispose does nothing.
        /// </summary>
        private static readonly DisposableToken ourEmptyToken = new DisposableToken(() => { });

        private static IDisposable GetEmptyToken()
        {
            return ourEmptyToken;
        }

        private static NetworkView NetworkView
        {
            get
            {
                if (ourNetworkView == null)
                {
                    var mdl = FacadeAccessor.GetAll<Model>(ProductionWorkspace.CurrentWorkspace.DefaultSource).FirstOrDefault();
                    if (mdl != null) ourNetworkView = mdl.DefaultNetwork.DefaultView;
                }
                return ourNetworkView;
            }
        }

        /// <summary>
        /// Chooses the layout path by the runtime type: a concrete WellHead reuses the old
        /// equipment's views, and any other IWellHead gets fresh views only. With no network view
        /// the diagram is left untouched.
        /// </summary>
        private static void UpdateItemView(IWellHead importingWellhead, WellImporter.Status status,
            Dictionary<int, ItemView> itemViews, INuTransaction transaction)
        {
            var watch = Stopwatch.StartNew();
            var networkView = NetworkView;
            if (networkView == null) return;

            if (importingWellhead is WellHead)
            {
                UpdateItemViewForFullImport(status, itemViews, transaction, networkView);
            }
            else
            {
                UpdateItemViewForCrossWeld(status, transaction, networkView);
            }

            Trace.WriteLine(string.Format("PERF: Mulitple wells import update itemview done! elapse: {0}", watch.ElapsedMilliseconds));
        }

        /// <summary>
        /// Creates a view for every imported equipment except flowlines, laid out diagonally from
        /// (30,30) in steps of 30; the third placed item lands at (90,90).
        /// </summary>
        private static void UpdateItemViewForCrossWeld(WellImporter.Status status, INuTransaction transaction,
            NetworkView networkView)
        {
            var x = 30d;
            var y = 30d;
            foreach (var equipment in status.ImportedDomainObjects.OfType<Equipment>())
            {
                if (equipment is Flowline) continue;

                CreateAndLinkItemView(equipment, transaction, networkView, x, y);

                x += 30;
                y += 30;
            }
        }

        /// <summary>
        /// Matches each imported equipment to a replaced object, first by equal name and exact
        /// type, then by exact type alone. When the match is equipment that still has a view in the
        /// map, that view is reattached instead of creating one, and placement continues 30 past
        /// it.
        /// </summary>
        private static void UpdateItemViewForFullImport(WellImporter.Status status, Dictionary<int, ItemView> itemViews,
            INuTransaction transaction, NetworkView networkView)
        {
            var x = 30d;
            var y = 30d;
            foreach (var equipment in status.ImportedDomainObjects.OfType<Equipment>())
            {
                if (equipment is Flowline) continue;

                // Exact GetType equality, so a subclass never matches its base type.
                var nodeToChange = status.ObjectsToDelete.FirstOrDefault(item => item.Name == equipment.Name && (item.GetType() == equipment.GetType()));
                if (nodeToChange == null)
                {
                    nodeToChange = status.ObjectsToDelete.FirstOrDefault(item => (item.GetType() == equipment.GetType()));
                }

                if (nodeToChange is Equipment)
                {
                    ItemView matching;
                    itemViews.TryGetValue(nodeToChange.Id, out matching);

                    if (matching == null)
                    {
                        CreateAndLinkItemView(equipment, transaction, networkView, x, y);
                        x += 30;
                        y += 30;
                    }
                    else
                    {
                        // Removing the entry means a later equipment that falls back to the same
                        // old object by type finds no view and gets a new one.
                        itemViews.Remove(nodeToChange.Id);
                        transaction.Lock(matching);
                        matching.AssociatedNode = equipment;
                        // Later new views follow the reused one: a reused view at (200,100) puts
                        // the next created view at (230,130).
                        x = matching.X + 30;
                        y = matching.Y + 30;
                    }
                }
                else
                {
                    CreateAndLinkItemView(equipment, transaction, networkView, x, y);
                    x += 30;
                    y += 30;
                }
            }
        }

        /// <summary>
        /// Creates the view in the equipment's own data source and wires it to the equipment and
        /// the diagram. X and X1, and Y and Y1, receive the same value.
        /// </summary>
        private static void CreateAndLinkItemView([NotNull] Equipment equipment, [NotNull] INuTransaction networkTransaction, [NotNull] NetworkView networkView, double x, double y)
        {
            var itemView = FacadeAccessor.Create<ItemView>(equipment.DataSource);

            // NB! Must use the profile's current transaction
            networkTransaction.Lock(itemView);
            itemView.Name = equipment.Name;

            itemView.AssociatedNode = equipment;
            itemView.NetworkView = networkView;
            itemView.X = itemView.X1 = x;
            itemView.Y = itemView.Y1 = y;
        }

        /// <summary>
        /// Does nothing without an original wellhead or a current model. Otherwise it adds the old
        /// wellhead to status.ObjectsToDelete, so the status list itself is changed. It then strips
        /// connections, notifies each wellhead in the list through OnDeletingWell, and deletes
        /// everything.
        /// </summary>
        private static void DeleteImportingWell(WellImporter.Status status)
        {
            var oldWellHead = status.OriginalWellHead;
            if (oldWellHead == null) return;

            var currentModel = WorkspaceDataRoot.Current.Model;
            if (currentModel == null) return;

            var nodesForDeletion = status.ObjectsToDelete;

            // Remove the well as it is not handled by TransactionHelper.DeleteAll below.
            if (!nodesForDeletion.Contains(oldWellHead))
            {
                nodesForDeletion.Add(oldWellHead);
            }

            FixEquipmentBeforeDelete(nodesForDeletion);

            foreach (var wellHead in nodesForDeletion.OfType<WellHead>())
            {
                wellHead.OnDeletingWell(currentModel, wellHead);
            }
            TransactionHelper.DeleteAll(nodesForDeletion);
        }

        /// <summary>
        /// Each equipment's connections are locked and deleted in a transaction that is committed
        /// before the next equipment is handled, all before the caller's DeleteAll runs.
        /// </summary>
        private static void FixEquipmentBeforeDelete(List<NamedItem> nodes__ToDelete)
        {
            foreach (var equipment in nodes__ToDelete.OfType<Equipment>())
            {
                var allConnections = equipment.GetConnections();

                // different transaction for each connection to solve the issue of some EquipmentProperties still exist even after transaction "Rectified"
                using (var transaction = NuDataManager.NewTransaction())
                {
                    foreach (Connection connection in allConnections)
                    {
                        transaction.Lock(connection);
                        FacadeAccessor.Delete(connection);
                    }

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Keys the views by their equipment's Id, keeping only views attached to equipment.
        /// ToDictionary throws ArgumentException if two such views share a node id, and
        /// ImportMultipleWells turns that into None.
        /// </summary>
        private static Dictionary<int, ItemView> GetItemViews(INuDataSource source)
        {
            var criteria = new ItemViewAccessor.QueryCriteria();
            var itemViews =
                FacadeAccessor.Query<ItemView>(source, criteria)
                    .Where(i => i.AssociatedNode is Equipment);

            var dictionary = itemViews.ToDictionary(view => view.AssociatedNode.Id, view => view);
            return dictionary;
        }

        /// <summary>
        /// Import multiple wells from a file folder at once.
        /// </summary>
        /// <param name="wells">The well heads used to import.</param>
        /// <param name="files">The file paths for importing.</param>
        /// <param name="notifyOnError">The instance for user to handle "asset not exist" situation</param>
        /// <param name="status">Status for importing logging messages.</param>
        /// <returns>A value indicating the result.</returns>
        public static IStrictOption<IEnumerable<WellHead>> ImportMultipleWells(WellHead[] wells, string[] files, INotifyIfErrorOnCopy notifyOnError, IStatus status)
        {
            // Files and wells are paired by index and the loop runs files.Length times, so wells
            // must hold at least as many entries as files.
            var wellHeads = new List<WellHead>();
            using (Model.SuspendWellChangesForWellExport())
            {
                try
                {
                    using (FacadeAccessor.StartPriming())
                    {
                        var validationService = ServiceDirectory.GetService<IValidationService>();
                        // Without a validation service, a no-op token keeps the using block below
                        // uniform.
                        var suspensionToken = validationService == null
                            ? new DisposableToken(() => { })
                            : validationService.SuspendValidation();

                        // Built once before the loop so every well in the batch shares the same
                        // map of views still available for reuse.
                        var itemViews = GetItemViews(WorkspaceDataRoot.Current.Model.DataSource);
                        using (suspensionToken)
                        {

                            var archiveService = ServiceDirectory.GetService<IArchiveService>();
                            var helperTransition = WellImportExportHelper.InitializeDataSource(false);
                            using (helperTransition)
                            {
                                for (var i = 0; i < files.Length; i++)
                                {
                                    var filePath = files[i];
                                    var wellHead = wells[i];
                                    var stopwatch = Stopwatch.StartNew();

                                    var databaseFile = archiveService.OpenWellPrimaryFile(filePath);

                                    var resultWellHead = ImportOneWell(status, databaseFile, wellHead, notifyOnError, itemViews);
                                    // The first failing well stops the batch; wells before it have
                                    // already been committed by ImportOneWell, and only the
                                    // returned list is discarded.
                                    if (resultWellHead == null)
                                    {
                                        status.SignalError("Import wellhead fail: " + wellHead.Name);
                                        return StrictOption.None<IEnumerable<WellHead>>();
                                    }

                                    wellHeads.Add(resultWellHead);

                                    stopwatch.Stop();
                                    // The index is 1-based, so the first file is reported as index
                                    // 1.
                                    Trace.WriteLine(string.Format("----------Import one well completed! file: {0}; elapse: {1}ms; index: {2}", filePath, stopwatch.ElapsedMilliseconds, i + 1));

                                    status.SignalMessage(string.Format("----------Import one well completed! file: {0}; elapse: {1}ms; index: {2}", filePath, stopwatch.ElapsedMilliseconds, i + 1));

                                    GC.Collect();
                                }
                            }

                            // Runs after the data source helper is disposed but while validation
                            // is still suspended.
                            DeleteUnattachedBoundariesAndLocalContraint();
                        }

                    }
                }
                catch (Exception e)
                {
                    status.SignalException(e);
                    return StrictOption.None<IEnumerable<WellHead>>();
                }
            }

            return StrictOption.Some(wellHeads);
        }

        private static void DeleteUnattachedBoundariesAndLocalContraint()
        {
            var boundaryAccessor = new BoundaryPairAccessor.QueryCriteria();
            var boundaries = FacadeAccessor.Query<BoundaryPair>(Model.GetCurrentModel().DataSource, boundaryAccessor);
            // The filter is lazy and is enumerated by DeleteAll inside the transaction below; the
            // null test comes first, so BoundaryNode is never read on a null entry.
            var toBeDeletedBoundaries = boundaries.Where(b => b == null || !b.BoundaryNode.IsGood);

            var pressureConstraintAccessor = new LocalConstraintItemAccessor.QueryCriteria();
            var localConstraints = FacadeAccessor.Query<LocalConstraintItem>(Model.GetCurrentModel().DataSource, pressureConstraintAccessor);
            var toBeDeletedConstraints = localConstraints.Where(b => b == null || !b.BoundaryNode.IsGood);

            using (var transaction = NuDataManager.NewTransaction())
            {
                FacadeAccessor.DeleteAll(toBeDeletedBoundaries);
                FacadeAccessor.DeleteAll(toBeDeletedConstraints);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Returns the imported wellhead, or null after reporting through the status when the
        /// importer does not report Success or throws. On failure the transaction is disposed
        /// without Commit.
        /// </summary>
        private static WellHead ImportOneWell(IStatus status, string databaseFile, WellHead wellHead, INotifyIfErrorOnCopy notifyOnError, Dictionary<int, ItemView> itemViews)
        {
            WellHead host;
            try
            {
                using (var transaction = NuDataManager.NewTransaction())
                {
                    var wellImporter = new WellImporter(databaseFile, true);
                    var initStatus = wellImporter.Initialize(wellHead, notifyOnError);

#pragma warning disable S2095 // Resources should be closed
                    var importStatus = wellImporter.ImportWell(wellHead, initStatus, GetEmptyToken);
#pragma warning restore S2095 // Resources should be closed

                    if (importStatus.ImportStatus != ImportStatus.Success)
                    {
                        status.SignalError("Import wellhead failed: " + wellHead.Name + Environment.NewLine);
                        foreach (var warning in importStatus.Warnings)
                        {
                            status.SignalError(warning);
                        }
                        return null;
                    }

                    // Views are moved onto the new equipment before the old nodes are deleted,
                    // while the old objects and their ids in the map still match.
                    UpdateItemView(wellHead, importStatus, itemViews, transaction);

                    // DeleteImportingWell runs only when the importer listed objects to delete.
                    if ((importStatus.ObjectsToDelete != null) && importStatus.ObjectsToDelete.Any())
                    {
                        DeleteImportingWell(importStatus);
                    }

                    transaction.Commit();
                    host = importStatus.ImportedWellHead;
                }
            }
            catch (Exception e)
            {
                status.SignalException(e);
                return null;
            }

            return host;
        }
    }
}
