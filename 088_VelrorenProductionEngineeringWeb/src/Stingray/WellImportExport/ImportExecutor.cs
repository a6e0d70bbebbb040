/*
 * Imports wells from files into the workspace model and keeps the default network view in step.
 * The single-well Import validates the "Url" from the request and runs WellImporter through the
 * overridable ImportWell. It then places network item views for the imported equipment, removes
 * the objects the import replaced, and returns the encoded identity of the imported well head. The
 * multi-well Import pairs well names with URLs, resolves both through WellImportExportHelper, and
 * delegates to ImportMultipleWellsHelper. Failures are written to the caller's IStatus and
 * returned as failed results carrying an HTTP code.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Net;
using System.Web.Http;

using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Export;
using Velroren.Production.Engineering.WebApi.Controllers;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray.WellImportExport
{
    public class ImportExecutor : IImportExecutor
    {
        /// <summary>
        /// wellHead is passed to WellImporter unchanged. When it is a concrete WellHead,
        /// SetupViewItems reuses the views of replaced equipment instead of creating new ones.
        /// </summary>
        public IFallibleOption<WellImportResource> Import(IOdtDictionary controllerInput, WebApiNotifyIfErrorOnCopy notify, IStatus status, IUrlHelper helper,
            IDomainObjectMetadataProvider provider,
            IWellHead wellHead = null)
        {
            if (!controllerInput.ContainsKey("Url"))
            {
                status.SignalError("Path to file name is missing from the Request body");
                return FallibleOption.Failed<WellImportResource>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            var filePath = controllerInput["Url"].ToString();
            // ValidateUrl replaces filePath with the resolved path, and any code other than OK is
            // returned as the failure.
            var code = SaveFileHelper.ValidateUrl(filePath, status, out filePath);
            if (code != HttpStatusCode.OK)
            {
                return FallibleOption.Failed<WellImportResource>(new HttpResponseException(code));
            }

            var importStatus = ImportWell(filePath, wellHead, notify);
            // A non-success import reports its mapped message through CheckStatus and answers 400,
            // whatever the import status was.
            if (importStatus.ImportStatus != ImportStatus.Success)
            {
                CheckStatus(importStatus, status);
                return FallibleOption.Failed<WellImportResource>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            // Views are set up while the objects in ObjectsToDelete still exist. This lets
            // SetupViewItems find the views attached to the old equipment and repoint them before
            // DeleteEquipments removes that equipment.
            SetupViewItems(wellHead, importStatus);

            if(importStatus.ObjectsToDelete != null && importStatus.ObjectsToDelete.Any())
            {
                DeleteEquipments(importStatus);
            }

            // If the identity cannot be encoded, the import still succeeds with an empty id. The
            // returned code is the OK from URL validation.
            var idOption = IdentityEncoder.Encode(helper, importStatus.ImportedWellHead.DurableId, provider, status);

            var id = "";

            if (idOption.IsSome)
            {
                id = idOption.Value;
            }

            return FallibleOption.Some<WellImportResource>(new WellImportResource(id, code));
        }

        /// <summary>
        /// Uses one transaction per call and skips flowlines. New views are laid out on a diagonal
        /// that starts at (30, 30) and steps 30 in X and Y, so three new items land at (30, 30),
        /// (60, 60) and (90, 90). When there is no default network view, nothing is created.
        /// </summary>
        private void SetupViewItems(Model.StandardDomain.IWellHead wellHead, WellImporter.Status importStatus)
        {
            var networkView = GetNetworkView();
            if (networkView == null)
            {
                return;
            }

            // For a concrete WellHead, each imported equipment is matched with the replaced object
            // of the same name and type. The existing view is repointed to the new equipment, and
            // the next new view is placed 30 beyond it: a reused view at (100, 200) puts the next
            // new one at (130, 230).
            if (wellHead is WellHead)
            {
                using (var t = NuDataManager.NewTransaction())
                {
                    double prevx = 30d;
                    double prevy = 30d;

                    foreach (var equipment in importStatus.ImportedDomainObjects.OfType<Equipment>())
                    {
                        if (equipment is Flowline)
                        {
                            continue;
                        }

                        var objectBeforImport = importStatus.ObjectsToDelete.FirstOrDefault(x => x.Name == equipment.Name && x.GetType() == equipment.GetType());

                        if (objectBeforImport is Equipment)
                        {
                            var itemView = GetEquipmentLogicalLocation((Equipment)objectBeforImport);
                            if (itemView != null)
                            {
                                t.Lock(itemView);
                                itemView.AssociatedNode = equipment;
                                prevx = itemView.X + 30d;
                                prevy = itemView.Y + 30d;
                            }
                            else
                            {
                                // The replaced equipment had no view, so a fresh one is placed in
                                // the same way as for unmatched equipment.
                                CreateNetworkItemView(equipment, t, networkView, prevx, prevy);
                                prevx += 30d;
                                prevy += 30d;
                            }
                        }
                        else
                        {
                            CreateNetworkItemView(equipment, t, networkView, prevx, prevy);
                            prevx += 30d;
                            prevy += 30d;
                        }
                    }

                    t.Commit();
                }
            }
            else
            {
                // Without a concrete WellHead there is nothing to match against, so every
                // non-flowline equipment gets a new view.
                double prevx = 30d;
                double prevy = 30d;

                using (var t = NuDataManager.NewTransaction())
                {
                    foreach (var equipment in importStatus.ImportedDomainObjects.OfType<Equipment>())
                    {
                        if (equipment is Flowline)
                        {
                            continue;
                        }

                        CreateNetworkItemView(equipment, t, networkView, prevx, prevy);
                        prevx += 30d;
                        prevy += 30d;
                    }

                    t.Commit();
                }
            }
        }

        /// <summary>
        /// Creates the view in the equipment's data source and locks it in the caller's
        /// transaction, which the caller commits. Both coordinate pairs are set to the same point.
        /// </summary>
        private void CreateNetworkItemView(Equipment equipment, Model.Infrastructure.Transaction.INuTransaction t, NetworkView networkView, double prevX, double prevY)
        {
            var itemView = FacadeAccessor.Create<ItemView>(equipment.DataSource);
            t.Lock(itemView);
            itemView.Name = equipment.Name;
            itemView.AssociatedNode = equipment;
            itemView.NetworkView = networkView;
            itemView.X = itemView.X1 = prevX;
            itemView.Y = itemView.Y1 = prevY;
        }

        /// <summary>
        /// Scans every item view in the equipment's data source with an empty query. Returns the
        /// first view whose associated node is that equipment, or null if there is none.
        /// </summary>
        private ItemView GetEquipmentLogicalLocation(Equipment equipment)
        {
            var query = new ItemViewAccessor.QueryCriteria();
            return FacadeAccessor.Query<ItemView>(equipment.DataSource, query)
                .FirstOrDefault(v => v.AssociatedNode == equipment);
        }

        /// <summary>
        /// Uses the first Model in the current workspace's default source. Returns null when there
        /// is no model, which makes SetupViewItems skip view creation.
        /// </summary>
        private NetworkView GetNetworkView()
        {
            var model = FacadeAccessor.GetAll<Model.StandardDomain.Model>(ProductionWorkspace.CurrentWorkspace.DefaultSource).FirstOrDefault();

            if (model == null)
            {
                return null;
            }

            return model.DefaultNetwork.DefaultView;
        }

        /// <summary>
        /// Removes the objects the import replaced, and deletes nothing when there is no original
        /// well head or no model. The original well head is added to ObjectsToDelete when missing,
        /// which changes the list held by the import status. Connections are deleted first, then
        /// each well head gets OnDeletingWell with the model, and finally
        /// TransactionHelper.DeleteAll removes the whole list.
        /// </summary>
        private static void DeleteEquipments(WellImporter.Status status)
        {
            var originalWellHead = status.OriginalWellHead;
            if (originalWellHead == null)
            {
                return;
            }

            var model = FacadeAccessor.GetAll<Model.StandardDomain.Model>(ProductionWorkspace.CurrentWorkspace.DefaultSource).FirstOrDefault();
            if (model == null)
            {
                return;
            }

            var nodesToBeDeleted = status.ObjectsToDelete;
            if (!nodesToBeDeleted.Contains(originalWellHead))
            {
                nodesToBeDeleted.Add(originalWellHead);
            }

            DeleteConnections(nodesToBeDeleted);

            var wellHeads = nodesToBeDeleted.OfType<WellHead>();
            foreach (var wellHead in wellHeads)
            {
                wellHead.OnDeletingWell(model,wellHead);
            }
            TransactionHelper.DeleteAll(nodesToBeDeleted);
        }

        /// <summary>
        /// Deletes the connections of every equipment in the list, using a separate committed
        /// transaction per equipment. Each connection is locked before it is deleted.
        /// </summary>
        private static void DeleteConnections(List<NamedItem> nodesToBeDeleted)
        {
            // Collect together all connections to be destroyed.
            var equipments = nodesToBeDeleted.OfType<Equipment>();

            foreach (var eqp in equipments)
            {
                var connections = eqp.GetConnections();

                using (var t = NuDataManager.NewTransaction())
                {
                    foreach (var c in connections)
                    {
                        t.Lock(c);
                        FacadeAccessor.Delete(c);
                    }
                    t.Commit();
                }
            }
        }

        /// <summary>
        /// Overridable hook that turns a well head into a dictionary through a new BasicEncoder.
        /// </summary>
        protected virtual IStrictOption<Dictionary<string, object>> Encode(WellHead wellhead, IUrlHelper helper, IStatus status, IDomainObjectMetadataProvider provider)
        {
            BasicEncoder encoder = new BasicEncoder();
            return encoder.Encode(wellhead, helper, status, provider);
        }

        /// <summary>
        /// Overridable import step. It passes a no-op disposable to WellImporter together with the
        /// path, the well head and the notifier.
        /// </summary>
        protected virtual WellImporter.Status ImportWell(string filePath, IWellHead wellHead, INotifyIfErrorOnCopy notify)
        {
            return WellImporter.Import(filePath, wellHead, notify, new LocalDisposable());
        }

        /// <summary>
        /// Reports the importer's mapped message for the status. Without a mapping, the fallback
        /// text ends with the enum value's name.
        /// </summary>
        private void CheckStatus(WellImporter.Status importStatus, IStatus status)
        {
            if (importStatus.ImportStatus != ImportStatus.Success)
            {
                if (!WellImporter.WellImportErrorMessageMap.TryGetValue(importStatus.ImportStatus, out string message))
                {
                    message = "Well import failed with error: " + importStatus.ImportStatus.ToString();
                }
                status.SignalError(message);
            }
        }

        /// <summary>
        /// Disposable that does nothing, supplied where WellImporter.Import takes one.
        /// </summary>
        private class LocalDisposable : IDisposable
        {
            public void Dispose()
            {
            }
        }

        /// <summary>
        /// Keys are well names and values are URLs. Wells and paths are paired by position:
        /// FilterWells walks Keys and UrlToFilePath walks Values, and one Dictionary enumerates
        /// both in the same entry order.
        /// </summary>
        public IFallibleOption<MultiWellImportResource> Import(Dictionary<string,string> wellNamesAndPaths, WebApiNotifyIfErrorOnCopy notify, IStatus status)
        {
            if (WorkspaceDataRoot.Current == null ||
                WorkspaceDataRoot.Current.Model == null)
            {
                status.SignalError("Cannot find model.");

                return FallibleOption.Failed<MultiWellImportResource>(
                     new HttpResponseException(HttpStatusCode.BadRequest));
            }

            var wells = WellImportExportHelper.FilterWells(wellNamesAndPaths.Keys, status).ToArray();

            // A shorter well array means FilterWells stopped at an unknown or repeated name.
            if (wells.Length != wellNamesAndPaths.Count())
            {
                status.SignalError($"Well names count:{wells.Length} and file paths count:{wellNamesAndPaths.Count()} are different.");
                return FallibleOption.Failed<MultiWellImportResource>(
                     new HttpResponseException(HttpStatusCode.BadRequest));
            }

            string[] filePaths;
            if (!WellImportExportHelper.UrlToFilePath(wellNamesAndPaths, out filePaths, status))
            {
                status.SignalError("UrlToFilePath failed");
                return FallibleOption.Failed<MultiWellImportResource>(
                     new HttpResponseException(HttpStatusCode.BadRequest));
            }

            var optWellsAndPaths = ImportMultipleWellsHelper.ImportMultipleWells(
                                                wells, filePaths, notify, status);

            if (optWellsAndPaths.IsNone)
            {
                status.SignalError("ImportMultipleWellsHelper.ImportMultipleWells failed");
                return FallibleOption.Failed<MultiWellImportResource>(
                     new HttpResponseException(HttpStatusCode.BadRequest));
            }

            // The result carries the value returned by ImportMultipleWellsHelper unchanged.
            return FallibleOption.Some<MultiWellImportResource>(new MultiWellImportResource(optWellsAndPaths.Value));
        }
    }
}
