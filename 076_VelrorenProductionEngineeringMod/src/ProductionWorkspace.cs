using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
using Velroren.Production.Engineering.Model.StandardDomain.ObsoleteGIS;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Represents the active Nexus model workspace database.
	/// </summary>
	public class ProductionWorkspace : IProductionWorkspace, INuWorkspace, IDisposable
	{
		/// <summary>
		/// Gets or sets the Nexus workspace manager.
		/// </summary>
		/// <value>The workspace manager or <see langword="null"/>
		/// if the system is running in scripting mode.</value>
		public static INuWorkspaceManager NuWorkspaceManager { get; set; }

		/// <summary>
		/// Gets the default Nexus Server Root name.
		/// </summary>
		public const string WorkspaceDataSourceName = "Velroren.Production.Data";

		/// <summary>
		/// The database service used to create commands.
		/// </summary>
		private IDatabaseService dbService;

		private OdtDataSource m_workspaceDataSource;
		private WorkspaceDataRoot m_defaultWorkspaceRoot;
		private bool m_ready;
		private readonly string m_tempFilePath;
		private bool m_closing;
		private ArrayList m_workspaceTransientObjects = new ArrayList();
		private string m_referenceModelPath = string.Empty;

		#region Workspace Management

		/// <summary>
		/// The valid Nexus workspace
		/// </summary>
		public static ProductionWorkspace CurrentWorkspace { get; private set; }

		/// <summary>
		/// The keys of the state events that announce the current workspace (the event's source),
		/// once it is ready, and its removal: the shell's state service fires them as the
		/// workspace is ready and closed.
		/// </summary>
		public const string CurrentWorkspaceStateKey = Properties.CoreConstants.WorkspaceReady;
		public const string DeleteCurrentWorkspaceStateKey = Properties.CoreConstants.WorkspaceClosed;
		// The same keys under the names the desktop's unit system service reads them by.
		public const string CurrentWorkspaceChangedKey = CurrentWorkspaceStateKey;
		public const string WorkspaceClosedKey = DeleteCurrentWorkspaceStateKey;

		/// <summary>
		/// Create a Nexus Workspace connected to the given database.
		/// </summary>
		/// <param name="connectionString">Connection string of the workspace database.</param>
		/// <param name="tempFile">Temporary file deleted when the workspace is disposed.</param>
		public ProductionWorkspace(string connectionString, string tempFile = "")
		{
			dbService = ServiceDirectory.GetService<IDatabaseService>();
			m_tempFilePath = tempFile;
			DbProviderFactory providerFactory = GetProviderFactory();
			var connection = new SqlDbConnection("", new ConnectionSpecification("", connectionString, (string)null), providerFactory);
			connection.CommandTimeout = 0;
			m_workspaceDataSource = new SeabedDataSource("", connection, "");
			m_workspaceDataSource.Open();
			DictionaryAccessorManager.Instance.RegisterDefaultDictionaryAccessor(m_workspaceDataSource, m_workspaceDataSource.DataAccessor);
		}

		/// <summary>
		/// Gets the database provider factory of the database service.
		/// </summary>
		internal static DbProviderFactory GetProviderFactory()
		{
			var service = ServiceDirectory.GetService<IDatabaseService>();
			return service.GetFactory();
		}

		/// <summary>
		/// Create a Nexus Workspace
		/// </summary>
		/// <param name="workspaceDataSource">Nexus Workspace Database</param>
		private ProductionWorkspace(OdtDataSource workspaceDataSource)
		{
			m_workspaceDataSource = workspaceDataSource;

			// ensure the workspace dictionary accessor is available before the workspace is opened.
			if (workspaceDataSource != null)
				DictionaryAccessorManager.Instance.RegisterDefaultDictionaryAccessor(m_workspaceDataSource, m_workspaceDataSource.DataAccessor);
		}

		/// <summary>
		/// Stores the current workspace and then disposes of references held by the workspace.
		/// </summary>
		internal void ResetWorkspace()
		{
			Store();
			m_defaultWorkspaceRoot = null;
			m_referenceModelPath = string.Empty;
			m_workspaceTransientObjects = new ArrayList();
			m_ready = false;
		}

		#endregion

		#region IProductionWorkspace Members
		/// <summary>
		/// Creates and opens a model in this workspace.
		/// </summary>
		/// <param name="workspaceName">Name of the workspace or at least of the default model.</param>
		/// <param name="templateType">Type of the workspace to create, or null to keep the model as is.</param>
		public void CreateWorkspaceRoot(string workspaceName, WorkspaceType? templateType = null)
		{
			CreateWorkspaceRootInternal(workspaceName, templateType);
			WorkspaceDataRoot.SetCurrent(m_defaultWorkspaceRoot);
			var svc = ServiceDirectory.GetService<IWorkspaceUpgradeService>();
			if (svc != null)
				svc.UpdateSchemaVersion(m_defaultWorkspaceRoot.DataSource);
			m_ready = true;
		}

		internal void CreateWorkspaceRootInternal(string workspaceName, WorkspaceType? templateType)
		{
			var domainObjectHost = NuSystem.GetService<IDomainObjectHost>();
			var rootFactory = WorkspaceDataRootAccessor.GetFacadeAccessor(domainObjectHost);
			var studyFactory = StudyAccessor.GetFacadeAccessor(domainObjectHost);

			using (var trans = Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.NewTransaction())
			{
				var transSvc = NuSystem.GetService<INuTransactionHistoryService>();
				transSvc.SetCurrentTransactionDetails(transSvc.IGNORECONTEXTKEY, transSvc.IGNORECONTEXTKEY);
				m_defaultWorkspaceRoot = rootFactory.Create(m_workspaceDataSource);
				m_defaultWorkspaceRoot.Name = m_referenceModelPath = workspaceName;
				if (templateType.HasValue)
					m_defaultWorkspaceRoot.WorkspaceType = templateType.Value;
				Study defaultStudy = studyFactory.Create(m_workspaceDataSource);
				defaultStudy.Workspace = m_defaultWorkspaceRoot;
				defaultStudy.Name = "Temp";
				m_defaultWorkspaceRoot.OpenStudy = defaultStudy;
				var model = m_defaultWorkspaceRoot.Model.DefaultNetwork;
				trans.Commit();
			}
		}

		/// <summary>
		/// Reconnects this workspace to an existing model.
		/// </summary>
		/// <param name="workspaceRoot">Connects to an existing model state.</param>
		/// <param name="referenceModelPath">Name of the model.</param>
		/// <returns><c>true</c> once the workspace is open.</returns>
		public bool OpenWorkspaceRoot(WorkspaceDataRoot workspaceRoot, string referenceModelPath = null)
		{
			var domainObjectHost = NuSystem.GetService<IDomainObjectHost>();
			m_defaultWorkspaceRoot = workspaceRoot;

			m_referenceModelPath = referenceModelPath ?? m_defaultWorkspaceRoot.Name;

			LoadStateObjects();

			if ((m_defaultWorkspaceRoot.OpenStudy == null) || (m_defaultWorkspaceRoot.OpenStudy.Workspace != m_defaultWorkspaceRoot))
			{
				using (var trans = Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.NewTransaction())
				{
					trans.Lock(m_defaultWorkspaceRoot);
					var study = m_defaultWorkspaceRoot.Studies.FirstOrDefault();
					if (study == null)
					{
						study = StudyAccessor.GetFacadeAccessor(domainObjectHost).Create(DefaultSource);
						study.Workspace = m_defaultWorkspaceRoot;
					}
					m_defaultWorkspaceRoot.OpenStudy = study;
					trans.Commit();
				}
			}

			WorkspaceDataRoot.SetCurrent(m_defaultWorkspaceRoot);
			m_ready = true;
			return true;
		}

		/// <summary>
		/// Loads transient objects from database.
		/// </summary>
		private void LoadStateObjects()
		{
			try
			{
				var stateStream = m_defaultWorkspaceRoot.WorkspaceStateData;
				if (stateStream != null && stateStream.Length > 0)
				{
					using (var bufferedStream = new BufferedStream(stateStream, 32768))
					{
						var formatter = new BinaryFormatter {Binder = new WorkspaceStateSerializationBinder()};
						var objectArray = formatter.Deserialize(bufferedStream) as object[];
						if (objectArray != null)
						{
							m_workspaceTransientObjects = new ArrayList(objectArray);
						}
					}
				}
			}
			catch (Exception e)
			{
				NuLogger.Error("Unable to read model state", e);
			}
		}

		private class WorkspaceStateSerializationBinder : SerializationBinderBase
		{
			public WorkspaceStateSerializationBinder() : this(TypeNameMap, AssemblyNameMap) { }
			private WorkspaceStateSerializationBinder(Dictionary<string, string> typeNameMap, Dictionary<string, string> assemblyNameMap)
				: base(typeNameMap, assemblyNameMap)
			{ }
			private static readonly Dictionary<string, string> TypeNameMap = new Dictionary<string, string>()
			{
				{"Velroren.Production.Engineering.Model.Infrastructure.DomainObjectState", typeof (DomainObjectState).FullName},
				{
					"Velroren.Production.Engineering.Model.StandardDomain.ObsoleteGIS.ObsoleteMapProperties, Velroren.Production.Engineering.Model.StandardDomain, Version=2008.4.364.3282, Culture=neutral, PublicKeyToken=1224d9714d692220",
					typeof (ObsoleteMapProperties).FullName
				},
				{"Velroren.Production.Engineering.Model.StandardDomain.DistributionArc, Velroren.Production.Engineering.Model.StandardDomain, Version=2007.2.254.2123, Culture=neutral, PublicKeyToken=1224d9714d692220", typeof (DistributionArc).FullName},
				{"Velroren.Production.Engineering.Model.Infrastructure.SavedDataAccessor+SavedXMLValueAccessor, Velroren.Production.Engineering.Model.Infrastructure, Version=2006.4.320.3, Culture=neutral, PublicKeyToken=1224d9714d692220", typeof(SavedXMLValueAccessor).FullName + "+" + typeof(SavedXMLValueAccessorImpl).FullName + ", " + typeof(SavedXMLValueAccessor).Assembly.FullName},
				{"Velroren.Production.Engineering.Model.StandardDomain.ObsoleteGIS.ObsoleteSeabedElement, Velroren.Production.Engineering.Model.StandardDomain, Version=2008.1.21.1, Culture=neutral, PublicKeyToken=1224d9714d692220", typeof (ObsoleteGIS.ObsoleteSeabedElement).FullName},
				{"Velroren.Production.Engineering.Model.StandardDomain.ObsoleteGIS.ObsoleteSeaLevel, Velroren.Production.Engineering.Model.StandardDomain, Version=2008.4.364.3282, Culture=neutral, PublicKeyToken=1224d9714d692220", typeof (ObsoleteGIS.ObsoleteSeaLevel).FullName},
				{"Velroren.Production.Engineering.Model.Infrastructure.DatasourceConstraints+ConstraintsHandler, Velroren.Production.Engineering.Model.Infrastructure, Version=2008.2.332.2, Culture=neutral, PublicKeyToken=1224d9714d692220", typeof (Infrastructure.DatasourceConstraints.ConstraintsHandler).FullName},
				{"Velroren.Production.Engineering.Model.StandardDomain.ObsoleteGIS.ObsoleteArc, Velroren.Production.Engineering.Model.StandardDomain, Version=2008.4.364.3282, Culture=neutral, PublicKeyToken=1224d9714d692220", typeof (ObsoleteArc).FullName},
				{
					"Velroren.Production.Engineering.Model.StandardDomain.ObsoleteGIS.ObsoleteMapProperties, Velroren.Production.Engineering.Model.StandardDomain, Version=2007.3.310.0, Culture=neutral, PublicKeyToken=1224d9714d692220",
					typeof (ObsoleteMapProperties).FullName
				},
				{"Velroren.Production.Engineering.Model.StandardDomain.DistributionArc, Velroren.Production.Engineering.Model.StandardDomain, Version=2007.3.310.0, Culture=neutral, PublicKeyToken=1224d9714d692220", typeof (DistributionArc).FullName},
				{"Velroren.Production.Engineering.Model.Infrastructure.SavedDataAccessor+SavedXMLValueAccessor, Velroren.Production.Engineering.Model.Infrastructure, Version=2007.4.2.2, Culture=neutral, PublicKeyToken=1224d9714d692220", typeof (SavedXMLValueAccessor).FullName},
				{"Velroren.Production.Engineering.Model.StandardDomain.ObsoleteGIS.ObsoleteSeabedElement, Velroren.Production.Engineering.Model.StandardDomain, Version=2007.4.2.2, Culture=neutral, PublicKeyToken=1224d9714d692220", typeof (ObsoleteGIS.ObsoleteSeabedElement).FullName},
				{"Velroren.Production.Engineering.Model.Infrastructure.DomainObjectPropertyDatasourceConstraints+ConstraintsHandler, Velroren.Production.Engineering.Model.Infrastructure, Version=2007.1.76.1, Culture=neutral, PublicKeyToken=1224d9714d692220", typeof (Infrastructure.DatasourceConstraints.ConstraintsHandler).FullName},
				{"Velroren.Production.Engineering.Model.StandardDomain.ObsoleteGIS.ObsoleteSeaLevel, Velroren.Production.Engineering.Model.StandardDomain, Version=2007.4.2.2, Culture=neutral, PublicKeyToken=1224d9714d692220", typeof (ObsoleteGIS.ObsoleteSeaLevel).FullName},
				{"Velroren.Production.Engineering.Model.StandardDomain.ObsoleteElevationModelType, Velroren.Production.Engineering.Model.StandardDomain, Version=2007.3.66.2, Culture=neutral, PublicKeyToken=1224d9714d692220", typeof(ObsoleteElevationModelType).FullName},
				{"Velroren.Production.Engineering.Model.StandardDomain.ObsoleteGIS.ObsoleteUnusedClass, Velroren.Production.Engineering.Model.StandardDomain, Version=2007.1.72.4, Culture=neutral, PublicKeyToken=1224d9714d692220", typeof (ObsoleteGIS.ObsoleteUnusedClass).FullName},
				{"Velroren.Production.Engineering.Model.StandardDomain.ObsoleteGIS.ObsoleteUnusedClass, Velroren.Production.Engineering.Model.StandardDomain, Version=2007.4.2.2, Culture=neutral, PublicKeyToken=1224d9714d692220", typeof (ObsoleteGIS.ObsoleteUnusedClass).FullName},
			};
			private static readonly Dictionary<string, string> AssemblyNameMap = new Dictionary<string, string>()
			{
				{"Velroren.Production.Engineering.Model.Infrastructure.Toolkit.WKCImpl, Velroren.Production.Engineering.Model.Infrastructure.Toolkit, Version=2006.4.314.3", typeof (DomainObjectState).Assembly.FullName},
				{"Velroren.Production.Engineering.Model.Infrastructure.Toolkit.WKCImpl", typeof (DomainObjectState).Assembly.FullName},
				{"Velroren.Production.Engineering.Model.Infrastructure.Toolkit.WKCImpl, Velroren.Production.Engineering.Model.Infrastructure.Toolkit, Version=2006.4.286.2, Culture=neutral, PublicKeyToken=1224d9714d692220", typeof (DomainObjectState).Assembly.FullName},
			};
		}
		#endregion

		#region Store object methods

		/// <summary>
		/// Writes all the current workspace data to the data store.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2202:DoNotDisposeObjectsMultipleTimes", MessageId = "memoryStream", Justification = "NULL checked first.")]
		public void Store()
		{
			if (m_defaultWorkspaceRoot == null)
				return;

			StoreStateObjects();
		}

		/// <summary>
		/// Stores transient objects in to database blob object.
		/// </summary>
		protected virtual void StoreStateObjects()
		{
			using (var trans = Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.NewTransaction())
			{
				var stateStream = m_defaultWorkspaceRoot.WorkspaceStateData;
				stateStream.Seek(0, SeekOrigin.Begin);
				using (var bufferedStream = new BufferedStream(stateStream, 32768))
				{
					new BinaryFormatter().Serialize(bufferedStream, m_workspaceTransientObjects.ToArray());
					bufferedStream.Flush();
					// truncate to free up unused space
					stateStream.SetLength(stateStream.Position);
				}
				trans.Commit();
			}
		}

		#endregion

		#region Workspace references

		/// <summary>
		/// Unloads the previous workspace and returns any <see cref="Exception"/>s that may have occurred during the unload.
		/// </summary>
		/// <returns>A collection of <see cref="Exception"/>s that occurred during the unload of the current workspace.</returns>
		public static ReadOnlyCollection<Exception> UnloadPreviousWorkspace()
		{
			INuWorkspace currentWorkspace = CurrentWorkspace;
			if (currentWorkspace == null)
				return new List<Exception>().AsReadOnly();

			ReadOnlyCollection<Exception> errors;
			NuWorkspaceManager.RemoveWorkspace(currentWorkspace, out errors, true);
			CurrentWorkspace = null;
			if (currentWorkspace is IDisposable)
				((IDisposable)currentWorkspace).Dispose();
			return errors;
		}

		/// <summary>
		/// Removes any existing workspaces and then adds the specified workspace.
		/// </summary>
		/// <param name="newWorkspace">The new Workspace to add.</param>
		public static void ReplacePreviousWorkspace(INuWorkspace newWorkspace)
		{
			UnloadPreviousWorkspace();
			CurrentWorkspace = newWorkspace as ProductionWorkspace;
			ReadOnlyCollection<Exception> errors;
			NuWorkspaceManager.AddWorkspace(newWorkspace, true, out errors);
		}

		#endregion

		#region Nonstandard methods

		/// <summary>
		/// Notification that the name of the model has changed.
		/// </summary>
		public event EventHandler<EventArgs> NameChanged;

		/// <summary>
		///  Gets the version of the currently connected nexus database if any.
		/// </summary>
		/// <returns> The version.</returns>
		public string GetDatabaseVersion()
		{
			string version = null;
			if (m_workspaceDataSource != null)
			{
				try
				{
					using (var readCommand = dbService.NewCommand("select version from dbversion"))
					{

						using (var dbConnectionWrapper = m_workspaceDataSource.DataAccessor.Connection.GetConnection(readCommand))
						{
							if (dbConnectionWrapper != null)
							{
								version = readCommand.ExecuteScalar() as string;
							}

						}
					}
				}
				catch (SqlException)
				{
				}
			}
			return version;
		}

		/// <summary>
		/// Gets a value indicating whether this instance is ready.
		/// </summary>
		public bool IsReady => m_ready;
		/// <summary>
		/// Gets the model name.
		/// </summary>
		public string Name
		{
			get => m_referenceModelPath;
			set
			{
				m_referenceModelPath = value;
				if (m_defaultWorkspaceRoot != null)
				{
					using (var trans = Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.NewTransaction())
					{
						trans.Lock(m_defaultWorkspaceRoot);
						m_defaultWorkspaceRoot.Name = m_referenceModelPath;
						trans.Commit();
					}
					
				}

				var handler = NameChanged;
				if (handler != null)
				{
					handler(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// Gets the underlying data that is used to access the actual model data.
		/// </summary>
		public WorkspaceDataRoot DefaultWorkspaceRoot => m_defaultWorkspaceRoot;

		/// <summary>
		/// Whether the workspace is in the process of being disposed. Monitor to avoid accessing a doomed object.
		/// </summary>
		public bool IsClosing {
			get => m_closing;
			private set => m_closing = value;
		}

	    /// <summary>
	    /// Sets flag to indicate that the workspace is in the process of being closed. Remove the flag once done.
	    /// </summary>
	    public IDisposable StartClosing()
	    {
	        IsClosing = true;
	        return new DisposableToken(ResetClosingFlag);
	    }

	    private void ResetClosingFlag()
	    {
	        IsClosing = false;
	    }

		/// <summary>
		/// Adds a temporary object associated with this workspace.
		/// </summary>
		/// <param name="state">Object reference</param>
		public void AddWorkspaceState(object state)
		{
			m_workspaceTransientObjects.Add(state);
		}

		public INuDataSource DefaultSource => m_workspaceDataSource;

		public IEnumerable<T> Find<T>() where T : class
		{
			return m_workspaceTransientObjects.OfType<T>();
		}

		public Guid Guid
		{
			get
			{
				if (m_defaultWorkspaceRoot == null || !Guid.TryParse(m_defaultWorkspaceRoot.WorkspaceGuid, out var result))
				{
					result = Guid.Empty;
				}
				return result;
			}
		}

		public void RemoveWorkspaceState(object state)
		{
			m_workspaceTransientObjects.Remove(state);
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Releases unmanaged resources ensure the workspace is closed
		/// </summary>
		~ProductionWorkspace()
		{
			Dispose(false);
		}

		/// <summary>
		/// Releases the data access and one-time use resources contained in the workspace.<br />
		/// You can either call this method or you can just release all references to the workspace
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Releases the data access and one-time use resources contained in the workspace.<br />
		/// You can either call this method or you can just release all references to the workspace
		/// </summary>
		/// <param name="disposing">If set to <c>true</c> this locally created is being disposed.</param>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing && m_workspaceDataSource != null)
			{
				m_workspaceDataSource.Dispose();
				m_workspaceDataSource = null;
				DeleteTemporaryOdlPath(m_tempFilePath);
			}
		}

		#endregion

        /// <summary>
        /// Opens a Workspace from WCS datasource
        /// </summary>
        /// <param name="dataSource">Fully qualified WCS</param>
        public static void Open(OdtDataSource dataSource)
        {
            var workspace = new ProductionWorkspace(dataSource);
            CurrentWorkspace = workspace;
            NuWorkspaceManager.AddWorkspace(workspace, true, out _);
        }

		/// <summary>
		/// Deletes the temporary odl path.
		/// </summary>
		/// <param name="tempFile"> path of the temporary file to be deleted</param>
		private static void DeleteTemporaryOdlPath(string tempFile)
		{
			if (!string.IsNullOrWhiteSpace(tempFile) && File.Exists(tempFile))
			{
				try
				{
					File.Delete(tempFile);
				}
				catch (IOException e)
				{
					NuLogger.Error("Error while deleting temp file path", e);
				}
				catch (UnauthorizedAccessException e)
				{
					NuLogger.Error("Error while deleting temp file path", e);
				}
			}
		}
	}
}
