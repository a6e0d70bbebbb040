using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using Velroren.Production.Simulation.Components;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.Views.Fluid.BlackOil.Calibration;

namespace Velroren.Production.Engineering.Views.Fluid.BlackOil
{
    using Model = Velroren.Production.Engineering.Model.StandardDomain.Model;
    /// <summary>
    /// Defines the Black Oil black oil's editor view model.
    /// </summary>
    public partial class BlackOilEditorViewModel : DomainObjectPropertyBagViewModel<BlackOilFluid>
    {
        #region Fields

       private readonly Model _model;
       private readonly EmulsionCollectionAccessor _emulsionCollectionAccessor;
       private readonly ViscosityPointAccessor _viscosityPointAccessor;
       private readonly GridItemCollection<DomainObjectGridItem<ViscosityPoint>> _viscosityPoints;

       private bool _isMultiPoint;
       private readonly SinglePointCalibration _calibrationData;
       private readonly ISubscription _dataSourceChangedSubscription;
       /// <summary>
       /// holds the index of the tab page selected
       /// </summary>
       private int _selectedTabIndex;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BlackOilEditorViewModel"/> class for the specified domain object.
        /// </summary>
        /// <param name="dataSource">The <see cref="BlackOilFluid"/> domain object.</param>
        /// <param name="tabIndex">The index of the tab getting selected.</param>
        public BlackOilEditorViewModel( BlackOilFluid dataSource, int tabIndex )
            : this( dataSource, ServiceDirectory.GetService< IViewService >(), ServiceDirectory.GetService< IStateService >(), tabIndex)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BlackOilEditorViewModel"/> class for the specified domain object.
        /// </summary>
        /// <param name="dataSource">The <see cref="BlackOilFluid"/> domain object.</param>
        public BlackOilEditorViewModel(BlackOilFluid dataSource)
            : this(dataSource, ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<IStateService>(), 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BlackOilEditorViewModel"/> class for the specified domain object,
        /// with the services of the desktop that shows it.
        /// </summary>
        /// <param name="dataSource">The <see cref="BlackOilFluid"/> domain object.</param>
        /// <param name="viewService">The view service.</param>
        /// <param name="stateService">The state service.</param>
        /// <param name="tabIndex">The index of the tab getting selected.</param>
        public BlackOilEditorViewModel(BlackOilFluid dataSource, IViewService viewService, IStateService stateService, int tabIndex)
            : base(dataSource)
        {
            _model = dataSource.Model;
            IDomainObjectHost host = ServiceDirectory.GetService<IDomainObjectHost>();
            _emulsionCollectionAccessor = EmulsionCollectionAccessor.GetFacadeAccessor(host);
            _viscosityPointAccessor = ViscosityPointAccessor.GetFacadeAccessor(host);
            _calibrationData = dataSource.CalibrationData as SinglePointCalibration;

            AvailableViscosityMethods = Enum.GetValues(typeof(EmulsionViscosityMethod)).Cast<EmulsionViscosityMethod>().ToList();
            _waterCutCutOffMethod = dataSource.UseBraunerUllmanEquation ? WaterCutCutOffMethodEnum.BraunerUllmanMethod : WaterCutCutOffMethodEnum.UserSpecified;
            _useApi = dataSource.UseDeadOilDensity ? APIandDODEnum.DeadOilDensity : APIandDODEnum.API;
            DeleteSelectedItemsCommand = new RelayCommand(DeleteSelectedItems, CanDeleteSelectedItems);

            // Rows the grid adds get a new viscosity point of this fluid.
            _viscosityPoints = RegisterContent(new GridItemCollection<DomainObjectGridItem<ViscosityPoint>>(CurrentDispatcher, InitializeViscosityPoint));
            InitializeViscosityPoints();

            if (!DataSource.EmulsionData.IsNullObject())
            {
                EmulsionDataViewModel = RegisterContent(new EmulsionDataEditorViewModel(DataSource, DataSource.EmulsionData));
            }

            if (_calibrationData != null)
            {
                CalibrationDataViewModel = RegisterContent(new BlackOilSinglePointCalibrationViewModel(_calibrationData, DataSource));
                CalibrationMultiPointViewModel = RegisterContent(new BlackOilMultiPointCalibrationViewModel(_calibrationData, DataSource));
                RegisterSubscription(new DomainObjectChangedSubscription(_calibrationData, OnCalibrationDataChanged));
            }

            ThermalDataViewModel = RegisterContent(new DomainObjectPropertyBagViewModel<BlackOilThermalData>(DataSource.ThermalData));
            _dataSourceChangedSubscription = RegisterSubscription(new DomainObjectChangedSubscription(DataSource, DataSource_Changed));
            SelectedTabIndex = tabIndex;
        }

        #endregion Constructors

        #region Public Properties
        
        /// <summary>
        /// true in case of multipoint calibration
        /// </summary>
        public bool IsMultiPoint
        {
            get
            {
                return _isMultiPoint;
            }
            set
            {
                _isMultiPoint=value;
                OnPropertyChanged("IsMultiPoint");
            }
        }

        /// <summary>
        /// Represents index of selected tab
        /// </summary>
        public int SelectedTabIndex
        {
            get
            {
                return _selectedTabIndex;
            }
            set
            {
                _selectedTabIndex = value;

                OnPropertyChanged(() => SelectedTabIndex);

                // Multi-point mode is shown only on the calibration tab, index 2, and only when
                // the calibration data is multi-point. On any other tab it is false.
                IsMultiPoint= _selectedTabIndex == 2 && _calibrationData.IsMultiPointCalibration;
            }
        }
        
        public ICommand DeleteSelectedItemsCommand { get; private set; }
        
        /// <summary>
        /// To hide/show watercut cutoff and
        /// emulsion viscosity thorough button. This can be made common function when other
        /// combo viewmodels need to implemented.
        /// </summary>
        public bool ShowWatercutCutoff
        {
            get
            {                
                // Both None and the enum's default value mean no emulsion method, so the watercut
                // cutoff controls stay hidden for either.
                return SelectedViscosityMethod != EmulsionViscosityMethod.None
                    && SelectedViscosityMethod != default(EmulsionViscosityMethod);
            }
        }

        public bool ShowCalculateSpecify
        {
            get
            {
                return SelectedViscosityMethod != EmulsionViscosityMethod.NewTemplate; ;
            }
        }

        public List<EmulsionViscosityMethod> AvailableViscosityMethods { get; }
        public EmulsionViscosityMethod SelectedViscosityMethod
        {
            get { return DataSource.LiquidViscosityCalc; }
            set
            {
                // NU-110757 LiquidViscosityCalc will wgain EmulsionData within the setter!
                if (DataSource.LiquidViscosityCalc != value)
                {
                    using (INuTransaction transaction = NuDataManager.NewTransaction())
                    {
                        transaction.Lock(DataSource);
                        DataSource.LiquidViscosityCalc = value;
                        transaction.Commit();
                    }
                }
                OnPropertyChanged("SelectedViscosityMethod");
                OnPropertyChanged("ShowWatercutCutoff");
                OnPropertyChanged("ShowCalculateSpecify");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current focus should be remembered when the view is deactivated and
        /// restored when the view is once again activated.
        /// </summary>
        public override bool ShouldRetainFocusOnActivate {
            get { return true; }
        }

        /// <summary>
        /// Gets the title to use when showing the view, which is typically the file name of the current content.
        /// The title cannot contain invalid path characters.
        /// </summary>
        public override string Title
        {
            get
            {
                ProductionWorkspace currentWorkspace = ProductionWorkspace.CurrentWorkspace;
                if( currentWorkspace != null && currentWorkspace.DefaultWorkspaceRoot != null && currentWorkspace.DefaultWorkspaceRoot.WorkspaceType == WorkspaceType.GasWell )
                {
                    return CoreStrings.BlackOilFluid_ABR;
                }
                return base.Title;
            }
        }

        /// <summary>
        /// Gets an image to use when showing the view's title, which is typically shown on a tab.
        /// </summary>
        /// <value>An <see cref="ImageSource"/> for the view's title.</value>
        public override ImageSource Image
        {
            get
            {
                if( DataSource.IsBuiltinTemplate )
                {
                    return ImageKey.FluidTemplateSystem.ToImageSource( ImageSizes.Size16 );
                }

                if( DataSource.IsTemplate )
                {
                    return ImageKey.FluidTemplateUser.ToImageSource( ImageSizes.Size16 );
                }

                return ImageKey.FluidBlackOil.ToImageSource( ImageSizes.Size16 );
            }
        }

        public WaterCutCutOffMethodEnum WaterCutCutOffMethod
        {
            get { return _waterCutCutOffMethod; }
            set
            {
                if ( _waterCutCutOffMethod != value)
                {
                    _waterCutCutOffMethod = value;
                    // The view-model enum is stored on the fluid as a boolean, true only for
                    // Brauner-Ullman. The stored flag changes only when the selection actually
                    // changes.
                    SetValue("UseBraunerUllmanEquation", value == WaterCutCutOffMethodEnum.BraunerUllmanMethod);
                    OnPropertyChanged("WaterCutCutOffMethod");
                }
            }
        }

        private WaterCutCutOffMethodEnum _waterCutCutOffMethod;

        private APIandDODEnum _useApi;

        public APIandDODEnum UseAPI
        {
            get { return _useApi; }
            set
            {
                if (_useApi != value)
                {
                    _useApi = value;
                    // Stored on the fluid as a boolean, true only when dead-oil density is chosen
                    // instead of API.
                    SetValue("UseDeadOilDensity", value == APIandDODEnum.DeadOilDensity);
                    OnPropertyChanged("UseAPI");
                }
            }
        }

        /// <summary>
        /// The Enthalpy method
        /// CPDC-11674
        /// </summary>
        public EnthalpyCalculationMethod EnthalpyMethod
        {
            get
            {
                return DataSource.ThermalData.EnthalpyCalcMethod;
            }
            set
            {
                var model = DataSource.ThermalData;
                // A null ThermalData is skipped here, but the getter reads ThermalData without a
                // null check.
                if (model != null && model.EnthalpyCalcMethod != value)
                {
                    using (INuTransaction transaction = NuDataManager.NewTransaction())
                    {
                        transaction.Lock(model);
                        model.EnthalpyCalcMethod = value;
                        transaction.Commit();
                    }
                    OnPropertyChanged("EnthalpyMethod");
                }
            }
        }

        /// <summary>
        /// This is the single point calibration method of the blackoil fluid
        /// CPDC-11674
        /// </summary>
        public CalibrationMode CalibrationMode
        {
            get
            {
                var model = DataSource.CalibrationData as SinglePointCalibration;
                // When the calibration data is not single-point, the getter reports
                // UseCalibrationFactor and the setter does nothing.
                return model != null ? model.CalibrationMode : CalibrationMode.UseCalibrationFactor;
            }
            set
            {
                var model = DataSource.CalibrationData as SinglePointCalibration;
                if (model != null && model.CalibrationMode != value)
                {
                    using (INuTransaction transaction = NuDataManager.NewTransaction())
                    {
                        transaction.Lock(model);
                        model.CalibrationMode = value;
                        transaction.Commit();
                    }
                    OnPropertyChanged("CalibrationMode");
                }
            }
        }

       /// <summary>
       /// To display the information available in the table.
       /// </summary>
       public GridItemCollection<DomainObjectGridItem<ViscosityPoint>> ViscosityPoints
       {
         get { return _viscosityPoints; }
       }

      public EmulsionDataEditorViewModel EmulsionDataViewModel { get; private set; }

      public BlackOilSinglePointCalibrationViewModel CalibrationDataViewModel { get; private set; }

      public BlackOilMultiPointCalibrationViewModel CalibrationMultiPointViewModel { get; private set; }

      public DomainObjectPropertyBagViewModel<BlackOilThermalData> ThermalDataViewModel { get; private set; }

      #endregion Public Properties

      #region Public Methods

      /// <summary>
      /// Gets both dead-oil viscosities from the fluid's current inputs. Each one is written and
      /// notified only when it differs beyond AlmostEqual, which avoids change loops with
      /// DataSource_Changed.
      /// </summary>
      public void CalculateDeadOilViscosity()
      {
         double deadOilViscosity1, deadOilViscosity2;
         FluidServices.CalculateDeadOilViscosity(DataSource, out deadOilViscosity1, out deadOilViscosity2);
        if (!DataSource.DeadOilViscosity1.AlmostEqual(deadOilViscosity1))
        {
          SetValue("DeadOilViscosity1", deadOilViscosity1);
          OnPropertyChanged("DeadOilViscosity1");
        }
        if (!DataSource.DeadOilViscosity2.AlmostEqual(deadOilViscosity2))
        {
          SetValue("DeadOilViscosity2", deadOilViscosity2);
          OnPropertyChanged("DeadOilViscosity2");
        }
       }


       public void CreateEmulsionViscosityMethod (EmulsionViscosityMethod method)
       {
         // Creates emulsion data only for NewTemplate and only when none exists yet, so calling
         // this again keeps the existing data and its editor.
         if (method == EmulsionViscosityMethod.NewTemplate && DataSource.EmulsionData.IsNullObject())
         {
            // The emulsion object is created in the fluid's own data source. The editor view model
            // is built only after the assignment, so it wraps the new data.
            SetValue("EmulsionData", () => DataSource.EmulsionData = _emulsionCollectionAccessor.Create(DataSource.DataSource));
            EmulsionDataViewModel = RegisterContent( new EmulsionDataEditorViewModel(DataSource, DataSource.EmulsionData));
            OnPropertyChanged("EmulsionDataViewModel");
         }
       }

       /// <summary>
       /// Performs any additional actions necessary to populate validation error information for the specified domain object.
       /// </summary>
       /// <param name="sender">The sender of the event</param>
       /// <param name="e">The args</param>
       protected override void OnValidationCompleted(object sender, ValidateArgs e)
       {
          // Raises the UserWatercutCutOff change when the fluid itself has issues or the last
          // watercut check failed, so a cleared watercut error also refreshes the field. The
          // notification is queued at ApplicationIdle priority, so it runs on the UI thread after
          // the work already queued there.
          if ((e.Issues != null && e.Issues.Any(issue => ReferenceEquals(DataSource, issue.RootItem))) || hasWatercutError)
          {
             // For some reason the dispatch notification is unsubscribed
             // when I suspend the subscription around the isOverridden setter
             // in WaterCutOffNonNeedKeywordValidator.GetValidationError. Since
             // the validator was previously never validating, I'm going to
             // force the following code to run on the UI thread at a low
             // priority. This should ensure the notification are received
             // after the validation tread finishes validating WaterCutOff.
             BeginInvoke( () => OnPropertyChanged("UserWatercutCutOff"), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
          }
       }

        private bool hasWatercutError = false;

       /// <summary>
       /// Returns the error associated with the specified property, if there is one, otherwise string.Empty.
       /// Used as the preferred reporting vehicle for this view and the related view model and domain object.
       /// </summary>
       /// <param name="propertyName">The name of the property to validate</param>
       /// <returns>The error associated with the specified property, if there is one, otherwise string.Empty.</returns>
       protected override string GetPropertyError(string propertyName)
       {
            // PA220006 - Don't validate builtin templates, it is a waste of time and creates consistency.
            if (DataSource.IsBuiltinTemplate)
                return string.Empty;

            if (propertyName == "UserWatercutCutOff")
            {
                // To handle NU-156737 we need to do the same validation that we do in Transient mode
                // Since this may cause a busy wait exception, is better to run the validation on a
                // separate thread.
                var designValidation = validationService as ILegacyValidationCruft;
                if (designValidation != null)
                {
                    // The watercut check runs here with a fresh issue dictionary and the design
                    // rules, not through the base error lookup. Its result also sets
                    // hasWatercutError, which OnValidationCompleted reads to decide whether to
                    // raise the watercut notification again.
                    var vi = WatercutOffValidatorHelper.ValidateWatercutOff(DataSource, new System.Collections.Concurrent.ConcurrentDictionary<ValidationIssueKey, ValidationIssue>(), designValidation.Rules, DataSource.Name);
                    hasWatercutError = vi != null;
                    // NU-156737 This is just a quick patch before we had a cleaner fix.
                    if (vi == null)
                        return string.Empty;


                    // The message is formatted in place on the issue before its text is returned.
                    // Reading vi.Message before this call would give the text unformatted.
                    ValidationIssueMessageHelper.FormatValidationMessage(vi);
                    return vi.Message;
                }
            }

            // The gas and water ratio fields get a second, extreme-case check. It runs only when
            // the base validation finds no error, so an ordinary error always wins and the
            // extreme-case result never hides it.
            bool needExtremeCaseValidation = false;
            switch (propertyName)
            {
                case "GLR":
                case "LGR":
                case "GOR":
                case "OGR":
                case "GWR":
                case "WGR":
                case "WaterCut":
                    needExtremeCaseValidation = true;
                    break;
            }



            var error = base.GetPropertyError(propertyName);

            if (needExtremeCaseValidation)
            {
                if (!string.IsNullOrWhiteSpace(error))
                    needExtremeCaseValidation = false;
            }

            if (!needExtremeCaseValidation)
                return error;

            // This replaces the base result, which is empty or whitespace at this point. The
            // extreme-case check decides the error alone.
            error =   this.DataSource.FluidExtremeCasesValidationUI(propertyName, null);
            return error;

       }

       #endregion Public Methods

       #region Internal Methods

        /// <summary>
        /// To Initialize viscosity points in grid
        /// </summary>
       private void InitializeViscosityPoints()
       {
           // Drops the previous collection subscription before repopulating the grid. Otherwise
           // clearing it would raise Remove and delete the underlying viscosity points.
           UnregisterSubscriptions( _viscosityPoints );
         _viscosityPoints.Clear();
         foreach ( ViscosityPoint viscosityPoint in DataSource.ViscosityData )
         {
           _viscosityPoints.Add( new DomainObjectGridItem<ViscosityPoint>( viscosityPoint ) );
         }
         // Subscribes only after filling the grid, so the initial load causes no handler calls.
         RegisterSubscription(new CollectionChangedSubscription(_viscosityPoints, ViscosityData_CollectionChanged, false));
         OnPropertyChanged( "ViscosityPoints" );
       }

       /// <summary>
       /// To Initialize one viscosity point in the grid
       /// </summary>
       private void InitializeViscosityPoint( DomainObjectGridItem<ViscosityPoint> item)
       {
         // The new point is created and linked to this fluid inside one transaction, so both the
         // fluid and the grid item see it together or not at all.
         using ( INuTransaction transaction = NuDataManager.NewTransaction() )
         {
           ViscosityPoint newViscosityPoint = _viscosityPointAccessor.Create(DataSource.DataSource);
           transaction.Lock(DataSource);
           newViscosityPoint.BlackOilFluid = DataSource;
           item.Data = newViscosityPoint;
           transaction.Commit();
         }
       }

       /// <summary>
       /// Immediately refreshes the property related to the data source's use gas ratio.
       /// </summary>
       private void RefreshUseGasRatio()
       {
           OnPropertyChanged("UseGasRatio");
           switch (DataSource.UseGasRatio)
            {
                case GasOilRatioType.GLR:
                     OnPropertyChanged("GLR");
                    break;
                case GasOilRatioType.GOR:
                     OnPropertyChanged("GOR");
                    break;
                case GasOilRatioType.LGR:
                     OnPropertyChanged("LGR");
                    break;
                case GasOilRatioType.OGR:
                     OnPropertyChanged("OGR");
                    break;

            }
       }

       /// <summary>
       /// Immediately refreshes the property related to the data source's use water ratio.
       /// </summary>
       private void RefreshUseWaterRatio()
       {
           OnPropertyChanged("UseWaterRatio");
           switch (DataSource.UseWaterRatio)
            {
                case GasWaterRatioType.GWR:
                     OnPropertyChanged("GWR");
                    break;
                case GasWaterRatioType.WGR:
                     OnPropertyChanged("WGR");
                    break;
                case GasWaterRatioType.WaterCut:
                     OnPropertyChanged("WaterCut");
                    break;
            }
       }

        private void OnCalibrationDataChanged(object sender, DomainObjectChangeEventArgs e)
        {
            // Only a calibration mode change can switch between single- and multi-point, so other
            // property changes are ignored.
            if (e.PropertyNames.Contains("CalibrationMode"))
            {
                IsMultiPoint = _calibrationData.IsMultiPointCalibration;
            }
        }

       /// <summary>
       /// Handles change in the source data.
       /// </summary>
       /// <param name="sender">The sender of the event</param>
       /// <param name="e">The args</param>
       private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
       {
            // Returns early when no subscription is held, because the Suspend below needs one.
            // While suspended, the property changes made by the handlers do not re-enter this
            // method.
            if (_dataSourceChangedSubscription == null)
                return;

            using (_dataSourceChangedSubscription.Suspend())
            {
                foreach (string propertyName in e.PropertyNames)
                {
                    switch (propertyName)
                    {

                        case "DeadOilViscosityCorr":
                        case "DeadOilTemperature1":
                        case "DeadOilTemperature2":
                            // Dead-oil viscosities depend on the correlation and both
                            // temperatures, so they are recalculated whenever any of them changes.
                            CalculateDeadOilViscosity();
                            break;

                        case "LiquidViscosityCalc":
                            if (DataSource.LiquidViscosityCalc == EmulsionViscosityMethod.NewTemplate)
                                CreateEmulsionViscosityMethod(EmulsionViscosityMethod.NewTemplate);
                            break;

                        // API and dead-oil density are two views of the same input. A change to
                        // either recalculates viscosity and raises the other property so both
                        // fields stay in step.
                        case "API":
                            CalculateDeadOilViscosity();
                            //Added Changes for CPDC 12299
                            OnPropertyChanged("DeadOilDensity");
                            break;

                        case "DeadOilDensity":
                            CalculateDeadOilViscosity();
                            //Added Changes for CPDC 12299
                            OnPropertyChanged("API");
                            break;

                        case "LiveOilViscosityCorr":
                            OnPropertyChanged("LiveOilViscosityCorr");
                            break;

                        case "GLR":
                        case "LGR":
                        case "GOR":
                        case "OGR":
                        case "GWR":
                        case "WGR":
                        case "WaterCut":
                        case "UseGasRatio":
                        case "UseWaterRatio":
                            // Any ratio value or ratio type change refreshes both the gas and the
                            // water groups. A change to one group can affect the validation shown
                            // on the other.
                            RefreshUseGasRatio();
                            RefreshUseWaterRatio();
                            break;
                    }
                }
            }

       }
       void ViscosityData_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
       {
         // Only removals reach the domain. Each removed grid item's point is deleted in one
         // transaction that also locks the fluid.
         if ( e.Action == NotifyCollectionChangedAction.Remove )
         {
           using (INuTransaction transaction = NuDataManager.NewTransaction())
           {
             transaction.Lock(DataSource);
             foreach (DomainObjectGridItem<ViscosityPoint> item in e.OldItems)
             {
               transaction.Lock(item.Data);
               _viscosityPointAccessor.Delete(item.Data);
             }
             transaction.Commit();
           }
           OnPropertyChanged( "ViscosityPoints" );
         }
       }

       private static bool CanDeleteSelectedItems(object parameter)
       {
          IList list = parameter as IList;
          return list != null && list.OfType<DomainObjectGridItem<ViscosityPoint>>().Any();
       }

       /// <summary>
       /// Deletes the selected viscosity values
       /// </summary>
       /// <param name="parameter"></param>
       private void DeleteSelectedItems(object parameter)
       {
          // Runs the command's can-execute check again, so a non-list parameter or a selection
          // with no viscosity items does nothing.
          if (!CanDeleteSelectedItems(parameter))
             return;

          // Copied to a new list first, because removing items from ViscosityPoints can change the
          // selection list passed in as the parameter.
          List<DomainObjectGridItem<ViscosityPoint>> itemsToDelete =
             ((IList)parameter).OfType<DomainObjectGridItem<ViscosityPoint>>().ToList();

          foreach (DomainObjectGridItem<ViscosityPoint> item in itemsToDelete)
          {
             // Each removal raises the collection change handled by
             // ViscosityData_CollectionChanged, which deletes the matching domain point.
             ViscosityPoints.Remove(item);
          }
       }

       void ada()
       {
         DataSource.EmulsionData = _emulsionCollectionAccessor.Create(DataSource.DataSource);
       }
       #endregion Internal Methods
    }
}
