using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.Testing.Attributes;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Types;

using Color = System.Windows.Media.Color;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    public class Curve : LineViewModel, ICurveViewModel, ICurveParent, ICurveLegend, IPersistableCurve
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Curve"/> class.
        /// </summary>
        /// <param name="factory">The factory.</param>
        /// <param name="curve">The curve.</param>
        public Curve(OfmViewModelFactory factory, OfmCurveBase curve)
            : this(curve)
        {
            // no-op
        }
        /// <summary>
        /// White acts as the "unset" sentinel for CustomColor and CustomMarkerColor; comparisons
        /// against it use OfmColor equality.
        /// </summary>
        private readonly OfmColor nullColor = new OfmColor(255, 255, 255);

        #region Backing Fields

        /// <summary>
        /// Entity if this was not created by entity dictionary
        /// </summary>
        private Entity entity;

        /// <summary>
        /// ZIndex, used for rendering the widget.
        /// </summary>
        private int zIndexBackingField;

        /// <summary>
        /// Used to refresh the series which will cause the chart to update instead of recreating all of the series from scratch
        /// </summary>
        private bool refreshSeriesBackingField;

        /// <summary>
        /// Disable the series instead of actually removing it from the data.  Faster than removing but still hides from display
        /// </summary>
        private bool disableSeriesBackingField;

        /// <summary>
        /// Used as a flag to see if this is colored by range
        /// </summary>
        private bool isColoredByRange;

        /// <summary>
        /// Used to define if curve selected
        /// </summary>
        private bool isSelected;

        /// <summary>
        /// Used to define if curve highlighted
        /// </summary>
        private bool isHighlighted;

        private ContainerVariableViewModel containerVariable;

        private CompoundValueViewModel<double> lineThickness;

        /// <summary>
        /// When true, PointType and DefaultMarkerSize return stored values instead of the
        /// variable's defaults.
        /// </summary>
        private bool markerDefaultOverride;

        /// <summary>
        /// Used to hold the result of a bar chart series so it can updated and report information back to the users
        /// </summary>
        private Result<double> result;

        /// <summary>
        /// Stores the default point color, should be the same as the line's default color, but can override it so the marker shows up heterogeneously
        /// </summary>
        private SolidColorBrush defaultMarkerColor;

        /// <summary>
        /// Stores the default series color
        /// </summary>
        private SolidColorBrush defaultColor;

        /// <summary>
        /// backing field for SeriesLabel
        /// </summary>
        private TextBoxViewModel _seriesLabel;

        /// <summary>
        /// Don't allow dynamic bindings to change these colors
        /// </summary>
        private bool lockDefaultColor;

        /// <summary>
        /// Don't allow dynamic binding to change the default shape
        /// </summary>
        private bool lockDefaultShape;

        /// <summary>
        /// Don't allow dynamic binding to change the default marker size
        /// </summary>
        private bool lockDefaultSize;

        /// <summary>
        /// Single-item/no value curve items
        /// </summary>
        private IList<ScatterSeriesItem> curveItemsBackingField;

        /// <summary>
        /// Indicate the color of the Curve SeriesLabel
        /// </summary>
        private Color defaultSeriesLabelColor = Colors.Black;

        #endregion Backing Fields

        /// <summary>
        /// ctor for DI
        /// </summary>
        /// <param name="model"></param>
        public Curve(OfmCurveBase model)
            : base(model, initialize: true)
        {
            // Each instance gets a new CurveId. Copies of the same model therefore never share
            // one.
            CurveId = Guid.NewGuid().ToString();
            Model = model;
            // With a null model, construction stops here. The style view models, SeriesLabel,
            // ContainerVariable and DimensionsViewModel are left null, and members that read them
            // will fail.
            if (model == null)
            {
                return;
            }
            // This must run before the variable defaults below, which write into LineColor,
            // MarkerColor and MarkerBorderColor.
            AddStyleViewModels(model);
            // The entity and variable lookup happen only when the workspace facade is available.
            if (WorkspaceService != null)
            {
                var filter = WorkspaceService.GetCurrentFilter();
                Entity = WorkspaceService.GetEntityFromName(filter, model.CurrentName, model.CategoryName);

                // Assigning ContainerVariable also copies its FullDisplayName into DisplayTitle.
                ContainerVariable = new ContainerVariableViewModel(new OfmContainerVariable { VariableName = model.VariableName });
            }
            // Black is the marker fallback that DefaultMarkerColor returns when neither this
            // curve's variable nor the parent's variable is valid.
            defaultMarkerColor = Brushes.Black;
            SeriesLabel = new TextBoxViewModel(model.SeriesLabel);
            DimensionsViewModel = new DimensionsViewModel(new Dimensions(50));

            if (ContainerVariable.IsValid())
            {
                // Line, marker and marker border all default to the variable's single series line
                // color.
                LineColor.DefaultColor = ContainerVariable.SeriesLineColor;
                MarkerColor.DefaultColor = ContainerVariable.SeriesLineColor;
                MarkerBorderColor.DefaultColor = ContainerVariable.SeriesLineColor;
            }
        }

        /// <summary>
        /// The model must be non-null here, since model.SeriesLabel is read. The chained
        /// constructor already built the style view models and SeriesLabel, and they are created
        /// again from the same model.
        /// </summary>
        public Curve(OfmCurveBase model, ICurveContainer curveContainerViewModel)
            : this(model)
        {
            Model = model;
            AddStyleViewModels(model);
            Parent = curveContainerViewModel;
            SeriesLabel = new TextBoxViewModel(model.SeriesLabel);
        }

        /// <summary>
        /// Assigning CurveItems also rebuilds ColoredByEntityNames.
        /// </summary>
        public Curve(OfmCurveBase model, CurveContainer curveContainerViewModel,
            IList<ScatterSeriesItem> curveItems = null, Result<double> result = null)
            : this(model)
        {
            Model = model;
            AddStyleViewModels(model);
            Result = result;
            Parent = curveContainerViewModel;
            // Parent is assigned before CurveItems, so the parent fallback in DefaultMarkerColor
            // is already in place by then.
            CurveItems = curveItems;
            SeriesLabel = new TextBoxViewModel(model.SeriesLabel);
        }

        protected void AddStyleViewModels(OfmCurveBase model)
        {
            LineType = new CompoundValueViewModel<string>(model.CLineType);
            LineThickness = new CompoundValueViewModel<double>(model.CLineThickness);
            LineColor = new CompoundColorViewModel(model.CLineColor);
            MarkerColor = new CompoundColorViewModel(model.CMarkerColor);
            MarkerSize = new CompoundValueViewModel<double>(model.CMarkerSize);
            MarkerType = new CompoundValueViewModel<string>(model.CMarkerType);
            MarkerBorderColor = new CompoundColorViewModel(model.CMarkerBorderColor);
        }

        #region Common

        /// <summary>
        /// Does the curve have a Marker?
        /// </summary>
        public bool ShowMarker => true;

        public string CurveId { get; }

        /// <summary>
        /// Visibility of the curve in the chart
        /// </summary>
        [DefaultSetup(Default = true, HasPropertyChanged = true)]
        public bool IsCurveVisible
        {
            get => Model.IsVisible;
            set
            {
                // Only a real change writes to the model and asks for a series refresh.
                if (Model.IsVisible == value)
                {
                    return;
                }
                Model.IsVisible = value;
                OnPropertyChanged("IsCurveVisible");
                // A refresh lets the chart update the existing series instead of rebuilding it.
                RefreshSeries = true;
            }
        }

        /// <summary>
        /// Bool to determine of the default values have been changed
        /// </summary>
        [DefaultSetup(Default = true, HasPropertyChanged = true)]
        public bool IsDefaultLineStyle
        {
            get => Model.IsDefaultCurveStyle;
            set
            {
                if (Model.IsDefaultCurveStyle == value)
                {
                    return;
                }
                Model.IsDefaultCurveStyle = value;
                OnPropertyChanged("IsDefaultLineStyle");
            }
        }

        public int ZIndex
        {
            get => zIndexBackingField;
            set
            {
                if (zIndexBackingField == value)
                {
                    return;
                }
                zIndexBackingField = value;
                OnPropertyChanged("ZIndex");
            }
        }

        /// <summary>
        ///     Should data point labels be turned on for this curve?
        /// </summary>
        public bool ShowLabels
        {
            get => GetValue<bool>();
            set
            {
                if (ShowLabels == value) return;
                SetValue(value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        ///     Should data point labels be spaced out for this curve?
        /// </summary>
        public bool SpaceLabels
        {
            get => GetValue<bool>();
            set
            {
                if (SpaceLabels == value) return;
                SetValue(value);
                OnPropertyChanged();
            }
        }

        private static IWorkspaceFacade WorkspaceService => OfmServices.WorkspaceFacade;

        /// <summary>
        /// There is no equality guard, so every set raises a change. Setting true again triggers
        /// another refresh.
        /// </summary>
        public bool RefreshSeries
        {
            get => refreshSeriesBackingField;
            set
            {
                refreshSeriesBackingField = value;
                OnPropertyChanged("RefreshSeries");
            }
        }

        /// <summary>
        /// Like RefreshSeries, every set raises a change.
        /// </summary>
        public bool DisableSeries
        {
            get => disableSeriesBackingField;
            set
            {
                disableSeriesBackingField = value;
                OnPropertyChanged("DisableSeries");
            }
        }


        public bool IsEmpty { get; set; }

        /// <summary>
        ///     This is used for master series fetching.
        ///     Details:
        ///     When a curve is created by colored by, the EntityPair for master series fetch is the source one.
        ///     CDS Loader will load the first colored by entity in the list.
        ///     Need to remove entity pair after the first series is loaded.
        ///     We can use a different scatter chart rather than creating series for the plotting purpose.
        /// </summary>
        public EntityPair EntityPair { get; set; }

        /// <summary>
        /// Checks if this curve is a colored by range system data series
        /// </summary>
        public bool IsColoredByRange
        {
            get => isColoredByRange;
            set
            {
                if (isColoredByRange == value)
                {
                    return;
                }
                isColoredByRange = value;
                OnPropertyChanged("IsColoredByRange");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        /// <value><c>true</c> if this instance is selected; otherwise, <c>false</c>.</value>
        public bool IsSelected
        {
            get => isSelected;
            set
            {
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Indicate this curve highlighted or not
        /// </summary>
        public bool IsHighlighted
        {
            get => isHighlighted;
            set
            {
                if (isHighlighted == value)
                {
                    return;
                }
                isHighlighted = value;
                OnPropertyChanged("IsHighlighted");
            }
        }

        /// <summary>
        /// A missing or whitespace series type is replaced by "Line" and stored on first read.
        /// </summary>
        public string SeriesType
        {
            get
            {
                var value = GetValue<string>();
                if (!string.IsNullOrWhiteSpace(value)) return value;
                SetValue("Line");
                return "Line";
            }
            set => SetValue(value);
        }

        /// <summary>
        /// Indicate if it is an area chart
        /// </summary>
        public bool IsAreaChart
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// Set the min of logarithmic chart
        /// </summary>
        public bool LockZeroMin { get; set; }

        public bool IsSorted
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public string DisplayTitle
        {
            get => GetValue<string>();

            set
            {
                if (DisplayTitle == value)
                    return;
                SetValue(value);
            }
        }

        public string VariableName
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public string CategoryName
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public string CurrentName
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public ContainerVariableViewModel ContainerVariable
        {
            get => containerVariable;
            set
            {
                // A null assignment still raises the change but leaves DisplayTitle as it was.
                if (containerVariable == value) return;
                containerVariable = value;
                OnPropertyChanged("ContainerVariable");
                if (value is null) return;
                DisplayTitle = value.FullDisplayName;
            }
        }

        public Entity Entity
        {
            get => entity;
            set
            {
                entity = value;
                OnPropertyChanged("Entity");
            }
        }

        /// <summary>
        /// Returns the type of category this creator widget uses, RIGs and IHSM can only have one for now
        /// </summary>
        public string CategoryType
        {
            get => GetValue<string>();

            set => SetValue(value);
        }

        /// <summary>
        /// Is this custom intialized, if so the default override is the user defined default
        /// </summary>
        public bool IsCustomInitialized
        {
            get => GetValue<bool>();

            set => SetValue(value);
        }

        /// <summary>
        /// The default formating for the ComboBox
        /// </summary>
        public CompoundValueViewModel<string> LineType { get; set; }

        /// <summary>
        /// The default formating for the Thickness ComboBox
        /// </summary>
        public CompoundValueViewModel<double> LineThickness
        {
            get => lineThickness;
            set { lineThickness = value;
              OnPropertyChanged("LineThickness"); }
        }

        /// <summary>
        /// The default formating for the color ComboBox
        /// </summary>
        public CompoundColorViewModel LineColor { get; set; }

        /// <summary>
        /// The default formating for the PointColor
        /// </summary>
        public CompoundColorViewModel MarkerColor { get; set; }

        /// <summary>
        /// The default formating for the PointColor
        /// </summary>
        public CompoundColorViewModel MarkerBorderColor { get; set; }

        /// <summary>
        /// The default formating for the Marker Size
        /// </summary>
        public CompoundValueViewModel<double> MarkerSize { get; set; }

        /// <summary>
        /// The default formating for the Marker Type
        /// </summary>
        public CompoundValueViewModel<string> MarkerType { get; set; }
        #endregion Common

        #region DefaultStyles

        /// <summary>
        /// True if default line type, false if custom
        /// </summary>
        public virtual bool IsDefaultLineType
        {
            get => GetValue<bool>();
            set
            {
                // Seeding runs before the equality check, so turning this off again while custom
                // values are not yet initialized re-copies the variable's line type.
                if (!value && !IsCustomInitialized)
                {
                    if (ContainerVariable.IsValid())
                    {
                        CustomLineType = ContainerVariable.SeriesLineType.ToOfmLineType().ToString();
                    }
                }

                if (GetValue<bool>() == value) return;
                SetValue(value);
                OnPropertyChanged();
                OnPropertyChanged("LineLineType");
            }
        }

        // How does LineLineType work?
        // If IsDefaultLineType == true then return DefaultLineType else return CustomLineType.
        // Set sets the appropriate property.
        public string LineLineType
        {
            // This is the single binding point: reads and writes go to the default or custom line
            // type depending on IsDefaultLineType.
            get => IsDefaultLineType ? DefaultLineType : CustomLineType;
            set
            {
                if (IsDefaultLineType)
                {
                    DefaultLineType = value;
                }
                else
                {
                    CustomLineType = value;
                }
                OnPropertyChanged("LineLineType");
            }
        }

        /// <summary>
        /// The default line type, if the curve has a invalid variable it overrides this because there is no way to get the defaults for the variable
        /// </summary>
        public virtual string DefaultLineType
        {
            // LockDefaultColor also freezes the line type. Only while it is true does the stored
            // value show. Otherwise the variable's line type is returned and the setter only
            // writes when the value differs from it.
            get => LockDefaultColor ? GetValue<string>() : ContainerVariable.SeriesLineType.ToOfmLineType().ToString();
            set
            {
                if (DefaultLineType == value)
                {
                    return;
                }
                SetValue(value);
                OnPropertyChanged("DefaultLineType");
            }
        }

        /// <summary>
        /// Custom value for line thickness went IsDefaultLineType is turned off, defaults to the variable defined value
        /// </summary>
        public virtual string CustomLineType
        {
            // With nothing stored, the custom line type follows DefaultLineType, so it tracks the
            // variable until a value is set.
            get => GetValue<string>() ?? DefaultLineType;
            set
            {
                if (CustomLineType == value)
                {
                    return;
                }
                SetValue(value);
                OnPropertyChanged("CustomLineType");
            }
        }

        /// <summary>
        /// True if default thickness type, false if custom
        /// </summary>
        public virtual bool IsDefaultThickness
        {
            get => GetValue<bool>();
            set
            {
                if (!value && !IsCustomInitialized)
                {
                    // A variable thickness below 1 is raised to 1. For example, 0 becomes 1.
                    CustomThickness = Math.Max(1, ContainerVariable.SeriesLineThickness);
                }

                if (GetValue<bool>() == value) return;
                SetValue(value);
                OnPropertyChanged();
                OnPropertyChanged("LineLineThickness");
            }
        }

        public int LineLineThickness
        {
            // Reads and writes route to the default or custom thickness depending on
            // IsDefaultThickness.
            get => IsDefaultThickness ? DefaultLineThickness : CustomThickness;
            set
            {
                if (IsDefaultThickness)
                {
                    DefaultLineThickness = value;
                }
                else
                {
                    CustomThickness = value;
                }
                OnPropertyChanged("LineLineThickness");
            }
        }

        public int CustomThickness
        {
            get
            {
                var v = GetValue<int>();
                // A stored 0 (the int default) means "unset" and returns DefaultLineThickness
                // instead. For example, stored 0 with a variable thickness of 3 returns 3.
                return v == default ? DefaultLineThickness : v;
            }
            set
            {
                if (CustomThickness == value)
                {
                    return;
                }
                SetValue(value);
                OnPropertyChanged("CustomThickness");
            }
        }

        public virtual int DefaultLineThickness
        {
            // With a valid variable, the base Thickness is ignored and the variable thickness,
            // clamped to at least 1, is used. The setter writes Thickness, which therefore shows
            // only while the variable is invalid.
            get => !ContainerVariable.IsValid() ? Thickness : Math.Max(1, ContainerVariable.SeriesLineThickness);
            set
            {
                // This compares against Thickness, not against the computed getter.
                if (Thickness == value)
                {
                    return;
                }
                Thickness = value;
                OnPropertyChanged("DefaultLineThickness");
            }
        }

        /// <summary>
        /// True if default point type, false if custom
        /// </summary>
        public virtual bool IsDefaultPointType
        {
            get => GetValue<bool>();
            set
            {
                if (!value && !IsCustomInitialized)
                {
                    if (ContainerVariable.IsValid())
                    {
                        CustomPointType = ContainerVariable.SeriesPointType.ToOfmPointType().ToString();
                    }
                }

                if (GetValue<bool>() == value) return;
                SetValue(value);
                OnPropertyChanged();
                OnPropertyChanged("LinePointType");
            }
        }

        public string LinePointType
        {
            // Reads and writes route to PointType or CustomPointType depending on
            // IsDefaultPointType.
            get => IsDefaultPointType ? PointType : CustomPointType;
            set
            {
                if (IsDefaultPointType)
                {
                    PointType = value;
                }
                else
                {
                    CustomPointType = value;
                }
                OnPropertyChanged("LinePointType");
            }
        }

        /// <summary>
        /// The order of checks matters. LockDefaultSize with no stored shape yields "Line" before
        /// anything else. While LockDefaultColor is false, MarkerDefaultOverride, a null or invalid
        /// variable, or an empty variable point type all return the stored value. Otherwise the
        /// variable's point type wins.
        /// </summary>
        public virtual string PointType
        {
            get
            {
                var temp = GetValue<string>();
                var isNone = temp.IsNone() || string.IsNullOrWhiteSpace(temp);

                if (LockDefaultSize && isNone)
                {
                    return OfmPointType.Line.ToString();
                }

                if (!LockDefaultColor)
                {
                    if (MarkerDefaultOverride)
                    {
                        return temp;
                    }

                    if (ContainerVariable == null)
                    {
                        return temp;
                    }

                    if (!ContainerVariable.IsValid())
                    {
                        return temp;
                    }

                    var defaultSeriesPointValue = ContainerVariable.SeriesPointType.ToOfmPointType().ToString();

                    if(string.IsNullOrWhiteSpace(defaultSeriesPointValue))
                    {
                        return temp;
                    }

                    // A variable point type of None under LockDefaultSize is shown as "Line"
                    // rather than as no marker.
                    if (LockDefaultSize && ContainerVariable.SeriesPointType == Velroren.Production.Ofm.Api.PointType.None)
                    {
                        return OfmPointType.Line.ToString();
                    }

                    // Reading this property has a side effect: the variable's point type is
                    // written into the store. A later lock or MarkerDefaultOverride then returns
                    // the last value read from the variable.
                    SetValue(defaultSeriesPointValue);
                    return (defaultSeriesPointValue);
                }
                else
                {
                    return temp;
                }
            }
            set
            {
                // The comparison is against the computed getter, which may already have replaced
                // the stored value with the variable default.
                if (PointType == value)
                {
                    return;
                }
                SetValue(value);
                OnPropertyChanged("PointType");
            }
        }

        /// <summary>
        /// Custom value for point type when IsDefaultPointType is turned off, defaults to the variable defined value
        /// </summary>
        public string CustomPointType
        {
            // With nothing stored, the custom point type follows PointType.
            get => GetValue<string>() ?? PointType;
            set
            {
                if (CustomPointType == value)
                {
                    return;
                }
                SetValue(value);
                OnPropertyChanged("CustomPointType");
            }
        }

        public bool MarkerDefaultOverride
        {
            get => markerDefaultOverride;
            set
            {
                markerDefaultOverride = value;
                OnPropertyChanged("MarkerDefaultOverride");
            }
        }

        /// <summary>
        ///     Should the curve name be shown for this curve?
        /// </summary>
        public bool ShowCurveName
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// True if default marker size, false if custom
        /// </summary>
        public virtual bool IsDefaultMarkerSize
        {
            get => GetValue<bool>();
            set
            {
                // Switching off before custom values exist seeds the custom size from the
                // variable, clamped to at least 1.
                if (!value && !IsCustomInitialized)
                {
                    if (ContainerVariable.IsValid())
                    {
                        CustomMarkerSize = Math.Max(1, ContainerVariable.SeriesPointSize);
                    }
                }

                if (GetValue<bool>() == value) return;
                SetValue(value);
                OnPropertyChanged();
                OnPropertyChanged("LineMarkerSize");
            }
        }

        public double LineMarkerSize
        {
            get
            {
                // When a valid size-by-range is set, NaN is returned instead of a fixed size,
                // whatever the default or custom size is.
                if (DimensionsViewModel != null && DimensionsViewModel.HasValidSizeByRange)
                {
                    return double.NaN;
                }

                return IsDefaultMarkerSize ? DefaultMarkerSize : CustomMarkerSize;
            }
            set
            {
                if (IsDefaultMarkerSize)
                {
                    DefaultMarkerSize = value;
                }
                else
                {
                    CustomMarkerSize = value;
                }
                OnPropertyChanged("LineMarkerSize");
            }
        }

        public virtual double DefaultMarkerSize
        {
            get
            {
                // While not locked, not overridden and the variable is valid, every read stores
                // the clamped variable size. For example, a SeriesPointSize of 0 returns and
                // stores 1. Once locked, the last stored size is what is returned.
                if (LockDefaultColor || MarkerDefaultOverride || !ContainerVariable.IsValid())
                {
                    return GetValue<double>();
                }

                double size = Math.Max(1, ContainerVariable.SeriesPointSize);
                SetValue(size);
                return size;
            }

            set
            {
                // Compared with IsEqual rather than ==, since these are doubles.
                if (DefaultMarkerSize.IsEqual(value))
                {
                    return;
                }

                SetValue(value);
                OnPropertyChanged();
                OnPropertyChanged("LineMarkerSize");
            }
        }

        /// <summary>
        /// Custom value for marker size when IsDefaultMarkerSize is turned off, defaults to the variable defined value
        /// </summary>
        public double CustomMarkerSize
        {
            get
            {
                var v = GetValue<double>();
                // A stored 0 means "unset" and falls back to DefaultMarkerSize, so a custom size
                // of exactly 0 cannot be kept. For example, stored 0 with a default of 4 returns
                // 4.
                return v.IsEqual(0) ? DefaultMarkerSize : v;
            }
            set
            {
                if (CustomMarkerSize.IsEqual(value))
                {
                    return;
                }

                SetValue(value);
                OnPropertyChanged();
                OnPropertyChanged("LineMarkerSize");
            }
        }

        #endregion DefaultStyles

        /// <summary>
        /// Lets the curve now if it was created when a controller was in manual mode, used for data fetching scenarios
        /// </summary>
        public bool IsCreatedWithCurrentEntity
        {
            get => GetValue<bool>();

            set => SetValue(value);
        }

        public Result<double> Result
        {
            get => result;
            set
            {
                result = value;
                OnPropertyChanged("Result");
            }
        }

        /// <summary>
        /// Returns the Name representation for the curve
        /// </summary>
        public virtual string Name
        {
            get
            {
                var variableName = ContainerVariable.FullDisplayName;
                return (Entity != null ? OfmServices.WorkspaceFacade.GetEntityDisplayName(Entity) : String.Empty) + " " + variableName;
            }
        }

        /// <summary>
        /// The color of the points
        /// </summary>
        public SolidColorBrush PointColor
        {
            get
            {
                // While LockDefaultColor is true the default marker brush is always shown,
                // whatever IsDefaultColor says. A custom color produces a new brush on each read.
                return IsDefaultColor || LockDefaultColor ? DefaultMarkerColor : new SolidColorBrush(CustomMarkerColor.ToColor());
            }

            set
            {
                // Routing depends only on IsDefaultColor, so a custom write made while locked is
                // stored but not shown until the lock is cleared.
                if (IsDefaultColor)
                {
                    DefaultMarkerColor = value;
                }
                else
                {
                    CustomMarkerColor = value.Color.ToOfmColor();
                }
                OnPropertyChanged("PointColor");
            }
        }

        /// <summary>
        /// Return what color the markers should be based off of the variable, 
        /// does not usually match the line color because the defaults typically need to be black
        /// </summary>
        public virtual SolidColorBrush DefaultMarkerColor
        {
            // Precedence is: the locked field; then this curve's variable line color; then the
            // parent container's variable line color; then the field, which the constructor sets
            // to black.
            get => LockDefaultColor
                    ? defaultMarkerColor
                    : !ContainerVariable.IsValid()
                        ? Parent != null && (Parent.ContainerVariable.IsValid())
                            ? new SolidColorBrush(Parent.ContainerVariable.SeriesLineColor)
                            : defaultMarkerColor
                        : new SolidColorBrush(ContainerVariable.SeriesLineColor);
            set
            {
                // Compare by Color rather than by brush reference, so assigning a new brush of the
                // same color raises no notification.
                if (defaultMarkerColor != null && value != null && Equals(defaultMarkerColor.Color, value.Color))
                {
                    return;
                }
                defaultMarkerColor = value;
                OnPropertyChanged("PointColor");
            }
        }

        /// <summary>
        /// Custom value for marker color, defaults to the default marker color
        /// </summary>
        public OfmColor CustomMarkerColor
        {
            get
            {
                var value = GetValue<OfmColor>();
                // Pure white (nullColor) counts as "no custom marker color": a stored white is
                // replaced by the current default marker color and written back. A user therefore
                // cannot keep white as a custom marker color. For example, stored (255,255,255)
                // with a black default marker color returns black and stores black.
                if (value == null || value == nullColor)
                {
                    value = DefaultMarkerColor.Color.ToOfmColor();
                    SetValue(value);
                }
                value = GetValue<OfmColor>();
                return value;
            }
            set
            {
                if (CustomMarkerColor != null && value != null && Equals(CustomMarkerColor.ToColor(), value.ToColor()))
                {
                    return;
                }
                if (value == null)
                {
                    return;
                }

                SetValue(value);
                OnPropertyChanged("PointColor");
            }
        }

        /// <summary>
        /// True if marker color is default
        /// </summary>
        public bool IsDefaultMarkerColor
        {
            get => GetValue<bool>();
            set
            {
                if (GetValue<bool>() == value)
                {
                    return;
                }

                SetValue(value);
                OnPropertyChanged("PointColor");
            }
        }

        /// <summary>
        /// A SolidColorBrush representing the color
        /// </summary>
        public virtual SolidColorBrush DefaultColor
        {
            // Unlike DefaultMarkerColor, there is no parent fallback; with an invalid variable the
            // stored field is returned.
            get => LockDefaultColor ? defaultColor : !ContainerVariable.IsValid() ? defaultColor : new SolidColorBrush(ContainerVariable.SeriesLineColor);
            set
            {
                // As with the marker brush, equality is by Color, not by brush instance.
                if (defaultColor != null && value != null && Equals(defaultColor.Color, value.Color))
                {
                    return;
                }
                defaultColor = value;
                // SeriesColor is what the chart binds to, so that is the name raised here.
                OnPropertyChanged("SeriesColor");
            }
        }

        /// <summary>
        /// True if LockDefaultColor = true, lock dynamic bindings from changing the color
        /// </summary>
        public bool LockDefaultColor
        {
            // Besides colors, this flag makes DefaultLineType, PointType, DefaultMarkerSize and
            // the marker brushes return stored values instead of variable defaults.
            get => lockDefaultColor;
            set
            { lockDefaultColor = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// True if LockDefaultShape = true, lock dynamic bindings from changing the shape
        /// </summary>
        public bool LockDefaultShape
        {
            get => lockDefaultShape;
            set
            { lockDefaultShape = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// True if LockDefaultSize = true, lock dynamic bindings from changing the size
        /// </summary>
        public bool LockDefaultSize
        {
            // Also read by PointType, which maps a missing or None shape to "Line" while this flag
            // is set.
            get => lockDefaultSize;
            set
            { lockDefaultSize = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Tell if all formatting it default, including color
        /// </summary>
        public bool IsDefaultLine
        {
            // A locked color counts as default line formatting, which makes SeriesColor use
            // DefaultColor.
            get => LockDefaultColor || IsDefaultColor;
            set
            {
                // The shape and size flags follow the value even when the color is locked. Only
                // IsDefaultColor is held back by the lock.
                IsDefaultThickness = value;
                IsDefaultLineType = value;
                IsDefaultPointType = value;
                IsDefaultMarkerSize = value;


                // LockDefaultColor controls whether dynamic bindings can change the line or marker colors.
                // If LockDefaultColor is true, don't let the dynamic binding to change the colors.
                if (LockDefaultColor)
                {
                    return;
                }
                IsDefaultColor = value;
            }
        }

        /// <summary>
        /// True if lines are default
        /// </summary>
        public virtual bool IsDefaultColor
        {
            get => GetValue<bool>();
            set
            {
                // The first time a user turns defaults off, every custom value is seeded once.
                // With an invalid variable the seeds are the current defaults. Otherwise they come
                // from the variable, with thickness and marker size clamped to at least 1.
                // IsCustomInitialized then stops later toggles from overwriting what the user
                // chose.
                if (!value && !IsCustomInitialized)
                {
                    if (!ContainerVariable.IsValid())
                    {
                        CustomThickness = DefaultLineThickness;
                        CustomMarkerSize = DefaultMarkerSize;
                        CustomPointType = PointType;
                        CustomLineType = DefaultLineType;
                        CustomColor = DefaultColor.Color.ToOfmColor();
                        CustomMarkerColor = DefaultMarkerColor.Color.ToOfmColor();
                        IsCustomInitialized = true;
                    }
                    else
                    {
                        CustomThickness = Math.Max(1, ContainerVariable.SeriesLineThickness);
                        CustomMarkerSize = Math.Max(1, ContainerVariable.SeriesPointSize);
                        CustomPointType = ContainerVariable.SeriesPointType.ToOfmPointType().ToString();
                        CustomLineType = ContainerVariable.SeriesLineType.ToOfmLineType().ToString();
                        CustomColor = ContainerVariable.SeriesLineColor.ToOfmColor();
                        CustomMarkerColor = ContainerVariable.SeriesLineColor.ToOfmColor();
                        IsCustomInitialized = true;
                    }
                }

                // Capture the change before SetValue, because afterwards the stored value always
                // equals the new one.
                var isChanged = GetValue<bool>() != value;
                SetValue(value);

                // Set make sure all sub elements are setting at the same value for IsDefaultColor
                IsDefaultThickness = value;
                IsDefaultLineType = value;
                IsDefaultPointType = value;
                IsDefaultMarkerSize = value;
                IsDefaultMarkerColor = value;

                // Notifications fire only on a real change, but the sub-flag writes above have
                // already run.
                if (!isChanged) return;

                OnPropertyChanged();
                OnPropertyChanged("SeriesColor");
            }
        }

        /// <summary>
        /// Custom value for line color, defaults to the default color
        /// </summary>
        public OfmColor CustomColor
        {
            get
            {
                var value = GetValue<OfmColor>();
                // As with CustomMarkerColor, a stored null or pure white is treated as unset, so
                // the line's custom color falls back to DefaultColor and that value is persisted
                // on read.
                if (value == null || value == nullColor)
                {
                    value = DefaultColor.Color.ToOfmColor();
                    SetValue(value);
                }
                value = GetValue<OfmColor>();
                return value;
            }
            set
            {
                if (CustomColor != null && value != null && Equals(CustomColor.ToColor(), value.ToColor()))
                {
                    return;
                }
                if (value == null)
                {
                    return;
                }

                SetValue(value);
                OnPropertyChanged("SeriesColor");
            }
        }

        public SolidColorBrush SeriesColor
        {
            get
            {
                // SeriesColor has no backing store. Changes reach bindings through the
                // "SeriesColor" notifications raised by DefaultColor, CustomColor and
                // IsDefaultColor.
                return IsDefaultLine ? DefaultColor : new SolidColorBrush(CustomColor.ToColor());
            }
        }

        public bool IsColored { get; set; }

        public bool IsSized { get; set; }

        public string Id
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        /// <summary>
        /// Returns a view model that handles sizing the thcickness and color construct of the plot
        /// </summary>
        public DimensionsViewModel DimensionsViewModel { get; set; }

        /// <summary>
        /// Gets the curve items, for selective highlighting only use
        /// </summary>
        /// <value>The collection of items to highlight.</value>
        public IList<ScatterSeriesItem> CurveItems
        {
            get => curveItemsBackingField;
            set
            {
                curveItemsBackingField = value;
                OnPropertyChanged("CurveItems");
                // The map is rebuilt on every assignment. Keys are the distinct non-null
                // ColorByName values, and values are null. For example, names A, A, null, B give
                // keys A and B. A null list gives an empty map. Distinct keeps Add from throwing
                // on duplicates.
                ColoredByEntityNames = new Dictionary<string, object>();
                var displayNames = curveItemsBackingField?.Select(x => x.ColorByName).Distinct() ?? new List<string>();
                foreach (var displayName in displayNames)
                {
                    if (displayName != null)
                    {
                        ColoredByEntityNames.Add(displayName, null);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the colored by entity names.
        /// </summary>
        /// <value>The name of the colored by entity.</value>
        public Dictionary<string, object> ColoredByEntityNames { get; private set; }

        #region Interface implements
        /// <summary>
        /// Gets or sets the aggregate items.
        /// </summary>
        /// <value>The aggregate items.</value>
        public IEnumerable<ICurveSeriesItem> AggregateItems { get; set; }

        /// <summary>
        /// Gets the series label.
        /// </summary>
        /// <value>The series label.</value>
        public TextBoxViewModel SeriesLabel
        {
            get => _seriesLabel;
            private set { _seriesLabel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the number of bars per category
        /// this is used to determine the width of each bar within a category (artificial clusetred bar chart)
        /// </summary>
        public int BarCount
        {
            get => GetValue<int>();
            set => SetValue(value);
        }

        /// <summary>
        /// True if series label color is default
        /// </summary>
        public bool IsDefaultSeriesLabelColor
        {
            get => GetValue<bool>();
            set
            {
                if (GetValue<bool>() == value)
                {
                    return;
                }

                SetValue(value);
                OnPropertyChanged("SeriesLabelColor");
            }
        }

        /// <summary>
        /// The custom series label color
        /// </summary>
        public Color CustomSeriesLabelColor
        {
            // This reads and writes the SeriesLabel font color directly, so SeriesLabel must be
            // set.
            get => SeriesLabel.Font.Color.ToColor();
            set
            {
                SeriesLabel.Font.Color = value.ToOfmColor();
                OnPropertyChanged();
                OnPropertyChanged("SeriesLabelColor");
            }
        }

        /// <summary>
        /// The default series label color
        /// </summary>
        public Color DefaultSeriesLabelColor
        {
            get => defaultSeriesLabelColor;
            set
            {
                defaultSeriesLabelColor = value;
                OnPropertyChanged("DefaultSeriesLabelColor");
                OnPropertyChanged("SeriesLabelColor");
            }
        }

        /// <summary>
        /// The series label color in effect
        /// </summary>
        public Color SeriesLabelColor => IsDefaultSeriesLabelColor ? DefaultSeriesLabelColor : CustomSeriesLabelColor;

        /// <summary>
        /// Gets or sets the series data.
        /// </summary>
        /// <value>The series data.</value>
        public CurveSeriesType CurveSeriesType { get; set; }
        #endregion

        protected override void PopulateVmToModelTranslationDictionary()
        {
            // Base translations are populated only when the wrapped model is an OfmCurveBase.
            if (_ofmModel is OfmCurveBase)
            {
                base.PopulateVmToModelTranslationDictionary();
            }
        }

        /// <summary>
        /// This hides the base Model with the typed curve model assigned in the constructor.
        /// </summary>
        public new OfmCurveBase Model { get; }

        public ICurveContainer Parent
        {
            get;
            set;
        }

        #region IEquatable<Curve> Members

        /// <summary>
        /// Returns a value that indicates whether the current instance is equal to a specified object.
        /// </summary>
        /// <returns>
        /// true if <paramref name="obj"/> and this instance are the same type and represent the same value; otherwise, false.
        /// </returns>
        /// <param name="obj">An object to compare with this instance.</param>
        public override bool Equals(object obj)
        {
            // Any non-Curve argument becomes null and compares unequal.
            var item = obj as Curve;
            return Equals(item);
        }

        /// <summary>
        /// Returns a value that indicates whether the current instance is equal to a specified <see cref="Curve"/>.
        /// </summary>
        /// <returns>true if <paramref name="item"/> and this instance are the same; otherwise, false.</returns>
        public bool Equals(Curve item)
        {
            if (item == null)
            {
                return false;
            }

            // This uses the overloaded operator, so equality means equal Id, not the same
            // instance. Two curves whose Id values are both null compare equal.
            return item == this;
        }

        public static bool operator ==(Curve item1, Curve item2)
        {
            if (ReferenceEquals(item1, item2))
            {
                return true;
            }

            if (ReferenceEquals(item1, null) || ReferenceEquals(item2, null))
            {
                return false;
            }

            // Id is compared here, not CurveId, which is a fresh Guid for every instance.
            return item1.Id == item2.Id;
        }

        /// <summary>
        /// Inequality operator overload
        /// </summary>
        /// <param name="a">Curve instance</param>
        /// <param name="b">Curve instance</param>
        /// <returns>Boolean result</returns>
        public static bool operator !=(Curve a, Curve b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer that is the hash code for this instance.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode()
        {
            return Tuple.Create(this.CategoryName, this.CategoryType, this.CurrentName, this.VariableName).GetHashCode();
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            // The item list is released after the base has disposed; ColoredByEntityNames is left
            // as it is.
            curveItemsBackingField = null;
        }
        #endregion

        #region ICurveViewModel
        /// <summary>
        /// This value lives in the view model's own store, separate from IsDefaultLineStyle, which
        /// writes Model.IsDefaultCurveStyle.
        /// </summary>
        public bool IsDefaultCurveStyle
        {

            get => GetValue<bool>();

            set {
                if (IsDefaultCurveStyle == value) return;
                SetValue(value);
                OnPropertyChanged();
            }
        }
        public IPersistableCurveModel CurveModel => Model;

        /// <summary>
        /// The key is stored on the model, so it persists with it.
        /// </summary>
        public string Key { get => Model.Key; set => Model.Key = value; }
        #endregion
    }
}
