namespace Velroren.Ocean.Coordinates.Internal
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Xml;

    using Velroren.Ocean.Core;
    using Velroren.Ocean.Geometry;
    using Velroren.Ocean.Units;

    internal class CoordinateServiceImpl : ICoordinateService, IEngineService, ICatalogService, ISwapService
    {
        private static readonly string EPSGpath = "Velroren.Ocean.Coordinates.Internal.EPSGv8_5.";

        private static readonly ReturnStatus m_ErrorRequestFailed =
            new ReturnStatus(ReturnStatusCode.Error, Resources.NoEngineResponded);

        private static readonly ReturnStatus m_ErrorRequestOk = new ReturnStatus(ReturnStatusCode.Ok, string.Empty);

        private readonly object m_ThisLock;

        // Maps
        private Dictionary<string, AreaImpl> m_AreaByString;

        // Maps a crs authority code to an area
        private Dictionary<string, AreaImpl> m_AreaFromCrs;

        // Maps a transform authority code to an area
        private Dictionary<string, AreaImpl> m_AreaFromTransform;

        private bool m_CatalogsAreSetup;

        private bool m_InSetup;

        private ICatalog m_EnterpriseCatalog;

        private ICatalog m_AddOnCatalog;

        private ICatalog m_UserDefinedCatalog;

        private FileSystemWatcher m_EnterpriseFileWatcher;

        private FileSystemWatcher m_UserDefinedFileWatcher;

        // This is how we support swapping between Esri 9.3 and Esri 10
        private readonly Dictionary<string, string> m_codeSwapLookup;

        private CatalogConfigurationSettings catalogConfigurationSettings;

        private ICatalog m_CurrentCatalog;

        private List<ICatalog> m_Catalogs;

        private readonly IUnitCatalog unitCatalog;

        private readonly List<IEngine> m_Engines = new List<IEngine>();

        internal CoordinateServiceImpl(IUnitCatalog unitCatalog)
        {
            this.m_ThisLock = new object();
            this.m_codeSwapLookup = new Dictionary<string, string>();
            this.unitCatalog = unitCatalog;
        }

        private void InitializeCatalogs()
        {
            if (this.m_CatalogsAreSetup || this.m_InSetup)
            {
                return;
            }

            try
            {
                this.m_InSetup = true;
                this.SetupCatalogs();
                this.m_CatalogsAreSetup = true;
            }
            finally
            {
                this.m_InSetup = false;
            }
        }

        private void SetupCatalogs()
        {
            this.m_Catalogs = new List<ICatalog>();

            // Create catalogs from configuration settings
            this.LoadCatalogsFromCrsConfiguration();

            // If we dont have CRS's from the configuration file then use the factory CRS's
            if (this.m_Catalogs.Count == 0)
            {
                this.m_CurrentCatalog = new CatalogImpl(WellKnownCatalogNames.FactoryCatalog, this);

                // Get all non-user
                CoordinateReferenceSystems
                    .Where(crs => !crs.UserDefined)
                    .ToList().ForEach(crs => this.m_CurrentCatalog.Add(crs));

                // Get all non-user
                CartographicTransforms
                    .Where(crs => !crs.UserDefined)
                    .ToList().ForEach(crs => this.m_CurrentCatalog.Add(crs));
                this.m_Catalogs.Add(this.m_CurrentCatalog);
            }

            this.m_CurrentCatalog = this.m_Catalogs.First();
        }

        private FileInfo GetFileInfoExpanded(string path)
        {
            var v = string.Empty;
            if (!string.IsNullOrEmpty(path))
            {
                v = Environment.ExpandEnvironmentVariables(path);
            }

            if (!string.IsNullOrWhiteSpace(v))
            {
                return new FileInfo(v);
            }

            return null;
        }

        private FileInfo GetFileInfo(string fileName)
        {
            // Try first to read the path as it is (which might be a path that contains environment variables (i.e %PROGRAMFILES%))
            FileInfo fi = this.GetFileInfoExpanded(fileName);

            // Try to read from the folder that 'Ocean Coordinate Services' is deployed
            if (fi == null || !fi.Exists)
            {
                fi = this.GetFileInfoExpanded(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName));

                // Try to read from Esri folder
                if (fi == null || !fi.Exists)
                {
                    FileInfo esriFi = this.GetFileInfoExpanded(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EsriCatalog", fileName)); 
                    if (esriFi != null && esriFi.Exists)
                    {
                        fi = esriFi;
                    }
                }
            }

            return fi;
        }

        private void LoadUpgradeCatalogs()
        {
            if (this.catalogConfigurationSettings != null && this.CatalogConfiguration.IsLoaded && this.m_codeSwapLookup.Count == 0)
            {
                foreach (var upgradeCatalog in this.CatalogConfiguration.UpgradeCatalogPaths)
                {
                    this.LoadData(upgradeCatalog);
                }
            }
        }

        private void LoadCatalogsFromCrsConfiguration()
        {
            if (this.catalogConfigurationSettings != null && this.CatalogConfiguration.IsLoaded)
            {
                this.LoadUpgradeCatalogs();

                FileInfo fiE = this.GetFileInfo(this.CatalogConfiguration.EnterpriseCatalogPath);

                // Enterprise
                if (fiE != null && fiE.Exists)
                {
                    using (Stream stream = new FileStream(fiE.FullName, FileMode.Open, FileAccess.Read))
                    {
                        this.m_EnterpriseCatalog = this.ReadCatalog(stream);
                    }

                    if (this.CatalogConfiguration.EnterpriseCatalogHasBeenCopied)
                    {
                        FileInfo fiA = this.GetFileInfo(this.CatalogConfiguration.AddOnCatalogPath);

                        // Add on
                        if (fiA != null && fiA.Exists)
                        {
                            this.m_AddOnCatalog = this.CreateCatalog("add on catalog");

                            using (Stream stream = new FileStream(fiA.FullName, FileMode.Open, FileAccess.Read))
                            {
                                var c = this.ReadCatalog(stream);
                                this.m_AddOnCatalog.Add(c);
                            }

                            if (this.m_EnterpriseCatalog == null)
                            {
                                this.m_EnterpriseCatalog = this.CreateCatalog(WellKnownCatalogNames.EnterpriseCatalog);
                            }

                            this.m_EnterpriseCatalog.Add(this.m_AddOnCatalog);
                        }
                    }
                }

                if (fiE != null && this.m_EnterpriseCatalog != null && this.m_EnterpriseCatalog.LastUpdateTime > fiE.LastWriteTime)
                {
                    using (var sw = new StreamWriter(fiE.FullName))
                    {
                        this.WriteCatalog(sw.BaseStream, this.m_EnterpriseCatalog);
                    }
                }

                FileInfo fiU = this.GetFileInfo(this.CatalogConfiguration.UserDefinedExtensionCatalogPath);

                // User
                if (fiU != null && fiU.Exists)
                {
                    using (Stream stream = new FileStream(fiU.FullName, FileMode.Open, FileAccess.Read))
                    {
                        if (stream.Length != 0)
                        {
                            this.m_UserDefinedCatalog = this.ReadCatalog(stream);
                        }
                    }
                }

                if (fiU != null && this.m_UserDefinedCatalog != null && this.m_UserDefinedCatalog.LastUpdateTime > fiU.LastWriteTime)
                {
                    using (var sw = new StreamWriter(fiU.FullName))
                    {
                        this.WriteCatalog(sw.BaseStream, this.m_UserDefinedCatalog);
                    }
                }

                if (this.m_EnterpriseCatalog == null)
                {
                    this.m_EnterpriseCatalog = this.CreateCatalog(WellKnownCatalogNames.EnterpriseCatalog);
                }

                if (this.m_UserDefinedCatalog == null)
                {
                    this.m_UserDefinedCatalog = this.CreateCatalog(WellKnownCatalogNames.UserDefinedExtensionCatalog);
                }

                if (this.m_EnterpriseFileWatcher != null)
                {
                    this.m_EnterpriseFileWatcher.Changed -= this.m_EnterpriseFileWatcher_Changed;
                }

                this.m_EnterpriseFileWatcher = new FileSystemWatcher();
                if (fiE != null && !string.IsNullOrEmpty(fiE.FullName))
                {
                    string directory = Path.GetDirectoryName(fiE.FullName);
                    string file = Path.GetFileName(fiE.FullName);
                    if (Directory.Exists(directory))
                    {
                        this.m_EnterpriseFileWatcher.Path = directory;
                        this.m_EnterpriseFileWatcher.Filter = file;
                        this.m_EnterpriseFileWatcher.NotifyFilter = NotifyFilters.LastWrite;
                        this.m_EnterpriseFileWatcher.Changed += this.m_EnterpriseFileWatcher_Changed;
                        this.m_EnterpriseFileWatcher.EnableRaisingEvents = true;
                    }
                }

                if (this.m_UserDefinedFileWatcher != null)
                {
                    this.m_UserDefinedFileWatcher.Changed -= this.m_UserDefinedFileWatcher_Changed;
                }

                this.m_UserDefinedFileWatcher = new FileSystemWatcher();
                if (fiU != null && !string.IsNullOrEmpty(fiU.FullName))
                {
                    string directory = Path.GetDirectoryName(fiU.FullName);
                    string file = Path.GetFileName(fiU.FullName);
                    if (Directory.Exists(directory))
                    {
                        // Notification buffer size is 4K byte (used 4K byte default value)
                        this.m_UserDefinedFileWatcher.InternalBufferSize = 65536;             // 64KB

                        this.m_UserDefinedFileWatcher.Path = directory;
                        this.m_UserDefinedFileWatcher.Filter = file;
                        this.m_UserDefinedFileWatcher.NotifyFilter = NotifyFilters.LastWrite;
                        this.m_UserDefinedFileWatcher.Changed += this.m_UserDefinedFileWatcher_Changed;
                        this.m_UserDefinedFileWatcher.EnableRaisingEvents = true;
                    }
                }
            }
        }

        private void m_UserDefinedFileWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            try
            {
                FileInfo fi = this.GetFileInfo(this.CatalogConfiguration.UserDefinedExtensionCatalogPath);

                if (fi != null)
                {
                    using (Stream stream = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read))
                    {
                        this.ReloadCatalog(this.m_UserDefinedCatalog, stream);
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (FormatException)
            {
            }
        }

        private void m_EnterpriseFileWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            try
            {
                FileInfo fi = this.GetFileInfo(this.CatalogConfiguration.EnterpriseCatalogPath);

                if (fi != null)
                {
                    using (Stream stream = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read))
                    {
                        this.ReloadCatalog(this.m_EnterpriseCatalog, stream);
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (FormatException)
            {
            }
        }

        private static string GetNext(ref string fromTabSeparatedLine)
        {
            var ss = fromTabSeparatedLine.IndexOf('\t');
            if (ss >= 0)
            {
                var s = fromTabSeparatedLine.Substring(0, ss);
                fromTabSeparatedLine = fromTabSeparatedLine.Substring(ss + 1);
                return s;
            }

            var result = fromTabSeparatedLine;
            fromTabSeparatedLine = string.Empty;
            return result;
        }

        private IArea GetAreaFrom(ICoordinateReferenceSystem crs)
        {
            IArea area = null;
            this.MakeDictionaries();

            var late = crs as IEarlyBoundCoordinateReferenceSystem;

            if (!string.IsNullOrEmpty(crs.AuthorityCode.Code) && this.m_AreaFromCrs.ContainsKey(crs.AuthorityCode.Code))
            {
                area = this.m_AreaFromCrs[crs.AuthorityCode.Code];
            }
            else if (!string.IsNullOrEmpty(crs.Name) && this.m_AreaFromCrs.ContainsKey(crs.Name))
            {
                area = this.m_AreaFromCrs[crs.Name];
            }
            else if (late != null)
            {
                if (late.LateBoundCoordinateReferenceSystem != null &&
                    !string.IsNullOrEmpty(late.LateBoundCoordinateReferenceSystem.AuthorityCode.Code) &&
                    this.m_AreaFromCrs.ContainsKey(late.LateBoundCoordinateReferenceSystem.AuthorityCode.Code))
                {
                    area = this.m_AreaFromCrs[late.LateBoundCoordinateReferenceSystem.AuthorityCode.Code];
                }
                else
                {
                    area = this.GetAreaFrom(late.CartographicTransform);
                }
            }

            return area;
        }

        private IArea GetAreaFrom(ICartographicTransform transform)
        {
            IArea area = null;
            this.MakeDictionaries();
            if (this.m_AreaFromTransform.ContainsKey(transform.AuthorityCode.Code))
            {
                area = this.m_AreaFromTransform[transform.AuthorityCode.Code];
            }

            return area;
        }

        private IArea GetAreaFrom(AreaAssociation aa)
        {
            IArea area = null;
            this.MakeDictionaries();
            if (aa != null)
            {
                area = this.GetAreaFrom(aa.AreaIdentity);
            }

            return area;
        }

        private IArea GetAreaFrom(AuthorityCode ac)
        {
            IArea area = null;
            this.MakeDictionaries();
            if (ac.IsDefined)
            {
                area = this.GetAreaByString(ac.Code);
            }

            return area;
        }

        private AreaImpl GetAreaByString(string magic)
        {
            this.MakeDictionaries();
            AreaImpl area = null;
            if (this.m_AreaByString.ContainsKey(magic))
            {
                area = this.m_AreaByString[magic];
            }

            return area;
        }

        private void MakeDictionaries()
        {
            if (this.m_AreaByString == null)
            {
                // Make area dictionary
                this.m_AreaByString = new Dictionary<string, AreaImpl>();
                Assembly a = Assembly.GetExecutingAssembly();

                Stream stream = a.GetManifestResourceStream(EPSGpath + "EPSGArea.txt");
                Encoding encoding = Encoding.GetEncoding("iso-8859-1");
                var reader = new StreamReader(stream, encoding);

                IFormatProvider formatProvider = CultureInfo.InvariantCulture;

                if (!reader.EndOfStream)
                {
                    // throw away the first line (it is the main info). 
                    reader.ReadLine();
                }

                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();
                    line.Clone();
                    if (!string.IsNullOrEmpty(line))
                    {
                        try
                        {
                            string authorityDetail = GetNext(ref line);
                            string authority = WellKnownAuthorities.EPSG;
                            string name = GetNext(ref line);
                            string description = GetNext(ref line);
                            double south = Double.Parse(GetNext(ref line), formatProvider);
                            double north = Double.Parse(GetNext(ref line), formatProvider);
                            double west = Double.Parse(GetNext(ref line), formatProvider);
                            double east = Double.Parse(GetNext(ref line), formatProvider);

                            var boundBox = new SphericalBox2(west, south, east, north);
                            var ai = new AreaImpl(
                                name, description, new AuthorityCode(authority, authorityDetail), boundBox, "4326", this);
                            if (!this.m_AreaByString.ContainsKey(authorityDetail))
                            {
                                this.m_AreaByString.Add(authorityDetail, ai);
                            }

                            if (!this.m_AreaByString.ContainsKey(description))
                            {
                                this.m_AreaByString.Add(description, ai);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                // make map and filter
                this.m_AreaFromCrs = new Dictionary<string, AreaImpl>();
                reader = new StreamReader(a.GetManifestResourceStream(EPSGpath + "EPSGMapCrsArea.txt"));

                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();

                    // CRS_ID	Type	AREA_ID
                    if (!string.IsNullOrEmpty(line))
                    {
                        var crs = GetNext(ref line);
                        GetNext(ref line);
                        var areaId = GetNext(ref line);
                        if (this.m_AreaByString.ContainsKey(areaId) && !this.m_AreaFromCrs.ContainsKey(crs))
                        {
                            AreaImpl area = this.m_AreaByString[areaId];
                            this.m_AreaFromCrs.Add(crs, area);
                        }
                    }
                }

                // make map and filter
                this.m_AreaFromTransform = new Dictionary<string, AreaImpl>();
                reader = new StreamReader(a.GetManifestResourceStream(EPSGpath + "EPSGMapTransformArea.txt"));

                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();

                    // TRANSFORM_ID	Type	AREA_ID
                    if (!string.IsNullOrEmpty(line))
                    {
                        var crs = GetNext(ref line);
                        GetNext(ref line);
                        var areaId = GetNext(ref line);
                        if (this.m_AreaByString.ContainsKey(areaId))
                        {
                            AreaImpl area = this.m_AreaByString[areaId];
                            this.m_AreaFromTransform.Add(crs, area);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Provides the engine to use, it is either the one on the instance or if not, we will attempt to discover
        /// using startswith.
        /// Token is used to compare engines when merging from one catalog into another.
        /// </summary>
        /// <param name="instance">
        /// The instance can be a CRS, a transform, or a string.
        /// Engines must therefore be unique enough to allow to be discovered from the content of a string.
        /// A key on the instance is ToString of the outer most GetTextualRepresentation, this allows for
        /// discovery using startswith.
        /// </param>
        public IEngine GetEngine(object instance)
        {
            var se = instance as IEngineSource;
            if (se != null)
            {
                return se.Engine;
            }

            var str = instance as string;
            var en = this.GetEngine(str);
            if (en != null)
            {
                return en;
            }

            var crs = instance as ICoordinateReferenceSystem;
            if (crs != null)
            {
                return this.GetEngine(crs.ToString());
            }

            var trans = instance as ICartographicTransform;
            if (trans != null)
            {
                return this.GetEngine(trans.ToString());
            }

            return null;
        }

        private IEngine GetEngine(string name)
        {
            if (name != null)
            {
                foreach (IEngine engine in this.m_Engines)
                {
                    if (name.StartsWith(engine.Name))
                    {
                        return engine;
                    }
                }
            }

            return null;
        }

        private IEngine GetEngine(XmlElement element)
        {
            if (element != null)
            {
                foreach (IEngine engine in this.m_Engines)
                {
                    if (element.Attributes["engine"] != null && element.Attributes["engine"].Value.Contains(engine.Name))
                    {
                        return engine;
                    }
                }
            }

            return null;
        }

        public ReturnStatus CreateProjectionDistortionCorrector(
            ICoordinateReferenceSystem crs, out IProjectionDistortionCorrector corrector)
        {
            var returnStatus = m_ErrorRequestFailed;
            corrector = null;

            if (crs == null)
            {
                ArgumentValidation.CheckForNullReference(crs, "converter");
            }

            lock (this.m_ThisLock)
            {
                IEngine engine = this.GetEngine(crs);
                if (engine != null)
                {
                    returnStatus = engine.CreateProjectionDistortionCorrector(crs, out corrector);
                }
            }

            return returnStatus;
        }

        public ReturnStatus GetTextualRepresentation(ICoordinateReferenceSystem crs, out string crsAsString)
        {
            ReturnStatus returnStatus = m_ErrorRequestFailed;
            crsAsString = null;

            if (crs == null)
            {
                ArgumentValidation.CheckForNullReference(crs, "crs");
            }

            lock (this.m_ThisLock)
            {
                IEngine engine = this.GetEngine(crs);
                if (engine != null)
                {
                    returnStatus = engine.GetTextualRepresentation(crs, out crsAsString);
                }
            }

            return returnStatus;
        }

        public ReturnStatus GetXmlRepresentation(
            ICoordinateReferenceSystem crs, XmlDocument document, out XmlElement element)
        {
            var returnStatus = m_ErrorRequestFailed;
            element = null;

            if (crs == null)
            {
                ArgumentValidation.CheckForNullReference(crs, "crs");
            }

            if (document == null)
            {
                ArgumentValidation.CheckForNullReference(document, "document");
            }

            lock (this.m_ThisLock)
            {
                IEngine engine = this.GetEngine(crs);
                if (engine != null)
                {
                    returnStatus = engine.GetXmlRepresentation(crs, document, out element);
                    if (element != null)
                    {
                        // In any case, we  must have the crsType
                        var crsType = document.CreateAttribute("crsType");
                        crsType.Value = crs.CoordinateReferenceSystemType;
                        element.Attributes.Append(crsType);

                        // and the engine is potentially needed to parse correctly
                        XmlAttribute xa = document.CreateAttribute("engine");
                        xa.Value = engine.Name;
                        element.Attributes.Append(xa);

                        if (engine.Name.ToLower().Contains("esri"))
                        {
                            xa = document.CreateAttribute("engineVersion");
                            xa.Value = PeVersion.PE_10_3_1.ToString();
                            element.Attributes.Append(xa);
                        }
                    }
                }
            }

            return returnStatus;
        }

        public ReturnStatus GetCoordinateReferenceSystem(XmlElement element, out ICoordinateReferenceSystem crs)
        {
            ReturnStatus returnStatus = m_ErrorRequestFailed;
            crs = null;

            if (element == null)
            {
                ArgumentValidation.CheckForNullReference(element, "element");
            }

            lock (this.m_ThisLock)
            {
                IEngine engine = this.GetEngine(element);
                if (engine != null)
                {
                    returnStatus = engine.GetCoordinateReferenceSystem(element, out crs);
                }
            }

            return returnStatus;
        }

        public ReturnStatus GetTextualRepresentation(ICartographicTransform transform, out string transformAsString)
        {
            ReturnStatus returnStatus = m_ErrorRequestFailed;
            transformAsString = null;

            if (transform == null)
            {
                ArgumentValidation.CheckForNullReference(transform, "transform");
            }

            lock (this.m_ThisLock)
            {
                IEngine engine = this.GetEngine(transform);
                if (engine != null)
                {
                    returnStatus = engine.GetTextualRepresentation(transform, out transformAsString);
                }
            }

            return returnStatus;
        }

        public ReturnStatus CreateOperation(
            ICoordinateReferenceSystem csFrom,
            ICoordinateReferenceSystem csTo,
            PrePostUnitConversions prePost,
            out ICoordinateOperation operation)
        {
            ReturnStatus returnStatus = m_ErrorRequestFailed;
            operation = null;
            lock (this.m_ThisLock)
            {
                foreach (IEngine engine in this.m_Engines)
                {
                    ReturnStatus r = engine.CreateOperation(csFrom, csTo, prePost, out operation);
                    if (r.Id != ReturnStatusCode.ErrorNotImplemented)
                    {
                        returnStatus = r;
                    }

                    if (operation != null)
                    {
                        break;
                    }
                }
            }

            return returnStatus;
        }

        public ReturnStatus CreateOperation(
            ICoordinateReferenceSystem csFrom,
            ICoordinateReferenceSystem csTo,
            IList<ICartographicTransform> transforms,
            PrePostUnitConversions prePost,
            out ICoordinateOperation operation)
        {
            var returnStatus = m_ErrorRequestFailed;
            operation = null;
            lock (this.m_ThisLock)
            {
                foreach (IEngine engine in this.m_Engines)
                {
                    ReturnStatus r = engine.CreateOperation(csFrom, csTo, transforms, prePost, out operation);
                    if (r.Id != ReturnStatusCode.ErrorNotImplemented)
                    {
                        returnStatus = r;
                    }

                    if (operation != null)
                    {
                        break;
                    }
                }
            }

            return returnStatus;
        }

        public ReturnStatus CreateOperation(
            IList<ICoordinateOperation> listOfOperations, out IConcatenatedCoordinateOperations concatenatedOperations)
        {
            var returnStatus = m_ErrorRequestFailed;
            concatenatedOperations = null;
            lock (this.m_ThisLock)
            {
                foreach (IEngine engine in this.m_Engines)
                {
                    returnStatus = engine.CreateOperation(listOfOperations, out concatenatedOperations);
                    if (returnStatus.Id != ReturnStatusCode.ErrorNotImplemented)
                    {
                        return returnStatus;
                    }
                }

                // Default operation (if we dont find any engine)
                var co = new ConcatenatedCoordinateOperationsImpl();
                returnStatus = co.Configure(listOfOperations);
                if (returnStatus.IsOk())
                {
                    concatenatedOperations = co;
                }
            }

            return returnStatus;
        }

        public ReturnStatus CreateOperationFromReference(
            ICoordinateReferenceSystem cs, PrePostUnitConversions post, out ICoordinateOperation operation)
        {
            ReturnStatus returnStatus = m_ErrorRequestFailed;
            operation = null;
            lock (this.m_ThisLock)
            {
                IEngine engine = this.GetEngine(cs);
                if (engine != null)
                {
                    returnStatus = engine.CreateOperationFromReference(cs, post, out operation);
                }
            }

            return returnStatus;
        }

        public ReturnStatus CreateOperationToReference(
            ICoordinateReferenceSystem cs, PrePostUnitConversions pre, out ICoordinateOperation operation)
        {
            ReturnStatus returnStatus = m_ErrorRequestFailed;
            operation = null;

            lock (this.m_ThisLock)
            {
                IEngine engine = this.GetEngine(cs);
                if (engine != null)
                {
                    returnStatus = engine.CreateOperationToReference(cs, pre, out operation);
                }
            }

            return returnStatus;
        }

        public ReturnStatus GetCoordinateReferenceSystem(string magic, out ICoordinateReferenceSystem crs)
        {
            ReturnStatus returnStatus = null;
            crs = null;

            lock (this.m_ThisLock)
            {
                foreach (IEngine engine in this.m_Engines)
                {
                    ReturnStatus r = engine.GetCoordinateReferenceSystem(magic, out crs);
                    if (r.Id != ReturnStatusCode.ErrorNotImplemented)
                    {
                        returnStatus = r;
                    }

                    if (crs != null)
                    {
                        break;
                    }
                }
            }

            if (returnStatus == null)
            {
                returnStatus = m_ErrorRequestFailed;
            }

            return returnStatus;
        }

        public ReturnStatus GetCartographicTransform(string magic, out ICartographicTransform transform)
        {
            ReturnStatus returnStatus = null;
            transform = null;

            lock (this.m_ThisLock)
            {
                foreach (IEngine engine in this.m_Engines)
                {
                    ReturnStatus r = engine.GetCartographicTransform(magic, out transform);
                    if (r.Id != ReturnStatusCode.ErrorNotImplemented)
                    {
                        returnStatus = r;
                    }

                    if (transform != null)
                    {
                        break;
                    }
                }
            }

            if (returnStatus == null)
            {
                returnStatus = m_ErrorRequestFailed;
            }

            return returnStatus;
        }

        public ReturnStatus CreateArea(
            string name,
            string description,
            AuthorityCode authorityCode,
            SphericalBox2 boundingBox,
            ICoordinateReferenceSystem coordinateReferenceSystem,
            out IArea area)
        {
            ReturnStatus returnStatus = null;
            area = null;

            lock (this.m_ThisLock)
            {
                foreach (IEngine engine in this.m_Engines)
                {
                    ReturnStatus r = engine.CreateArea(
                        name, description, authorityCode, boundingBox, coordinateReferenceSystem, out area);
                    if (r.Id != ReturnStatusCode.ErrorNotImplemented)
                    {
                        returnStatus = r;
                    }
                    else if (r.IsError())
                    {
                        returnStatus = r;
                    }

                    if (area != null)
                    {
                        break;
                    }
                }
            }

            if (returnStatus == null)
            {
                returnStatus = new ReturnStatus(ReturnStatusCode.ErrorNotImplemented, string.Empty);
            }

            return returnStatus;
        }

        public ReturnStatus GetArea(ICoordinateReferenceSystem crs, out IArea area)
        {
            return this.GetAreaInternal(crs, out area);
        }

        /// <summary>
        /// Get the area from an AuthorityCode or a string.
        /// If magic is an AuthorityCode then cast it and use its code as a string.
        /// Do a lookup in a dictionary that we have built from the embedded EPSGArea.txt resource.
        /// This file holds a table with both names and authority codes,
        /// and the list that is given here is all the names and id's of the areas.
        /// </summary>
        /// <param name="magic"></param>
        /// <param name="area"></param>
        public ReturnStatus GetArea(string magic, out IArea area)
        {
            return this.GetAreaInternal(magic, out area);
        }

        public ReturnStatus GetArea(ICartographicTransform transform, out IArea area)
        {
            return this.GetAreaInternal(transform, out area);
        }

        public ReturnStatus GetArea(object magic, out IArea area)
        {
            return this.GetAreaInternal(magic, out area);
        }

        private ReturnStatus GetAreaInternal(object magic, out IArea area)
        {
            ReturnStatus returnStatus = m_ErrorRequestOk;
            area = null;

            if (magic != null)
            {
                lock (this.m_ThisLock)
                {
                    this.InitializeCatalogs();

                    if (area == null && magic is ICoordinateReferenceSystem)
                    {
                        foreach (var c in this.m_Catalogs)
                        {
                            area = c.GetArea((ICoordinateReferenceSystem)magic);

                            if (area != null)
                            {
                                break;
                            }
                        }
                    }

                    if (area == null && magic is ICartographicTransform)
                    {
                        foreach (var c in this.m_Catalogs)
                        {
                            area = c.GetArea((ICartographicTransform)magic);

                            if (area != null)
                            {
                                break;
                            }
                        }
                    }

                    AuthorityCode ac = AuthorityCode.Undefined;

                    if (magic is AuthorityCode)
                    {
                        ac = (AuthorityCode)magic;
                    }

                    if (!ac.IsDefined && magic is string)
                    {
                        AuthorityCode.TryParse((string)magic, out ac);
                    }

                    if (!ac.IsDefined && magic is AreaAssociation)
                    {
                        ac = ((AreaAssociation)magic).AreaIdentity;
                    }

                    // If the key is an AuthorityCode id
                    if (ac.IsDefined && area == null)
                    {
                        foreach (ICatalog c in this.m_Catalogs)
                        {
                            IArea[] areas = c.GetAreas(ac);

                            if (areas.Length > 0)
                            {
                                area = areas[0];
                                break;
                            }
                        }
                    }

                    if (area == null)
                    {
                        if (magic is AreaAssociation)
                        {
                            area = this.GetAreaFrom(magic as AreaAssociation);
                        }
                        else if (ac.IsDefined)
                        {
                            area = this.GetAreaFrom(ac);
                        }
                        else if (magic.GetType() == typeof(string))
                        {
                            area = this.GetAreaByString(magic as string);
                        }
                        else if (magic is ICoordinateReferenceSystem)
                        {
                            area = this.GetAreaFrom(magic as ICoordinateReferenceSystem);
                        }
                        else if (magic is ICartographicTransform)
                        {
                            area = this.GetAreaFrom(magic as ICartographicTransform);
                        }
                    }

                    if (area == null)
                    {
                        foreach (IEngine engine in this.m_Engines)
                        {
                            var r = m_ErrorRequestFailed;
                            if (magic.GetType() == typeof(string))
                            {
                                r = engine.GetArea((string)magic, out area);
                            }
                            else if (magic is AuthorityCode)
                            {
                                r = engine.GetArea(((AuthorityCode)magic).ToString(), out area);
                            }
                            else if (magic is ICoordinateReferenceSystem)
                            {
                                r = engine.GetArea((ICoordinateReferenceSystem)magic, out area);
                            }
                            else if (magic is ICartographicTransform)
                            {
                                r = engine.GetArea((ICartographicTransform)magic, out area);
                            }

                            if (r.Id != ReturnStatusCode.ErrorNotImplemented)
                            {
                                returnStatus = r;
                            }

                            if (area != null)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            if (area == null)
            {
                returnStatus = new ReturnStatus(ReturnStatusCode.ErrorAreaDoesNotExist, string.Empty);
            }

            return returnStatus;
        }

        public ReturnStatus CreateAzimuthalEquidistantReferenceSystem(
            ICoordinateReferenceSystem referenceCrs,
            Point3 refPoint,
            ReferencePointUnit refPointUnit,
            out ICoordinateReferenceSystem azimuthalEquidistantCrs)
        {
            ReturnStatus result;

            lock (this.m_ThisLock)
            {
                ReturnStatus returnStatus = m_ErrorRequestFailed;

                ICoordinateReferenceSystem coordinateReferenceSystem = referenceCrs.ReferenceCoordSys;
                azimuthalEquidistantCrs = null;
                if (coordinateReferenceSystem != null)
                {
                    ICoordinateOperation ico;

                    // From input function, set right pre/post unit conversions
                    PrePostUnitConversions prePost = refPointUnit == ReferencePointUnit.Native ? PrePostUnitConversions.ToSI : PrePostUnitConversions.FromSIToSI;

                    returnStatus = this.CreateOperation(referenceCrs, coordinateReferenceSystem, prePost, out ico);

                    // Convert from referenced crs to coordinate system of crs of reference point
                    if (returnStatus.IsOk())
                    {
                        returnStatus = ico.Convert(ref refPoint);
                    }

                    // Convert from radians to target angular unit
                    if (returnStatus.IsOk())
                    {
                        IUnit unitM = this.unitCatalog.GetUnit("rad");
                        double fromRadToNativeAngularUnit = this.unitCatalog.GetConverter(unitM, coordinateReferenceSystem.NativeSurfaceUnit).Convert(1.0);
                        string lowerLeftLat = (refPoint.Y * fromRadToNativeAngularUnit).ToString(CultureInfo.InvariantCulture);
                        string lowerLeftLon = (refPoint.X * fromRadToNativeAngularUnit).ToString(CultureInfo.InvariantCulture);

                        string csWkt = coordinateReferenceSystem.WellKnownText;

                        // Create Azimuthal
                        var name = string.Format(
                            @"PROJCS[""Azimuthal Equidistant {0};{1}"",{2},PROJECTION[""Azimuthal_Equidistant"",AUTHORITY[""ESRI"",43032]],PARAMETER[""False_Easting"",0.0],PARAMETER[""False_Northing"",0.0],PARAMETER[""Central_Meridian"",{0}],PARAMETER[""Latitude_Of_Origin"",{1}],UNIT[""Meter"",1.0,AUTHORITY[""EPSG"",9001]]]",
                            lowerLeftLon,
                            lowerLeftLat,
                            csWkt);

                        ICoordinateReferenceSystem azimuthalEquidistantLbcrs = null;
                        returnStatus = this.GetCoordinateReferenceSystem(name, out azimuthalEquidistantLbcrs);

                        // Create the azimuthalCrs
                        if (returnStatus.IsOk())
                        {
                            if (referenceCrs is IEarlyBoundCoordinateReferenceSystem && azimuthalEquidistantLbcrs is ILateBoundCoordinateReferenceSystem)
                            {
                                IEarlyBoundCoordinateReferenceSystem azimuthalEquidistantCrsResult;
                                var ebcrs = referenceCrs as IEarlyBoundCoordinateReferenceSystem;
                                var lbcrs = azimuthalEquidistantLbcrs as ILateBoundCoordinateReferenceSystem;

                                returnStatus = this.CreateEarlyBoundCoordinateReferenceSystem(
                                    azimuthalEquidistantLbcrs.Name,
                                    azimuthalEquidistantLbcrs.Description,
                                    AuthorityCode.Undefined,
                                    lbcrs,
                                    ebcrs.CartographicTransform,
                                    out azimuthalEquidistantCrsResult);
                                if (returnStatus.IsOk())
                                {
                                    azimuthalEquidistantCrs = azimuthalEquidistantCrsResult;
                                }
                            }
                            else
                            {
                                azimuthalEquidistantCrs = azimuthalEquidistantLbcrs;
                            }
                        }
                    }
                }

                result = returnStatus;
            }

            return result;
        }

        public void Add(IEngine engine)
        {
            if (engine == null)
            {
                ArgumentValidation.CheckForNullReference(engine, "engine");
            }

            lock (this.m_ThisLock)
            {
                if (this.m_Engines.Contains(engine))
                {
                    throw new ArgumentException(Resources.EngineAlreadyAdded);
                }

                this.m_Engines.Add(engine);
            }
        }

        public void Remove(IEngine engine)
        {
            ArgumentValidation.CheckForNullReference(engine, "engine");
            lock (this.m_ThisLock)
            {
                if (!this.m_Engines.Contains(engine))
                {
                    throw new ArgumentException(Resources.EngineNotAdded);
                }

                this.m_Engines.Remove(engine);
            }
        }

        public IEnumerable<IEngine> Engines
        {
            get
            {
                return this.m_Engines;
            }
        }

        public IEngine DefaultEngine
        {
            get
            {
                lock (this.m_ThisLock)
                {
                    if (this.m_Engines.Count < 1)
                    {
                        return null;
                    }

                    return this.m_Engines[0];
                }
            }

            set
            {
                ArgumentValidation.CheckForNullReference(value, "newDefault");
                lock (this.m_ThisLock)
                {
                    if (!this.m_Engines.Contains(value))
                    {
                        throw new ArgumentException(Resources.EngineNotAdded);
                    }

                    var idx = this.m_Engines.IndexOf(value);
                    this.m_Engines[idx] = this.m_Engines[0];
                    this.m_Engines[0] = value;
                }
            }
        }

        public ReturnStatus CreateLateBoundCoordinateReferenceSystem(
            string name,
            string description,
            AuthorityCode authorityCode,
            string coordSysWkt,
            out ILateBoundCoordinateReferenceSystem crs,
            CreationOptions options)
        {
            ReturnStatus returnStatus = null;
            crs = null;

            if (coordSysWkt == null)
            {
                ArgumentValidation.CheckForNullReference(coordSysWkt, "coordSysWkt");
            }

            lock (this.m_ThisLock)
            {
                foreach (IEngine engine in this.m_Engines)
                {
                    ReturnStatus r = engine.CreateLateBoundCoordinateReferenceSystem(
                        name, description, authorityCode, coordSysWkt, out crs, options);
                    if (r.Id != ReturnStatusCode.ErrorNotImplemented)
                    {
                        returnStatus = r;
                    }
                    else if (r.IsError())
                    {
                        returnStatus = r;
                    }

                    if (crs != null)
                    {
                        break;
                    }
                }
            }

            if (returnStatus == null)
            {
                returnStatus = m_ErrorRequestFailed;
            }

            return returnStatus;
        }

        public ReturnStatus CreateLateBoundCoordinateReferenceSystem(
            string name,
            string description,
            AuthorityCode authorityCode,
            string coordSysWkt,
            out ILateBoundCoordinateReferenceSystem crs)
        {
            return this.CreateLateBoundCoordinateReferenceSystem(
                name, description, authorityCode, coordSysWkt, out crs, CreationOptions.None);
        }

        public ReturnStatus CreateLateBoundCoordinateReferenceSystem(
            string name,
            string description,
            AuthorityCode authorityCode,
            ILateBoundCoordinateReferenceSystem gcs,
            string coordSysWkt,
            out ILateBoundCoordinateReferenceSystem crs,
            CreationOptions options)
        {
            ReturnStatus returnStatus = null;
            crs = null;

            if (coordSysWkt == null)
            {
                ArgumentValidation.CheckForNullReference(coordSysWkt, "coordSysWkt");
            }

            if (gcs == null)
            {
                ArgumentValidation.CheckForNullReference(gcs, "gcs");
            }

            lock (this.m_ThisLock)
            {
                foreach (IEngine engine in this.m_Engines)
                {
                    ReturnStatus r = engine.CreateLateBoundCoordinateReferenceSystem(
                        name, description, authorityCode, gcs, coordSysWkt, out crs, options);
                    if (r.Id != ReturnStatusCode.ErrorNotImplemented)
                    {
                        returnStatus = r;
                    }
                    else if (r.IsError())
                    {
                        returnStatus = r;
                    }

                    if (crs != null)
                    {
                        break;
                    }
                }
            }

            if (returnStatus == null)
            {
                returnStatus = m_ErrorRequestFailed;
            }

            return returnStatus;
        }

        public ReturnStatus CreateCompoundCoordinateReferenceSystem(
            string name,
            string description,
            AuthorityCode authorityCode,
            ICoordinateReferenceSystem horizontalCRS,
            ICoordinateReferenceSystem verticalCRS,
            out ICompoundCoordinateReferenceSystem crs)
        {
            return this.CreateCompoundCoordinateReferenceSystem(
                name, description, authorityCode, horizontalCRS, verticalCRS, out crs, CreationOptions.None);
        }

        public ReturnStatus CreateCompoundCoordinateReferenceSystem(
            string name,
            string description,
            AuthorityCode authorityCode,
            ICoordinateReferenceSystem horizontalCRS,
            ICoordinateReferenceSystem verticalCRS,
            out ICompoundCoordinateReferenceSystem crs,
            CreationOptions options)
        {
            ReturnStatus returnStatus = null;
            crs = null;

            ArgumentValidation.CheckForNullReference(horizontalCRS, "horizontalCRS");
            ArgumentValidation.CheckForNullReference(verticalCRS, "verticalCRS");

            lock (this.m_ThisLock)
            {
                foreach (IEngine engine in this.m_Engines)
                {
                    ReturnStatus r = engine.CreateCompoundCoordinateReferenceSystem(
                        name, description, authorityCode, horizontalCRS, verticalCRS, out crs, options);
                    if (r.Id != ReturnStatusCode.ErrorNotImplemented)
                    {
                        returnStatus = r;
                    }
                    else if (r.IsError())
                    {
                        returnStatus = r;
                    }

                    if (crs != null)
                    {
                        break;
                    }
                }
            }

            if (returnStatus == null)
            {
                returnStatus = m_ErrorRequestFailed;
            }

            return returnStatus;
        }

        public ReturnStatus CreateEarlyBoundCoordinateReferenceSystem(
            string name,
            string description,
            AuthorityCode authorityCode,
            ILateBoundCoordinateReferenceSystem coordSys,
            ICartographicTransform transform,
            out IEarlyBoundCoordinateReferenceSystem crs)
        {
            return this.CreateEarlyBoundCoordinateReferenceSystem(
                name, description, authorityCode, coordSys, transform, out crs, CreationOptions.None);
        }

        public ReturnStatus CreateEarlyBoundCoordinateReferenceSystem(
            string name,
            string description,
            AuthorityCode authorityCode,
            ILateBoundCoordinateReferenceSystem coordSys,
            ICartographicTransform transform,
            out IEarlyBoundCoordinateReferenceSystem crs,
            CreationOptions options)
        {
            ReturnStatus returnStatus = null;
            crs = null;

            if (coordSys == null)
            {
                ArgumentValidation.CheckForNullReference(coordSys, "coordSys");
            }

            if (transform == null)
            {
                ArgumentValidation.CheckForNullReference(transform, "transform");
            }

            lock (this.m_ThisLock)
            {
                foreach (IEngine engine in this.m_Engines)
                {
                    ReturnStatus r = engine.CreateEarlyBoundCoordinateReferenceSystem(
                        name, description, authorityCode, coordSys, transform, out crs, options);
                    if (r.Id != ReturnStatusCode.ErrorNotImplemented)
                    {
                        returnStatus = r;
                    }
                    else if (r.IsError())
                    {
                        returnStatus = r;
                    }

                    if (crs != null)
                    {
                        break;
                    }
                }
            }

            if (returnStatus == null)
            {
                returnStatus = m_ErrorRequestFailed;
            }

            return returnStatus;
        }

        public ReturnStatus Remove(ICoordinateReferenceSystem coordSys)
        {
            ReturnStatus returnStatus = null;

            ArgumentValidation.CheckForNullReference(coordSys, "coordSys");
            lock (this.m_ThisLock)
            {
                IEngine engine = this.GetEngine(coordSys);
                if (engine == null)
                {
                    return new ReturnStatus(
                        ReturnStatusCode.ErrorEngineNotInstalled, Resources.FailedToGetEngine + coordSys.Name);
                }

                returnStatus = engine.Remove(coordSys);
            }

            return returnStatus;
        }

        public ReturnStatus CreateSimpleTransform(
            string name,
            string description,
            AuthorityCode authorityCode,
            string transformDef,
            out ISimpleTransform transform)
        {
            return this.CreateSimpleTransform(name, description, authorityCode, transformDef, out transform, CreationOptions.None);
        }

        public ReturnStatus CreateSimpleTransform(
            string name,
            string description,
            AuthorityCode authorityCode,
            string transformDef,
            out ISimpleTransform transform,
            CreationOptions options)
        {
            ReturnStatus returnStatus = null;
            transform = null;

            ArgumentValidation.CheckForNullReference(transformDef, "transformDef");
            lock (this.m_ThisLock)
            {
                foreach (IEngine engine in this.m_Engines)
                {
                    ReturnStatus r = engine.CreateSimpleTransform(name, description, authorityCode, transformDef, out transform, options);
                    if (r.Id != ReturnStatusCode.ErrorNotImplemented)
                    {
                        returnStatus = r;
                    }
                    else if (r.IsError())
                    {
                        returnStatus = r;
                    }

                    if (transform != null)
                    {
                        break;
                    }
                }
            }

            if (returnStatus == null)
            {
                returnStatus = m_ErrorRequestFailed;
            }

            return returnStatus;
        }

        public ReturnStatus CreateSimpleTransform(
            string name,
            string description,
            AuthorityCode authorityCode,
            ILateBoundCoordinateReferenceSystem fromCRS,
            ILateBoundCoordinateReferenceSystem toCRS,
            string transformDef,
            out ISimpleTransform transform,
            CreationOptions options)
        {
            ReturnStatus returnStatus = null;
            transform = null;

            ArgumentValidation.CheckForNullReference(transformDef, "transformDef");
            ArgumentValidation.CheckForNullReference(fromCRS, "fromCRS");
            ArgumentValidation.CheckForNullReference(toCRS, "toCRS");

            lock (this.m_ThisLock)
            {
                foreach (IEngine engine in this.m_Engines)
                {
                    ReturnStatus r = engine.CreateSimpleTransform(name, description, authorityCode, fromCRS, toCRS, transformDef, out transform, options);
                    if (r.Id != ReturnStatusCode.ErrorNotImplemented)
                    {
                        returnStatus = r;
                    }
                    else if (r.IsError())
                    {
                        returnStatus = r;
                    }

                    if (transform != null)
                    {
                        break;
                    }
                }
            }

            if (returnStatus == null)
            {
                returnStatus = m_ErrorRequestFailed;
            }

            return returnStatus;
        }

        public ReturnStatus CreateCompoundTransform(
            string name,
            string description,
            AuthorityCode authorityCode,
            ConflationPolicy policy,
            IList<ICartographicTransform> transforms,
            out ICompoundTransform conflatedTransform)
        {
            return this.CreateCompoundTransform(
                name, description, authorityCode, policy, transforms, out conflatedTransform, CreationOptions.None);
        }

        public ReturnStatus CreateCompoundTransform(
            string name,
            string description,
            AuthorityCode authorityCode,
            ConflationPolicy policy,
            IList<ICartographicTransform> transforms,
            out ICompoundTransform conflatedTransform,
            CreationOptions options)
        {
            ReturnStatus returnStatus = null;
            conflatedTransform = null;

            ArgumentValidation.CheckForNullReference(transforms, "transforms");
            lock (this.m_ThisLock)
            {
                foreach (IEngine engine in this.m_Engines)
                {
                    ReturnStatus r = engine.CreateCompoundTransform(name, description, authorityCode, policy, transforms, out conflatedTransform, options);
                    if (r.Id != ReturnStatusCode.ErrorNotImplemented)
                    {
                        returnStatus = r;
                    }
                    else if (r.IsError())
                    {
                        returnStatus = r;
                    }

                    if (conflatedTransform != null)
                    {
                        break;
                    }
                }
            }

            if (returnStatus == null)
            {
                returnStatus = m_ErrorRequestFailed;
            }

            return returnStatus;
        }

        public ReturnStatus Remove(ICartographicTransform transform)
        {
            ArgumentValidation.CheckForNullReference(transform, "transform");

            lock (this.m_ThisLock)
            {
                IEngine engine = this.GetEngine(transform);
                if (engine == null)
                {
                    return new ReturnStatus(
                        ReturnStatusCode.ErrorEngineNotInstalled, Resources.FailedToGetEngine + transform.Name);
                }

                return engine.Remove(transform);
            }
        }

        public ICatalog CurrentCatalog
        {
            get
            {
                lock (this.m_ThisLock)
                {
                    this.InitializeCatalogs();
                    return this.m_CurrentCatalog;
                }
            }

            set
            {
                lock (this.m_ThisLock)
                {
                    ArgumentValidation.CheckForNullReference(value, "CurrentCatalog");
                    this.InitializeCatalogs();
                    this.m_CurrentCatalog = value;
                }
            }
        }

        public IEnumerable<ICoordinateReferenceSystem> CoordinateReferenceSystems
        {
            get
            {
                lock (this.m_ThisLock)
                {
                    var list = new List<ICoordinateReferenceSystem>();

                    foreach (IEngine engine in this.m_Engines)
                    {
                        foreach (ICoordinateReferenceSystem crs in engine.CoordinateReferenceSystems)
                        {
                            list.Add(crs);
                        }
                    }

                    return list;
                }
            }
        }

        public IEnumerable<ICartographicTransform> CartographicTransforms
        {
            get
            {
                lock (this.m_ThisLock)
                {
                    var list = new List<ICartographicTransform>();

                    foreach (IEngine engine in this.m_Engines)
                    {
                        foreach (ICartographicTransform crs in engine.CartographicTransforms)
                        {
                            list.Add(crs);
                        }
                    }

                    return list;
                }
            }
        }

        public ICatalog CreateCatalog(string name)
        {
            lock (this.m_ThisLock)
            {
                this.InitializeCatalogs();
                ICatalog catalog = new CatalogImpl(name, this);
                this.m_Catalogs.Add(catalog);
                return catalog;
            }
        }

        public bool RemoveCatalog(ICatalog catalog)
        {
            lock (this.m_ThisLock)
            {
                this.InitializeCatalogs();
                ArgumentValidation.CheckForNullReference(catalog, "catalog");

                if (catalog == this.m_EnterpriseCatalog || catalog == this.m_UserDefinedCatalog)
                {
                    return false;
                }

                return this.m_Catalogs.Remove(catalog);
            }
        }

        public IEnumerable<ICatalog> Catalogs
        {
            get
            {
                lock (this.m_ThisLock)
                {
                    this.InitializeCatalogs();
                    return this.m_Catalogs;
                }
            }
        }

        public CatalogConfiguration CatalogConfiguration
        {
            get
            {
                if (this.catalogConfigurationSettings == null)
                {
                    return null;
                }

                return this.catalogConfigurationSettings.CatalogConfiguration;
            }
        }

        public ICatalog GetCatalog(object instance)
        {
            lock (this.m_ThisLock)
            {
                this.InitializeCatalogs();

                ArgumentValidation.CheckForNullReference(instance, "instance");

                // Check for custom catalogs
                var catalogName = instance as string;
                if (catalogName != null)
                {
                    ICatalog customCatalog = this.Catalogs.Where(c => c.Name == catalogName).FirstOrDefault();
                    if (customCatalog != null)
                    {
                        return customCatalog;
                    }
                    else
                    {
                        // We didn't find any custom catalog, 
                        // Check for WellKnownCatalogs
                        if (catalogName == WellKnownCatalogNames.EnterpriseCatalog)
                        {
                            return this.m_EnterpriseCatalog;
                        }

                        if (catalogName == WellKnownCatalogNames.UserDefinedExtensionCatalog)
                        {
                            return this.m_UserDefinedCatalog;
                        }
                    }
                }

                return null;
            }
        }

        private string ToStorage(DateTime dateTime)
        {
            var fi = CultureInfo.InvariantCulture.DateTimeFormat;
            dateTime = dateTime.ToUniversalTime();
            var s = (dateTime.Ticks % 10000000L).ToString("D7");
            return dateTime.ToString(fi) + "." + s + " UTC";
        }

        private DateTime FromStorage(string str)
        {
            var fi = CultureInfo.InvariantCulture.DateTimeFormat;
            str = str.Replace("UTC", string.Empty);
            str = str.Trim();

            DateTime dt;
            if (DateTime.TryParse(str, fi, DateTimeStyles.AssumeUniversal, out dt))
            {
                return dt.ToLocalTime();
            }

            return DateTime.MinValue;
        }

        public void WriteCatalog(Stream to, ICatalog catalog)
        {
            ArgumentValidation.CheckForNullReference(catalog, "catalog");
            lock (this.m_ThisLock)
            {
                var d = new XmlDocument();

                XmlComment comment = d.CreateComment(
                    "WARNING: This file was made by serializing an Velroren.Ocen.Coordinates.ICatalog instance.");
                XmlComment comment2 = d.CreateComment(
                    "WARNING: The only intended usage is rehydration (deserialization).");
                XmlComment comment3 = d.CreateComment(
                    "WARNING: Do not edit his file; do not expect the format, syntax or content to be identical in future versions.");
                XmlComment comment4 = d.CreateComment(
                    "WARNING: The format and syntax *will* change in future versions (but deserialization is backwards compatible)");
                d.AppendChild(comment);
                d.AppendChild(comment2);
                d.AppendChild(comment3);
                d.AppendChild(comment4);
                XmlElement root = d.CreateElement("ICatalog");
                XmlAttribute name = d.CreateAttribute("name");
                name.Value = catalog.Name;
                root.Attributes.Append(name);

                XmlAttribute description = d.CreateAttribute("description");
                description.Value = catalog.Description;
                root.Attributes.Append(description);

                XmlAttribute ct = d.CreateAttribute("creationTime");
                ct.Value = this.ToStorage(catalog.CreationTime);
                root.Attributes.Append(ct);

                XmlAttribute lut = d.CreateAttribute("lastUpdateTime");
                lut.Value = this.ToStorage(catalog.LastUpdateTime);
                root.Attributes.Append(lut);
                d.AppendChild(root);

                foreach (IEngine engine in this.m_Engines)
                {
                    XmlElement engineNode = d.CreateElement("IEngine");
                    XmlAttribute name2 = d.CreateAttribute("name");
                    name2.Value = engine.Name;
                    engineNode.Attributes.Append(name2);

                    if (WellKnownEngineNames.Esri.Equals(engine.Name))
                    {
                        // Set engine version
                        XmlAttribute engineVersion = d.CreateAttribute("version");
                        engineVersion.Value = PeVersion.PE_10_3_1.ToString();
                        engineNode.Attributes.Append(engineVersion);
                    }

                    XmlElement contentElement = d.CreateElement("CartographicTransforms");
                    engineNode.AppendChild(contentElement);
                    foreach (ICartographicTransform ct2 in catalog.CartographicTransforms)
                    {
                        if (ct2 is IEngineSource && ((IEngineSource)ct2).Engine == engine)
                        {
                            XmlElement xml;
                            ReturnStatus r = engine.ToXml(ct2, d, out xml);
                            if (r.IsError())
                            {
                                throw new ArgumentException("Invalid Catalog: " + r.Message);
                            }

                            contentElement.AppendChild(xml);
                        }
                    }

                    XmlElement contentElement1 = d.CreateElement("CoordinateReferenceSystems");
                    engineNode.AppendChild(contentElement1);
                    foreach (ICoordinateReferenceSystem ct2 in catalog.CoordinateReferenceSystems)
                    {
                        if (ct2 is IEngineSource && ((IEngineSource)ct2).Engine == engine)
                        {
                            XmlElement xml;
                            ReturnStatus r = engine.ToXml(ct2, d, out xml);
                            if (r.IsError())
                            {
                                throw new ArgumentException("Invalid Catalog: " + r.Message);
                            }

                            contentElement1.AppendChild(xml);
                        }
                    }

                    XmlElement contentElement2 = d.CreateElement("Areas");
                    engineNode.AppendChild(contentElement2);
                    foreach (IArea area in catalog.Areas)
                    {
                        if (area is IEngineSource && ((IEngineSource)area).Engine == engine)
                        {
                            XmlElement xml;
                            ReturnStatus r = engine.ToXml(area, d, out xml);
                            if (r.IsError())
                            {
                                throw new ArgumentException("Invalid Catalog: " + r.Message);
                            }

                            contentElement2.AppendChild(xml);
                        }
                    }

                    XmlElement contentElement3 = d.CreateElement("AreaAssociations");
                    engineNode.AppendChild(contentElement3);
                    foreach (AreaAssociation area in catalog.AreaAssociations)
                    {
                        XmlElement xml = area.ToXml(d);
                        contentElement3.AppendChild(xml);
                    }

                    if (engineNode.ChildNodes.Count > 0)
                    {
                        root.AppendChild(engineNode);
                    }
                }

                var xtw = XmlWriter.Create(to);
                d.WriteContentTo(xtw);
                xtw.Flush();
            }
        }

        public void ReloadCatalog(ICatalog catalog, Stream from)
        {
            lock (this.m_ThisLock)
            {
                ArgumentValidation.CheckForNullReference(catalog, "catalog");
                ArgumentValidation.CheckForNullReference(from, "from");
                var me = catalog as CatalogImpl;
                if (me == null)
                {
                    return;
                }

                var updated = this.ReadCatalog(from) as CatalogImpl;
                if (updated == null)
                {
                    return;
                }

                me.CopyFrom(updated);
                this.RemoveCatalog(updated);
            }
        }

        public ICatalog ReadCatalog(Stream from)
        {
            if (from == null || from.Length == 0)
            {
                return null;
            }

            lock (this.m_ThisLock)
            {
                ICatalog catalog = null;
                ArgumentValidation.CheckForNullReference(from, "from");
                var upgraded = false;

                try
                {
                    var d = new XmlDocument();
                    XmlReader xtr = XmlReader.Create(from);

                    XmlNode child = d.ReadNode(xtr);
                    while (child != null && child.Name != "ICatalog")
                    {
                        child = d.ReadNode(xtr);
                    }

                    if (child != null && child.Name == "ICatalog")
                    {
                        // catalog
                        var catalogName = string.Empty;
                        if (child.Attributes["name"] != null)
                        {
                            catalogName = child.Attributes["name"].Value;
                        }

                        catalog = this.CreateCatalog(catalogName);

                        if (catalog != null)
                        {
                            if (child.Attributes["description"] != null)
                            {
                                catalog.Description = child.Attributes["description"].Value;
                            }

                            foreach (XmlNode node in child.ChildNodes)
                            {
                                if (node.Name == "IEngine")
                                {
                                    var engineName = node.Attributes["name"].Value;
                                    var engine = this.GetEngine(engineName);

                                    PeVersion peVersion = PeVersion.PE_9_3_1;
                                    XmlAttribute a = node.Attributes["version"];

                                    if (a != null)
                                    {
                                        peVersion = (PeVersion)Enum.Parse(typeof(PeVersion), a.Value);
                                    }

                                    if (peVersion != PeVersion.PE_10_3_1)
                                    {
                                        for (PeVersion ver = peVersion; ver <= PeVersion.PE_10_3_1; ver++)
                                        {
                                            ReturnStatus r = this.Swap(node, ver);
                                            upgraded |= r.IsWarning();
                                        }
                                    }

                                    if (engine != null)
                                    {
                                        XmlElement ctfs = node["CartographicTransforms"];
                                        XmlElement crss = node["CoordinateReferenceSystems"];
                                        XmlElement areas = node["Areas"];
                                        XmlElement areaAssociations = node["AreaAssociations"];

                                        if (ctfs != null)
                                        {
                                            foreach (XmlNode c in ctfs)
                                            {
                                                var xx = c as XmlElement;
                                                if (xx != null)
                                                {
                                                    ICartographicTransform itrans;
                                                    var r = engine.FromXml(xx, out itrans);
                                                    if (r.IsError() || itrans == null)
                                                    {
                                                        throw new FormatException(
                                                            "Error parsing Cartographic Transform node: " + r.Message);
                                                    }

                                                    catalog.Add(itrans);
                                                }
                                            }
                                        }

                                        if (crss != null)
                                        {
                                            foreach (XmlNode c in crss)
                                            {
                                                var xx = c as XmlElement;
                                                if (xx != null)
                                                {
                                                    ICoordinateReferenceSystem icrs;
                                                    var r = engine.FromXml(xx, out icrs);
                                                    if (r.IsError() || icrs == null)
                                                    {
                                                        throw new FormatException(
                                                            "Error parsing Coordinate Reference System node: "
                                                            + r.Message);
                                                    }

                                                    catalog.Add(icrs);
                                                }
                                            }
                                        }

                                        if (areas != null)
                                        {
                                            foreach (XmlNode c in areas)
                                            {
                                                var xx = c as XmlElement;
                                                if (xx != null)
                                                {
                                                    IArea iara;
                                                    var r = engine.FromXml(xx, out iara);
                                                    if (r.IsError())
                                                    {
                                                        throw new FormatException(
                                                            "Error parsing Area node: " + r.Message);
                                                    }

                                                    catalog.Add(iara);
                                                }
                                            }
                                        }

                                        if (areaAssociations != null)
                                        {
                                            foreach (XmlNode c in areaAssociations)
                                            {
                                                var xx = c as XmlElement;
                                                if (xx != null)
                                                {
                                                    AreaAssociation aa;
                                                    var r = AreaAssociation.Create(xx, out aa);
                                                    if (r.IsError())
                                                    {
                                                        throw new FormatException(
                                                            "Error parsing AreaAssociation node: " + r.Message);
                                                    }

                                                    catalog.Add(aa);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        throw new FormatException(
                                            string.Format(
                                                "Discarded catalog content, because engine {0} is not loaded.",
                                                engineName));
                                    }
                                }
                            }
                        }

                        var ci = catalog as CatalogImpl;

                        if (ci != null)
                        {
                            if (child.Attributes["creationTime"] != null)
                            {
                                var t = child.Attributes["creationTime"].Value;
                                ci.CreationTime = FromStorage(t);
                            }

                            if (upgraded)
                            {
                                ci.LastUpdateTime = DateTime.Now;
                            }
                            else
                            {
                                if (child.Attributes["lastUpdateTime"] != null)
                                {
                                    var t = child.Attributes["lastUpdateTime"].Value;
                                    ci.LastUpdateTime = FromStorage(t);
                                }
                            }
                        }
                    }
                    else
                    {
                        throw new FormatException("Error parsing catalog, Missing <ICatalog> tag.");
                    }
                }
                catch (Exception e)
                {
                    if (catalog != null)
                    {
                        this.RemoveCatalog(catalog);
                    }

                    throw new FormatException("Error parsing catalog.", e);
                }

                return catalog;
            }
        }

        public void LoadData(string fileName)
        {
            ArgumentValidation.CheckForEmptyString(fileName, "fileName");
            var fi = this.GetFileInfo(fileName);

            if (fi == null || !fi.Exists)
            {
                throw new Exception(fileName + " does not exist.");
            }

            using (StreamReader swap = new StreamReader(fi.FullName))
            {
                var engine = string.Empty;
                if (!swap.EndOfStream)
                {
                    engine = swap.ReadLine();
                }

                if (!string.IsNullOrEmpty(engine))
                {
                    while (!swap.EndOfStream)
                    {
                        string line = swap.ReadLine();
                        line.Clone();
                        if (!string.IsNullOrEmpty(line))
                        {
                            try
                            {
                                var code = string.Format("{0}/{1}", engine, GetNext(ref line));
                                var rep = GetNext(ref line);
                                var areaId = GetNext(ref line);

                                if (!this.m_codeSwapLookup.ContainsKey(code))
                                {
                                    if (string.IsNullOrEmpty(areaId))
                                    {
                                        this.m_codeSwapLookup.Add(code, rep);
                                    }
                                    else
                                    {
                                        this.m_codeSwapLookup.Add(code, string.Format("{0}\t{1}", rep, areaId));
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
        }

        public ReturnStatus Swap(XmlNode xmlNodeToSwap, PeVersion peVersion)
        {
            var upgraded = string.Empty;
            ReturnStatus r;

            ArgumentValidation.CheckForNullReference(xmlNodeToSwap, "xmlNodeToSwap");

            lock (this.m_ThisLock)
            {
                this.LoadUpgradeCatalogs();

                foreach (XmlNode node in xmlNodeToSwap.ChildNodes)
                {
                    if (!node.Name.Equals("WKT") && !node.Name.Equals("AuthorityCode") &&
                        !node.Name.Equals("Description") && !node.Name.Equals("Policy"))
                    {
                        r = this.Swap(node, peVersion);
                        if (r.IsWarning())
                        {
                            upgraded += r.Message;
                        }
                    }
                }

                var authorityCodeElement = xmlNodeToSwap["AuthorityCode"];
                var oldWkt = xmlNodeToSwap["WKT"];

                if (authorityCodeElement != null)
                {
                    AuthorityCode ac;

                    AuthorityCode.TryParse(authorityCodeElement.InnerText, out ac);

                    if (!string.IsNullOrEmpty(ac.Code))
                    {
                        AuthorityCode swapAuthorityCode;
                        var replacement = string.Empty;
                        var key = string.Format("{0}/{1}", PeVersionExtension.GetFullName(peVersion), ac.Code);
                        if (this.m_codeSwapLookup.ContainsKey(key))
                        {
                            replacement = this.m_codeSwapLookup[key];
                        }
                        else
                        {
                            key = string.Format("ALIAS/{0}", ac.Code);
                            if (this.m_codeSwapLookup.ContainsKey(key))
                            {
                                replacement = this.m_codeSwapLookup[key];
                            }
                        }

                        if (!string.IsNullOrEmpty(replacement))
                        {
                            var wkt = GetNext(ref replacement);
                            var swap = GetNext(ref replacement);

                            XmlDocument doc = xmlNodeToSwap.OwnerDocument;

                            if (oldWkt != null)
                            {
                                xmlNodeToSwap.RemoveChild(oldWkt);
                            }

                            if (!string.IsNullOrEmpty(wkt))
                            {
                                XmlElement newWkt = doc.CreateElement("WKT");
                                newWkt.InnerText = wkt;
                                xmlNodeToSwap.AppendChild(newWkt);
                            }

                            int n;

                            AuthorityCode.TryParse(swap, out swapAuthorityCode);
                            if (!swapAuthorityCode.IsDefined || !int.TryParse(swapAuthorityCode.Code, out n))
                            {
                                // id did not parse
                                swapAuthorityCode = new AuthorityCode(peVersion.ToString(), "999" + ac.Code);
                            }

                            XmlElement newAuthorityCode = doc.CreateElement("AuthorityCode");
                            newAuthorityCode.InnerText = swapAuthorityCode.GetTextualRepresentation();
                            xmlNodeToSwap.ReplaceChild(newAuthorityCode, authorityCodeElement);

                            upgraded += string.Format("Swapped {0};", ac.Code);
                        }
                    }
                }

                if (string.IsNullOrEmpty(upgraded))
                {
                    r = new ReturnStatus(ReturnStatusCode.Ok, "Nothing has been swapped swapped.");
                }
                else
                {
                    r = new ReturnStatus(ReturnStatusCode.Warning, upgraded);
                }
            }

            return r;
        }

        public ReturnStatus Swap(
            string textualRepresentation, PeVersion peVersion, out string swappedTextualRepresentation)
        {
            var xmlDoc = new XmlDocument { XmlResolver = null };
            swappedTextualRepresentation = null;

            lock (this.m_ThisLock)
            {
                this.LoadUpgradeCatalogs();

                try
                {
                    var xmlStart = textualRepresentation.IndexOf('<');
                    if (xmlStart < 0)
                    {
                        return new ReturnStatus(
                            ReturnStatusCode.Error, "Not a valid textualRepresentation.");
                    }
                    else
                    {
                        xmlDoc.LoadXml(textualRepresentation.Substring(xmlStart));
                        swappedTextualRepresentation = textualRepresentation.Remove(xmlStart);
                    }

                    if (xmlDoc.DocumentElement != null)
                    {
                        ReturnStatus r = this.Swap(xmlDoc.DocumentElement, peVersion);
                        var sw = new StringWriter();
                        var xtw = new XmlTextWriter(sw);
                        xmlDoc.WriteTo(xtw);

                        swappedTextualRepresentation += sw.ToString();

                        return r;
                    }
                }
                catch (Exception)
                {
                }

                swappedTextualRepresentation = string.Copy(textualRepresentation);
                return new ReturnStatus(ReturnStatusCode.Error, "Not a valid textualRepresentation.");
            }
        }

        public ReturnStatus Swap(XmlNode xmlNodeToSwap)
        {
            return this.Swap(xmlNodeToSwap, PeVersion.PE_9_3_1);
        }

        public IUnitCatalog UnitCatalog
        {
            get
            {
                return this.unitCatalog;
            }
        }

        internal void AddCatalogConfigurationSettings(CatalogConfigurationSettings catalogConfigurationSettings)
        {
            this.catalogConfigurationSettings = catalogConfigurationSettings;
        }
    }
}
