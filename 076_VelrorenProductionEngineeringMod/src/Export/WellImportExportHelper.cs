/*
 * Prepares a scratch data source for well import and export. The context constructor first has a
 * working database file created and initialized through a temporary well workspace, which is then
 * unregistered and disposed. It then copies that file to a GUID-named file in the same folder and
 * opens the copy through ReadInstance or ReadWriteInstance. The caller owns the context and must
 * dispose it, which releases the opened copy and deletes both files.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Export
{
    using System;
    using System.Collections.ObjectModel;
    using System.Data.Common;
    using System.IO;
    using JetBrains.Annotations;
    using Velroren.Production.Engineering.CommonInterfaces;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.Infrastructure.Workspace;

    [UsedImplicitly]
    public class WellImportExportHelper
    {
        /// <summary>
        /// The work on files and workspaces happens during construction, which throws if no
        /// workspace path or folder is obtained.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "At this stage that the workspace is created the file may not have its final name to be placed in an using section. Manual dispose has to be covered for all the failure paths.")]
        public static IInitialImportExportDataSourceContext InitializeDataSource(bool isReadWrite)
        {
            return new InitialImportExportDataSourceContext(isReadWrite);
        }

        /// <summary>
        /// The archive service creates the working file from the empty-database template. A fresh
        /// connection string is pointed at that file, and a well workspace is registered on it so
        /// that the file gets a workspace root.
        /// </summary>
        private static WorkspaceDataRoot CreateNewWorkspace(out string workingModelPath, out ProductionWorkspace currentWorkspace)
        {
            var archiveService = ServiceDirectory.GetService<IArchiveService>();
            workingModelPath = archiveService.CreateForWellExport(EmptyDatabaseManager.EmptyDatabaseFullPath);

            // Add a new model and a new workspace, based on an empty model so that we have everything initialized
            var db = ServiceDirectory.GetService<IDatabaseService>();
            var connectionString = db.NewConnectionString(null);
            // The file key has to be set before the workspace is built from this connection
            // string.
            connectionString[DatabaseAccessStrings.DatabaseFileKey] = workingModelPath;

            currentWorkspace = new ProductionWorkspace(connectionString.ConnectionString, DbUri.DefaultBaseDbUriString);
            ReadOnlyCollection<Exception> addWorkspaceErrors;
            NuSystem.WorkspaceManager.AddWorkspace(currentWorkspace, false, out addWorkspaceErrors);
            // The root is created after the workspace is registered; the DefaultWorkspaceRoot
            // returned here being null makes the caller return null.
            currentWorkspace.CreateWorkspaceRoot(CoreResourceStrings.NewWorkspace, WorkspaceType.Well);

            var workspaceDataRoot = currentWorkspace.DefaultWorkspaceRoot;

            return workspaceDataRoot;
        }

        /// <summary>
        /// Returns the working file path once the workspace used to initialize it has been removed
        /// and disposed, leaving only the file; returns null when no root was produced.
        /// </summary>
        private static string CreateNewWorkspace()
        {
            WorkspaceDataRoot workspaceDataRoot = null;
            string result = null;

            ProductionWorkspace currentWorkspace = null;
            workspaceDataRoot = CreateNewWorkspace(out result, out currentWorkspace);

            if (workspaceDataRoot == null)
            {
                return null;
            }

            CreateNewWorkspaceFinalize(workspaceDataRoot, currentWorkspace);

            return result;
        }

        /// <summary>
        /// Unregisters the workspace before disposing it, so the manager never keeps a disposed
        /// workspace.
        /// </summary>
        private static void CreateNewWorkspaceFinalize(WorkspaceDataRoot currentWorkspaceDataRoot, ProductionWorkspace currentWorkspace)
        {
            ReadOnlyCollection<Exception> removeWorkspaceErrors;
            ProductionWorkspace.NuWorkspaceManager.RemoveWorkspace(currentWorkspace, out removeWorkspaceErrors, false);
            currentWorkspace.Dispose();
        }

        [PublicAPI]
        public class InitialImportExportDataSourceContext : IInitialImportExportDataSourceContext
        {
            /// <summary>
            /// Opened on the GUID-named copy and never on the empty workspace file itself.
            /// </summary>
            private readonly WellImportExportDataSourceContext _temporaryProductionDataSourceContext;
            private readonly string _newWorkspacePath;
            private readonly string _tempFilePath;

            public InitialImportExportDataSourceContext(bool isReadWrite)
            {
                // Both null checks log and then throw ArgumentNullException; Path.GetDirectoryName
                // returns null for a root path.
                _newWorkspacePath = CreateNewWorkspace();

                if (_newWorkspacePath == null)
                {
                    NuLogger.Error(ErrorsStrings.FailedOnCreatingProductionWorkspace);
                    throw new ArgumentNullException();
                }

                EmptyWorkspacePath = _newWorkspacePath;

                TempWorkFolder = Path.GetDirectoryName(_newWorkspacePath);

                if (TempWorkFolder == null)
                {
                    NuLogger.Error(ErrorsStrings.FailedOnCreatingProductionWorkspace);
                    throw new ArgumentNullException();
                }

                // A new GUID name in the same folder keeps contexts from colliding and leaves the
                // empty workspace file, exposed as EmptyWorkspacePath, unopened by this context.
                _tempFilePath = Path.Combine(TempWorkFolder, Guid.NewGuid().ToString());
                File.Copy(_newWorkspacePath, _tempFilePath);
                _temporaryProductionDataSourceContext = isReadWrite ?
                     WellImportExportDataSourceContext.ReadWriteInstance(_tempFilePath, true) :
                     WellImportExportDataSourceContext.ReadInstance(_tempFilePath, true);
            }

            public string TempWorkFolder { get; }

            public string EmptyWorkspacePath { get; }

            /// <summary>
            /// Disposes the data source first so that anything it holds on the copy is released
            /// before deletion. Deletion errors are logged and not rethrown, and a failure on the
            /// first file skips deleting the second.
            /// </summary>
            public void Dispose()
            {
                _temporaryProductionDataSourceContext?.Dispose();

                // Remove empty workspace from disk
                try
                {
                    if (File.Exists(_newWorkspacePath))
                    {
                        File.Delete(_newWorkspacePath);
                    }

                    if (File.Exists(_tempFilePath))
                    {
                        File.Delete(_tempFilePath);
                    }
                }
                catch (Exception ex)
                {
                    NuLogger.Error(ErrorsStrings.RemoveTempDummyWorkspaceFailed, ex);
                }
            }
        }
    }
}
