/*
 * Works out versioned catalog file paths under the application data folder. A background task then
 * creates that folder, copies in any missing catalog databases from the executable's folder and
 * builds the connection strings. The constructor sets the paths itself, so the path properties can
 * be read at once. The connection-string getters block on the init task until the copying and
 * string building finish. A named mutex lets only one process at a time run this setup.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Engine;
using Velroren.Production.Engineering.CommonInterfaces;
using System.Threading.Tasks;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Implementation of the ICatalogService interface for Standard Edition
    /// </summary>
    public class CatalogService : ICatalogService
    {
        /// <summary>
        /// The constructor starts this task, and each connection-string getter waits on it. If the
        /// task fails, the error surfaces at the getter as an AggregateException.
        /// </summary>
        private readonly Task _initTask;
        private readonly string SqliteCatalogFolder;
        private string m_DesignProCatalogPath;
        public string ConnectionString
        {
            get
            {
                // The modifier is assigned inside the init task, so reading it before the wait
                // could find it null.
                _initTask.Wait();
                return m_ConnectionStringModifier.ConnectionString;
            }
        }


        private string m_SPANConnectionString;

        /// <summary>
        /// Get the SPAN database connection string
        /// </summary>
        public string SPANConnectionString
        {
            get
            {
                _initTask.Wait();
                return m_SPANConnectionString;
            }
            private set { m_SPANConnectionString = value; }
        }

        private string m_DesignProConnectionString;

        /// <summary>
        /// Get the DesignPro catalog connection format string
        /// </summary>
        public string DesignProConnectionFormatString
        {
            get
            {
                _initTask.Wait();
                return m_DesignProConnectionString; 
            }
            private set { m_DesignProConnectionString = value; }
        }

        private string m_PipesimCatalogFolder;

        /// <summary>
        /// Get the root folder of the catalogs
        /// </summary>
        public string CatalogRootFolder
        {
            get { return m_PipesimCatalogFolder; }
            private set { m_PipesimCatalogFolder = value; }
        }

        private readonly string _fennovikCatalogRootFolder;

        /// <summary>
        /// Get the Fennovik root folder of the catalogs
        /// </summary>
        public string FennovikCatalogRootFolder => _fennovikCatalogRootFolder;

        private string m_CatalogPath;

        /// <summary>
        /// Get the catalog file path of the POST catalog database file
        /// </summary>
        public string CatalogFilePath
        {
            // Set in the constructor, so it can be read at once. The file itself may not exist
            // until the init task has copied it.
            get { return m_CatalogPath; }
            private set { m_CatalogPath = value; }
        }

        private string m_SPANCatalogPath;

        /// <summary>
        /// Get the catalog file path of the SPAN catalog database file
        /// </summary>
        public string SPANCatalogFilePath
        {
            get { return m_SPANCatalogPath; }
            private set { m_SPANCatalogPath = value; }
        }

        private ConnectionStringModifier m_ConnectionStringModifier;

        /// <summary>
        /// Constructor
        /// </summary>
        public CatalogService()
        {
            // Falls back to the default name service when none is registered, so the catalog file
            // names can still be resolved.
            var service = ServiceDirectory.GetService<ICatalogNameService>() ?? new CatalogNameService();
            SqliteCatalogFolder = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            var directoryService = ServiceDirectory.GetService<IDirectoryService>();
            CatalogRootFolder = directoryService.AppDataPipesimFolder;
            _fennovikCatalogRootFolder = directoryService.AppDataFennovikPipesimFolder;
            // All three catalogs share the same versioned folder under the application data root.
            CatalogFilePath = Path.Combine(CatalogRootFolder, SqliteCatalogFolder, service.GetCatalogName());
            SPANCatalogFilePath = Path.Combine(CatalogRootFolder, SqliteCatalogFolder, service.GetSpanCatalogName());
            m_DesignProCatalogPath = Path.Combine(CatalogRootFolder, SqliteCatalogFolder, service.GetDesignProCatalogName());

            _initTask = Task.Factory.StartNew(() =>
            {
                // A named mutex is shared by name across processes. Two instances starting
                // together therefore can't create the folder or copy the same file at the same
                // time.
                Mutex mutex = new Mutex(false, "SPSCatalogCopyMutex");
                mutex.WaitOne();
                try
                {
                    if (!Directory.Exists(Path.Combine(CatalogRootFolder, SqliteCatalogFolder)))
                        Directory.CreateDirectory(Path.Combine(CatalogRootFolder, SqliteCatalogFolder));

                    // A catalog that is already present is never overwritten here. Only missing
                    // files are copied.
                    if (!File.Exists(CatalogFilePath))
                        CopyCatalogFromInstallFolder(service.GetCatalogName(), CatalogFilePath);

                    if (!File.Exists(SPANCatalogFilePath))
                        CopyCatalogFromInstallFolder(service.GetSpanCatalogName(), SPANCatalogFilePath);

                    if (!File.Exists(m_DesignProCatalogPath))
                        CopyCatalogFromInstallFolder(service.GetDesignProCatalogName(), m_DesignProCatalogPath);

                    // Just have one userid/password/protected
                    string connectionString = string.Format(CoreResourceStrings.CatalogConnectionStringStub, (object) CatalogFilePath);
                    m_ConnectionStringModifier = new ConnectionStringModifier(connectionString, "");

                    // Just have one userid/password/protected
                    SPANConnectionString = string.Format(CoreResourceStrings.CatalogConnectionStringStub, (object) SPANCatalogFilePath);

                    // The DesignPro string uses the secure stub, which takes the file path plus a
                    // second formatting argument.
                    DesignProConnectionFormatString = string.Format(CoreResourceStrings.SecureCatalogConnectionStringStub, (object) m_DesignProCatalogPath, (object) "yyZQEhtWNZY");
                }
                finally
                {
                    // Released in finally, so an exception from copying or formatting doesn't
                    // leave other processes waiting on the mutex.
                    mutex.ReleaseMutex();
                }
            });
        }

        /// <summary>
        /// Copy the catalog from the .\Catalog folder into the root catalog folder.
        /// </summary>
        private void CopyCatalogFromInstallFolder(string catalogName, string destinationPathName)
        {
            DebugLogger.Debug(DebugLogger.LogInfoType.LogInfoDebug, catalogName + ": Attempting to copy catalog from install directory");
            var assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // With no folder to copy from, the method only logs and returns. The init task still
            // builds connection strings for the destination path.
            if (string.IsNullOrEmpty(assemblyPath))
            {
                NuLogger.Error("Failed to create catalog, unable to locate the source pipesim catalog in the Pipesim.exe folder");
                return;
            }
            var sourcePathName = Path.Combine(assemblyPath, catalogName);
            // The overwrite flag is true, so a file that appears at the destination between the
            // existence check and this copy is replaced instead of causing an exception.
            File.Copy(sourcePathName, destinationPathName, true);
        }

    }
}
