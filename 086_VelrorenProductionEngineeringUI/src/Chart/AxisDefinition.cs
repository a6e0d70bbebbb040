/*
 * Holds the settings of one chart axis as a view model: where it sits, which parameter it plots
 * and in which display unit, optional secondary parameters of a compatible measurement, scale
 * limits, tick increment, label format and colours. Setting PrimaryParameter chooses a default
 * unit from the current UI unit system and rebuilds the title, display name and secondary list. It
 * then reports the choice through the callback given to the constructor. A unit change
 * re-announces Min and Max, recomputes the increment and is passed on to the owning chart area
 * through AxisChanged. Min and Max are automatic or manual, and switching one to manual fills it
 * from the extremes of the series bound to this axis, unless SkipMinMaxCalculation is set or
 * OverrideMinMaxIncrement supplies the values. Registered subscriptions to the chart area, the
 * unit settings and the settings service recompute limits when series change and reset the unit or
 * label format when settings change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common.Subscription;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Units;
using Velroren.Production.Engineering.UI.Converters;
using Velroren.Production.Engineering.UI.Primitives;

namespace Velroren.Production.Engineering.UI.Chart
{
    /// <summary>
    /// Only code in this assembly can build one, through the internal constructor, and it is owned
    /// by the ChartAreaDefinition passed as its parent.
    /// </summary>
    public class AxisDefinition : ElementDefinition
    {
        /// <summary>
        /// The parent area. It may be null, since the constructor only guards its subscription.
        /// Several members still read it without a check, such as AssociatedSeries, SetMaximum and
        /// the series scans.
        /// </summary>
        private readonly ChartAreaDefinition _area;
        /// <summary>
        /// Receives the area and a parameter each time a parameter other than NONE becomes the
        /// primary or a newly selected secondary. It may be null, and OnParameterSelectionChanged
        /// checks for that.
        /// </summary>
        private readonly Action <ChartAreaDefinition, Parameter> _parameterSelectionChangedAction;
        private readonly IUnitServiceSettings _unitServiceSettings;
        private bool _isLogarithmic;
        /// <summary>
        /// A cached deferred query over the area's series, filtered on XAxis or YAxis.
        /// Area_PropertyChanged sets it back to null when the area's Series change.
        /// </summary>
        private IEnumerable <SeriesDefinition> _associatedSeries;
        private AxisLabelStyle _labelStyle;
        private double _min;
        private string _primaryParameterUnit;
        private SelectionList <Parameter> _secondaryParameters;
        private double _titleAngle;
        private double _relativePosition;
        private double _startPosition;
        private double _increment;
        private double _maxOffset;
        private double _minOffset;
        private double _max;
        private bool _isInverted;

 
        /// <summary>
        /// Starting at NONE leaves the axis invalid (OnValidate) and with no unit until a parameter
        /// is chosen.
        /// </summary>
        private Parameter _primaryParameter = Parameter.NONE;

        /// <summary>
        /// The end defaults to 100 while the start defaults to 0.
        /// </summary>
        private double _endPosition = 100;

        private bool _isAutomaticMin = true;

        private bool _isAutomaticMax = true;

        /// <summary>
        /// The constructor replaces this with UnitsHelper.DecimalFormat, so this value is seen only
        /// before construction finishes.
        /// </summary>
        private string _labelValueFormat = "#,##0.###";

        private bool _gridLinesVisible = true;
       

        /// <summary>
        /// Both services are required, while parent and the callback may be null. The alignment is
        /// fixed here, because its setter is private.
        /// </summary>
        internal AxisDefinition(ChartAreaDefinition parent, ISettingsService settingsService, IUnitServiceSettings unitServiceSettings, AxisPosition position, Action <ChartAreaDefinition, Parameter> parameterSelectionChangedAction)
            : base(parent, string.Empty)
        {
            _area = parent;

            // _area is already assigned, so a null service throws only after that field is set.
            if (settingsService == null)
            {
                throw new ArgumentNullException("settingsService");
            }

            if (unitServiceSettings == null)
            {
                throw new ArgumentNullException("unitServiceSettings");
            }
            _unitServiceSettings                   = unitServiceSettings;
            _parameterSelectionChangedAction       = parameterSelectionChangedAction;
            Alignment                              = position;
            DisplayName                            = Name;
            // The secondary list is created on the current dispatcher and registered as content
            // before its selection subscription is attached to it.
            SecondaryParameters                    = RegisterContent(new SelectionList <Parameter>(ViewModel.CurrentDispatcher));
            RegisterSubscription(new SelectionChangedSubscription <Parameter>(SecondaryParameters, SecondaryParameters_SelectionChanged));

            if (_area != null)
            {
                RegisterSubscription(new NotifyPropertyChangedSubscription(_area, Area_PropertyChanged));
            }

            LabelFont = RegisterContent(new FontViewModel());
            RegisterSubscription(new NotifyPropertyChangedSubscription(LabelFont, LabelFont_PropertyChanged));

            // This overwrites the field default. SettingsServiceChanged applies the same value
            // again whenever the settings change.
            LabelValueFormat  = UnitsHelper.DecimalFormat;
            Font.IsBold       = true;
            CustomRelativePosition = 0;
            CustomOrder = 0;

            RegisterSubscription(new UnitSettingsChangedSubscription(unitServiceSettings, UnitSettingsChanged));
            RegisterSubscription(new SettingsChangedSubscription(settingsService, SettingsServiceChanged));
            // Every property change raised by this axis passes through this handler, including
            // those raised by setters during construction.
            PropertyChanged += (sender, e) =>
                {
                    // A new display unit changes how Min and Max read in that unit, so both are
                    // re-announced and a calculated increment is recomputed in the new unit.
                    if (e.PropertyName == GetPropertyName(() => PrimaryParameterUnit))
                    {
                        OnPropertyChanged(() => Max);
                        OnPropertyChanged(() => Min);

                        CalculateIncrement();
                    }

                    // Axes that cannot appear in the plot bar never report their changes to the
                    // area.
                    if (!CanShowInPlotBar)
                    {
                        return;
                    }

                    // Only these four properties are passed to the area. Other changes, such as
                    // Min or Max, stay local to the axis.
                    if (e.PropertyName == GetPropertyName(() => IsChecked) || e.PropertyName == GetPropertyName(() => PrimaryParameterUnit) || e.PropertyName == GetPropertyName(() => SecondaryParameters) || e.PropertyName == GetPropertyName(() => PrimaryParameter))
                    {
                        _area.AxisChanged(this, e.PropertyName);
                    }
                };

            Refresh();
        }

        /// <summary>
        /// Raising IsChecked routes through the constructor's handler, which calls
        /// _area.AxisChanged for axes that can show in the plot bar.
        /// </summary>
        public void UpdateSeriesVisibility()
        {
            OnPropertyChanged(() => IsChecked);
        }

        public bool HasUnits
        {
            get 
            { 
                return PrimaryParameter != Parameter.NONE; 
            }
        }

        /// <summary>
        /// True only when the primary parameter's measurement resolves in the current catalog and
        /// is named "BackPressureEquation".
        /// </summary>
        public bool IsBackPressure 
        { 
            get 
            { 
                IUnitMeasurement measurement = GetMeasurement(PrimaryParameter.UnitMeasurement);
                if (measurement == null || string.IsNullOrEmpty(measurement.Name))
                {
                    return false;
                }

                return measurement.Name == "BackPressureEquation"; 
            } 
        }
        /// <summary>
        /// While true, CalculateMin, CalculateMax and CalculateIncrement do nothing unless forced.
        /// ResumeCalculation, ResumeCalculationSameScale and ResetSameScale clear it.
        /// </summary>
        public bool SkipMinMaxCalculation { get; set; }

        /// <summary>
        /// When set, it supplies a tuple used as (Min, Max, Increment): Item1 feeds Min, Item2
        /// feeds Max and Item3 feeds Increment, in place of values scanned from the series.
        /// </summary>
        public Func<Tuple<double, double, double>> OverrideMinMaxIncrement { get; set; }

        /// <summary>
        /// A Top axis never shows. A Custom axis shows only when the area exists and supports
        /// custom Y axes on the plot bar. Bottom, Left and Right always show.
        /// </summary>
        public bool CanShowInPlotBar
        {
            get
            {
                return
                    Alignment != AxisPosition.Top &&
                    (Alignment != AxisPosition.Custom || (_area != null && (_area.CanSupportCustomYOnPlotBar)));
            }
        }

        /// <summary>
        /// Every alignment except Bottom may be hidden.
        /// </summary>
        public bool CanHideAxis
        {
            get { return !(Alignment == AxisPosition.Bottom); }
        }

        public double MaximumOffset
        {
            get
            {
                return _maxOffset;
            }
            set
            {
                if (!_maxOffset.Equals(value))
                {
                    _maxOffset = value;
                    OnPropertyChanged("MaximumOffset");
                }
            }
        }

        public double MinimumOffset
        {
            get
            {
                return _minOffset;
            }
            set
            {
               if (!_minOffset.Equals(value))
               {
                   _minOffset = value;
                   OnPropertyChanged("MinimumOffset");
               }
            }
        }

        /// <summary>
        /// With no parent area, adding and removing series is treated as not allowed.
        /// </summary>
        public bool AddRemoveSeriesNotAllowed
        {
            get
            {
                return _area == null || _area.AddRemoveSeriesNotAllowed;
            }
        }

        /// <summary>
        /// Applies only to Left, Right and Custom axes, and only once
        /// UpdateAvailableSecondaryParameters has found at least one compatible parameter.
        /// </summary>
        public bool IsSecondaryParametersSupported
        {
            get
            {
                return !IsXAxis && SecondaryParameters != null && SecondaryParameters.Count > 0;
            }
        }

        public bool IsXAxis
        {
            get { return Alignment == AxisPosition.Top || Alignment == AxisPosition.Bottom; }
        }

        public bool IsYAxis
        {
            get { return Alignment == AxisPosition.Left || Alignment == AxisPosition.Right; }
        }

        /// <summary>
        /// Also used as the prefix of DisplayName and of UnitAutomationId.
        /// </summary>
        public string Name
        {
            get { return new EnumResource(Alignment).DisplayValue; }
        }

        /// <summary>
        /// The checkbox is shown only for a valid axis, which by OnValidate means one with a
        /// primary parameter.
        /// </summary>
        public override bool IsCheckBoxVisible
        {
            get
            {
                return IsValid;
            }
        }

        /// <summary>
        /// Gets series which share the same axes.
        /// </summary>
        public IEnumerable<SeriesDefinition> AssociatedSeries
        {
            get
            {
                if (_associatedSeries == null)
                {
                    // The query is deferred, so it reflects series added later. Only the cache
                    // reset on a "Series" change replaces the query itself.
                    _associatedSeries = IsXAxis ? _area.Series.Where(x => x.XAxis == this) : _area.Series.Where(x => x.YAxis == this);
                }

                return _associatedSeries;
            }
        }

        public string UnitAutomationId
        {
            get
            {
                return Name + "Unit";
            }
        }

        public Parameter PrimaryParameter
        {
            get { return _primaryParameter; }
            set
            {
                if (_primaryParameter != value)
                {
                    // Before the old parameter is replaced, the area is asked to remove the series
                    // bound to this axis as invalid. The flag pair is (true, false) for horizontal
                    // axes and (false, true) for the others.
                    if (_primaryParameter != Parameter.NONE)
                    {
                        if (IsXAxis)
                        {
                            _area.RemoveInvalidSeries(AssociatedSeries.ToArray(), true, false);
                        }
                        else
                        {
                            _area.RemoveInvalidSeries(AssociatedSeries.ToArray(), false, true);
                        }
                    }

                    _primaryParameter = value;
                    // IsActive is set here directly, and IsActiveElementTrigger returns false for
                    // PrimaryParameter so the base class does not also act on it.
                    IsActive = PrimaryParameter != Parameter.NONE;

                    // The unit must be chosen before the secondary list is rebuilt, because
                    // UpdateAvailableSecondaryParameters builds nothing while PrimaryParameterUnit
                    // is null.
                    UpdateDefaultPrimaryParameterUnit();
                    UpdateDefaultTitleToReflectCurrentPrimaryParameterAndUnit();
                    UpdateAvailableSecondaryParameters();
                    // The callback runs before UpdateDisplayName, so inside it IsParameterChanging
                    // still compares against the old display name.
                    OnParameterSelectionChanged(value);
                    UpdateDisplayName();

                    OnPropertyChanged("PrimaryParameter");
                    OnPropertyChanged("DisplayName");
                    OnPropertyChanged("ParameterUnits");
                    OnPropertyChanged("IsCheckBoxVisible");
                    OnPropertyChanged(() => HasUnits);
                }
            }
        }

        /// <summary>
        /// Setting this refreshes Title, and through the constructor's handler it also re-announces
        /// Min and Max and recomputes the increment.
        /// </summary>
        public string PrimaryParameterUnit
        {
            get { return _primaryParameterUnit; }
            set
            {
                if (_primaryParameterUnit != value)
                {
                    _primaryParameterUnit = value;
                    UpdateDefaultTitleToReflectCurrentPrimaryParameterAndUnit();
                    OnPropertyChanged("PrimaryParameterUnit");
                }
            }
        }

        /// <summary>
        /// Lists the symbols a user may pick from. Back pressure gets a single fixed symbol.
        /// </summary>
        public IEnumerable<string> ParameterUnits
        {
            get
            {
                IUnitMeasurement unitMeasurement = GetMeasurement(PrimaryParameter.UnitMeasurement);
                if (unitMeasurement != null)
                {
                    if (unitMeasurement.Name == "BackPressureEquation")
                    {
                        return new List<string> { "mmscf/d/psi^2n" };
                    }

                    var unitConverter = new OceanUnitConverter(unitMeasurement.Name);
                    // Only measurements that carry a preferred-unit list yield choices.
                    var preferredUnitMeasurement = unitConverter.UnitMeasurement as IUnitMeasurementWithPreferredUnits;
                    if (preferredUnitMeasurement != null)
                    {
                        return preferredUnitMeasurement.PreferredUnits.Select(x => x.Symbol);
                    }
                }

                // This is null when no parameter or measurement resolves, or when the measurement
                // has no preferred units.
                return null;
            }
        }

        public SelectionList <Parameter> SecondaryParameters
        {
            get { return _secondaryParameters; }
            private set
            {
                _secondaryParameters = value;
                OnPropertyChanged("SecondaryParameters");
            }
        }

        public FontViewModel LabelFont { get; private set; }

        public double TitleAngle
        {
            get
            {
                return _titleAngle;
            }
            set
            {
                if (!DataHelper.AlmostEqual(_titleAngle, value))
                {
                    _titleAngle = value;
                    OnPropertyChanged("TitleAngle");
                }
            }
        }


        public bool HideInPlotBar { get; set; }

        public AxisPosition Alignment { get; private set; }

        public double RelativePosition
        {
            get
            {
                return _relativePosition;
            }
            set
            {
                if (!DataHelper.AlmostEqual(_relativePosition, value))
                {
                    _relativePosition = value;
                    OnPropertyChanged("RelativePosition");
                }
            }
        }

        public int CustomOrder { get; set; }

        /// <summary>
        /// Gets or sets the relative position.
        /// </summary>
        /// <value>The relative position.</value>
        public double CustomRelativePosition { get; set; }

        public double StartPosition
        {
            get
            {
                return _startPosition;
            }
            set
            {
                if (!DataHelper.AlmostEqual(_startPosition, value))
                {
                    _startPosition = value;
                    OnPropertyChanged("StartPosition");
                }
            }
        }

        public double EndPosition
        {
            get
            {
                return _endPosition;
            }
            set
            {
                if (!DataHelper.AlmostEqual(_endPosition, value))
                {
                    _endPosition = value;
                    OnPropertyChanged("EndPosition");
                }
            }
        }

        /// <summary>
        /// The value shown to the user. A calculated increment is passed through
        /// ConvertToParameterUnit as a differential measure. One typed in by the user is returned
        /// as entered.
        /// </summary>
        public double UIIncrement
        {
            get 
            {
                if (IncrmentIsCalulated)
                {
                    // Treated as a span, so Pressure and Temperature convert as their differential
                    // measurements.
                    return ConvertToParameterUnit(Increment, true);
                }


                return Increment;
            }

            set
            {
                // Routing through Increment clears IncrmentIsCalulated when the value differs.
                Increment = value;
            }
        }

        /// <summary>
        /// The setter marks the value as user-entered only when it actually changes. It raises both
        /// notifications even when the value is unchanged.
        /// </summary>
        public double Increment 
        {
            get 
            {
                return _increment;
            }
            set 
            {
                if (!DataHelper.AlmostEqual(_increment, value))
                {
                    IncrmentIsCalulated = false;
                    _increment = value;
                }
                OnPropertyChanged("Increment");
                OnPropertyChanged(() => UIIncrement);
            }
        }

        /// <summary>
        /// An increment can be edited only when both Min and Max are manual.
        /// </summary>
        public bool IsIncrementSupported
        {
            get
            {
                if (IsAutomaticMin || IsAutomaticMax)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// The differential form of the primary measurement, matching how the increment is
        /// converted.
        /// </summary>
        public string IncrementUnitMeasurement
        {
            get
            {
                return Measurements.ToDifferential(PrimaryParameter.UnitMeasurement);
            }
        }

        public bool IsAutomaticMinMax
        {
            get
            {
                return IsAutomaticMin && IsAutomaticMax;
            }

            // Each end goes through its own setter, so turning automatic off fills both Min and
            // Max from the series. The combined notification is raised here only if either end
            // changed.
            set
            {
                bool isChanged = false;
                if (IsAutomaticMin != value)
                {
                    IsAutomaticMin = value;
                    isChanged = true;
                }

                if (IsAutomaticMax != value)
                {
                    IsAutomaticMax = value;
                    isChanged = true;
                }

                if (isChanged)
                {
                    OnPropertyChanged("IsAutomaticMinMax");
                }
            }
        }

        public bool IsAutomaticMin
        {
            get
            {
                return _isAutomaticMin;
            }
            set
            {
                if (_isAutomaticMin != value)
                {
                    _isAutomaticMin = value;
                    // The field is assigned first, because CalculateMin returns early while
                    // IsAutomaticMin is still true.
                    if (!_isAutomaticMin)
                    {
                        CalculateMin();
                    }

                    OnPropertyChanged("IsAutomaticMin");
                    OnPropertyChanged("IsAutomaticMinMax");
                    OnPropertyChanged("IsIncrementSupported");
                }
            }
        }

        /// <summary>
        /// True when _increment came from CalcStepSize, and false once a user value is set through
        /// Increment.
        /// </summary>
        public bool IncrmentIsCalulated { get; private set; }

        /// <summary>
        /// Writes the fields directly, so the setters' side effects (CalculateMin, CalculateMax and
        /// clearing IncrmentIsCalulated) are skipped. Every affected property is announced by hand.
        /// </summary>
        public void SetMinMax(double min, double max)
        {
            _isAutomaticMax = _isAutomaticMin = false;
            _min = min;
            _max = max;
            // The increment is sized from the span in the display unit. For example, 0 to 2500
            // gives a span of 2500 and a step of 500.
            _increment = CalcStepSize(Math.Abs(ConvertToParameterUnit(min, true) - ConvertToParameterUnit(max, true)), 10);

            IncrmentIsCalulated = true;

            OnPropertyChanged(() => Min);
            OnPropertyChanged(() => Max);
            OnPropertyChanged(() => Increment);
            OnPropertyChanged(() => IsAutomaticMin);
            OnPropertyChanged(() => IsAutomaticMax);
            OnPropertyChanged(() => IsAutomaticMinMax);
            OnPropertyChanged(() => IsIncrementSupported);
        }

        /// <summary>
        /// Rounds range / targetSteps to 1, 2, 5 or 10 times a power of ten. For example, range 37
        /// with 10 steps gives 3.7, magnitude 1, digit (int)4.2 = 4, promoted to 5. Range 0.83
        /// gives 0.083, magnitude 0.01, digit 8, promoted to 10, so the step is 0.1.
        /// </summary>
        public static double CalcStepSize(double range, double targetSteps)
        {
            // Calculate an initial guess at step size
            double tempStep = range / targetSteps;

            // Get the magnitude of the step size
            double mag = Math.Floor(Math.Log10(tempStep));
            double magPow = Math.Pow(10, mag);

            // Calculate most significant digit of the new step size
            double magMsd = (int) (tempStep / magPow + 0.5);

            // Promote the MSD to either 1, 2, or 5
            if (magMsd > 5)
            {
                // A digit above 5 moves up to the next power of ten instead of using 6 to 9.
                magMsd = 10;
            }
            else if (magMsd > 2)
            {
                magMsd = 5;
            }
            else if (magMsd > 1)
            {
                magMsd = 2;
            }

            return (magMsd*magPow);
        }

        /// <summary>
        /// Sets both flags without notifications and without running CalculateMin or CalculateMax.
        /// </summary>
        public void SetAutoMinMax(bool b)
        {
            _isAutomaticMin = _isAutomaticMax = b;
        }
        public double Min
        {
            get
            {
                return _min;
            }

            set
            {
                // Forcing manual mode first means that, if Min was automatic, CalculateMin writes
                // the series minimum before the given value replaces it.
                IsAutomaticMin = false;
                if (!DataHelper.AlmostEqual(_min, value))
                {
                    _min = value;
                    OnPropertyChanged("Min");
                }
            }
        }

        public bool IsAutomaticMax
        {
            get
            {
                return _isAutomaticMax;
            }
            set
            {
                if (_isAutomaticMax != value)
                {
                    _isAutomaticMax = value;
                    if (!_isAutomaticMax)
                    {
                        CalculateMax();
                    }

                    OnPropertyChanged("IsAutomaticMax");
                    OnPropertyChanged("IsAutomaticMinMax");
                    OnPropertyChanged("IsIncrementSupported");
                }
            }
        }

        public double Max
        {
            get
            {
                return _max;
            }

            set
            {
                // Likewise, if Max was automatic, CalculateMax runs first and may write and
                // announce the series maximum before this value applies.
                IsAutomaticMax = false;

                if (!DataHelper.AlmostEqual(_max, value))
                {
                    _max = value;
                    OnPropertyChanged("Max");
                }
            }
        }

        public bool IsInverted
        {
            get
            {
                return _isInverted;
            }
            set
            {
                if (_isInverted != value)
                {
                    _isInverted = value;
                    OnPropertyChanged("IsInverted");
                }
            }
        }

        /// <summary>
        /// Min and Max are re-announced because their checks in GetPropertyError depend on this
        /// flag.
        /// </summary>
        public bool IsLogarithmic
        {
            get
            {
                return _isLogarithmic;
            }
            set
            {
                if (_isLogarithmic != value)
                {
                    _isLogarithmic = value;
                    OnPropertyChanged("IsLogarithmic");

                    OnPropertyChanged("Min");
                    OnPropertyChanged("Max");
                }
            }
        }

        public string LabelValueFormat
        {
            get { return _labelValueFormat; }
            set
            {
                if (_labelValueFormat != value)
                {
                    _labelValueFormat = value;
                    OnPropertyChanged("LabelValueFormat");
                }
            }
        }

        public AxisLabelStyle LabelStyle
        {
            get { return _labelStyle; }
            set
            {
                if (_labelStyle != value)
                {
                    _labelStyle = value;
                    OnPropertyChanged("LabelStyle");
                }
            }
        }

        public bool GridLinesVisible
        {
            get { return _gridLinesVisible; }
            set
            {
                if (_gridLinesVisible != value)
                {
                    _gridLinesVisible = value;
                    OnPropertyChanged("GridLinesVisible");
                }
            }
        }

        /// <summary>
        /// True while DisplayName does not yet end in the current parameter's name. For "Y: Rate"
        /// the part after the last colon, trimmed, is "Rate", and that is compared with
        /// PrimaryParameter.Name.
        /// </summary>
        public bool IsParameterChanging
        {
            get
            {
                if (PrimaryParameter == Parameter.NONE ||
                    string.IsNullOrWhiteSpace(PrimaryParameter.Name) ||
                    string.IsNullOrWhiteSpace(DisplayName))
                {
                    return true;
                }

                string[] displayParts = DisplayName.Split(':');
                if (displayParts.Length == 0)
                {
                    return true;
                }

                string currentName = displayParts[displayParts.Length - 1].TrimStart();
                return !currentName.Equals(PrimaryParameter.Name);
            }
        }

        /// <summary>
        /// Set the axis state to invalid state.
        /// </summary>
        public void Invalidate()
        {
            // Setting NONE runs the full PrimaryParameter setter, including removal of the bound
            // series when a parameter was set. The secondary list is then emptied.
            PrimaryParameter = Parameter.NONE;
            SecondaryParameters.Clear();
        }

        /// <summary>
        /// Sets the axis maximum.
        /// </summary>
        public void SetMaximum(IEnumerable<string> lineNames, double percentMargin)
        {
            // Each name may map to several series, so the results are flattened. Series whose
            // maximum is not a number are dropped.
            IEnumerable<SeriesDefinition> seriesDefinitions = lineNames.Select(_area.GetSeries).SelectMany(e => e);
            List<SeriesDefinition> ySeriesDefinitions = seriesDefinitions.Where(e => e.MaxValueIsANumber()).ToList();
             
            // With no usable series, Max keeps its current value and mode.
            if (!ySeriesDefinitions.Any())
            {
                return;
            }

            // Assigning through Max also switches the maximum to manual.
            Max = CalculateMaximumChartYValue(ySeriesDefinitions, percentMargin);
        }       

        /// <summary>
        /// Runs the callback again for the primary parameter and every selected secondary
        /// parameter. NONE is skipped inside OnParameterSelectionChanged.
        /// </summary>
        public void RefreshParameterValues()
        {
            OnParameterSelectionChanged(PrimaryParameter);
            foreach (Parameter secondaryParameter in SecondaryParameters.SelectedItems)
            {
                OnParameterSelectionChanged(secondaryParameter);
            }
        }

        /// <summary>
        /// Clears the skip flag and re-announces the mode flags and the limits without recomputing
        /// them.
        /// </summary>
        public void ResumeCalculationSameScale()
        {
            SkipMinMaxCalculation = false;
            OnPropertyChanged("IsAutomaticMin");
            OnPropertyChanged("IsAutomaticMax");
            OnPropertyChanged("Min");
            OnPropertyChanged("Max");
        }

        /// <summary>
        /// Same as ResumeCalculationSameScale, but Min and Max are not re-announced.
        /// </summary>
        public void ResumeCalculation()
        {
            SkipMinMaxCalculation = false;
            OnPropertyChanged("IsAutomaticMin");
            OnPropertyChanged("IsAutomaticMax");
        }

        public bool IsSelectedParameter(Parameter parameter)
        {
            return (PrimaryParameter == parameter || IsSecondaryParameter(parameter));
        }

        public bool IsSecondaryParameter(Parameter parameter)
        {
            return (SecondaryParameters != null && SecondaryParameters.SelectedItems.Contains(parameter));
        }

        /// <summary>
        /// Converts from the invariant system's unit for the measurement to PrimaryParameterUnit.
        /// The value is returned unchanged for back pressure, when NuSystem is not Running, when
        /// there is no parameter, and when any measurement, unit or converter cannot be found, the
        /// units are equivalent, or the catalog cannot convert between them.
        /// </summary>
        public double ConvertToParameterUnit(double value, bool isDifferentialMeasure = false)
        {
            if (!string.IsNullOrEmpty(PrimaryParameter.UnitMeasurement))
            {
                if (PrimaryParameter.UnitMeasurement == "BackPressureEquation")
                {
                    //We are ignoring unit conversion for BackPressure
                    return value;
                }
            }

            if (NuSystem.State == NuSystemState.Running && this.PrimaryParameter != Parameter.NONE)
            {
                if (!string.IsNullOrWhiteSpace(PrimaryParameter.UnitMeasurement))
                {
                    IUnitCatalog catalog         = _unitServiceSettings.CurrentCatalog;
                    IUnitMeasurement measurement = catalog.GetUnitMeasurement(PrimaryParameter.UnitMeasurement);

                    if (measurement != null)
                    {
                        // Spans such as an increment use the Differential_ measurement, so they
                        // convert as a difference rather than as an absolute reading.
                        if (isDifferentialMeasure)
                        {
                            switch (measurement.Name)
                            {
                                case "Pressure":
                                    measurement = catalog.GetUnitMeasurement("Differential_Pressure");
                                    break;
                                case "Temperature":
                                    measurement = catalog.GetUnitMeasurement("Differential_Temperature");
                                    break;
                                default:
                                    break;
                            }
                        }

                        IUnit oldUnit    = _unitServiceSettings.InvariantSystem.GetUnit(measurement);
                        IUnit newUnit    = catalog.GetUnit(PrimaryParameterUnit);

                        if (oldUnit != null && newUnit != null && !oldUnit.IsEquivalent(newUnit) &&
                            catalog.CanConvert(oldUnit, newUnit))
                        {
                            IUnitConverter converter = catalog.GetConverter(measurement, oldUnit, newUnit);
                            if (converter != null)
                            {
                                return converter.Convert(value);
                            }
                        }
                    }
                }
            }
           
            return value;
        }


        /// <summary>
        /// Colours the title font and the label font alike.
        /// </summary>
        public void SetAxisFontColor(System.Windows.Media.Color color)
        {
            Font.FontColor = color;
            LabelFont.FontColor = color;

        }

        /// <summary>
        /// Increment must be above 0. On a logarithmic axis Min and Max must be numbers of 0 or
        /// more. Other properties fall back to the base rules.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            switch (propertyName)
            {
                case "Increment":
                    if (this.Increment <= 0)
                    {
                        return string.Format(CoreResourceStrings.Validation_GreaterThan, 0);
                    }

                    break;

                case "Min":
                    if (this.IsLogarithmic && (double.IsNaN(this.Min) || this.Min < 0))
                    {
                        return string.Format(CoreResourceStrings.Validation_GreaterThanOrEqualTo, 0);
                    }

                    break;

                case "Max":
                    if (this.IsLogarithmic && (double.IsNaN(this.Max) || this.Max < 0))
                    {
                        return string.Format(CoreResourceStrings.Validation_GreaterThanOrEqualTo, 0);
                    }

                    break;
            }

            return base.GetPropertyError(propertyName);
        }

        /// <summary>
        /// Changes to these four properties return false. Every other property name returns true.
        /// </summary>
        protected override bool IsActiveElementTrigger(string property)
        {
            if (property == GetPropertyName(() => IsSecondaryParametersSupported) || property == GetPropertyName(() => SecondaryParameters) || property == GetPropertyName(() => PrimaryParameter) || property == GetPropertyName(() => PrimaryParameterUnit))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Collects the area's series whose YAxis is this axis. This differs from AssociatedSeries,
        /// which matches on XAxis for horizontal axes. It returns an empty list when the parent is
        /// not a ChartAreaDefinition.
        /// </summary>
        protected override IEnumerable GetChildNodesInternal()
        {
            var series = new List<object>();
            if (Parent != null && Parent is ChartAreaDefinition)
            {
                var area = (ChartAreaDefinition)Parent;

                foreach (SeriesDefinition seriesDefinition in area.Series)
                {
                    if (seriesDefinition.YAxis == this)
                    {
                        series.Add(seriesDefinition);
                    }
                }
            }

            return series;
        }

        protected override bool OnValidate()
        {
            return PrimaryParameter != Parameter.NONE;
        }

       
        /// <summary>
        /// Maps both null and NaN to NaN, so later code checks only for NaN.
        /// </summary>
        private static double GetValue(double? value)
        {
            var val =  (!value.HasValue || double.IsNaN(value.Value)) ? double.NaN : value.Value;
            return val;
        }

        /// <summary>
        /// Scales the largest series maximum by the margin. For example, a maximum of 200 with a
        /// percentMargin of 10 gives 200 × 1.1 = 220.
        /// </summary>
        private static double CalculateMaximumChartYValue(IEnumerable<SeriesDefinition> seriesDefinitions, double percentMargin)
        {
            double maxValue = seriesDefinitions.Select(e => e.GetMaximumYValue()).Max();
            const double factor = 0.01;
            double margin = 1 + percentMargin * factor;
            double max = maxValue * margin;
            return max;
        }

        private void UpdateDisplayName()
        {
            // Update the display.
            string parameter = (PrimaryParameter == Parameter.NONE || string.IsNullOrWhiteSpace(PrimaryParameter.Name)) ? string.Empty : string.Format(": {0}", PrimaryParameter.Name);
            // Gives, for example, Name followed by ": Rate". A blank Name gives the generic
            // unknown-axis text.
            DisplayName = string.IsNullOrWhiteSpace(Name) ? CoreStrings.Chart_AxisUnknown : string.Format("{0}{1}", Name, parameter);
        }

        /// <summary>
        /// NONE never reaches the callback.
        /// </summary>
        private void OnParameterSelectionChanged(Parameter value)
        {
            if (value == Parameter.NONE)
            {
                return;
            }

            if (_parameterSelectionChangedAction != null)
            {
                _parameterSelectionChangedAction(_area, value);
            }
        }

        /// <summary>
        /// Rebuilds the secondary list for vertical and custom axes. Candidates are the area's
        /// parameters, other than the primary, whose measurement matches the primary's by name or
        /// is one of its children.
        /// </summary>
        private void UpdateAvailableSecondaryParameters()
        {
            IUnitMeasurement baseMeasurement;
            // The selection is copied before Clear so it can be restored onto the rebuilt items.
            var selectedPrimary = SecondaryParameters.SelectedItems.ToArray();
            SecondaryParameters.Clear();

            // Horizontal axes, axes without an area and parameters without a unit end up with an
            // empty list.
            if (_area != null && PrimaryParameterUnit != null && !IsXAxis)
            {
                IEnumerable<Parameter> parameters = _area.Parameters;
                baseMeasurement = GetMeasurement(PrimaryParameter.UnitMeasurement);

                if (baseMeasurement != null)
                {
                    var foundParameters = new List<Parameter>(parameters).FindAll(parameter =>
                    {
                        IUnitMeasurement measurement = GetMeasurement(parameter.UnitMeasurement);
                        return measurement != null && parameter != PrimaryParameter && (baseMeasurement.Children.Contains(measurement) || measurement.Name == baseMeasurement.Name);
                    });
                    // Sorted so the list order does not depend on the order of the area's
                    // parameters.
                    foundParameters.Sort();

                    foreach (Parameter parameter in foundParameters)
                    {
                        SelectionItem <Parameter> item = SecondaryParameters.Add(parameter);
                        RegisterContent(item);
                        // A previous selection survives only if that parameter is still
                        // compatible.
                        item.IsSelected = selectedPrimary.Contains(parameter);
                    }
                }
            }

            // SecondaryParameters is announced only when the number of selected items changed, for
            // example when a selected parameter dropped out.
            if (selectedPrimary.Count() != SecondaryParameters.SelectedItems.Count())
            {
                OnPropertyChanged("SecondaryParameters");
            }

            OnPropertyChanged("IsSecondaryParametersSupported");
        }

        /// <summary>
        /// Produces, for example, "Pressure (psi)", just the parameter name when there is no unit,
        /// or an empty string for NONE.
        /// </summary>
        private void UpdateDefaultTitleToReflectCurrentPrimaryParameterAndUnit()
        {
            string parameter = (PrimaryParameter == Parameter.NONE) ? string.Empty : PrimaryParameter.Name;
            string unit = (PrimaryParameterUnit == null || string.IsNullOrWhiteSpace(PrimaryParameterUnit)) ? string.Empty : string.Format(" ({0})", PrimaryParameterUnit);
            Title = string.Format("{0}{1}", parameter, unit);
        }

        /// <summary>
        /// Chooses the current UI system's unit for the measurement, or a fixed symbol for back
        /// pressure. The assignment runs the PrimaryParameterUnit setter, which refreshes the
        /// title, the limits and the increment.
        /// </summary>
        private void UpdateDefaultPrimaryParameterUnit()
        {
            IUnit unit = null;

            IUnitMeasurement measurement = GetMeasurement(PrimaryParameter.UnitMeasurement);

            if (measurement != null && _unitServiceSettings.CurrentUISystem != null)
            {
                if (measurement.Name == "BackPressureEquation")
                {
                    PrimaryParameterUnit = "mmscf/d/psi^2n";
                    return;
                }

                unit = _unitServiceSettings.CurrentUISystem.GetUnit(measurement);
            }

            // A null unit leaves the symbol null, which disables the secondary list.
            PrimaryParameterUnit = (unit == null) ? null : unit.Symbol;
        }

        /// <summary>
        /// Returns null for a blank name, and otherwise whatever the current catalog returns for
        /// it.
        /// </summary>
        private IUnitMeasurement GetMeasurement(string unitMeasurement)
        {
            if (string.IsNullOrWhiteSpace(unitMeasurement))
            {
                return null;
            }

            IUnitMeasurement measurement = _unitServiceSettings.CurrentCatalog.GetUnitMeasurement(unitMeasurement);
            return measurement;
        }

        /// <summary>
        /// Runs only for a manual maximum when not skipping, unless bForceIt is set. An override
        /// tuple takes priority over the series scan.
        /// </summary>
        private void CalculateMax(bool bForceIt = false)
        {
            if ((IsAutomaticMax || SkipMinMaxCalculation) && !bForceIt)
                return;

            if (OverrideMinMaxIncrement != null)
            {
                var callMe = OverrideMinMaxIncrement.Invoke();
                this.Max = callMe.Item2;
                this.Increment = callMe.Item3;
                return;
            }

            // With no numeric data, GetValue turns the null result into NaN, so Max becomes NaN.
            var val = CalculateMaxFromSeries();

            Max = GetValue(val);

            CalculateIncrement();
        }

        /// <summary>
        /// Returns the largest non-NaN value among the series bound to this axis, or null when
        /// there is none. For example, Y series [1, 5, NaN] and [3, 9] give 5 and then 9.
        /// </summary>
        public double? CalculateMaxFromSeries()
        {
            double? val = null;
            foreach (var seriesDef in _area.Series)
            {
                // The running best is read once per series, so that series' X and Y checks both
                // compare against the value from before that series.
                var currValue = GetValue(val);

                // A series bound to this axis on both X and Y contributes both sets of values.
                if (seriesDef.XAxis == this)
                {
                    var values = seriesDef.XValues.Values.Where(d => DataHelper.IsNotNaN(d));

                    if (values.Any())
                    {
                        var localMax = GetValue(values.Max());

                        if (double.IsNaN(currValue) || DataHelper.AlmostGreaterThan(localMax, currValue))
                        {
                            val = localMax;
                        }
                    }
                }

                if (seriesDef.YAxis == this)
                {
                    var values = seriesDef.YValues.Values.Where(d => DataHelper.IsNotNaN(d));
                    if (values.Any())
                    {
                        var localMax = GetValue(values.Max());

                        if (double.IsNaN(currValue) || DataHelper.AlmostGreaterThan(localMax, currValue))
                        {
                            val = localMax;
                        }
                    }
                }
            }
            return val;
        }

        /// <summary>
        /// Mirrors CalculateMax for the lower end, using Item1 of the override tuple.
        /// </summary>
        private void CalculateMin(bool bForceIt = false)
        {
            if ((IsAutomaticMin || SkipMinMaxCalculation) && !bForceIt)
                return;

            if (OverrideMinMaxIncrement != null)
            {
                var callMe = OverrideMinMaxIncrement.Invoke();
                this.Min = callMe.Item1;
                this.Increment = callMe.Item3;
                return;
            }
            var val = CalcMinFromSeries();

            Min = GetValue(val);

            CalculateIncrement();
        }

        /// <summary>
        /// Returns the smallest non-NaN value among the series bound to this axis, or null when
        /// there is none.
        /// </summary>
        public double? CalcMinFromSeries()
        {
            double? val = null;
            foreach (var seriesDef in _area.Series)
            {
                var currValue = GetValue(val);
                if (seriesDef.XAxis == this)
                {
                    var values = seriesDef.XValues.Values.Where(d => DataHelper.IsNotNaN(d)).ToList();

                    if (values.Any())
                    {
                        var localMin = GetValue(values.Min());
                        if (double.IsNaN(currValue) || DataHelper.AlmostLessThan(localMin, currValue))
                        {
                            val = localMin;
                        }
                    }
                }

                if (seriesDef.YAxis == this)
                {
                    var values = seriesDef.YValues.Values.Where(d => DataHelper.IsNotNaN(d)).ToList();
                    if (values.Any())
                    {
                        var localMin = GetValue(values.Min());
                        if (double.IsNaN(currValue) ||DataHelper.AlmostLessThan(localMin, currValue))
                        {
                            val = localMin;
                        }
                    }
                }
            }

            return val;
        }

        /// <summary>
        /// Clears the skip flag and recomputes both ends. Ends that are still automatic stay
        /// unchanged, because their own guards return early.
        /// </summary>
        public void ResetSameScale()
        {
            SkipMinMaxCalculation = false;
            CalculateMin();
            CalculateMax();
        }

        /// <summary>
        /// Runs only when both ends are manual and nothing is skipped. Min and Max are ordered
        /// first, so an axis set from high to low still gets a positive span.
        /// </summary>
        private void CalculateIncrement()
        {
            if (IsAutomaticMin || IsAutomaticMax || SkipMinMaxCalculation)
                return;

            if (OverrideMinMaxIncrement != null)
            {
                var callMe = OverrideMinMaxIncrement.Invoke();
                Increment = callMe.Item3;
                return;
            }

            var min = Math.Min(Min, Max);
            var max = Math.Max(Min, Max);

            // Writes the field directly so IncrmentIsCalulated is not cleared by the Increment
            // setter, then sets it to true.
            _increment = CalcStepSize(Math.Abs(ConvertToParameterUnit(min, true) - ConvertToParameterUnit(max, true)), 10);

            IncrmentIsCalulated = true;

            OnPropertyChanged(() => Increment);
        }

        private void LabelFont_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("LabelFont");
        }

        /// <summary>
        /// Only a newly selected item triggers the callback. Deselection just re-announces the
        /// list.
        /// </summary>
        private void SecondaryParameters_SelectionChanged(object sender, EventArgs e)
        {
            if (sender is SelectionItem <Parameter>)
            {
                var item = (SelectionItem <Parameter>)sender;
                if (item.IsSelected)
                {
                    OnParameterSelectionChanged(item.Item);
                }
            }

            OnPropertyChanged("SecondaryParameters");
        }

        /// <summary>
        /// Reacts to the area. A Series change drops the cached series query and recomputes the
        /// limits. A Parameters change rebuilds the secondary list. A SeriesColorBy change
        /// recolours the fonts.
        /// </summary>
        private void Area_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Series":
                    _associatedSeries = null;
                    if (OverrideMinMaxIncrement == null)
                    {
                        CalculateMin();
                        CalculateMax();
                    }
                    else
                    {
                        // With an override in place, an axis that is not fully automatic takes all
                        // three values at once. Going through the Min and Max setters leaves both
                        // ends manual.
                        if (!this.IsAutomaticMinMax)
                        {
                            var callMe = OverrideMinMaxIncrement.Invoke();
                            this.Min = callMe.Item1;
                            this.Max = callMe.Item2;
                            this.Increment = callMe.Item3;
                        }
                    }

                    Refresh();
                    break;

                case "Parameters":
                    UpdateAvailableSecondaryParameters();
                    break;

                case "SeriesColorBy":
                    if (_area != null && Font != null)
                    {
                        SetAxisFontColors(_area.SeriesColorBy);
                    }
                    break;
            }
        }

        /// <summary>
        /// Black when coloring by series data. Otherwise each axis takes the palette colour of its
        /// position (Bottom and Left index 0, Top and Right index 1, Custom index 2), and any axis
        /// not of the coloured kind stays black.
        /// </summary>
        private void SetAxisFontColors(SeriesColorBy seriesColorBy)
        {
            switch (seriesColorBy)
            {
                case SeriesColorBy.SeriesData:
                    Font.FontColor = System.Windows.Media.Colors.Black;
                    this.LabelFont.FontColor = System.Windows.Media.Colors.Black;
                    break;
                case SeriesColorBy.XAxesData:
                    switch (Alignment)
                    {
                        case AxisPosition.Top:
                            Font.FontColor = ChartAreaDefinition.ColorPalette[1];
                            this.LabelFont.FontColor = ChartAreaDefinition.ColorPalette[1];
                            break;
                        case AxisPosition.Bottom:
                            Font.FontColor = ChartAreaDefinition.ColorPalette[0];
                            this.LabelFont.FontColor = ChartAreaDefinition.ColorPalette[0];
                            break;
                        default:
                            Font.FontColor = System.Windows.Media.Colors.Black;
                            this.LabelFont.FontColor = System.Windows.Media.Colors.Black;
                            break;
                    }

                    break;
                case SeriesColorBy.YAxesData:
                    switch (Alignment)
                    {
                        case AxisPosition.Left:
                            Font.FontColor = ChartAreaDefinition.ColorPalette[0];
                            this.LabelFont.FontColor = ChartAreaDefinition.ColorPalette[0];
                            break;
                        case AxisPosition.Right:
                            Font.FontColor = ChartAreaDefinition.ColorPalette[1];
                            this.LabelFont.FontColor = ChartAreaDefinition.ColorPalette[1];
                            break;
                        case AxisPosition.Custom:
                            Font.FontColor = ChartAreaDefinition.ColorPalette[2];
                            this.LabelFont.FontColor = ChartAreaDefinition.ColorPalette[2];
                            break;
                        default:
                            Font.FontColor = System.Windows.Media.Colors.Black;
                            this.LabelFont.FontColor = System.Windows.Media.Colors.Black;
                            break;
                    }

                    break;
            }
        }

        /// <summary>
        /// A change of unit system picks the matching default unit again for the current parameter.
        /// </summary>
        private void UnitSettingsChanged(object sender, UnitSettingsEventArgs e)
        {
            UpdateDefaultPrimaryParameterUnit();
        }


        /// <summary>
        /// Any settings change resets the label format to the current decimal format, replacing a
        /// custom one.
        /// </summary>
        private void SettingsServiceChanged(object sender, ValueChangedEventArgs valueChangedEventArgs)
        {
            LabelValueFormat = UnitsHelper.DecimalFormat;
        }
        
    }
}
