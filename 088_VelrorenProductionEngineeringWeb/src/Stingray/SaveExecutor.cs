/*
 * Saves the current production workspace to a file URL given in a request body and reports the
 * result as a SaveResource. ExecuteSave validates the "Url" and "ViewType" entries and then calls
 * Save. Save stores the workspace, flushes simulation results, records the view type, renames the
 * workspace, model and default network after the file, and finally hands the file path to the
 * archive service. Failures come back as failed options carrying an HTTP status: 400 for bad input
 * or a failed save, and 500 for an exception escaping ExecuteSave's own steps.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApi.Controllers;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Web.Http;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Properties;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    public class SaveExecutor : ISaveExecutor, IDisposable
    {
        /// <summary>
        /// May be set by the caller; when left null, Save fetches one from ServiceDirectory on
        /// first use and keeps it.
        /// </summary>
        public IArchiveService ArchiveService { get; set; }

        public IFallibleOption<SaveResource> ExecuteSave(IOdtDictionary controllerInput, IStatus status,
            IDomainObjectMetadataProvider provider)
        {
            try
            {
                if (!controllerInput.ContainsKey("Url"))
                {
                    status.SignalError("Path to file name is missing from the Request body");
                    return FallibleOption.Failed<SaveResource>
                        (new HttpResponseException(HttpStatusCode.BadRequest));
                }

                string path;
                // On success, path holds the local file path; otherwise the validator's status
                // code is returned as is.
                var validateStatusCode = SaveFileHelper.ValidateUrl(controllerInput["Url"].ToString(), status, out path);
                if (validateStatusCode != HttpStatusCode.OK)
                {
                    return FallibleOption.Failed<SaveResource>(new HttpResponseException(validateStatusCode));
                }

                if (!controllerInput.ContainsKey("ViewType"))
                {
                    status.SignalError("View type missing from the Request body");
                    return FallibleOption.Failed<SaveResource>
                        (new HttpResponseException(HttpStatusCode.BadRequest));
                }
                var viewType = (ViewTypeEnum)controllerInput["ViewType"];
                // Checked before saving so the response can tell a new file from an overwritten
                // one.
                var fileExists = File.Exists(path);
                var hasSaved = Save(path, status, provider, viewType);

                if (hasSaved)
                {
                    // Example: if no file existed at the path before the save, the result is 201
                    // Created, while an existing file that was overwritten gives 200 OK.
                    validateStatusCode = (fileExists ? HttpStatusCode.OK : HttpStatusCode.Created);
                    // The size stays 0 if the file is not found after a save that reported
                    // success.
                    int fsize = 0;
                    if (File.Exists(path))
                    {
                        FileInfo finfo = new FileInfo(path);
                        fsize = (int)finfo.Length;
                    }
                    return FallibleOption.Some(new SaveResource(path, fsize, validateStatusCode));
                }
                else
                {
                    // Save returns false both for a missing workspace and after catching its own
                    // exception, so both cases reach this 400 response.
                    status.SignalError(StringResources.FileCanNotbeCreatedWritten);
                    return FallibleOption.Failed<SaveResource>
                            (new HttpResponseException(HttpStatusCode.BadRequest));
                }
            }
            catch (Exception ex)
            {
                status.SignalException(ex);
                status.SignalError(StringResources.ExceptionStr + ex.Message);
            }
            return FallibleOption.Failed<SaveResource>
                    (new HttpResponseException(HttpStatusCode.InternalServerError));
        }

        /// <summary>
        /// Saves the model
        /// </summary>
        private bool Save(string filePath, IStatus status, IDomainObjectMetadataProvider provider, ViewTypeEnum viewType)
        {
            try
            {
                ArchiveService = ArchiveService ?? ServiceDirectory.GetService<IArchiveService>();
                ProductionWorkspace workspace = ProductionWorkspace.CurrentWorkspace;
                // With no current workspace there is nothing to save, and ExecuteSave turns this
                // into a 400.
                if (workspace == null)
                {
                    return false;
                }

                workspace.Store();

                // Called after Store and before the archive is written, so results are flushed
                // before the file is produced.
                SaveSimulationResults(status);

                // Set the proper view type for workspace
                {
                    // Without a provider or model, the view type and names are left unchanged, but
                    // the archive is still written below.
                    if (provider != null && provider.Model != null)
                    {
                        var workspaceType = viewType == ViewTypeEnum.Well ? WorkspaceType.Well : WorkspaceType.Network;
                        provider.Model.SetBoolOption("ModelSavedInStingray", false);
                        TransactionHelper.InsideTransaction(WorkspaceDataRoot.Current, 
                            t => WorkspaceDataRoot.Current.WorkspaceType = workspaceType);

                        // Update the name for all objects
                        string name = Path.GetFileNameWithoutExtension(filePath);

                        var model = provider.Model;
                        var network = model.DefaultNetwork;

                        // Only change the names if they are actually different to minimize extraneous updates
                        if (workspace.Name != name || model.Name != name || network.Name != name)
                        {
                            using (var transaction = NuDataManager.NewTransaction())
                            {
                                // All three objects are locked and renamed in one transaction so
                                // they change together.
                                transaction.Lock(workspace, model, network);
                                workspace.Name = name;
                                model.Name = name;
                                network.Name = name;
                                transaction.Commit();
                            }
                        }
                    }
                }
                // Study names are passed to the archive keyed by their durable ids.
                var studyNameLookup = workspace.DefaultWorkspaceRoot.Studies.ToDictionary(x => x.DurableId, x => x.Name);
                ArchiveService.Save(filePath, studyNameLookup, status);

                return true;
            }
            catch (Exception ex)
            {
                status.SignalException(ex);
                status.SignalError(StringResources.ExceptionStr + ex.Message);
                return false;
            }
        }

        private static void SaveSimulationResults(IStatus status)
        {
            IResultService resultService = ServiceDirectory.GetService<IResultService>();
            if (resultService == null)
            {
                return;
            }

            try
            {
                resultService.Flush();
            }
            finally
            {
                // Resume runs even if Flush throws; that exception then propagates to Save's
                // catch, and the save returns false.
                resultService.Resume();
            }
        }

        public void Dispose()
        {
        }
    }
}
