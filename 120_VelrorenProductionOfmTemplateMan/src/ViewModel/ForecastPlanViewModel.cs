/*
 * Presents one forecast plan of a template to the view as bindable properties, and marks the
 * parent template dirty whenever a setting changes. UpdateModel casts the plan to a rate plan or a
 * ratio plan. It then picks the method-specific sub-plan for the current forecast type and
 * rebuilds Schedules, a list whose first entry is this instance, followed by one entry per segment
 * or method. Most setters write straight into the model, call UpdateForecastPlan and then raise
 * their own change notification. UpdateApiForecastPlan is the separate step that pushes the plans
 * through the plugin service and clears the dirty flag when every push succeeds.
 */
namespace Velroren.Production.Ofm.TemplateManager.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using Velroren.Production.Ofm.Api;
    using Velroren.Production.Ofm.Api.Dca;
    using Velroren.Production.Ofm.Common.Extensions;
    using static Velroren.Production.Ofm.Common.OfmServices;
    using Velroren.Production.Ofm.Common.TemplateModels;
    using Velroren.Production.Ofm.Common.Utilities;

    /// <summary>
    /// Model to take care of all the view logic for Historical 
    /// </summary>
    public class ForecastPlanViewModel : ForecastViewModel
    {
        /// <summary>
        /// View models shown for the plan, rebuilt by BuildSchedules on each plan selection; the
        /// first entry is this instance.
        /// </summary>
        private ObservableCollection<ForecastViewModel> schedules;
        /// <summary>
        /// Method-specific sub-plan taken from ForecastModel by SetSelectedPlan; most Arps b-value
        /// properties act on it only when it is an ArpsForecastPlan.
        /// </summary>
        private IMethodPlan _methodPlan;
        /// <summary>
        /// Set from the model by an "as" cast, so it is null whenever the model is not a
        /// ForecastPlan.
        /// </summary>
        private ForecastPlan forecastModel;
        /// <summary>
        /// Set from the model by an "as" cast, so it is null whenever the model is not a
        /// RatioForecastPlan; Units and RateVariableName fall back to it.
        /// </summary>
        private RatioForecastPlan ratioModel;
        /// <summary>
        /// Raised only while DateType replaces a MinValue report date, so the ReportDate setter
        /// stores the value but skips its own dirty marking and notification.
        /// </summary>
        private bool reportDateNoEvent;
        /// <summary>
        /// Builds the view model around a plan and its owning template; the schedule list is ready
        /// when the constructor returns.
        /// </summary>
        public ForecastPlanViewModel(ForecastTemplateViewModel parent, IForecastPlan model)
        {
            // Doing magic to avoid recursive initialization
            DoNotUpdatePlan = true;
            try
            {
                // A fresh identifier per instance, so two view models of the same plan still have
                // distinct ids; UpdateModel never changes it.
                this.Id = Guid.NewGuid().ToString();
                // Parent is assigned before UpdateModel because the schedule view models built
                // inside it receive this instance and may reach Parent.
                this.Parent = parent;
                UpdateModel(model);
            }
            finally
            {
                // Cleared in finally so that a throw from UpdateModel cannot leave dirty marking
                // switched off for a surviving instance.
                DoNotUpdatePlan = false;
            }
        }

        /// <summary>
        /// Swaps in a new plan. It recasts it to the rate and ratio forms, then reselects the
        /// sub-plan and rebuilds Schedules, which replaces the old collection. The casts must come
        /// first because SetSelectedPlan reads ForecastModel and, through ForecastTypeOption, the
        /// Model's method.
        /// </summary>
        public void UpdateModel(IForecastPlan model)
        {
            this.Model = model;
            this.ForecastModel = model as ForecastPlan;
            this.RatioModel = model as RatioForecastPlan;
            this.SetSelectedPlan();
        }

        /// <summary>
        /// When set this instance avoids updating the plan
        /// </summary>
        private bool DoNotUpdatePlan { get; }

        /// <summary>
        /// Gets or sets the selected method plan
        /// </summary>
        public IMethodPlan MethodPlan
        {
            get => this._methodPlan;
            set
            {
                this._methodPlan = value;
                this.OnPropertyChanged(nameof(this.MethodPlan));
            }
        }

        /// <summary>
        /// Gets a value indicating validate option
        /// </summary>
        public bool ValidateOption
        {
            // Only the Calculated option can be invalid. It is valid when Schedules holds a
            // CalculatedForecastViewModel whose DoNotUpdateCalculated is false; if no such entry
            // exists the result is false. Every other option returns true.
            get
            {
                // This is bad code follows hack to avoid trashing the calculated forecast when selecting other options
                if (this.ForecastTypeOption == ForecastTypeOptions.Calculated)
                {
                    return this.Schedules.FirstOrDefault(x => x is CalculatedForecastViewModel) is CalculatedForecastViewModel calcPlan && !calcPlan.DoNotUpdateCalculated;
                }

                return true;
            }
        }

        /// <summary>
        /// Convenient way to generate the real Arps segments or dummy empty one
        /// </summary>
        internal List<ArpsSegmentDefinition> Segments
        {
            // For an Arps plan this returns the plan's own SegmentDefinitions value. For anything
            // else it returns a new empty list on each call, so additions to that list reach no
            // plan.
            get
            {
                if (this.MethodPlan != null)
                {
                    switch (this.MethodPlan.Method)
                    {
                        case ForecastMethod.Arps:
                            // The cast relies on a plan whose Method is Arps being an
                            // ArpsForecastPlan; any other type there makes the cast throw
                            // InvalidCastException.
                            return ((ArpsForecastPlan)this.MethodPlan).SegmentDefinitions;
                    }
                }

                return new List<ArpsSegmentDefinition>();
            }
        }

        public override string Title => "Historical";
        public ForecastTemplateViewModel Parent { get; set; }

        /// <summary>
        /// Gets the Base model created by the plugin
        /// </summary>
        public IForecastPlan Model { get; private set; }

        /// <summary>
        /// Gets or sets the forecast model.
        /// </summary>
        public ForecastPlan ForecastModel
        {
            // Units is notified too, because it is derived from this plan's rate variable.
            get { return this.forecastModel; }
            set
            {
                this.forecastModel = value;
                this.OnPropertyChanged(nameof(this.ForecastModel));
                this.OnPropertyChanged(nameof(this.Units));
            }
        }

        internal RatioForecastPlan RatioModel
        {
            get => this.ratioModel;
            set
            {
                // Units is notified here as well, since it falls back to the ratio variable when
                // there is no rate plan variable.
                this.ratioModel = value;
                this.OnPropertyChanged(nameof(this.RatioModel));
                this.OnPropertyChanged(nameof(this.Units));
            }
        }

        public string Units
        {
            get 
            {
                // The rate plan's variable wins; the ratio variable is used only when there is no
                // rate variable, and a null display string from the service becomes empty.
                if(this.ForecastModel?.RateVariable != null)
                {
                    return TemplateManagerAnalysis.WorkspaceService.DisplayUnitsWithMultiplierName(
                       this.ForecastModel.RateVariable,
                       this.ForecastModel.RateVariable.OutputMultiplier) ?? string.Empty;
                } else if (this.RatioModel?.RatioVariable != null)
                {
                    return TemplateManagerAnalysis.WorkspaceService.DisplayUnitsWithMultiplierName(
                       this.RatioModel.RatioVariable, 
                       this.RatioModel.RatioVariable.OutputMultiplier) ?? string.Empty;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Lets outside code refresh the unit text after it changes something Units depends on
        /// without going through these setters.
        /// </summary>
        public void TriggerUnitsPropertyChanged()
        {
            this.OnPropertyChanged(nameof(this.Units));
        }


        /// <summary>
        /// Gets or sets the forecast option method
        /// </summary>
        public ForecastTypeOptions ForecastTypeOption
        {
            // Has no backing field: it is recomputed from Model.Method on every read, so Model
            // must be non-null here.
            get => this.Model.Method.ToForecastTypeOptions();
            set
            {
                // An unchanged option returns early, so the schedules are not rebuilt and nothing
                // is marked dirty.
                if (this.Model.Method.ToForecastTypeOptions() == value)
                {
                    return;
                }

                // Order matters: the method is written first, then SetSelectedPlan picks the
                // matching sub-plan and rebuilds Schedules. Only after that can ValidateOption
                // inspect the new calculated entry.
                this.Model.Method = value.ToForecastMethod();
                this.SetSelectedPlan();
                this.OnPropertyChanged(nameof(this.ForecastTypeOption));

                // When the new Calculated entry is flagged DoNotUpdateCalculated, the option
                // change is still stored and notified, but the template is not marked dirty and
                // the schedules are not told.
                if (!this.ValidateOption)
                {
                    return;
                }

                this.UpdateForecastPlan();
                this.UpdateScheduleForecastOption();
            }
        }

        /// <summary>
        /// Reads Model.Phase without a null check, so it requires a phase; PhaseName instead yields
        /// null when there is none.
        /// </summary>
        public PhaseType PhaseType => this.Model.Phase.PhaseType;

        public string PhaseName => this.Model.Phase?.Name;

        /// <summary>
        /// We are managing this manually transitioning to a standard interface might make this operation redundant
        /// </summary>
        public override string Id { get; }

        /// <summary>
        /// Gets a value indicating whether we will be using the specified calculated option
        /// </summary>
        public bool UseCalculated
        {
            // Only the Calculated option can yield true. With no calculated entry in Schedules it
            // is true; otherwise it is true unless SelectedOption is 0. For example, Calculated
            // with SelectedOption 0 gives false, and Arps always gives false.
            get
            {
                switch (this.ForecastTypeOption)
                {
                    case ForecastTypeOptions.Calculated:
                        return (this.Schedules.FirstOrDefault(x1 => x1 is CalculatedForecastViewModel) is CalculatedForecastViewModel vm) ? vm.SelectedOption != 0 : true;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets or sets the schedules
        /// </summary>
        public ObservableCollection<ForecastViewModel> Schedules
        {
            get { return this.schedules; }
            set
            {
                // The handler is detached from the old collection first, so edits to a replaced
                // list no longer raise Schedules notifications on this instance.
                if (this.schedules != null)
                {
                    this.schedules.CollectionChanged -= this.SchedulesOnCollectionChanged;
                }

                this.schedules = value;
                if (this.schedules != null)
                {
                    this.schedules.CollectionChanged += this.SchedulesOnCollectionChanged;
                }

                this.OnPropertyChanged(nameof(this.Schedules));
            }
        }

        /// <summary>
        /// Any add, remove, replace or reset in the current collection is reported as a change of
        /// the whole Schedules property.
        /// </summary>
        private void SchedulesOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.OnPropertyChanged(nameof(this.Schedules));
        }

        /// <summary>
        /// Gets or sets the filter type.
        /// </summary>
        public DataFilterType FilterType
        {
            // Reads fall back to UserSelection with no model. Writes are ignored with no model or
            // an unchanged value; otherwise the value is stored, the parent is marked dirty and
            // the change is notified. The setters below follow the same pattern unless noted.
            get => this.Model?.DataFilterType ?? DataFilterType.UserSelection;
            set
            {
                if (this.Model == null)
                {
                    return;
                }

                if (this.Model.DataFilterType == value)
                {
                    return;
                }

                this.Model.DataFilterType = value;
                this.UpdateForecastPlan();
                this.OnPropertyChanged(nameof(this.FilterType));
            }
        }

        public ReportDateType DateType
        {
            get => this.Model?.ReportDateTypeMethod ?? ReportDateType.Date;
            set
            {
                if (this.Model == null)
                {
                    return;
                }

                if (this.Model.ReportDateTypeMethod == value)
                {
                    return;
                }

                this.Model.ReportDateTypeMethod = value;
                // Example: the type switches from Date to Variable while the stored report date is
                // DateTime.MinValue; the date becomes today, and the dirty marking happens once,
                // below.
                if (value == ReportDateType.Variable)
                {
                    if (this.ReportDate.HasValue)
                    {
                        if (this.ReportDate.Value == DateTime.MinValue)
                        {
                            // The flag makes the ReportDate setter store today's date but skip its
                            // own UpdateForecastPlan call and notification, leaving those to this
                            // setter.
                            this.reportDateNoEvent = true;
                            try
                            {
                                this.ReportDate = DateTime.Today;
                            }
                            finally
                            {
                                this.reportDateNoEvent = false;
                            }
                        }
                    }
                }

                this.UpdateForecastPlan();
                this.OnPropertyChanged(nameof(this.DateType));
            }
        }

        public DateTime? ReportDate 
        { 
            // Null with no model; otherwise the model's stored date.
            get => this.Model?.ReportDate;
            set
            {
                // A null value is ignored, so the report date cannot be cleared through this
                // property.
                if (!value.HasValue)
                {
                    return;
                }

                if (this.Model == null)
                {
                    return;
                }

                if (this.Model.ReportDate == value)
                {
                    return;
                }

                // The date is written before the suppression check, so reportDateNoEvent skips
                // only the dirty marking and the notification, never the store.
                this.Model.ReportDate = value.Value;
                if (this.reportDateNoEvent)
                {
                    return;
                }

                this.UpdateForecastPlan();
                this.OnPropertyChanged(nameof(this.ReportDate));
            }
        }

        public string ReportVariableName
        {
            // Shows "None" when no report variable is set.
            get => this.Model?.ReportDateVariable?.Name ?? "None";
            set
            {
                if (this.Model == null)
                {
                    return;
                }

                if (this.Model.ReportDateVariable?.Name == value)
                {
                    return;
                }

                // The looked-up variable is stored as returned, with no fallback to the
                // workspace's none variable, unlike the cum and rate variables.
                this.Model.ReportDateVariable = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(value);
                this.UpdateForecastPlan();
                this.OnPropertyChanged(nameof(this.ReportVariableName));
            }
        }

        public double ConfidenceLevel
        {
            // NaN signals that there is no model to read from.
            get => this.Model?.ConfidenceLevel ?? double.NaN;
            set
            {
                if (this.Model == null)
                {
                    return;
                }

                // Compared with the IsEqual extension rather than ==, so a value IsEqual treats as
                // the same is not written and causes no dirty marking.
                if (this.Model.ConfidenceLevel.IsEqual(value))
                {
                    return;
                }

                this.Model.ConfidenceLevel = value;
                this.UpdateForecastPlan();
                this.OnPropertyChanged(nameof(this.ConfidenceLevel));
            }
        }

        public string VariableFilterName
        {
            // Shows "None" when no filter variable is set.
            get => this.Model?.VariableFilter?.Name ?? "None";
            set
            {
                if (this.Model == null)
                {
                    return;
                }

                if (this.Model.VariableFilter?.Name == value)
                {
                    return;
                }

                this.Model.VariableFilter = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(value);
                this.UpdateForecastPlan();
                this.OnPropertyChanged(nameof(this.VariableFilterName));
            }
        }

        public string CumVariableName
        {
            // Without a model or cum variable this shows the name of the workspace's none
            // variable.
            get => this.Model?.CumVariable?.Name ?? TemplateManagerAnalysis.WorkspaceService.GetNoneVariable().Name;
            set
            {
                // No model or equality check here: Model must be set, and setting the same name
                // again still marks the template dirty and notifies. An unknown name stores the
                // none variable.
                this.Model.CumVariable = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(value) ?? TemplateManagerAnalysis.WorkspaceService.GetNoneVariable();
                this.UpdateForecastPlan();
                this.OnPropertyChanged(nameof(this.CumVariableName));
            }
        }

        public string RateVariableName
        {
            // Lookup order is the rate plan's rate variable, then the ratio plan's ratio variable,
            // then the none variable's name.
            get => this.ForecastModel?.RateVariable?.Name ?? this.RatioModel?.RatioVariable?.Name ?? TemplateManagerAnalysis.WorkspaceService.GetNoneVariable().Name;
            set
            {
                // Both plans are written when both are present, and a name that does not resolve
                // stores the none variable; Units is notified because it follows these variables.
                if (this.ForecastModel != null)
                {
                    this.ForecastModel.RateVariable = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(value) ?? TemplateManagerAnalysis.WorkspaceService.GetNoneVariable();
                }

                if (this.RatioModel != null)
                {
                    this.RatioModel.RatioVariable = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(value) ?? TemplateManagerAnalysis.WorkspaceService.GetNoneVariable();
                }

                this.UpdateForecastPlan();
                this.OnPropertyChanged(nameof(this.RateVariableName));
                this.OnPropertyChanged(nameof(this.Units));
            }
        }

        public string DateVariableName
        {
            // Empty text when no date variable is set.
            get => this.Model?.DateVariable?.Name ?? string.Empty;
            set
            {
                // Model must be set; there is no equality check, so every assignment marks the
                // template dirty and notifies, and the lookup result is stored as returned.
                this.Model.DateVariable = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(value);
                this.UpdateForecastPlan();
                this.OnPropertyChanged(nameof(this.DateVariableName));
            }
        }

        /// <summary>
        /// Gets or sets the methodology top BLimit
        /// </summary>
        public BValueLimit BLimit
        {
            // The getter returns the enum default unless the selected method plan is Arps, while
            // the value itself is read from ForecastModel.ArpsPlan.
            get => (this.MethodPlan as ArpsForecastPlan) != null ? this.forecastModel.ArpsPlan.BValueType : default;
            set
            {
                // The setter checks only that an Arps plan exists, not that Arps is selected, and
                // has no equality check, so every write marks the template dirty.
                if (this.ForecastModel?.ArpsPlan == null)
                {
                    return;
                }

                this.forecastModel.ArpsPlan.BValueType = value;
                this.UpdateForecastPlan();
                this.OnPropertyChanged(nameof(this.BLimit));
            }
        }

        /// <summary>
        /// Gets or sets the methodology top DiLimit
        /// </summary>
        public DiValueLimit DiLimit
        {
            // Same rules as BLimit, applied to the Di value type of ForecastModel.ArpsPlan.
            get => (this.MethodPlan as ArpsForecastPlan) != null ? this.forecastModel.ArpsPlan.DiValueType : default;
            set
            {
                if (this.ForecastModel?.ArpsPlan == null)
                {
                    return;
                }

                this.forecastModel.ArpsPlan.DiValueType = value;
                this.UpdateForecastPlan();
                this.OnPropertyChanged(nameof(this.DiLimit));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether we are using or not the Arps DI minimum limit option
        /// </summary>
        public bool UseArpsDiMin
        {
            // The Di limit properties work on ForecastModel.ArpsPlan whichever method is selected,
            // and read as false or 0 when there is no Arps plan.
            get => this.ForecastModel?.ArpsPlan?.UseMinDeclineLimit ?? false;
            set
            {
                if (this.ForecastModel?.ArpsPlan == null)
                {
                    return;
                }

                if (this.ForecastModel.ArpsPlan.UseMinDeclineLimit == value)
                {
                    return;
                }

                this.ForecastModel.ArpsPlan.UseMinDeclineLimit = value;
                this.UpdateForecastPlan();
                this.OnPropertyChanged(nameof(this.UseArpsDiMin));
            }
        }

        /// <summary>
        /// Gets or sets our Arps DI minimum limit option
        /// </summary>
        public double ArpsDiMin
        {
            get => this.ForecastModel?.ArpsPlan?.MinDeclineLimit ?? 0;
            set
            {
                if (this.ForecastModel?.ArpsPlan == null)
                {
                    return;
                }

                // The entered number is converted with the plugin's current decline rate type into
                // the monthly nominal form before the equality check and the store. The getter
                // returns the stored, converted value without converting back.
                var diMinLimit = ((double?)value).ToRateValue(0, PluginManagerFacade.GetDeclineRateType(), DeclineRateFormat.MonthlyNominal, true);
                if (this.ForecastModel.ArpsPlan.MinDeclineLimit.IsEqual(diMinLimit))
                {
                    return;
                }

                this.ForecastModel.ArpsPlan.MinDeclineLimit = diMinLimit;
                this.UpdateForecastPlan();
                this.OnPropertyChanged(nameof(this.ArpsDiMin));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether we are using or not the Arps DI maximum limit option
        /// </summary>
        public bool UseArpsDiMax
        {
            get => this.ForecastModel?.ArpsPlan?.UseMaxDeclineLimit ?? false;
            set
            {
                if (this.ForecastModel?.ArpsPlan == null)
                {
                    return;
                }

                if (this.ForecastModel.ArpsPlan.UseMaxDeclineLimit == value)
                {
                    return;
                }

                this.ForecastModel.ArpsPlan.UseMaxDeclineLimit = value;
                this.UpdateForecastPlan();
                this.OnPropertyChanged(nameof(this.UseArpsDiMax));
            }
        }

        /// <summary>
        /// Gets or sets our Arps DI maximum limit option
        /// </summary>
        public double ArpsDiMax
        {
            get => this.ForecastModel?.ArpsPlan?.MaxDeclineLimit ?? 0;
            set
            {
                if (this.ForecastModel?.ArpsPlan == null)
                {
                    return;
                }

                // Same conversion as ArpsDiMin, so the equality check compares against the
                // converted maximum.
                var diMaxLimit = ((double?)value).ToRateValue(0, PluginManagerFacade.GetDeclineRateType(), DeclineRateFormat.MonthlyNominal, true);
                if (this.ForecastModel.ArpsPlan.MaxDeclineLimit.IsEqual(diMaxLimit))
                {
                    return;
                }

                this.ForecastModel.ArpsPlan.MaxDeclineLimit = diMaxLimit;
                this.UpdateForecastPlan();
                this.OnPropertyChanged(nameof(this.ArpsDiMax));
            }
        }


        /// <summary>
        /// Gets or sets the methodology top level dca analysis option
        /// </summary>
        public ArpsAnalysisType DcaTypeOption
        {
            // Without an Arps plan, the displayed default depends on the phase: rate-cum for gas
            // and rate-time for everything else. This default is shown only and is never stored.
            get => (this.MethodPlan as ArpsForecastPlan)?.AnalysisType ?? (this.PhaseType == PhaseType.Gas ? ArpsAnalysisType.RateCum : ArpsAnalysisType.RateTime);
            set
            {
                // Ignored unless the selected method plan is Arps; only then is there an analysis
                // type to store.
                if (!(this.MethodPlan is ArpsForecastPlan arpsPlan))
                {
                    return;
                }

                if (arpsPlan.AnalysisType == value)
                {
                    return;
                }

                arpsPlan.AnalysisType = value;
                this.UpdateForecastPlan();
                this.OnPropertyChanged(nameof(this.DcaTypeOption));
            }
        }

        /// <summary>
        /// Gets or sets the methodology b minimum
        /// </summary>
        public double ArpsBMinimum
        {
            // The b-value bounds and their switches live on the selected method plan. They read as
            // 0 or false, and writes are ignored, whenever that plan is not Arps.
            get => (this.MethodPlan as ArpsForecastPlan)?.MinBvalue ?? 0;
            set
            {
                if (!(this.MethodPlan is ArpsForecastPlan arpsPlan))
                {
                    return;
                }

                if (arpsPlan.MinBvalue.IsEqual(value))
                {
                    return;
                }

                arpsPlan.MinBvalue = value;
                this.UpdateForecastPlan();
                this.OnPropertyChanged(nameof(this.ArpsBMinimum));
            }
        }

        /// <summary>
        /// Gets or sets the methodology b maximum
        /// </summary>
        public double ArpsBMaximum
        {
            get => (this.MethodPlan as ArpsForecastPlan)?.MaxBvalue ?? 0;
            set
            {
                if (!(this.MethodPlan is ArpsForecastPlan arpsPlan))
                {
                    return;
                }

                if (arpsPlan.MaxBvalue.IsEqual(value))
                {
                    return;
                }

                arpsPlan.MaxBvalue = value;
                this.UpdateForecastPlan();
                this.OnPropertyChanged(nameof(this.ArpsBMaximum));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether use arps B minimum
        /// </summary>
        public bool UseArpsBMin
        {
            get => (this.MethodPlan as ArpsForecastPlan)?.IsMinBvalue ?? false;
            set
            {
                if (!(this.MethodPlan is ArpsForecastPlan arpsPlan))
                {
                    return;
                }

                if (arpsPlan.IsMinBvalue == value)
                {
                    return;
                }

                arpsPlan.IsMinBvalue = value;
                this.UpdateForecastPlan();
                this.OnPropertyChanged(nameof(this.UseArpsBMin));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether use arps B maximum
        /// </summary>
        public bool UseArpsBMax
        {
            get => (this.MethodPlan as ArpsForecastPlan)?.IsMaxBvalue ?? false;
            set
            {
                if (!(this.MethodPlan is ArpsForecastPlan arpsPlan))
                {
                    return;
                }

                if (arpsPlan.IsMaxBvalue  == value)
                {
                    return;
                }

                arpsPlan.IsMaxBvalue = value;
                this.UpdateForecastPlan();
                this.OnPropertyChanged(nameof(this.UseArpsBMax));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the plan is in Monthly rates
        /// </summary>
        public bool IsMonthlyRates
        {
            // Stored on ForecastModel itself rather than on the method plan, so it applies
            // whichever method is selected; reads false when there is no rate plan.
            get => this.ForecastModel?.IsMonthlyRates ?? false;
            set
            {
                if (this.ForecastModel == null)
                {
                    return;
                }

                if (this.ForecastModel.IsMonthlyRates == value)
                {
                    return;
                }

                this.ForecastModel.IsMonthlyRates = value;
                this.UpdateForecastPlan();
                this.OnPropertyChanged(nameof(this.IsMonthlyRates));
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether we are using a userdefined b
        /// </summary>
        public bool IsUserDefinedB
        {
            // False when no Arps plan is selected, since a null BValueType never equals User.
            get => (this.MethodPlan as ArpsForecastPlan)?.BValueType == BValueLimit.User;
            set
            {
                if (!(this.MethodPlan is ArpsForecastPlan arpsPlan))
                {
                    return;
                }

                if ((arpsPlan.BValueType == BValueLimit.User) == value)
                {
                    return;
                }

                // Clearing the user-defined b switches the limit to Optimize, not back to whatever
                // limit type was used before.
                arpsPlan.BValueType = value ? BValueLimit.User : BValueLimit.Optimize;
                this.UpdateForecastPlan();
                this.OnPropertyChanged(nameof(this.IsUserDefinedB));
            }
        }

        /// <summary>
        /// Gets or sets the userdefined b
        /// </summary>
        public double UserDefinedB
        {
            // The user b value is kept on the Arps plan whether or not IsUserDefinedB is on.
            get => (this.MethodPlan as ArpsForecastPlan)?.UserBvalue ?? 0;
            set
            {
                if (!(this.MethodPlan is ArpsForecastPlan arpsPlan))
                {
                    return;
                }

                if (arpsPlan.UserBvalue.IsEqual(value))
                {
                    return;
                }

                arpsPlan.UserBvalue = value;
                this.UpdateForecastPlan();
                this.OnPropertyChanged(nameof(this.UserDefinedB));
            }
        }

        /// <summary>
        /// Gets or sets the arps regression type option
        /// </summary>
        public ArpsRegressionType ArpsHistoricalRegressionType
        {
            // BestFit is shown when no Arps plan is selected.
            get => (this.MethodPlan as ArpsForecastPlan)?.RegressionType ?? ArpsRegressionType.BestFit;
            set
            {
                if (!(this.MethodPlan is ArpsForecastPlan arpsPlan))
                {
                    return;
                }

                if (arpsPlan.RegressionType == value)
                {
                    return;
                }

                arpsPlan.RegressionType = value;
                this.UpdateForecastPlan();
                this.OnPropertyChanged(nameof(this.ArpsHistoricalRegressionType));
            }
        }

        /// <summary>
        /// Gets or sets the fit method
        /// </summary>
        public FitMethodType FitMethod
        {
            // Readable only while Arps is selected, but stored on ForecastModel. The setter checks
            // only that an Arps plan exists.
            get => (this.MethodPlan as ArpsForecastPlan) != null ? this.forecastModel.FitMethod : default;
            set
            {
                if (this.ForecastModel?.ArpsPlan == null)
                {
                    return;
                }

                if (this.ForecastModel.FitMethod == value)
                {
                    return;
                }

                this.ForecastModel.FitMethod = value;
                this.UpdateForecastPlan();
                this.OnPropertyChanged(nameof(this.FitMethod));
            }
        }

        /// <summary>
        /// Picks the sub-plan for the current option from ForecastModel. Duong, power-law and SEPD
        /// plans are created with defaults and written into ForecastModel the first time they are
        /// selected. Arps and Calculated plans are taken as they are and may be null. With no rate
        /// plan, MethodPlan is left unchanged. The schedules are rebuilt in every case.
        /// </summary>
        public void SetSelectedPlan()
        {
            if (this.ForecastModel != null)
            {
                switch (this.ForecastTypeOption)
                {
                    case ForecastTypeOptions.Arps:
                        this.MethodPlan = this.ForecastModel.ArpsPlan;
                        break;
                    case ForecastTypeOptions.Duong:
                        if (this.ForecastModel.DuongPlan == null)
                        {
                            this.ForecastModel.DuongPlan = this.DefaultDuongForecastPlan();
                        }

                        this.MethodPlan = this.ForecastModel.DuongPlan;
                        break;
                    case ForecastTypeOptions.PowerLaw:
                        if (this.ForecastModel.PowerLawPlan == null)
                        {
                            this.ForecastModel.PowerLawPlan = this.DefaultPowerLawForecastPlan();
                        }

                        this.MethodPlan = this.ForecastModel.PowerLawPlan;
                        break;
                    case ForecastTypeOptions.SEPD:
                        if (this.ForecastModel.SepdPlan == null)
                        {
                            this.ForecastModel.SepdPlan = this.DefaultSepdForecastPlan();
                        }

                        this.MethodPlan = this.ForecastModel.SepdPlan;
                        break;
                    case ForecastTypeOptions.Calculated:
                        this.MethodPlan = this.ForecastModel.CalculatedPlan;
                        break;
                }
            }

            this.BuildSchedules();
        }

        /// <summary>
        /// Build the appropriate schedules
        /// </summary>
        private void BuildSchedules()
        {
            // The collection always starts with this instance, so views bound to Schedules show
            // the plan's own settings first.
            var valueViewModels = new ObservableCollection<ForecastViewModel> { this };
            switch (this.ForecastTypeOption)
            {
                case ForecastTypeOptions.Arps:
                    // Example: an Arps plan with three segments gives four entries. With an Arps
                    // plan but no segments only this instance remains. With no rate plan, a single
                    // schedule with a null segment is added instead.
                    if (this.ForecastModel != null)
                    {
                        foreach (var sediment in this.Segments)
                        {
                            valueViewModels.Add(new ForecastScheduleViewModel(this, sediment));
                        }
                    }
                    else
                    {
                        valueViewModels.Add(new ForecastScheduleViewModel(this, (ArpsSegmentDefinition)null));
                    }

                    break;
                case ForecastTypeOptions.Duong:
                    valueViewModels.Add(new ForecastScheduleViewModel(this, this.MethodPlan));
                    break;
                case ForecastTypeOptions.PowerLaw:
                    valueViewModels.Add(new ForecastScheduleViewModel(this, this.MethodPlan));
                    break;
                case ForecastTypeOptions.SEPD:
                    valueViewModels.Add(new ForecastScheduleViewModel(this, this.MethodPlan));
                    break;
                case ForecastTypeOptions.Calculated:
                    // The "as" cast passes null when the selected plan is not a
                    // CalculatedForecastPlan.
                    valueViewModels.Add(new CalculatedForecastViewModel(this, this.MethodPlan as CalculatedForecastPlan));
                    break;
                default:
                    break;
            }

            // Schedules is assigned before UpdateScheduleForecastOption because that method
            // enumerates the new collection; the setter already raises the Schedules notification,
            // and the line below raises it again.
            this.Schedules = valueViewModels;
            this.UpdateScheduleForecastOption();
            this.OnPropertyChanged(nameof(this.Schedules));
        }

        private DuongForecastPlan DefaultDuongForecastPlan()
        {
            // Builds the plan through reflection so a non-public constructor can be used. The
            // argument list must match that constructor's parameter count and types in order, or
            // CreateInstance throws. The phase and the date, cum and rate variables come from
            // ForecastModel, followed by the constants shown.
            return Activator.CreateInstance(typeof(DuongForecastPlan), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static, null, new object[] { this.ForecastModel.Phase, this.ForecastModel.DateVariable, this.ForecastModel.CumVariable, this.ForecastModel.RateVariable, 60d, 2d, double.NaN }, CultureInfo.InvariantCulture) as DuongForecastPlan;
        }

        private PowerLawForecastPlan DefaultPowerLawForecastPlan()
        {
            // Same reflection pattern as the Duong default, with ten positional arguments that
            // must match the power-law constructor.
            return Activator.CreateInstance(typeof(PowerLawForecastPlan), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static, null, new object[] { this.ForecastModel.Phase, this.ForecastModel.DateVariable, this.ForecastModel.CumVariable, this.ForecastModel.RateVariable, 70d, 3d, double.NaN, double.NaN, double.NaN, double.NaN }, CultureInfo.InvariantCulture) as PowerLawForecastPlan;
        }

        private SepdForecastPlan DefaultSepdForecastPlan()
        {
            // Unlike the other two defaults, Public is left out of the binding flags, so only a
            // non-public SEPD constructor with matching parameters can be chosen.
            return Activator.CreateInstance(typeof(SepdForecastPlan), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { this.ForecastModel.Phase, this.ForecastModel.DateVariable, this.ForecastModel.CumVariable, this.ForecastModel.RateVariable, 80d, 4d, double.NaN, double.NaN, double.NaN }, CultureInfo.InvariantCulture) as SepdForecastPlan;
        }

        /// <summary>
        /// Tells each ForecastScheduleViewModel entry to refresh its view of the forecast type;
        /// other entries get no call, and Schedules must be non-null.
        /// </summary>
        public void UpdateScheduleForecastOption()
        {
            foreach (var schedule in this.Schedules.OfType<ForecastScheduleViewModel>())
            {
                schedule.TriggerForecastTypeOptionPropertyChanged();
            }
        }

        /// <summary>
        /// Update the forecast plans using the current parameters
        /// </summary>
        public void UpdateForecastPlan()
        {
            // Checked before Parent is touched, so the calls reached during construction stop
            // here. After construction, Parent must be non-null, as it is read without a null
            // check.
            if (this.DoNotUpdatePlan)
            {
                return;
            }

            if (!this.Parent.IsEditDialog)
            {
                return;
            }

            // No selected options no way to update anything
            if (!this.ValidateOption)
            {
                return;
            }

            this.Parent.IsDirty = true;
        }

        /// <summary>
        /// Finalize the API to update in memory the current forecast
        /// </summary>
        public void UpdateApiForecastPlan()
        {
            // Both a forecast plan and a ratio plan are sent when present. A failure shows an
            // error dialog and keeps the dirty flag set.
            var saved = true;
            if (this.ForecastModel != null)
            {
                // The forecast identifier is passed as null when there is no parent.
                if (TemplateManagerAnalysis.PluginService.FcstUpdateForecastPlan(this.Parent?.ForecastIdentifier, this.ForecastModel))
                {
                    // Marks the template dirty again after a successful save. That flag is then
                    // cleared at the end of this method unless the ratio save fails.
                    this.UpdateForecastPlan();
                }
                else
                {
                    TemplateManagerAnalysis.MessageBoxService.ShowErrorDialog("Unable to save template, Press OK to continue.", "Api Error");
                    saved = false;
                }
            }

            if (this.RatioModel != null)
            {
                // The ratio plan goes through its own service call and error message, and the
                // dirty flag is not re-marked after it succeeds.
                if (!TemplateManagerAnalysis.PluginService.FcstUpdateForecastRatioPlan(this.Parent?.ForecastIdentifier, this.RatioModel))
                {
                    TemplateManagerAnalysis.MessageBoxService.ShowErrorDialog("Unable to save ratio template, Press OK to continue.", "Api Error");
                    saved = false;
                }
            }

            // The template is reported as saved only when every attempt has succeeded.
            if (saved && this.Parent != null)
            {
                this.Parent.IsDirty = false;
            }
        }
    }
}
