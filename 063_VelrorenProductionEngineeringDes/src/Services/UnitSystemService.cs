using Velroren.Production.Core.ImplM;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Desktop.Views.Shell;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Ocean.Core;
using Velroren.Ocean.Units;
using Velroren.Ocean.Units.Extensible;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using NotFoundException = Velroren.Ocean.Units.NotFoundException;
using Resources = Velroren.Production.Engineering.Desktop.Properties.Resources;
using Utilities = Velroren.Production.Engineering.Model.StandardDomain.DataHelper;

namespace Velroren.Production.Engineering.Desktop.Services
{
    /// <summary>
    /// Manages the current Unit System preference for the user and parts of the application.
    /// </summary>
    public class UnitSystemService : FieldUnitService, IUnitSystemService
    {
        /// <summary>
        /// Fully qualified path to the directory containing per-user Unit System XML files.
        /// </summary>
        private readonly string _unitSystemLocation;

        /// <summary>
        /// Provides access to the user settings service.
        /// </summary>
        private readonly ISettingsService _settingsService;

        /// <summary>
        /// Backing member for the <see cref="IOceanUnitsService.CurrentWorkspaceUnitSystem"/> property.
        /// </summary>
        private OceanUnitServiceSettings _oceanUnitServiceSetting;

        /// <summary>
        /// Describes context for receipt of state change event notifications.
        /// </summary>
        private ISubscription _subscription;

        /// <summary>   
        /// When true indicates that unit system collection is being cleared before initialization. 
        /// </summary>
        private bool _isClearingUnitSystemCollection;

        /// <summary>
        /// Safe event for unit system collection changed.
        /// </summary>
        private EventHandler<NotifyCollectionChangedEventArgs> _unitSystemsChangedEvent;

        /// <summary>
        /// Safe event for current workspace unit system changed.
        /// </summary>
        private EventHandler<EventArgs> _currentWorkspaceUnitSystemChangedEvent;

        /// <summary>
        /// Gets or sets the current Unit System.
        /// </summary>
        /// <value>The current workspace.</value>
        public IUnitSystem CurrentWorkspaceUnitSystem
        {
            get => _oceanUnitServiceSetting.CurrentUISystem;

            set
            {
                if (!Equals(_oceanUnitServiceSetting.CurrentUISystem, value))
                {
                    ProductionWorkspace workspace = ProductionWorkspace.CurrentWorkspace;
                    if (workspace != null)
                    {
                        SetUnitSystemInGlobalCatalog(value, false);
                        _oceanUnitServiceSetting.SetCurrentUISystem(value);
                        if (_currentWorkspaceUnitSystemChangedEvent != null)
                        {
                            _currentWorkspaceUnitSystemChangedEvent(this, EventArgs.Empty);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fire Current workspace unit system changed event.
        /// </summary>
        public void FireUnitSettingsChangedEvent()
        {
            _oceanUnitServiceSetting.SetCurrentUISystem(_oceanUnitServiceSetting.CurrentUISystem);
            if (_currentWorkspaceUnitSystemChangedEvent != null)
            {
                _currentWorkspaceUnitSystemChangedEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets the default IUnitSystem for the system to begin with
        /// </summary>
        /// <value>The default system.</value>
        public IUnitSystem DefaultUnitSystem
        {
            get
            {
                string systemName = _settingsService.GetValue(UserPreferenceKeys.WorkspaceUnitSystemNameSettingKeyString);
                IUnitSystem unitSystem = UnitSystems.FirstOrDefault(x => x.Name == systemName);
                if (unitSystem == null)
                {
                    // Check if settings does not exists use Pipesim as Default
                    unitSystem = UnitSystems.First(item => item.Name == PipesimUnitsM.PipesimFieldString);
                }
                return unitSystem;
            }

            set
            {
                string systemName = _settingsService.GetValue(UserPreferenceKeys.WorkspaceUnitSystemNameSettingKeyString);
                IUnitSystem unitSystem = UnitSystems.FirstOrDefault(x => x.Name == systemName);
                if (!(Equals(unitSystem, value)))
                {
                    if (value == null)
                    {
                        _settingsService.DeleteValue(UserPreferenceKeys.WorkspaceUnitSystemNameSettingKeyString);
                    }
                    else
                    {
                        _settingsService.SetValue(UserPreferenceKeys.WorkspaceUnitSystemNameSettingKeyString, value.Name);
                        NuLogger.Debug(Properties.Units.ApplyChanges + value.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Event for unit systems changed.
        /// </summary>
        public event EventHandler<NotifyCollectionChangedEventArgs> UnitSystemsChanged
        {
            add
            {
                _unitSystemsChangedEvent += value;
            }

            remove
            {
                _unitSystemsChangedEvent -= value;
            }
        }

        /// <summary>
        /// Event for current workspace unit system changed. I.e. when user change unit system in unit settings dialog.
        /// </summary>
        public event EventHandler<EventArgs> CurrentWorkspaceUnitSystemChanged
        {
            add
            {
                _currentWorkspaceUnitSystemChangedEvent += value;
            }
            remove
            {
                _currentWorkspaceUnitSystemChangedEvent -= value;
            }
        }

        /// <summary>
        /// Initialize a new instance of the UnitSystemManager class using the supplied OceanUnitServiceSettings.
        /// </summary>
        /// <param name="oceanUnitServiceSettings">The OceanUnitServiceSettings to use</param>
        /// <param name="stateService">The state service to be used.</param>
        /// <param name="settingsService">The settings service to be used.</param>
        public UnitSystemService(OceanUnitServiceSettings oceanUnitServiceSettings, Model.StandardDomain.IStateService stateService, ISettingsService settingsService)
            : base(oceanUnitServiceSettings)
        {
            if (stateService == null)
            {
                throw new ArgumentNullException(nameof(stateService));
            }

            if (settingsService == null)
            {
                throw new ArgumentNullException(nameof(settingsService));
            }

            _oceanUnitServiceSetting = oceanUnitServiceSettings;
            _settingsService = settingsService;
            _unitSystemLocation = GetUnitSystemPath();

            // set a handler for the state changed event 
            _subscription = new StateChangedSubscription<ActionEventArgs<string, object, object>>(stateService, OnProductionWorkspaceStateChange);
        }

        /// <summary>
        /// Called when the current workspace state is change.
        /// For example, the workspace is bundle without a selected unit of measurement, then the current unit of project depends on user preference.
        /// </summary>
        /// <param name="actionEvent">The event args.</param>
        private void OnProductionWorkspaceStateChange(ActionEventArgs<string, object, object> actionEvent)
        {
            switch (actionEvent.Key)
            {
                case ProductionWorkspace.CurrentWorkspaceChangedKey:
                    OnWorkspaceChanged();
                    break;
                case ProductionWorkspace.WorkspaceClosedKey:
                    // When project is closed.
                    // If the current is customized unit system, removed and switch to DefaultUnitSystem.
                    if (!IsBuiltInUnitSystem(this.CurrentWorkspaceUnitSystem) && IsBasedOnBuiltInUnitSystem(this.CurrentWorkspaceUnitSystem))
                    {
                        this._catalog.RemoveCustomUnitSystem((IExtensibleUnitSystem)this.CurrentWorkspaceUnitSystem);
                        this._oceanUnitServiceSetting.SetCurrentUISystem(this.DefaultUnitSystem);
                    }
                    return;
            }
        }

        /// <summary>
        /// Saves a unit system.
        /// </summary>
        /// <param name="unitSystem">The unit system to save.</param>
        public void SaveUnitSystem(IUnitSystem unitSystem, bool unitChanged)
        {
            if (unitSystem == null)
            {
                return;
            }

            SetUnitSystemInGlobalCatalog(unitSystem, unitChanged);

            UnitSystemMemo uniSys = new UnitSystemMemo(unitSystem);

            // Save to local (per-user) catalog of Unit Systems user can modify
            // Follow the fixed naming convention that any file ending with .unitsys.xml is a Unit System file.
            // This isn't strictly enforced at run-time because of it's preference it be easy for an integrator to add his own Unit System files to this same directory.
            string userDiskLocation = Path.Combine(_unitSystemLocation, unitSystem.Name + ".unitsys.xml");
            uniSys.ExportToXml(userDiskLocation);
        }

        /// <summary>
        /// Removes the unit system.
        /// </summary>
        /// <param name="unitSystem">The unit system.</param>
        public void RemoveUnitSystem(IExtensibleUnitSystem unitSystem)
        {
            if (IsBuiltInUnitSystem(unitSystem))
            {
                // do not remove built-in ones
                return;
            }

            // If they exists, remove from the shared (per-bundle) catalog the user can not otherwise affect
            ProductionWorkspace workspace = ProductionWorkspace.CurrentWorkspace;
            if (workspace != null)
            {
                IDomainObjectHost host = ServiceDirectory.GetService<IDomainObjectHost>();
                GlobalCatalogAccessor.QueryCriteria sharedMemoriesQuery = new GlobalCatalogAccessor.QueryCriteria();
                sharedMemoriesQuery.Name = unitSystem.Name;
                ICollection<GlobalCatalog> cats = GlobalCatalogAccessor.GetFacadeAccessor(host).Query(workspace.DefaultSource, sharedMemoriesQuery);
                if (cats != null && cats.Any())
                {
                    GlobalCatalog cat = cats.FirstOrDefault();
                    using (INuTransaction trans = NuDataManager.NewTransaction())
                    {
                        trans.Lock(cat);
                        GlobalCatalogAccessor.GetFacadeAccessor(host).Delete(cat);
                        trans.Commit();
                    }
                }
            }

            string userDiskLocation = Path.Combine(_unitSystemLocation, unitSystem.Name + ".unitsys.xml");
            if (File.Exists(userDiskLocation))
            {
                File.Delete(userDiskLocation);
            }

            if (_unitSystemsChangedEvent != null)
            {
                _unitSystemsChangedEvent(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, new[] { unitSystem.Name }));
            }

            if (Equals(DefaultUnitSystem, unitSystem))
            {
                DefaultUnitSystem = null;
            }
            if (CurrentWorkspaceUnitSystem.Name == unitSystem.Name)
            {
                CurrentWorkspaceUnitSystem = DefaultUnitSystem;
            }          

            _catalog.RemoveCustomUnitSystem(unitSystem);
        }

        /// <summary>
        /// Renames the unit system.
        /// </summary>
        /// <param name="desiredName">The desired name to the unit system.</param>
        /// <param name="unitSystem">The unit system.</param>
        /// <param name="actualName">The actual unit system created with the name.</param>
        public bool RenameUnitSystem(string desiredName, IExtensibleUnitSystem unitSystem, out string actualName)
        {
            actualName = desiredName;
            if (_catalog.HasSystem(desiredName))
            {
                return false;
            }

            if (IsBuiltInUnitSystem(unitSystem))
            {
                // do not update built-in ones
                return false;
            }

            UnitSystemMemo system = new UnitSystemMemo(unitSystem);
            system.Name = desiredName;

            RemoveUnitSystem(unitSystem);
            actualName = SearchAndCreateUnitSystem(system).Name;
            return true;
        }

        /// <summary>
        /// Updates the Description of the customized unit system.
        /// </summary>
        /// <param name="newDescription">The new description.</param>
        /// <param name="unitSystem">The unit system.</param>
        public bool UpdateDescriptionOfCustomUnitSystem(string newDescription, IExtensibleUnitSystem unitSystem)
        {
            if (!string.IsNullOrEmpty(newDescription))
            {
                if (IsBuiltInUnitSystem(unitSystem))
                {
                    // do not update built-in ones
                    return false;
                }

                // Update and Export Unit System To xml.
                UnitSystemMemo system = new UnitSystemMemo(unitSystem);
                system.Description = newDescription;
                RemoveUnitSystem(unitSystem);

                // then update Global catalogs accordingly.
                IExtensibleUnitSystem customUnitSystem = SearchAndCreateUnitSystem(system);
                CurrentWorkspaceUnitSystem = customUnitSystem;
                DefaultUnitSystem = customUnitSystem;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Create a new IExtensibleUnitSystem instance, adds to catalog and then returns it to the caller.
        /// </summary>
        /// <param name="systemName">The unit system name to create</param>
        /// <param name="systemReferenceBaseName">The unit system reference base name to create</param>
        /// <param name="systemDescription">The system description</param>
        /// <param name="systemMappings">The custom mapping associated with system</param>
        /// <returns>The IExtensibleUnitSystem instance</returns>
        public IExtensibleUnitSystem CreateUnitSystem(string systemName, string systemReferenceBaseName, string systemDescription, IDictionary<string, string> systemMappings)
        {
            string uniqueSystemName = Utilities.GetUniqueName(systemName, _catalog.Systems.Select(cs => cs.Name), false);
            if (uniqueSystemName != systemName)
            {
                CoreLogger.Warn(string.Format(CoreStrings.UnitSystemDuplicate, systemName, uniqueSystemName));
            }

            string baseSystemReference;
            if (!LEGACYUNITSYSTEMS.TryGetValue(systemReferenceBaseName, out baseSystemReference))
            {
                baseSystemReference = systemReferenceBaseName;
            }

            IExtensibleUnitSystem newSystem = _catalog.CreateCustomUnitSystem(uniqueSystemName, systemDescription, baseSystemReference);
            newSystem.AddCustomMappings(systemMappings);
            if (!_isClearingUnitSystemCollection)
            {
                if (_unitSystemsChangedEvent != null)
                {
                    _unitSystemsChangedEvent(this, new NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Add, new[] { newSystem }));
                }
            }

            return newSystem;
        }

        /// <summary>
        /// Release resources.
        /// </summary>
        public void Dispose()
        {
            if (_subscription != null)
            {
                _subscription.Dispose();
                _subscription = null;
            }

            _oceanUnitServiceSetting = null;
        }

        /// <summary>
        /// Sets the unit system in global catalog.
        /// </summary>
        /// <param name="uniSystemName">The UniSystem name.</param>
        /// <param name="globalCatalog">The GlobalCatalog.</param>
        /// <param name="domainHost">The domain host.</param>
        /// <param name="productionWorkspace">The production workspace.</param>
        /// <param name="unitSystem">The UnitSystem.</param>
        /// <param name="unitChanged">When true indicates whether unit system has changed.</param>
        private static void SetUnitSystemInGlobalCatalog(string uniSystemName, GlobalCatalog globalCatalog, IDomainObjectHost domainHost,
                                                         ProductionWorkspace productionWorkspace, IUnitSystem unitSystem, bool unitChanged)
        {
            // Built-in unit system cannot be modified, except to update `mappings` (on default file opening)
            if (unitChanged || (!BUILTINUNITSYSTEMS.Contains(uniSystemName) && globalCatalog.Name != uniSystemName))
            {   
                CatalogVersionAccessor.QueryCriteria catalogVersionQueryCriteria = new CatalogVersionAccessor.QueryCriteria();
                catalogVersionQueryCriteria.CatalogEntry = globalCatalog;
                ICollection<CatalogVersion> versions = CatalogVersionAccessor.GetFacadeAccessor(domainHost).Query(productionWorkspace.DefaultSource, catalogVersionQueryCriteria);

                if (versions != null)
                {
                    CatalogVersion version = versions.First();
                    using (INuTransaction trans = NuDataManager.NewTransaction())
                    {
                        trans.Lock(version);
                        using (Stream stream = version.BlobData)
                        {
                            stream.Seek(0, SeekOrigin.Begin);
                            UnitSystemMemo uniSys = new UnitSystemMemo(unitSystem);
                            uniSys.ExportToStream(stream);
                            stream.SetLength(stream.Position);
                            stream.Close();
                        }
                        trans.Commit();
                    }
                }
            }
        }     

        /// <summary>
        /// Udpate catalog name
        /// </summary>
        /// <param name="globalCatalog">The GlobalCatalog obj to be updated</param>
        /// <param name="name">name</param>
        private static void UpdateCatalogName(GlobalCatalog globalCatalog, string name)
        {
            if (globalCatalog.Name == name)
            {
                return;
            }

            using (INuTransaction trans = NuDataManager.NewTransaction())
            {
                trans.Lock(globalCatalog);
                globalCatalog.Name = name;
                trans.Commit();
            }
        }

        /// <summary>
        /// Called when [workspace changed].
        /// </summary>
        private void OnWorkspaceChanged()
        {
            if (_isClearingUnitSystemCollection)
            {
                return;
            }

            _isClearingUnitSystemCollection = true;

            //Read from workspace, fallback to file system, for backward compatability
            string unitSystemName = string.Empty;
            ProductionWorkspace workspace = ProductionWorkspace.CurrentWorkspace;
            if (workspace != null)
            {
                IDomainObjectHost domainHost = ServiceDirectory.GetService<IDomainObjectHost>();
                GlobalCatalogAccessor.QueryCriteria catQuery = new GlobalCatalogAccessor.QueryCriteria();
                catQuery.CatalogType = Resources.UnitSystemCatType;
                ICollection<GlobalCatalog> cats = GlobalCatalogAccessor.GetFacadeAccessor(domainHost).Query(workspace.DefaultSource, catQuery);

                if (cats != null && cats.Any())
                {
                    //Only select the catalog version that match the version number.
                    CatalogVersionAccessor.QueryCriteria catalogVQuery = new CatalogVersionAccessor.QueryCriteria();
                    catalogVQuery.CatalogEntry = cats.FirstOrDefault();
                    catalogVQuery.VersionNumber = 1;
                    ICollection<CatalogVersion> cVs = CatalogVersionAccessor.GetFacadeAccessor(domainHost).Query(workspace.DefaultSource, catalogVQuery);

                    if (cVs != null)
                    {
                        foreach (CatalogVersion cv in cVs)
                        {
                            string catEntryName = (cv.CatalogEntry != null && !string.IsNullOrEmpty(cv.CatalogEntry.Name)) ? cv.CatalogEntry.Name : string.Empty;
                            UnitSystemMemo us = UnitSystemMemo.ImportFromStream(cv.BlobData);
                            if (us != null && !BUILTINUNITSYSTEMS.Contains(catEntryName))
                            {
                                catEntryName = us.Name;
                                if (!_catalog.HasSystem(us.Name))
                                {
                                    IExtensibleUnitSystem customUnitSystem = SearchAndCreateUnitSystem(us);
                                    catEntryName = customUnitSystem.Name;
                                }
                            }

                            if (!string.IsNullOrEmpty(catEntryName))
                            {
                                unitSystemName = catEntryName;
                            }
                        }
                    }
                }
            }

            CleanUnitSystemManagedFileArea();

            _isClearingUnitSystemCollection = false;

            if (_unitSystemsChangedEvent != null)
            {
                _unitSystemsChangedEvent(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }

            IUnitSystem us2 = null;
            try
            {
                us2 = string.IsNullOrWhiteSpace(unitSystemName) ? this.DefaultUnitSystem : _catalog.GetSystem(unitSystemName);
            }
            catch (NotFoundException)
            {
                NuLogger.Warn(string.Format(CoreStrings.UnitSystemNotFound, unitSystemName));
            }
            this.CurrentWorkspaceUnitSystem = us2 ?? this.DefaultUnitSystem;
            _isClearingUnitSystemCollection = false;
        }

        /// <summary>
        /// Clear UnitSeystems in UnitSystemManagedFileArea
        /// </summary>
        private void CleanUnitSystemManagedFileArea()
        {
            if (Directory.Exists(_unitSystemLocation))
            {
                DirectoryInfo dirInfo = new DirectoryInfo(_unitSystemLocation);
                foreach (FileInfo fileInfo in dirInfo.GetFiles("*.unitsys.xml"))
                {
                    UnitSystemMemo us = UnitSystemMemo.ImportFromXml(fileInfo.FullName);
                    if (us != null && !_catalog.HasSystem(us.Name))
                    {
                        SearchAndCreateUnitSystem(us);
                    }
                }
            }
        }

        /// <summary>
        /// Searches the and create unit system.
        /// </summary>
        /// <param name="unitSystemMemo">The Unit system memo.</param>
        /// <returns>The IExtensibleUnitSystem instance.</returns>
        private IExtensibleUnitSystem SearchAndCreateUnitSystem(UnitSystemMemo unitSystemMemo)
        {
            return CreateUnitSystem(unitSystemMemo.Name, unitSystemMemo.ReferenceBaseName, unitSystemMemo.Description, unitSystemMemo.Mappings);
        }

        /// <summary>
        /// Retrieves the path to the unit systems location.
        /// </summary>
        private string GetUnitSystemPath()
        {
            System.Configuration.Configuration configuration = System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
            string path = Path.GetDirectoryName(configuration.FilePath);

            if (!string.IsNullOrWhiteSpace(path))
            {
                return path;
            }

            return Environment.CurrentDirectory;
        }

        /// <summary>
        /// Sets the unit system in global catalog.
        /// </summary>
        /// <param name="unitSystem">The UnitSystem.</param>
        /// <param name="unitChanged">When true indicates whether user changes unit system.</param>
        private void SetUnitSystemInGlobalCatalog(IUnitSystem unitSystem, bool unitChanged)
        {
            ProductionWorkspace productionWorkspace = ProductionWorkspace.CurrentWorkspace;
            if (unitSystem == null || productionWorkspace == null)
            {
                return;
            }
            IUnitSystem uniSystem = unitSystem;
            string uniSystemName = uniSystem.Name;
            IDomainObjectHost domainHost = ServiceDirectory.GetService<IDomainObjectHost>();

            GlobalCatalogAccessor.QueryCriteria catQuery = new GlobalCatalogAccessor.QueryCriteria();
            catQuery.CatalogType = Resources.UnitSystemCatType;
            ICollection<GlobalCatalog> cats = GlobalCatalogAccessor.GetFacadeAccessor(domainHost).Query(productionWorkspace.DefaultSource, catQuery);

            // Create a new catalog entry for units
            if (cats == null || !cats.Any())
            {
                using (INuTransaction trans = NuDataManager.NewTransaction())
                {
                    GlobalCatalog newCat = GlobalCatalogAccessor.GetFacadeAccessor(domainHost).Create(productionWorkspace.DefaultSource);
                    trans.Lock(newCat);

                    newCat.Name = uniSystemName;
                    newCat.CatalogType = Resources.UnitSystemCatType;
                    CatalogVersion cv = CatalogVersionAccessor.GetFacadeAccessor(domainHost).CreateInstance(productionWorkspace.DefaultSource);
                    trans.Lock(cv);

                    cv.CatalogEntry = newCat;
                    cv.VersionNumber = 1;
                    trans.Commit();
                }

                // Then re query , now that one exists
                cats = GlobalCatalogAccessor.GetFacadeAccessor(domainHost).Query(productionWorkspace.DefaultSource, catQuery);
            }

            GlobalCatalog globalCatalog = cats.First();

            // Save to global Catalog so Ocean can opening this workspace later and get consistent results
            SetUnitSystemInGlobalCatalog(uniSystemName, globalCatalog, domainHost, productionWorkspace, uniSystem, unitChanged); // may or may not actually change the blob
            UpdateCatalogName(globalCatalog, uniSystemName); //  ok even if no change to unit system

        }
    }
}
