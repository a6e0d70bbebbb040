/*
 * Two view models drive the inflow performance (IPR) chart for a completion. The abstract base
 * listens to property changes on itself, its optional skin view model and its required fluid link
 * view model, and any of them can set UpdatePending. A later call to Update(valid) acts on that
 * flag: it clears the chart, plots any test points, and queues an engine calculation on a worker
 * task for active perforations. The task's continuations marshal back through BeginInvoke either
 * to draw the computed line series or to clear the busy flags. The trilinear subclass also
 * collects validation messages for its model and, after each validation run, raises a change
 * notification for every model property so bound fields re-read their errors.
 */
using System.Linq;

namespace Velroren.Production.Engineering.Views.Well
{        
	///<summary>
	///Implements the view model for the TrilinearTransientModel.
	///</summary> 
	public class IPRModelTrilinearViewModel
		: IPRModelViewModel<Velroren.Production.Engineering.Model.StandardDomain.TrilinearTransientModel>
	{
        /// <summary>
        /// Names of all public properties on TrilinearTransientModel, built once for the type;
        /// TriggerValidationErrors raises a notification for each name.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<string> TrilinearModelProperties;

        static IPRModelTrilinearViewModel()
        {
            TrilinearModelProperties = new System.Collections.Generic.HashSet<string>();
            // Parameterless GetProperties returns public properties only, inherited ones included.
            var propertyInfos = typeof (Velroren.Production.Engineering.Model.StandardDomain.TrilinearTransientModel).GetProperties();
            foreach (var prop in propertyInfos)
                TrilinearModelProperties.Add(prop.Name);
        }

        /// <summary>
        /// Names whose most recent GetPropertyError lookup produced a non-blank message; a name is
        /// dropped again as soon as its lookup comes back blank.
        /// </summary>
        private readonly System.Collections.Generic.HashSet<string> _propertyErrors = new System.Collections.Generic.HashSet<string>();

        /// <summary>
        /// Property name to message from the latest validation run; it is cleared at the start of
        /// each run, and when two issues name the same property the later one overwrites the
        /// earlier.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, string> _validationErrors =
            new System.Collections.Generic.Dictionary<string, string>();

	    /// <summary>
	    /// Subscribes to validation completion, which fills the error table, and to domain changes
	    /// of the data source, which refresh IsVogelBelowBubblePoint.
	    /// </summary>
	    public IPRModelTrilinearViewModel(Velroren.Production.Engineering.Model.StandardDomain.TrilinearTransientModel model, Velroren.Production.Engineering.Views.Well.IFluidLinkViewModel link) : base(model, link)
	    {
	        RegisterSubscription(new Velroren.Production.Engineering.Model.StandardDomain.ValidationCompletedSubscription(validationService, ValidationService_ValidationCompleted, false));
	        RegisterSubscription(new Velroren.Production.Engineering.Model.Infrastructure.Subscription.DomainObjectChangedSubscription(DataSource, DataSource_Changed, false));
	    }

	    public override bool HasFractureConfiguration => true;

		public bool IsVogelBelowBubblePoint
		{
			get
			{
                // True only for a liquid completion that has UseVogelBelowBubblePoint set;
                // DataSource_Changed re-raises this property when either input changes.
                return !((Velroren.Production.Engineering.Model.StandardDomain.CompletionModel)DataSource).IsGasCompletion && DataSource.UseVogelBelowBubblePoint;
			}
		}

	    public override bool IPRCurveInfoVisible => true;

	    protected override string GetPropertyError(string propertyName)
	    {
	        // A message from the latest validation run wins over the base error, so a property
	        // with a validation issue shows that message whatever the base reports.
	        string error = _validationErrors.ContainsKey(propertyName) ? _validationErrors[propertyName] : base.GetPropertyError(propertyName);
            if (string.IsNullOrWhiteSpace(error))
                _propertyErrors.Remove(propertyName);
            else
                _propertyErrors.Add(propertyName);
            return error;
        }

	    protected virtual void ValidationService_ValidationCompleted(object sender, Velroren.Production.Engineering.Model.StandardDomain.ValidateArgs e)
	    {
	        // Clearing first means that a run with no issues, or with null Issues, removes every
	        // earlier message.
	        _validationErrors.Clear();
            if (e.Issues == null)
                return;
            // ReferenceEquals keeps issues owned by this exact data source object; issues on other
            // objects are skipped even if those objects compare equal.
            var validationIssues = e.Issues.Where(x => ReferenceEquals(x.PropertyOwner, DataSource)).ToList();
            validationIssues = AddBoreholeDiameterToValidationIssues(e, validationIssues);
            foreach (Velroren.Production.Engineering.Model.StandardDomain.ValidationIssue validationIssue in validationIssues)
            {
                string key = validationIssue.Property;
                _validationErrors[key] = validationIssue.Message;
            }

	        // The notifications are deferred through BeginInvoke at Background priority rather
	        // than raised inside the validation callback.
	        this.BeginInvoke(TriggerValidationErrors, System.Windows.Threading.DispatcherPriority.Background);
	    }

	    protected void TriggerValidationErrors()
	    {
	        // Every model property is re-raised, not just the ones with errors, so a field whose
	        // error was just cleared also refreshes.
	        foreach (var trilinearModelProperty in TrilinearModelProperties)
	        {
	            OnPropertyChanged(trilinearModelProperty);
	        }
	    }

        private void DataSource_Changed(object sender, Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectChangeEventArgs e)
	    {
	        // A change to IsGasModel is included because the getter reads the completion's gas
	        // flag.
	        if(e.PropertyNames.Contains(nameof(Velroren.Production.Engineering.Model.StandardDomain.TrilinearTransientModel.UseVogelBelowBubblePoint)) || 
	            e.PropertyNames.Contains(nameof(Velroren.Production.Engineering.Model.StandardDomain.TrilinearTransientModel.IsGasModel)))
	            OnPropertyChanged(() => IsVogelBelowBubblePoint);
	    }
	}


    ///<summary>
    ///Represents the view model for a workspace.
    ///</summary>
    public abstract class IPRModelViewModel <T> : Velroren.Production.Engineering.Common.DomainObjectPropertyBagViewModel<T>, IIPRModelViewModel, System.IDisposable
        where T : Velroren.Production.Engineering.Model.StandardDomain.CompletionModel
    {
        #region Private Fields
        /// <summary>
        /// Number of curve points requested from the engine for each IPR calculation.
        /// </summary>
        private const int _NumberOfIPRPoints = 50;
        /// <summary>
        /// Fixed at construction; when false, UpdateCurve returns at once and no chart content is
        /// produced.
        /// </summary>
        private readonly bool _performCalculation;
        /// <summary>
        /// Re-entry guard for UpdateCurve; it is cleared on every early exit, when starting the
        /// task throws, in OnFailure, and once results are applied.
        /// </summary>
        private bool _updatingCurve;
        private Velroren.Production.Engineering.Model.Infrastructure.Subscription.ISubscription _fluidLinkSubscription;
        private Velroren.Production.Engineering.Model.Infrastructure.Subscription.ISubscription _skinSubscription;
        /// <summary>
        /// Most recent engine task; CancelCalculationTask checks its status to decide whether to
        /// cancel.
        /// </summary>
        private System.Threading.Tasks.Task _pressureCalculationTask;
        /// <summary>
        /// Restarted for each engine run and read by the error callback to decide whether to abort.
        /// </summary>
        private System.Diagnostics.Stopwatch _watchTimerForIPR;
        /// <summary>
        /// Once 10000 ms (10 s) have passed since the engine call began, the next error message
        /// aborts the calculation.
        /// </summary>
        const int WaitingMilliSecondsForResponse = 10000;
        private Velroren.Production.Engineering.Views.Well.ISkinViewModel _skinViewModel;
        private Velroren.Production.Engineering.Views.Well.IFluidLinkViewModel _fluidLinkViewModel;
        #endregion

        #region Protected Constructors
        /// <summary>
        /// Initializes a new instance of the IPRModelViewModel class.
        /// </summary>
        protected IPRModelViewModel(T model, Velroren.Production.Engineering.Views.Well.IFluidLinkViewModel link, Velroren.Production.Engineering.Views.Well.ISkinViewModel skin = null, bool performCalculation = true)
            : base(model)
        {
            this.SkinViewModel = skin;

            // The fluid link is required while the skin may be null; the skin setter has already
            // run by this point.
            if (link == null)
                throw new System.ArgumentNullException("link");
            this.FluidLinkViewModel = link;
            this._updatingCurve = false;
            this._performCalculation = performCalculation;

            this.ChartAreaViewModel = this.RegisterContent(new Velroren.Production.Engineering.UI.Chart.ChartAreaDefinition());
            // The legend starts unchecked and its visibility does not follow the number of series.
            ChartAreaViewModel.Legend.IsChecked = false;
            ChartAreaViewModel.Legend.IsVisibleBasedOnSeriesCount = false;

            // Listening to its own notifications lets any property raised on this view model feed
            // UpdatePending.
            this.RegisterSubscription(new Velroren.Production.Engineering.Model.Infrastructure.Subscription.NotifyPropertyChangedSubscription(this, IPRModelViewModel_PropertyChanged, false));
        }
        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            // Cancellation happens before base disposal so that a running engine task sees its
            // token cancelled.
            CancelCalculationTask();
            base.Dispose(disposing);
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Set by the property-change handlers and by the IPRCalculationBasis setter; only a valid,
        /// supported Update clears it.
        /// </summary>
        public bool UpdatePending { get; protected set; }

        public bool UseTestData => ((Velroren.Production.Engineering.Model.StandardDomain.CompletionModel)base.DataSource).FluidLink.UseTestData;

        /// <summary>
        /// Gets the caption for this workspace.
        /// </summary>
        public override string Title
        {
            get
            {
                var link = ((Velroren.Production.Engineering.Model.StandardDomain.CompletionModel)this.DataSource).FluidLink;
                // With no fluid link the title is empty; otherwise it is the display text for the
                // link's IPR model type.
                return link == null
					? string.Empty
					: new Velroren.Production.Engineering.UI.Converters.EnumResource(link.GetIPRModelType()).DisplayValue;
            }
        }

        #region Skin
        /// <summary>
        /// Gets the ISkinViewModel instance object.
        /// </summary>
        public Velroren.Production.Engineering.Views.Well.ISkinViewModel SkinViewModel
        {
            get { return this._skinViewModel; }
            private set
            {
                // The old subscription and content are released before the new value is stored, so
                // a replaced skin no longer marks updates; null leaves no skin registered.
                _skinSubscription?.Dispose();
                UnregisterContent(this._skinViewModel);
                this._skinViewModel = value;
                _skinSubscription = null;
                if (this._skinViewModel != null)
                {
                    base.RegisterContent(this._skinViewModel);
                    _skinSubscription = this.RegisterSubscription(new Velroren.Production.Engineering.Model.Infrastructure.Subscription.NotifyPropertyChangedSubscription(this._skinViewModel, SkinViewModel_PropertyChanged, false));
                }
                this.OnPropertyChanged("SkinViewModel");
            }
        }
        #endregion
        /// <summary>
        /// Gets the ChartAreaViewModel instance object.
        /// </summary>
        public Velroren.Production.Engineering.UI.Chart.ChartAreaDefinition ChartAreaViewModel { get; }

        #region FluidLink


        /// <summary>
        /// Gets the IFluidLinkViewModel instance object, which wraps the FluidLink domain object.
        /// </summary>
        public Velroren.Production.Engineering.Views.Well.IFluidLinkViewModel FluidLinkViewModel
        {
            get { return this._fluidLinkViewModel; }
            private set
            {
                // Same swap as the skin setter, except that the fluid link view model is not
                // registered as content.
                _fluidLinkSubscription?.Dispose();
                this._fluidLinkViewModel = value;
                _fluidLinkSubscription = null;
                if (this._fluidLinkViewModel != null)
                    _fluidLinkSubscription = this.RegisterSubscription(new Velroren.Production.Engineering.Model.Infrastructure.Subscription.NotifyPropertyChangedSubscription(this._fluidLinkViewModel, FluidLinkViewModel_PropertyChanged, false));
                this.OnPropertyChanged("FluidLinkViewModel");
            }
        }
        #endregion

        /// <summary>
        /// Identifies whether it is possible to add test points
        /// </summary>
        public bool CanAddTestPoints
        {
            get
            {
                return ((Velroren.Production.Engineering.Model.StandardDomain.CompletionModel)this.DataSource).FluidLink.TestData != null;
            }
        }

        /// <summary>
        /// Identifies whether it is possible to delete test points
        /// </summary>
        public bool CanDeleteTestPoints
        {
            get
            {
                // Deleting is allowed only while more than MinTestPoints remain: with the default
                // of 3, four points allow one deletion and three allow none.
                return ((Velroren.Production.Engineering.Model.StandardDomain.CompletionModel)this.DataSource).FluidLink.TestData != null &&
                       ((Velroren.Production.Engineering.Model.StandardDomain.CompletionModel)this.DataSource).FluidLink.TestData.Count() > this.MinTestPoints;
            }
        }

        /// <summary>
        /// Identifies whether it is possible to use test data for IPR Calculation
        /// </summary>
        public bool CanUseTestDataForIPRCalulation
        {
            get
            {
                return ((Velroren.Production.Engineering.Model.StandardDomain.CompletionModel)this.DataSource).CanUseTestDataForIPRCalculation;
            }
        }

        /// <summary>
        /// Indicates the basis for IPR calculation (Gas or Liquid)
        /// </summary>
        public Velroren.Production.Engineering.Views.Well.IPRCalculationBasis IPRCalculationBasis
        {
            get
            {
                return ((Velroren.Production.Engineering.Model.StandardDomain.CompletionModel)(this.DataSource)).IsGasCompletion
                    ? Velroren.Production.Engineering.Views.Well.IPRCalculationBasis.Gas : Velroren.Production.Engineering.Views.Well.IPRCalculationBasis.Liquid;
            }
            set
            {
                // Only a real change writes IsGasModel, raises the notification and marks an
                // update; assigning the current basis does nothing.
                if (this.IPRCalculationBasis != value)
                {
                    this.SetValue("IsGasModel", value == Velroren.Production.Engineering.Views.Well.IPRCalculationBasis.Gas);
                    this.OnPropertyChanged("IPRCalculationBasis");
                    this.UpdatePending = true;
                }
            }
        }

        /// <summary>
        /// Indicates whether this IPRModel has a goodness of fit curve associated with it   
        /// </summary>
        public virtual bool HasIPRCalculationBasis => true;

        /// <summary>
        /// Indicates whether this IPRModel's goodness of fit curve is visible  
        /// </summary>
        public virtual bool IPRCurveInfoVisible => false;

        /// <summary>
        /// Indicates if IPRCalculationBasis is a conditional property
        /// </summary>
        public bool IsConditionalIPRCalculationBasis
        {
            get
            {
                // Conditional when the property bag exposes IsGasModel; SingleOrDefault throws if
                // that name appears more than once.
                var prop = this.ObjectProperties.SingleOrDefault(item => item.Name == "IsGasModel");
                return prop != null;
            }
        }

        /// <summary>
        /// Defines if the test type is conditional for this model
        /// </summary>
        public virtual bool IsConditionalTestType => true;

        public virtual int DefaultNumberOfTestPoints => 5;

        public virtual int MinTestPoints => 3;

        public virtual bool IsSupportedByOS => true;

        public virtual bool PerformCalculation => this._performCalculation;

        /// <summary>
        /// An exact type comparison, so only DistributedCompletionModel itself is excluded and its
        /// subclasses still count as supported.
        /// </summary>
        public bool IsCurveSupported => base.DataSource.GetType() != typeof(Velroren.Production.Engineering.Model.StandardDomain.DistributedCompletionModel);

        /// <summary>
        /// Indicates whether this IPRModel needs fracture configuration to be able to show IPR correctly   
        /// </summary>
        public virtual bool HasFractureConfiguration => false;

        /// <summary>
        /// Gets the IPRModel from the Domain
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.CompletionModel Model
        {
            get
            {
                return (Velroren.Production.Engineering.Model.StandardDomain.CompletionModel)base.DataSource;
            }
        }

        #endregion

        #region Public methods
        public void ForceChartReset()
        {
            // Clears series without the IsInitialized check that Update applies.
            ChartAreaViewModel.ClearAllSeries();
        }

        /// <summary>
        /// Updates this workspace.
        /// </summary>
        public void Update(bool valid)
        {
            // With nothing pending, Update only stops a running calculation and leaves the chart
            // untouched.
            if (!UpdatePending)
            {
                CancelCalculationTask();
                return;
            }

            if (ChartAreaViewModel.IsInitialized)
                ChartAreaViewModel.ClearAllSeries();
            // An invalid state clears the chart and cancels, but UpdatePending stays true, so the
            // next valid call redraws.
            if (valid)
            {
                // An unsupported model also leaves UpdatePending true.
                if (!this.IsSupportedByOS)
                {
                    CancelCalculationTask();
                    return;
                }

                UpdateCurve();
                if (SkinViewModel != null)
                    SkinViewModel.Update();
                // The flag is cleared once the engine calculation has been queued; the curve
                // arrives later through the task continuations.
                UpdatePending = false;
                return;
            }
            CancelCalculationTask();
        }

        /// <summary>
        /// Get if the Curve was updated.
        /// </summary>
        protected virtual bool UpdateCurveRequired(string property)
        {
            // By default every property change marks an update; subclasses can narrow this, as the
            // Vogel model does.
            return true;
        }

        /// <summary>
        /// Called by UpdateCurve only for MultiPointIPRModel when test data cannot be used; it does
        /// nothing here.
        /// </summary>
        protected virtual void Calculate()
        {

        }

        /// <summary>
        /// Adds BoreholeDiameter issues owned by the outer casing section found at the top measured
        /// depth of the downhole location. The list comes back unchanged when there is no location
        /// or no section at that depth.
        /// </summary>
        protected System.Collections.Generic.List<Velroren.Production.Engineering.Model.StandardDomain.ValidationIssue> AddBoreholeDiameterToValidationIssues(Velroren.Production.Engineering.Model.StandardDomain.ValidateArgs e, System.Collections.Generic.List<Velroren.Production.Engineering.Model.StandardDomain.ValidationIssue> validationIssues)
        {
            var loc = this.Model.DownholeLocation;
            if (loc == null)
                return validationIssues;

            var tubingSection = ((Velroren.Production.Engineering.Model.StandardDomain.CompletionModel)this.DataSource).FluidLink.WellString.GetOuterCasingAtDepth(loc.TopMeasuredDepth, true);
            if (tubingSection != null)
                validationIssues = validationIssues.Concat(e.Issues.Where(x => ReferenceEquals(x.PropertyOwner, tubingSection)
                                                                               && x.Property == nameof(Velroren.Production.Engineering.Model.StandardDomain.TubingSection.BoreholeDiameter)))
                    .ToList();
            return validationIssues;
        }

        /// <summary>
        /// Content may be added once the chart is initialized, or at any time while it holds no
        /// series.
        /// </summary>
        private bool CanAddToChart =>
            ChartAreaViewModel.IsInitialized || !ChartAreaViewModel.Series.Any();

        /// <summary>
        /// Gets the curve points async and updates the charts.
        /// </summary>
        private void UpdateCurve()
        {
            // Bails out when a curve update is already running, calculation is disabled, the fluid
            // link is a null object, or the chart cannot take series.
            if (this._updatingCurve || !this._performCalculation || Velroren.Production.Engineering.Model.StandardDomain.DataHelper.IsNullObject(((Velroren.Production.Engineering.Model.StandardDomain.CompletionModel)this.DataSource).FluidLink) || !this.CanAddToChart)
                return;

            this._updatingCurve = true;
            ChartAreaViewModel.Invalidate();
            var link = ((Velroren.Production.Engineering.Model.StandardDomain.CompletionModel)this.DataSource).FluidLink;
            // Test points are plotted only when the model allows test data and the link uses it;
            // the Calculate hook runs only when test data is not allowed and the data source is
            // exactly a MultiPointIPRModel.
            if (this.CanUseTestDataForIPRCalulation)
            {
                if (link.UseTestData)
                {
                    var results = ((Velroren.Production.Engineering.Model.StandardDomain.CompletionModel)this.DataSource).ValidTestPoints;
                    if (results != null && results.Any())
                    {
                        // The flow axis uses gas or liquid units based on the completion type, the
                        // same rule UpdateIprCurves applies, so both series share axes.
                        var qrates = new Velroren.Production.Engineering.UI.Chart.NumericParameterData(Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.Flowrate_Abbreviation, ((Velroren.Production.Engineering.Model.StandardDomain.CompletionModel)this.DataSource).IsGasCompletion ? "Gas_Flowrate" : "Liquid_Flowrate");
                        var pwfs = new Velroren.Production.Engineering.UI.Chart.NumericParameterData(Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.WellBottomHolePressureFlowing_Abbreviation, "Pressure");

                        foreach (var result in results)
                        {
                            // Null-object results are skipped for both arrays at once, so flow
                            // rates and pressures stay paired by index.
                            if (!Velroren.Production.Engineering.Model.StandardDomain.DataHelper.IsNullObject(result))
                            {
                                qrates.Add(((Velroren.Production.Engineering.Model.StandardDomain.CompletionModel)this.DataSource).IsGasCompletion ? result.GasFlowRate : result.LiquidFlowRate);
                                pwfs.Add(result.BottomHoleFlowingPressure);
                            }
                        }

                        // Test data is drawn as a point series named "Test " plus the pressure
                        // parameter's name, with point size 5 when the series is returned.
                        var testData = ChartAreaViewModel.AddSeries("Test " + pwfs.Parameter.Name, qrates, pwfs, Velroren.Production.Engineering.UI.Chart.SeriesStyleType.Point, Velroren.Production.Engineering.UI.Chart.SeriesSortOrder.None, Velroren.Production.Engineering.UI.Chart.AxisPosition.UnSpecified, Velroren.Production.Engineering.UI.Chart.AxisPosition.UnSpecified, true, true);
                        if (testData != null)
                            testData.PointSize = 5;
                    }
                }
            }
            else if (base.DataSource.GetType() == typeof(Velroren.Production.Engineering.Model.StandardDomain.MultiPointIPRModel))
            {
                Calculate();
            }
            // Any earlier engine task is cancelled before a new one can start, on the test-data
            // path as well.
            CancelCalculationTask();

            var pe = link as Velroren.Production.Engineering.Model.StandardDomain.Perforation;

            // The engine curve is calculated only when the link is an active Perforation, the
            // fluid link view model is valid and the model type supports curves.
            var updateCurve = pe != null && pe.IsActive
                              && this.FluidLinkViewModel.IsValid && IsCurveSupported;

            if (!updateCurve)
            {
                this._updatingCurve = false;
                return;
            }

            // The busy indicator is set before queuing; CancelCalculationTask, OnFailure and the
            // result handler all clear it.
            this.FluidLinkViewModel.EngineIsCalculating = true;
            // The task start is deferred through BeginInvoke at ApplicationIdle priority.
            this.BeginInvoke(() => StartEngineCalculationTask(pe), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

        private void StartEngineCalculationTask(Velroren.Production.Engineering.Model.StandardDomain.Perforation perforation)
        {
            try
            {
                // The calculation runs off the UI thread and is tied to the shared cancellation
                // token. The first continuation runs only when the calculation completes normally.
                // The second continuation is attached to the calculation itself and runs when it
                // faults or is cancelled. If starting throws, the error is logged and the re-entry
                // flag is cleared so a later update can try again.
                var calculationTask = System.Threading.Tasks.Task.Factory.StartNew(() => CalculatePressureAndRateAsync(perforation),CancellationTokenSource.Token);
                calculationTask.ContinueWith(OnSuccess, System.Threading.Tasks.TaskContinuationOptions.OnlyOnRanToCompletion);
                calculationTask.ContinueWith(OnFailure, System.Threading.Tasks.TaskContinuationOptions.NotOnRanToCompletion);
                // Stored so that a later CancelCalculationTask can inspect its status.
                _pressureCalculationTask = calculationTask;
            }
            catch (System.Exception ex)
            {
                Velroren.Production.Engineering.Model.Infrastructure.System.NuLogger.Error("Pressure rate calculation failed/Canceled for " + perforation.Name, ex);
                this._updatingCurve = false;
            }
        }

        private void CancelCalculationTask()
        {
            this.FluidLinkViewModel.EngineIsCalculating = false;
            if (this._pressureCalculationTask == null)
                return;
            // Cancellation is requested only while the task has not yet reached a final state, and a
            // new source is then taken so that the next run does not start cancelled. A task that has
            // already completed, faulted or been cancelled is left alone. The calculating indicator
            // is cleared first in every case, including when no task exists.
            switch (this._pressureCalculationTask.Status)
            {
                case System.Threading.Tasks.TaskStatus.Created:
                case System.Threading.Tasks.TaskStatus.WaitingForActivation:
                case System.Threading.Tasks.TaskStatus.WaitingToRun:
                case System.Threading.Tasks.TaskStatus.Running:
                case System.Threading.Tasks.TaskStatus.WaitingForChildrenToComplete:
                    CancellationTokenSource.Cancel();
                    CancellationTokenSource = new System.Threading.CancellationTokenSource();
                    break;
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Runs for faulted or cancelled calculations; it only resets the re-entry flag and the
        /// busy indicator through BeginInvoke, so no curve is drawn.
        /// </summary>
        private void OnFailure(System.Threading.Tasks.Task obj)
        {
            this.BeginInvoke(() =>
            {
                this._updatingCurve = false;
                this.FluidLinkViewModel.EngineIsCalculating = false;
            }, System.Windows.Threading.DispatcherPriority.Background);
        }

        private void OnSuccess(System.Threading.Tasks.Task<PressureRateResult> res)
        {
            // Reading Result is valid here because this continuation runs only when the task ran
            // to completion.
            this.BeginInvoke(() => UpdateAfterPressureRateCalculation(res.Result), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

        private void UpdateAfterPressureRateCalculation(PressureRateResult res)
        {
            this._updatingCurve = false;
            this.FluidLinkViewModel.EngineIsCalculating = false;

            // When the engine reports failure or either array is missing, the flags are still
            // cleared but no IPR line is added.
            if (!res.IsValid)
                return;

            UpdateIprCurves(res.Qrate, res.Pwf);
        }

        /// <summary>
        /// Each engine message goes to a reporter labelled with this view model's Title. Past the
        /// 10 s limit the stopwatch stops and an exception carrying the message is thrown: a
        /// message at 8000 ms is only reported, one at 12000 ms throws, and if the exception
        /// escapes GenerateIPRCurve the task faults and OnFailure runs.
        /// </summary>
        private void GenerateIPRCurveErrorCallBack(string location, ref int taskID, ref int severity, string message)
        {
            var retrieval = new Velroren.Production.Engineering.Model.StandardDomain.Extension.EngineMessageReporter(this.Title);
            retrieval.OnErrorMessage(location, ref taskID, ref severity, message);
            if (this._watchTimerForIPR.IsRunning && this._watchTimerForIPR.ElapsedMilliseconds > WaitingMilliSecondsForResponse)
            {
                this._watchTimerForIPR.Stop();
                throw new System.Exception(message);
            }
        }

        /// <summary>
        /// Runs on the worker task: it fetches the provider from the service directory on each run,
        /// asks for 50 points in the fluid link's fluid mode and discards the third output.
        /// </summary>
        private PressureRateResult CalculatePressureAndRateAsync(Velroren.Production.Engineering.Model.StandardDomain.Perforation perforation)
        {
            var manager = Velroren.Production.Engineering.Model.Infrastructure.Basics.ServiceDirectory.GetService<Velroren.Production.Engineering.Model.StandardDomain.IEngineCompletionCalculationProvider>();
            this._watchTimerForIPR = System.Diagnostics.Stopwatch.StartNew();
            var success = manager.GenerateIPRCurve(perforation, _NumberOfIPRPoints, this._fluidLinkViewModel.FluidMode, out var qrate, out var pwf, out var ignored, GenerateIPRCurveErrorCallBack);
            var res = new PressureRateResult
            {
                Success = success,
                Pwf = pwf,
                Qrate = qrate
            };
            this._watchTimerForIPR.Stop();
            return res;
        }

        /// <summary>
        /// Draws the engine arrays as a line series with hidden markers, using the same axis
        /// parameters as the test-point series.
        /// </summary>
        private void UpdateIprCurves(double[] qrate, double[] pwf)
        {
            var qrates = new Velroren.Production.Engineering.UI.Chart.NumericParameterData(Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.Flowrate_Abbreviation,
                ((Velroren.Production.Engineering.Model.StandardDomain.CompletionModel)this.DataSource).IsGasCompletion ? "Gas_Flowrate" : "Liquid_Flowrate");
            qrates.AddRange(qrate);

            var pwfs = new Velroren.Production.Engineering.UI.Chart.NumericParameterData(Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.WellBottomHolePressureFlowing_Abbreviation, "Pressure");
            pwfs.AddRange(pwf);

            var series = ChartAreaViewModel.AddSeries(pwfs.Parameter.Name, qrates, pwfs,
                Velroren.Production.Engineering.UI.Chart.SeriesStyleType.Line, Velroren.Production.Engineering.UI.Chart.SeriesSortOrder.None, Velroren.Production.Engineering.UI.Chart.AxisPosition.UnSpecified, Velroren.Production.Engineering.UI.Chart.AxisPosition.UnSpecified, true, true);
            series.PointsVisible = false;
        }

        /// <summary>
        /// IsGasModel re-raises the basis and gas-completion properties. UseTestData, or any name
        /// accepted by UpdateCurveRequired, marks an update, and SlopeN additionally re-raises
        /// BackPressureSlopeN.
        /// </summary>
        private void IPRModelViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsGasModel")
            {
                this.OnPropertyChanged("IPRCalculationBasis");
                this.OnPropertyChanged("IsGasCompletion");
                this.UpdatePending = true;
            }
            else if (e.PropertyName == "UseTestData"
                     || this.UpdateCurveRequired(e.PropertyName))
            {
                this.UpdatePending = true;
                if (e.PropertyName == "SlopeN")
                {
                    this.OnPropertyChanged("BackPressureSlopeN");
                }
            }
        }

        private void SkinViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Routes skin changes through the main handler first, then marks an update regardless
            // of whether UpdateCurveRequired accepted the property name.
            IPRModelViewModel_PropertyChanged(sender, e);
            this.UpdatePending = true;
        }

        private void FluidLinkViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Test-data changes refresh the add and delete availability; every fluid link change,
            // listed or not, marks an update.
            switch (e.PropertyName)
            {
                case "IPRCurveTestData":
                    this.OnPropertyChanged("CanAddTestPoints");
                    this.OnPropertyChanged("CanDeleteTestPoints");
                    break;
                case "UseTestData":
                    this.OnPropertyChanged("UseTestData");
                    break;
            }
            UpdatePending = true;
        }

        bool Velroren.Production.Engineering.Views.Well.IIPRModelViewModel.IsValid
        {
            get
            {
                // The interface member exposes the base property-bag validity unchanged.
                return base.IsValid;
            }
        }

        /// <summary>
        /// Carries engine output from the worker task back to the UI update; IsValid requires
        /// success and both arrays to be present.
        /// </summary>
        private class PressureRateResult
        {
            public bool Success { get; set; }

            public double[] Pwf { get; set; }

            public double[] Qrate { get; set; }

            public bool IsValid => Success && Pwf != null && Qrate != null;
        }
        #endregion
    }
}
