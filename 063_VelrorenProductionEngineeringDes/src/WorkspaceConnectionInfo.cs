/*
 * Describes one production workspace file and derives from it a database connection string,
 * display names, a model type and a template type found on demand. The file comes from a FileInfo,
 * from a Delfi server service's temporary path, or from an open ProductionWorkspace whose
 * connection string is parsed. The static DefineWorkspaceType finds the template type either from
 * the file extension or by opening a temporary copy and querying it. TemplateTypeAsync runs that
 * check once on a background task and raises TemplateTypeChanged when it ends, while TemplateType
 * blocks on that task. Equality is by connection string, ignoring case.
 */
namespace Velroren.Production.Engineering.Desktop
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data;
    using System.IO;
    using System.Threading.Tasks;

    using Velroren.Production.Engineering.CommonInterfaces;
    using Velroren.Production.Engineering.CommonInterfaces.Enums;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.OdtTools;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Delfi;

    /// <summary>
    /// This class holds the information regarding the current Production Workspace.
    /// </summary>
    public class WorkspaceConnectionInfo
    {
        #region Constants and Fields

        private readonly FileInfo fileInfo;
        private IDatabaseService databaseService;

        /// <summary>
        /// The single background detection, created by TemplateTypeAsync under syncRoot; volatile
        /// so other threads see the assignment without taking the lock.
        /// </summary>
        private volatile Task<WorkspaceType> templateTypeTask;
        /// <summary>
        /// A known type; NotDefined means detection is still needed. Set by the constructors and by
        /// the public DefineWorkspaceType, not by the background task, whose result is read from
        /// the task itself.
        /// </summary>
        private volatile WorkspaceType templateType;

        private IDelfiServerService delfiService;
        private bool isServerWorkspace;
        private bool isModelManagementWorkspace;

        /// <summary>
        /// Guards creation of templateTypeTask so that concurrent readers start only one detection.
        /// </summary>
        private readonly object syncRoot = new object();

        #endregion

        #region Events Handling

        /// <summary>
        /// Invoked from the continuation of the detection task with the detected type.
        /// </summary>
        public EventHandler<TemplateTypeChangedEventArgs> TemplateTypeChanged;

        private void OnTemplateTypeChanged(WorkspaceType newTemplateType)
        {
            var handler = this.TemplateTypeChanged;
            if (handler != null)
            {
                handler(this, new TemplateTypeChangedEventArgs(newTemplateType));
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// The file is read from the workspace's connection string; a null workspace gives a null
        /// file, so IsValid is false and ConnectionString and the name properties return null.
        /// </summary>
        public WorkspaceConnectionInfo(ProductionWorkspace workspace, WorkspaceType workspaceTypeVolatile = WorkspaceType.NotDefined) :
            this(GetFileInfo(workspace), workspaceTypeVolatile)
        {
        }

        public WorkspaceConnectionInfo(FileInfo fileInfo, WorkspaceType workspaceTypeVolatile = WorkspaceType.NotDefined)
        {
            this.fileInfo = fileInfo;
            // A type passed in counts as already known, so detection only runs when it is
            // NotDefined.
            this.templateType = workspaceTypeVolatile;
            this.databaseService = ServiceDirectory.GetService<IDatabaseService>();
        }

        public WorkspaceConnectionInfo(
            IDelfiServerService delfiService,
            WorkspaceType workspaceTypeVolatile = WorkspaceType.NotDefined)
        {
            this.databaseService = ServiceDirectory.GetService<IDatabaseService>();
            // The server workspace is addressed through the service's temporary file path, which
            // every file-based property then uses.
            this.fileInfo = new FileInfo(delfiService.TempPipsPath);
            this.templateType = workspaceTypeVolatile;
            this.DelfiService = delfiService;
            this.IsServerWorkspace = true;
        }

        // Copy constructor
        public WorkspaceConnectionInfo(WorkspaceConnectionInfo workspaceConnectionInfo, WorkspaceType workspaceTypeVolatile = WorkspaceType.NotDefined) :
            this(workspaceConnectionInfo.fileInfo, workspaceTypeVolatile)
        {
        }

        #endregion

        /// <summary>
        /// Read when detection runs; when true, an unsupported database file is converted and
        /// queried instead of giving NotDefined.
        /// </summary>
        public bool ForceIdentifyWorkspaceType { get; set; }

        #region Public methods and properties

        public string ConnectionString
        {
            get
            {
                if (this.fileInfo != null)
                {
                    // The builder comes from the database service, so other connection properties
                    // are whatever it supplies; only the data source is set here.
                    var csb = this.databaseService.NewConnectionString();
                    csb[ConnectionProperties.DataSourceWd] = this.fileInfo.FullName;
                    return csb.ConnectionString;
                }

                return null;
            }
        }

        public IDelfiServerService DelfiService { get; private set; }

        public bool IsServerWorkspace
        {
            get
            {
                return this.isServerWorkspace;
            }

            internal set
            {
                this.isServerWorkspace = value;
            }
        }

        public bool IsModelManagementWorkspace
        {
            get
            {
                return this.isModelManagementWorkspace;
            }

            internal set
            {
                this.isModelManagementWorkspace = value;
            }
        }

        public PipsModelTypeEnum PipsModelTypeEnum
        {
            get
            {
                // The server flag wins over the model-management flag, so a workspace with both
                // set reports DelfiServerConnection.
                if (this.IsServerWorkspace)
                {
                    return PipsModelTypeEnum.DelfiServerConnection;
                }

                if (this.IsModelManagementWorkspace)
                {
                    return PipsModelTypeEnum.DeploymentWithHistory;
                }

                return PipsModelTypeEnum.Default;
            }
        }


        public bool IsValid
        {
            get
            {
                // Exists is the FileInfo's cached state, which can lag behind the disk if the file
                // changes after it was first read.
                return this.fileInfo != null && this.fileInfo.Exists;
            }
        }

        public string WorkspaceName
        {
            get
            {
                if (this.fileInfo == null)
                {
                    return null;
                }

                return Path.GetFileNameWithoutExtension(this.fileInfo.FullName);
            }
        }

        public string WorkspaceDir
        {
            get
            {
                if (this.fileInfo == null)
                {
                    return null;
                }

                return Path.GetDirectoryName(this.fileInfo.FullName);
            }
        }

        public string WorkspaceSource
        {
            get
            {
                if (this.fileInfo == null)
                {
                    return null;
                }

                return this.fileInfo.FullName;
            }
        }

        public string WorkspaceModifyDate
        {
            get
            {
                if (this.fileInfo == null)
                {
                    return null;
                }

                // Formatted with the current culture's short date pattern.
                return this.fileInfo.LastWriteTime.ToShortDateString();
            }
        }

        public WorkspaceType TemplateType
        {
            get
            {
                // Starts background detection if needed and yields NotDefined while it is still
                // running.
                var theTemplateType = this.TemplateTypeAsync;
                // The task is consulted only when NotDefined came back, and Result blocks until
                // detection finishes. The task is non-null here because NotDefined only comes from
                // the branch that creates it.
                WorkspaceType returnedTemplateType = theTemplateType == WorkspaceType.NotDefined ? this.templateTypeTask.Result : theTemplateType;

                // A specification template and a failed detection are both shown as Default. For
                // example, a file whose copy hit an IOException yields NotDefined and is reported
                // here as Default.
                if (returnedTemplateType == WorkspaceType.SpecificationTemplate ||
                    returnedTemplateType == WorkspaceType.NotDefined)
                {
                    returnedTemplateType = WorkspaceType.Default;
                }

                return returnedTemplateType;
            }
        }


        /// <summary>
        /// If the type was already found, it is returned. If it is still unknown, the value will be NotDefined and the request for the real type is triggered.
        /// </summary>
        public WorkspaceType TemplateTypeAsync
        {
            get
            {
                if (this.templateType == WorkspaceType.NotDefined)
                {
                    lock (this.syncRoot)
                    {
                        // Checked again inside the lock so that two threads which both saw
                        // NotDefined start only one task.
                        if (this.templateTypeTask == null)
                        {
                            // The lambda reads ForceIdentifyWorkspaceType when the task body runs,
                            // not when the task is created.
                            this.templateTypeTask = Task.Factory.StartNew(() => DefineWorkspaceType(this.fileInfo, this.ForceIdentifyWorkspaceType));
                            // The continuation raises TemplateTypeChanged once with the task's
                            // result.
                            this.templateTypeTask.ContinueWith(r => this.OnTemplateTypeChanged(r.Result));
                        }
                    }

                    if (!this.templateTypeTask.IsCompleted)
                    {
                        //Template type not calculated yet.
                        return WorkspaceType.NotDefined;
                    }

                    //Template type calculated, but not dispatched yet for the UI.
                    return this.templateTypeTask.Result;
                }

                //Template type is already available. No need for calculation.
                return this.templateType;
            }
        }

        /// <summary>
        /// Synchronous detection that stores its result in the field, after which TemplateTypeAsync
        /// returns it without starting a task. When detection yields NotDefined the field is
        /// unchanged, so a later call detects again.
        /// </summary>
        public void DefineWorkspaceType()
        {
            if (this.templateType != WorkspaceType.NotDefined)
            {
                return;
            }

            this.templateType = DefineWorkspaceType(this.fileInfo, this.ForceIdentifyWorkspaceType);
        }

        public override bool Equals(object obj)
        {
            var wci = obj as WorkspaceConnectionInfo;
            // Null and other types are unequal; two instances that both have null connection
            // strings compare equal, because string.Equals accepts two nulls.
            return wci != null && string.Equals(wci.ConnectionString, this.ConnectionString, StringComparison.InvariantCultureIgnoreCase);
        }

        public override int GetHashCode()
        {
            return this.ConnectionString.GetHashCode();
        }

        public override string ToString()
        {
            // Shows the stored field, not TemplateTypeAsync, so it prints NotDefined until a type
            // is stored and never starts detection.
            return this.WorkspaceSource + " [Type=" + this.templateType.ToString() + "]";
        }

        #endregion

        #region Private methods and functions

        private static FileInfo GetFileInfo(ProductionWorkspace workspace)
        {
            if ((workspace != null))
            {
                var databaseService = ServiceDirectory.GetService<IDatabaseService>();
                var builder = databaseService.NewConnectionString();
                // The cast requires the default source to be a SeabedDataSource; its connection
                // string is loaded into a builder so the workspace file path can be read back.
                builder.ConnectionString = ((SeabedDataSource)workspace.DefaultSource).DataAccessor.Connection.ConnectionSpecification.ConnectionString;
                var wsFile = (string)builder[ConnectionProperties.DataSourceWd];
                var fInfo = new FileInfo(wsFile);

                return fInfo;
            }

            return null;
        }


        /// <summary>
        /// Extensions are compared after lowercasing, so for example "Plant.JWD" gives ".jwd" and
        /// returns Model2 without opening the file.
        /// </summary>
        private static readonly HashSet<string> Model2WorkspaceExt = new HashSet<string> { ".jwd" };
        private static readonly HashSet<string> SpecWorkspaceExt = new HashSet<string> { ".swd" };

        private const string DecompressionKey = "<decompression-key>";

        private static WorkspaceType DefineWorkspaceType(FileInfo fileInfo, bool thsForceIdentifyWorkspaceType)
        {
            var templateType = WorkspaceType.NotDefined;

            try
            {
                var fileExt = fileInfo.Extension.ToLowerInvariant();
                if (Model2WorkspaceExt.Contains(fileExt))
                {
                    templateType = WorkspaceType.Model2;
                    return templateType;
                }

                if (SpecWorkspaceExt.Contains(fileExt))
                {
                    templateType = WorkspaceType.Default;
                    return templateType;
                }

                // Detection works on a temporary copy, so conversion and opening never touch the
                // original file.
                var tempWorkspaceFile = TempRandomFile.GetTempFileName();

                bool isCompressed = FileCompressor.IsCompressed(fileInfo.FullName);
                if (isCompressed)
                {
                    FileCompressor.DecompressTo(fileInfo.FullName, tempWorkspaceFile, DecompressionKey);
                }
                else
                {
                    // Overwrite is allowed so that an existing file at the temporary path does not
                    // make the copy fail.
                    File.Copy(fileInfo.FullName, tempWorkspaceFile, true);
                }



                var databaseService1 = ServiceDirectory.GetService<IDatabaseService>();

                // For an unsupported format, the result is NotDefined unless
                // ForceIdentifyWorkspaceType is set; with it the copy is converted and then
                // queried, and SQL CE files still give NotDefined.
                if (!databaseService1.IsDatabaseFileSupported(tempWorkspaceFile))
                {
                    if (thsForceIdentifyWorkspaceType)
                    {
                        var databaseConverter = ServiceDirectory.GetService<IDatabaseConverter>();
                        try
                        {
                            databaseConverter.ConvertDatabaseIfNeeded(tempWorkspaceFile, "", true);
                        }
                        catch (DatabaseConvertToSqLiteException exception) when (exception.IsSqlCeNotSupported)
                        {
                            // SQL CE is not supported. This workspace cannot be opened.
                            return templateType;
                        }
                    }
                    else
                    {
                        return templateType;
                    }
                }

                // A plain builder keyed only by the temporary file, not the one the database
                // service provides.
                var builder = new DbConnectionStringBuilder
                                  {
                                      [ConnectionProperties.DataSourceWd] = tempWorkspaceFile
                                  };

                var databaseService = ServiceDirectory.GetService<IDatabaseService>();
                // Non-SQLite databases also get a temporary working directory.
                if (!databaseService.IsSqLiteDatabase)
                {
                    builder[ConnectionProperties.TempDirectory] = TempRandomFile.GetTempPath();
                }


                using (var ws = new ProductionWorkspace(builder.ConnectionString, tempWorkspaceFile))
                {
                    var dataSource = (OdtDataSource)ws.DefaultSource;

                    using (var wrapper = dataSource.DataAccessor.Connection.GetConnection())
                    {
                        using (var command = wrapper.Connection.CreateCommand())
                        {
                            databaseService1.SetCommandType(command, CommandType.Text);
                            // Reads the underlying template name of the production-domain layer.
                            // Only the first row is parsed into the type, and no row at all leaves
                            // NotDefined.
                            command.CommandText =
                                "SELECT " + Layer.Underlying.ColumnName + " FROM " + TableName.NonComputedLayer +
                                " WHERE " + ColumnName.WorkDomain + "=" + (int)WorkDomain.Production;


                            using (var r = command.ExecuteReader())
                            {
                                if (r.Read())
                                {
                                    //Get the template type;
                                    templateType = r.GetString(0).FromString<WorkspaceType>();
                                }
                            }

                        }
                    }
                }


            }
            catch (IOException)
            {
            }
            catch (DbException)
            {
            }
            // IO and database errors during the copy, conversion or query end here as NotDefined.
            // Other exceptions propagate, and on the background path they surface from
            // TemplateType's Result as an AggregateException.
            return templateType;
        }


        #endregion
    }
}
