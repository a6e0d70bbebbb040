/*
 * Holds the display state of one chart curve: it wraps an OfmCurveBase model and exposes the
 * curve's line, marker, color and label settings for binding. Most styling comes in pairs. A
 * default value usually follows the container variable's series settings unless LockDefaultColor
 * is set, and a custom value is stored through GetValue/SetValue. An IsDefault… flag picks which
 * of the two each combined Line… property reads and writes. Switching IsDefaultColor off before
 * IsCustomInitialized is set copies every current default into the custom values first. Change
 * notifications are raised by property name so dependent combined properties refresh. Equality
 * compares curve Id values.
 */
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

using Color = System.Windows.Media.Color;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// Curve view model used as a legend entry and as a curve parent; its styling getters often
    /// read the container variable on each access instead of caching.
    /// </summary>
    public class CurveViewModel : LineViewModel, ICurveLegend, ICurveParent
    {
        public const string TopAlignmentType = "Top";
        public const string InsideAlignmentType = "Inside";
        /// <summary>
        /// White sentinel. When CustomMarkerColor or CustomColor finds a stored color equal to this
        /// one, it treats that color as unset and replaces it with the default.
        /// </summary>
        private readonly OfmColor nullColor = new OfmColor(255, 255, 255);
        private Entity _entity;
        private ICurveContainer _parent;
        private bool _isColoredByRange;
        private bool _isSelected;
        private bool _isHighlighted;
        private ContainerVariableViewModel _containerVariable;
        /// <summary>
        /// Backing field for MarkerDefaultOverride; writing it directly raises no change
        /// notification.
        /// </summary>
        public bool _markerDefaultOverride;
        private Result<double> _result;
        /// <summary>
        /// Fallback marker brush. DefaultMarkerColor returns it when LockDefaultColor is set, or
        /// when neither this curve's nor the parent's container variable is valid. The constructor
        /// starts it as black.
        /// </summary>
        private SolidColorBrush _defaultMarkerColor;
        /// <summary>
        /// Fallback line brush returned by DefaultColor when locked or without a valid container
        /// variable. It stays null unless the constructor found a container variable or
        /// DefaultColor was assigned.
        /// </summary>
        private SolidColorBrush _defaultColor;
        /// <summary>
        /// Returned by SeriesLabelColor while IsDefaultSeriesLabelColor is true.
        /// </summary>
        private Color _defaultSeriesLabelColor = Colors.Black;
        private TextBoxViewModel _seriesLabel;
        /// <summary>
        /// Backing fields for the three Lock… properties. LockDefaultColor stops color, line type,
        /// point type and marker size from following the container variable. LockDefaultSize
        /// changes the point type fallback to Circle.
        /// </summary>
        private bool lockDefaultColor;
        private bool lockDefaultShape;
        private bool lockDefaultSize;

        /// <summary>
        ///     Initializes a new instance of the <see cref="CurveViewModel" /> class.
        /// </summary>
        /// <param name="curve">The curve.</param>
        public CurveViewModel(OfmCurveBase curve) : base(curve, true)
        {
            // With a null curve the base constructor still runs, but the entity, container
            // variable, default brushes and series label are all left unset.
            if (curve == null)
                return;
            // When no workspace facade is available, Entity and ContainerVariable stay null. The
            // marker default is then black and the line default stays null.
            if (WorkspaceService != null)
            {
                var filter = WorkspaceService.GetCurrentFilter();
                // The entity is looked up by the curve's current name and category within the
                // workspace's current filter.
                Entity = WorkspaceService.GetEntityFromName(filter, curve.CurrentName, curve.CategoryName);
                // The container variable is built from the variable name alone; its series styling
                // then supplies the defaults. Its setter also copies FullDisplayName into
                // DisplayTitle.
                ContainerVariable = new ContainerVariableViewModel(new OfmContainerVariable { VariableName = curve.VariableName });
            }
            _defaultMarkerColor = Brushes.Black;
            // Both defaults take the series line color here, so marker and line match until
            // customized.
            if (ContainerVariable != null)
            {
                DefaultColor = new SolidColorBrush(ContainerVariable.SeriesLineColor);
                _defaultMarkerColor = new SolidColorBrush(ContainerVariable.SeriesLineColor);
            }
            SeriesLabel = new TextBoxViewModel(curve.SeriesLabel);
        }

        public CurveViewModel(OfmViewModelFactory factory, OfmCurveBase curve) : this(curve)
        {
        }

        public CurveViewModel(OfmCurveBase curve, ICurveContainer curveContainerViewModel, IEnumerable<ScatterSeriesItem> curveItems = null, Result<double> result = null) : this(curve)
        {
            // The chained constructor has already resolved entity and container variable.
            // Assigning CurveItems here also builds ColoredByEntityNames. SeriesLabel is created
            // again from the same curve, replacing the instance made by the chained constructor.
            Result = result;
            Parent = curveContainerViewModel;
            CurveItems = curveItems;
            SeriesLabel = new TextBoxViewModel(curve.SeriesLabel);
        }

        /// <summary>
        /// Read from OfmServices on every access rather than captured, so it reflects whatever
        /// facade is registered at the time.
        /// </summary>
        private static IWorkspaceFacade WorkspaceService
        {
            get { return OfmServices.WorkspaceFacade; }
        }

        /// <summary>
        /// Owning container. DefaultMarkerColor falls back to this container's variable color when
        /// the curve's own variable is not valid.
        /// </summary>
        public ICurveContainer Parent
        {
            get { return _parent; }
            set
            {
                _parent = value;
                OnPropertyChanged("Parent");
            }
        }

        public bool IsColoredByRange
        {
            get { return _isColoredByRange; }
            set
            {
                // Notifies only on a real change.
                if (_isColoredByRange == value)
                    return;
                _isColoredByRange = value;
                OnPropertyChanged("IsColoredByRange");
            }
        }

        /// <summary>
        /// Unlike IsHighlighted, this raises a notification even when the value is unchanged.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Writes the same flag as IsSelected without notifying, so bindings on IsSelected keep
        /// their old value until another change is raised.
        /// </summary>
        public bool IsSelectedNoEvent
        {
            set { _isSelected = value; }
        }

        public bool IsHighlighted
        {
            get { return _isHighlighted; }
            set
            {
                if (_isHighlighted == value)
                    return;
                _isHighlighted = value;
                OnPropertyChanged("IsHighlighted");
            }
        }

        public string SeriesType
        {
            get
            {
                var value = GetValue<string>("SeriesType");
                // A null, empty or whitespace type is replaced by "Line" and written back through
                // SetValue, so later reads find it stored.
                if (string.IsNullOrWhiteSpace(value))
                {
                    SetValue("Line", "SeriesType");
                    return "Line";
                }
                return value;
            }
            set { SetValue(value, "SeriesType"); }
        }

        public bool IsAreaChart
        {
            get { return GetValue<bool>("IsAreaChart"); }
            set { SetValue(value, "IsAreaChart"); }
        }

        public bool IsSorted
        {
            get { return GetValue<bool>("IsSorted"); }
            set { SetValue(value, "IsSorted"); }
        }

        /// <summary>
        /// Also written by the ContainerVariable setter whenever a non-null variable is assigned.
        /// </summary>
        public string DisplayTitle
        {
            get { return GetValue<string>("DisplayTitle"); }
            set { SetValue(value, "DisplayTitle"); }
        }

        /// <summary>
        ///     Gets or sets the name of the variable.
        /// </summary>
        /// <value>
        ///     The name of the variable.
        /// </value>
        public string VariableName
        {
            get { return GetValue<string>("VariableName"); }
            set { SetValue(value, "VariableName"); }
        }

        /// <summary>
        ///     Gets or sets the name of the category.
        /// </summary>
        /// <value>
        ///     The name of the category.
        /// </value>
        public string CategoryName
        {
            get { return GetValue<string>("CategoryName"); }
            set { SetValue(value, "CategoryName"); }
        }

        /// <summary>
        ///     Gets or sets the name of the current.
        /// </summary>
        /// <value>
        ///     The name of the current.
        /// </value>
        public string CurrentName
        {
            get { return GetValue<string>("CurrentName"); }
            set { SetValue(value, "CurrentName"); }
        }

        /// <summary>
        ///     Gets or sets the container variable.
        /// </summary>
        /// <value>
        ///     The container variable.
        /// </value>
        public ContainerVariableViewModel ContainerVariable
        {
            get { return _containerVariable; }
            set
            {
                // Compared by reference: assigning the same instance does nothing, even if its
                // contents changed. Assigning null clears the variable but leaves DisplayTitle as
                // it was.
                if (ReferenceEquals(_containerVariable, value))
                    return;
                _containerVariable = value;
                OnPropertyChanged("ContainerVariable");
                if (value == null)
                    return;
                DisplayTitle = value.FullDisplayName;
            }
        }

        /// <summary>
        ///     Gets or sets the entity.
        /// </summary>
        /// <value>
        ///     The entity.
        /// </value>
        public Entity Entity
        {
            get { return _entity; }
            set
            {
                _entity = value;
                OnPropertyChanged("Entity");
            }
        }

        /// <summary>
        ///     Gets or sets the Category Type.
        /// </summary>
        /// <value>
        ///     The Category Type.
        /// </value>
        public string CategoryType
        {
            get { return GetValue<string>("CategoryType"); }
            set { SetValue(value, "CategoryType"); }
        }

        /// <summary>
        ///     Gets or sets is customs are initialized.
        /// </summary>
        /// <value>
        /// Are Cs initialized.
        /// </value>
        public bool IsCustomInitialized
        {
            // Becomes true once IsDefaultColor or IsDefaultColorOnly has seeded the custom values.
            // While it is false, switching any single default flag off copies the container
            // variable's setting into the matching custom value.
            get { return GetValue<bool>("IsCustomInitialized"); }
            set { SetValue(value, "IsCustomInitialized"); }
        }

        /// <summary>
        ///     Gets or sets the color transparency.
        /// </summary>
        /// <value>
        ///     The color transparency.
        /// </value>
        public double ColorTransparency
        {
            get { return GetValue<double>("ColorTransparency"); }
            set { SetValue(value, "ColorTransparency"); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance uses the default line type.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is default line type; otherwise, <c>false</c>.
        /// </value>
        public virtual bool IsDefaultLineType
        {
            get { return GetValue<bool>("IsDefaultLineType"); }
            set
            {
                // Switching to custom before seeding copies the variable's line type into
                // CustomLineType so the curve keeps its look. This runs before the equality check,
                // so it happens even when the flag is already false. It does not set
                // IsCustomInitialized.
                if (value == false && !IsCustomInitialized && ContainerVariable.IsValid())
                    CustomLineType = ContainerVariable.SeriesLineType.ToOfmLineType().ToString();
                // Notifications fire only on a real change. LineLineType is raised as well because
                // its result depends on this flag.
                if (GetValue<bool>("IsDefaultLineType") == value)
                    return;
                SetValue(value, "IsDefaultLineType");
                OnPropertyChanged("IsDefaultLineType");
                OnPropertyChanged("LineLineType");
            }
        }

        /// <summary>
        /// Binding-facing line type that routes reads and writes to LineType or CustomLineType
        /// according to IsDefaultLineType. With the flag false, a write goes to CustomLineType and
        /// leaves LineType untouched.
        /// </summary>
        public string LineLineType
        {
            get
            {
                if (IsDefaultLineType)
                    return LineType;
                return CustomLineType;
            }
            set
            {
                if (IsDefaultLineType)
                    LineType = value;
                else
                    CustomLineType = value;
                OnPropertyChanged("LineLineType");
            }
        }

        /// <summary>
        ///     Gets or sets the type of the line.
        /// </summary>
        /// <value>
        ///     The type of the line.
        /// </value>
        public virtual string LineType
        {
            get
            {
                // While unlocked, a container variable that has a SeriesLineType wins over the
                // stored value. The stored LineType is returned only when LockDefaultColor is set
                // or the variable has no type.
                if (!LockDefaultColor && ContainerVariable?.SeriesLineType != null)
                    return ContainerVariable.SeriesLineType.ToOfmLineType().ToString();
                return GetValue<string>("LineType");
            }
            set
            {
                // Compares against the getter. So while the variable drives the value, a different
                // value is stored but not returned until the lock is set or the variable's type
                // goes away.
                if (LineType == value)
                    return;
                SetValue(value, "LineType");
                OnPropertyChanged("LineType");
            }
        }

        /// <summary>
        /// Gets or sets custom line type
        /// </summary>
        /// <value>
        /// Type of the line.
        /// </value>
        public virtual string CustomLineType
        {
            get
            {
                string value = GetValue<string>("CustomLineType");
                // A null stored value reads as LineType, so an unset custom value follows the
                // default. Setting it to the current LineType while unset is therefore a no-op and
                // leaves it null.
                return value ?? LineType;
            }
            set
            {
                if (CustomLineType == value)
                    return;
                SetValue(value, "CustomLineType");
                OnPropertyChanged("CustomLineType");
            }
        }

        public virtual bool IsDefaultThickness
        {
            get { return GetValue<bool>("IsDefaultThickness"); }
            set
            {
                // Same seeding rule as IsDefaultLineType. The thickness is clamped to at least 1,
                // so a variable thickness of 0 seeds CustomThickness as 1.
                if (value == false && !IsCustomInitialized && ContainerVariable.IsValid())
                    CustomThickness = Math.Max(1, ContainerVariable.SeriesLineThickness);
                if (GetValue<bool>("IsDefaultThickness") == value)
                    return;
                SetValue(value, "IsDefaultThickness");
                OnPropertyChanged("IsDefaultThickness");
                OnPropertyChanged("LineLineThickness");
            }
        }

        /// <summary>
        /// Routes to LineThickness or CustomThickness according to IsDefaultThickness, in the same
        /// way as LineLineType.
        /// </summary>
        public int LineLineThickness
        {
            get
            {
                if (IsDefaultThickness)
                    return LineThickness;
                return CustomThickness;
            }
            set
            {
                if (IsDefaultThickness)
                    LineThickness = value;
                else
                    CustomThickness = value;
                OnPropertyChanged("LineLineThickness");
            }
        }

        public int CustomThickness
        {
            get
            {
                var value = GetValue<int>("CustomThickness");
                // Zero counts as unset and reads as LineThickness. For example, stored 0 with
                // LineThickness 3 returns 3, and writing 0 stores 0, which again reads as 3.
                return value == 0 ? LineThickness : value;
            }
            set
            {
                if (CustomThickness == value)
                    return;
                SetValue(value, "CustomThickness");
                OnPropertyChanged("CustomThickness");
            }
        }

        /// <summary>
        ///     Gets or sets the thickness.
        /// </summary>
        /// <value>
        ///     The thickness.
        /// </value>
        public virtual int LineThickness
        {
            get
            {
                // Unlike LineType, this does not check LockDefaultColor. A valid container
                // variable always supplies the thickness, clamped to at least 1; otherwise the
                // base Thickness is used.
                if (!ContainerVariable.IsValid())
                    return Thickness;
                return Math.Max(1, ContainerVariable.SeriesLineThickness);
            }
            set
            {
                // The setter compares and writes the base Thickness. While a valid variable
                // exists, the getter keeps returning the variable's value regardless of what was
                // written.
                if (Thickness == value)
                    return;
                Thickness = value;
                OnPropertyChanged("LineThickness");
            }
        }

        public virtual bool IsDefaultPointType
        {
            get { return GetValue<bool>("IsDefaultPointType"); }
            set
            {
                // Same seeding rule as IsDefaultLineType, copying the variable's point type into
                // CustomPointType.
                if (value == false && !IsCustomInitialized && ContainerVariable.IsValid())
                    CustomPointType = ContainerVariable.SeriesPointType.ToOfmPointType().ToString();
                if (GetValue<bool>("IsDefaultPointType") == value)
                    return;
                SetValue(value, "IsDefaultPointType");
                OnPropertyChanged("IsDefaultPointType");
                OnPropertyChanged("LinePointType");
            }
        }

        /// <summary>
        /// Routes to PointType or CustomPointType according to IsDefaultPointType.
        /// </summary>
        public string LinePointType
        {
            get
            {
                if (IsDefaultPointType)
                    return PointType;
                return CustomPointType;
            }
            set
            {
                if (IsDefaultPointType)
                    PointType = value;
                else
                    CustomPointType = value;
                OnPropertyChanged("LinePointType");
            }
        }

        /// <summary>
        /// Gets or sets the type of the point.
        /// </summary>
        /// <value>
        /// The type of the point.
        /// </value>
        public virtual string PointType
        {
            get
            {
                var pointType = GetValue<string>("PointType");
                // A stored type counts as empty when it is null, whitespace, or accepted by
                // VariableHelper.IsNone.
                var isEmpty = VariableHelper.IsNone(pointType) || string.IsNullOrWhiteSpace(pointType);
                // With LockDefaultSize set, an empty stored type reads as Circle. This Circle is
                // returned but not stored.
                if (LockDefaultSize && isEmpty)
                {
                    return OfmPointType.Circle.ToString();
                }
                // The container variable supplies the type only while unlocked,
                // MarkerDefaultOverride is off, and the variable is non-null and valid with a
                // non-blank point type name.
                if (!LockDefaultColor)
                {
                    if (MarkerDefaultOverride)
                    {
                        return pointType;
                    }
                    if (ContainerVariable == null)
                        return pointType;
                    if (!ContainerVariable.IsValid())
                        return pointType;
                    if (String.IsNullOrWhiteSpace(ContainerVariable.SeriesPointType.ToOfmPointType().ToString()))
                        return pointType;
                    // A variable point type of None becomes Circle under LockDefaultSize, again
                    // without being stored.
                    if (LockDefaultSize && ContainerVariable.SeriesPointType == Api.PointType.None)
                    {
                        return OfmPointType.Circle.ToString();
                    }
                    // Reading has a side effect: the variable's point type is written into the
                    // stored PointType each time this branch runs.
                    var result = ContainerVariable.SeriesPointType.ToOfmPointType().ToString();
                    SetValue(result, "PointType");
                    return result;
                }
                return pointType;
            }
            set
            {
                // The getter may store the variable's type before this comparison, so assigning
                // that same type is a no-op.
                if (PointType == value)
                    return;
                SetValue(value, "PointType");
                OnPropertyChanged("PointType");
            }
        }

        /// <summary>
        /// Gets or sets the type of the custom point.
        /// </summary>
        /// <value>
        /// Type of the point.
        /// </value>
        public string CustomPointType
        {
            get
            {
                var value = GetValue<string>("CustomPointType");
                // A null stored value reads as PointType, so an unset custom point type follows
                // the default.
                return value ?? PointType;
            }
            set
            {
                if (CustomPointType == value)
                    return;
                SetValue(value, "CustomPointType");
                OnPropertyChanged("CustomPointType");
            }
        }

        /// <summary>
        /// MarkerDefaultOverride is used to prevent override marker defaults
        /// </summary>
        public bool MarkerDefaultOverride
        {
            // When true, PointType and MarkerSize return their stored values instead of the
            // container variable's, unless LockDefaultColor already forces stored values.
            get { return _markerDefaultOverride; }
            set
            {
                _markerDefaultOverride = value;
                OnPropertyChanged("MarkerDefaultOverride");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show curve name].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show curve name]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowCurveName
        {
            get { return GetValue<bool>("ShowCurveName"); }
            set { SetValue(value, "ShowCurveName"); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show marker].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show marker]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowMarker
        {
            get { return GetValue<bool>("ShowMarker"); }
            set { SetValue(value, "ShowMarker"); }
        }

        public virtual bool IsDefaultMarkerSize
        {
            get { return GetValue<bool>("IsDefaultMarkerSize"); }
            set
            {
                // Same seeding rule as IsDefaultLineType. The variable's point size is clamped to
                // at least 1 before it becomes CustomMarkerSize.
                if (value == false && !IsCustomInitialized && ContainerVariable.IsValid())
                    CustomMarkerSize = Math.Max(1, ContainerVariable.SeriesPointSize);
                if (GetValue<bool>("IsDefaultMarkerSize") == value)
                    return;
                SetValue(value, "IsDefaultMarkerSize");
                OnPropertyChanged("IsDefaultMarkerSize");
                OnPropertyChanged("LineMarkerSize");
            }
        }

        public double LineMarkerSize
        {
            get
            {
                // When DimensionsViewModel sizes markers by range, the result is NaN instead of a
                // fixed size. The setter below ignores that case and still writes the active
                // default or custom size.
                var sizeViewModel = DimensionsViewModel;
                if (sizeViewModel != null && sizeViewModel.HasValidSizeByRange)
                    return double.NaN;
                if (IsDefaultMarkerSize)
                    return MarkerSize;
                return CustomMarkerSize;
            }
            set
            {
                if (IsDefaultMarkerSize)
                    MarkerSize = value;
                else
                    CustomMarkerSize = value;
                OnPropertyChanged("LineMarkerSize");
            }
        }

        public virtual double MarkerSize
        {
            get
            {
                // Unlocked and without MarkerDefaultOverride, a valid variable supplies the size
                // clamped to at least 1, so point size 0 gives 1. That value is stored on every
                // read.
                if (!LockDefaultColor)
                {
                    if (MarkerDefaultOverride)
                    {
                        return GetValue<double>("MarkerSize");
                    }
                    if (!ContainerVariable.IsValid())
                        return GetValue<double>("MarkerSize");
                    double result = Math.Max(1, ContainerVariable.SeriesPointSize);
                    SetValue(result, "MarkerSize");
                    return result;
                }
                return GetValue<double>("MarkerSize");
            }
            set
            {
                // MathUtility.IsEqual is compared against the getter, so near-equal values are
                // ignored. LineMarkerSize is notified too because it can return this value.
                if (MathUtility.IsEqual(MarkerSize, value))
                    return;
                SetValue(value, "MarkerSize");
                OnPropertyChanged("MarkerSize");
                OnPropertyChanged("LineMarkerSize");
            }
        }

        public double CustomMarkerSize
        {
            get
            {
                var value = GetValue<double>("CustomMarkerSize");
                // A stored value equal to 0 under MathUtility.IsEqual counts as unset and reads as
                // MarkerSize.
                return MathUtility.IsEqual(value, 0D) ? MarkerSize : value;
            }
            set
            {
                if (MathUtility.IsEqual(CustomMarkerSize, value))
                    return;
                SetValue(value, "CustomMarkerSize");
                OnPropertyChanged("CustomMarkerSize");
                OnPropertyChanged("LineMarkerSize");
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether [is created with current entity].
        /// </summary>
        /// <value>
        ///     <c>true</c> if [is created with current entity]; otherwise, <c>false</c>.
        /// </value>
        public bool IsCreatedWithCurrentEntity
        {
            get { return GetValue<bool>("IsCreatedWithCurrentEntity"); }
            set { SetValue(value, "IsCreatedWithCurrentEntity"); }
        }

        /// <summary>
        /// Supplied by the constructor that takes a container and is otherwise only stored and
        /// notified here.
        /// </summary>
        public Result<double> Result
        {
            get { return _result; }
            set
            {
                _result = value;
                OnPropertyChanged("Result");
            }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public virtual string Name
        {
            get
            {
                // For a variable that is not a type well, the name is the entity display name, a
                // space, then the full display name. Without an entity the name therefore begins
                // with a space. For a type well it is VariableName alone.
                var variableShortName = ContainerVariable.FullDisplayName;
                if (!ContainerVariable.IsTypeWell)
                    return Entity != null
                        ? OfmServices.WorkspaceFacade.GetEntityDisplayName(Entity) + " " + variableShortName
                        : string.Empty + " " + variableShortName;
                return VariableName;
            }
        }

        /// <summary>
        /// Gets or sets the curve legend marker.
        /// </summary>
        /// <value>
        /// The curve legend marker.
        /// </value>
        public SolidColorBrush MarkerColor
        {

            get
            {
                // The custom marker color is used only when both IsDefaultColor and
                // LockDefaultColor are false. Each read builds a new brush from CustomMarkerColor.
                if (IsDefaultColor == false && LockDefaultColor == false)
                {
                    return new SolidColorBrush(CustomMarkerColor.ToColor());
                }
                return DefaultMarkerColor;
            }
            set
            {
                // Writes are routed by IsDefaultColor. On the custom path only the brush's Color
                // is kept, converted to an OfmColor.
                if (IsDefaultColor)
                    DefaultMarkerColor = value;
                else
                    CustomMarkerColor = value.Color.ToOfmColor();
                OnPropertyChanged("MarkerColor");
            }
        }

        /// <summary>
        /// Gets the default marker color.
        /// </summary>
        /// <value>
        /// The color of the default marker.
        /// </value>
        public virtual SolidColorBrush DefaultMarkerColor
        {
            get
            {
                // Lookup order while unlocked is this curve's valid container variable, then the
                // parent's valid variable, then the stored brush. Each of the first two builds a
                // new brush per read.
                if (!LockDefaultColor)
                {
                    if (ContainerVariable.IsValid())
                        return new SolidColorBrush(ContainerVariable.SeriesLineColor);
                    if (Parent != null && Parent.ContainerVariable.IsValid())
                        return new SolidColorBrush(Parent.ContainerVariable.SeriesLineColor);
                    return _defaultMarkerColor;
                }
                return _defaultMarkerColor;
            }
            set
            {
                // Skips when both brushes have the same Color. It raises MarkerColor, the combined
                // property that reads this default. While unlocked with a valid variable, the
                // stored brush is not what the getter returns.
                if (_defaultMarkerColor != null && value != null && _defaultMarkerColor.Color.Equals(value.Color)) return;
                _defaultMarkerColor = value;
                OnPropertyChanged("MarkerColor");
            }
        }

        /// <summary>
        /// Gets or sets the custom color.
        /// </summary>
        /// <value>
        /// The custom color.
        /// </value>
        public OfmColor CustomMarkerColor
        {
            get
            {
                var value = GetValue<OfmColor>("CustomMarkerColor");
                // A missing or white value is replaced by the current default marker color and
                // stored, so a stored white reads back as that default color.
                if (value == null || value == nullColor)
                    SetValue(DefaultMarkerColor.Color.ToOfmColor(), "CustomMarkerColor");
                value = GetValue<OfmColor>("CustomMarkerColor");
                return value;
            }
            set
            {
                // Compares by converted Color. Reading CustomMarkerColor here may seed it first. A
                // null value is ignored, and any change raises MarkerColor.
                if (CustomMarkerColor != null && value != null && CustomMarkerColor.ToColor().Equals(value.ToColor()))
                    return;
                if (value == null) return;
                SetValue(value, "CustomMarkerColor");
                OnPropertyChanged("MarkerColor");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is default color.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is default color; otherwise, <c>false</c>.
        /// </value>
        public bool IsDefaultMarkerColor
        {
            get => GetValue<bool>("IsDefaultMarkerColor");
            set
            {
                // Stored and notified through MarkerColor. The MarkerColor getter itself chooses
                // by IsDefaultColor.
                if (GetValue<bool>("IsDefaultMarkerColor") == value)
                    return;
                SetValue(value, "IsDefaultMarkerColor");
                OnPropertyChanged("MarkerColor");
            }
        }

        /// <summary>
        /// Gets the default color.
        /// </summary>
        /// <value>
        /// The color of the default.
        /// </value>
        public virtual SolidColorBrush DefaultColor
        {
            get
            {
                // While unlocked, a valid variable's line color wins and a new brush is built per
                // read. Otherwise the stored brush is returned, and it may be null.
                if (LockDefaultColor == false)
                {
                    if (!ContainerVariable.IsValid())
                        return _defaultColor;
                    return new SolidColorBrush(ContainerVariable.SeriesLineColor);
                }
                return _defaultColor;
            }
            set
            {
                // Skips on an equal Color. It raises SeriesColor, which returns this brush while
                // IsDefaultLine is true.
                if (_defaultColor != null && value != null && _defaultColor.Color.Equals(value.Color)) return;
                _defaultColor = value;
                OnPropertyChanged("SeriesColor");
            }
        }

        /// <summary>
        /// Toggling the lock raises only its own notification; dependent values such as LineType,
        /// PointType and SeriesColor are not refreshed by it.
        /// </summary>
        public bool LockDefaultColor
        {
            get { return lockDefaultColor; }
            set
            {
                lockDefaultColor = value;
                OnPropertyChanged("LockDefaultColor");
            }
        }

        public bool LockDefaultShape
        {
            get { return lockDefaultShape; }
            set
            {
                lockDefaultShape = value;
                OnPropertyChanged("LockDefaultShape");
            }
        }

        /// <summary>
        /// Read by PointType, where it turns an empty or None point type into Circle.
        /// </summary>
        public bool LockDefaultSize
        {
            get { return lockDefaultSize; }
            set
            {
                lockDefaultSize = value;
                OnPropertyChanged("LockDefaultSize");
            }
        }

        public bool IsDefaultLine
        {
            // Always true while LockDefaultColor is set, so SeriesColor uses DefaultColor then
            // regardless of IsDefaultColor.
            get
            {
                if (LockDefaultColor)
                    return true;
                return IsDefaultColor;
            }
            set
            {
                // Each flag setter is called in turn, and a false value may seed that attribute's
                // custom value. IsDefaultColor is skipped while locked; when it is reached, it
                // sets the four flags again along with IsDefaultMarkerColor.
                IsDefaultThickness = value;
                IsDefaultLineType = value;
                IsDefaultPointType = value;
                IsDefaultMarkerSize = value;
                if (LockDefaultColor)
                    return;
                IsDefaultColor = value;
            }
        }

        public virtual bool IsDefaultColor
        {
            get { return GetValue<bool>("IsDefaultColor"); }
            set
            {
                // On the first switch to custom, all six custom values are seeded. Without a valid
                // variable they come from the current effective defaults; with one they come
                // straight from the variable's series settings, with thickness and size clamped to
                // at least 1 and both colors taken from the line color.
                if (!value && !IsCustomInitialized)
                {
                    if (!ContainerVariable.IsValid())
                    {
                        CustomThickness = LineThickness;
                        CustomMarkerSize = MarkerSize;
                        CustomPointType = PointType;
                        CustomLineType = LineType;
                        // DefaultColor can be null when no container variable existed at
                        // construction, so the marker default fills in.
                        CustomColor = (DefaultColor ?? DefaultMarkerColor).Color.ToOfmColor();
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
                // These cascade calls run after seeding, when IsCustomInitialized is already true,
                // so the individual setters do not reseed the values just copied. They run even if
                // IsDefaultColor itself is unchanged.
                IsDefaultThickness = value;
                IsDefaultLineType = value;
                IsDefaultPointType = value;
                IsDefaultMarkerSize = value;
                IsDefaultMarkerColor = value;
                // Only the shared flag and its notifications depend on a real change; seeding and
                // cascade above have already happened.
                if (GetValue<bool>("IsDefaultColor") == value)
                    return;
                SetValue(value, "IsDefaultColor");
                OnPropertyChanged("IsDefaultColor");
                OnPropertyChanged("SeriesColor");
            }
        }

        /// <summary>
        /// Changes the stored IsDefaultColor without cascading to the per-attribute flags. It seeds
        /// the custom values only when a valid variable exists, and it raises IsDefaultColorOnly,
        /// SeriesColor and MarkerColor rather than IsDefaultColor.
        /// </summary>
        public virtual bool IsDefaultColorOnly
        {
            get { return IsDefaultColor; }
            set
            {
                if (!value && !IsCustomInitialized && ContainerVariable.IsValid())
                {
                    CustomThickness = Math.Max(1, ContainerVariable.SeriesLineThickness);
                    CustomMarkerSize = Math.Max(1, ContainerVariable.SeriesPointSize);
                    CustomPointType = ContainerVariable.SeriesPointType.ToOfmPointType().ToString();
                    CustomLineType = ContainerVariable.SeriesLineType.ToOfmLineType().ToString();
                    CustomColor = ContainerVariable.SeriesLineColor.ToOfmColor();
                    CustomMarkerColor = ContainerVariable.SeriesLineColor.ToOfmColor();
                    IsCustomInitialized = true;
                }
                if (GetValue<bool>("IsDefaultColor") == value)
                    return;
                SetValue(value, "IsDefaultColor");
                OnPropertyChanged("IsDefaultColorOnly");
                OnPropertyChanged("SeriesColor");
                OnPropertyChanged("MarkerColor");
            }
        }

        /// <summary>
        /// Writes the same stored IsDefaultColor flag with no seeding, no cascade and no
        /// notifications.
        /// </summary>
        public virtual bool IsDefaultColorOnlyNoEvent
        {
            set
            {
                if (GetValue<bool>("IsDefaultColor") == value)
                    return;
                SetValue(value, "IsDefaultColor");
            }
        }

        /// <summary>
        /// Gets or sets the custom color.
        /// </summary>
        /// <value>
        /// The custom color.
        /// </value>
        public OfmColor CustomColor
        {
            get
            {
                var value = GetValue<OfmColor>("CustomColor");
                // Same rule as CustomMarkerColor: a missing value, or one matching nullColor,
                // becomes DefaultColor (DefaultMarkerColor while unset) and is persisted.
                if (value == null || value == nullColor)
                    SetValue((DefaultColor ?? DefaultMarkerColor).Color.ToOfmColor(), "CustomColor");
                value = GetValue<OfmColor>("CustomColor");
                return value;
            }
            set
            {
                // Same rule as CustomMarkerColor's setter, but it raises SeriesColor.
                if (CustomColor != null && value != null && CustomColor.ToColor().Equals(value.ToColor()))
                    return;
                if (value == null) return;
                SetValue(value, "CustomColor");
                OnPropertyChanged("SeriesColor");
            }
        }

        /// <summary>
        /// Gets the curve custom or default color.
        /// </summary>
        /// <value>
        /// The color of the series.
        /// </value>
        public SolidColorBrush SeriesColor
        {
            get
            {
                // The custom color is used only when IsDefaultLine is false, meaning not locked
                // and IsDefaultColor false. Otherwise DefaultColor is returned, which can be null.
                if (!IsDefaultLine)
                {
                    return new SolidColorBrush(CustomColor.ToColor());
                }
                return DefaultColor;
            }
        }

        public bool IsColored { get; set; }

        public bool IsShaped { get; set; }

        public bool IsSized { get; set; }

        /// <summary>
        /// Gets or sets the curve identifier.
        /// </summary>
        /// <value>
        /// The curve identifier.
        /// </value>
        public string Id
        {
            get { return GetValue<string>("Id"); }
            set { SetValue(value, "Id"); }
        }

        public string DimensionPointType { get; set; }


        private IEnumerable<ScatterSeriesItem> curveItemsBackingField;

        public SolidColorBrush DimensionColor { get; set; }

        public SolidColorBrush DimensionMarkerColor { get; set; }

        public DimensionsViewModel DimensionsViewModel { get; set; }

        public IEnumerable<ScatterSeriesItem> CurveItems
        {
            get { return curveItemsBackingField; }
            set
            {
                // Rebuilds ColoredByEntityNames from the distinct non-null ColorByName values,
                // each mapped to null. A null sequence yields an empty dictionary. Distinct runs
                // before Add so duplicates do not throw; for example, names A, A, null, B give
                // keys A and B.
                curveItemsBackingField = value;
                OnPropertyChanged("CurveItems");
                var curveItems = curveItemsBackingField;
                var colorByNames = curveItems?.Select(x => x.ColorByName).Distinct() ?? new List<string>();
                ColoredByEntityNames = new Dictionary<string, object>();
                foreach (var item in colorByNames)
                    if (item != null)
                        ColoredByEntityNames.Add(item, null);
            }
        }

        /// <summary>
        /// Null until CurveItems is first assigned, and replaced with a new dictionary on every
        /// assignment.
        /// </summary>
        public Dictionary<string, object> ColoredByEntityNames { get; private set; }

        public IEnumerable<ICurveSeriesItem> AggregateItems { get; set; }

        /// <summary>
        /// Only constructors set this directly; later updates go through SetSeriesLabel.
        /// </summary>
        public TextBoxViewModel SeriesLabel
        {
            get { return _seriesLabel; }
            private set
            {
                _seriesLabel = value;
                OnPropertyChanged("SeriesLabel");
            }
        }

        public void SetSeriesLabel(TextBoxViewModel seriesLabel)
        {
            // When AreModelsEqual reports a match, the passed instance replaces the field without
            // any notification.
            if (seriesLabel.AreModelsEqual(_seriesLabel))
            {
                _seriesLabel = seriesLabel;
                return;
            }

            // Otherwise fields are copied one by one into the existing label, which keeps that
            // instance and its font object in place.
            _seriesLabel.AggregatedTitles = seriesLabel.AggregatedTitles;
            _seriesLabel.IsVisible = seriesLabel.IsVisible;
            _seriesLabel.Text = seriesLabel.Text;
            _seriesLabel.Font.Color = seriesLabel.Font.Color;
            _seriesLabel.Font.IsBold = seriesLabel.Font.IsBold;
            _seriesLabel.Font.IsItalic = seriesLabel.Font.IsItalic;
            _seriesLabel.Font.Name = seriesLabel.Font.Name;
            _seriesLabel.Font.Size = seriesLabel.Font.Size;
        }

        public string LabelPosition
        {
            get => GetValue<string>("LabelPosition");
            set => SetValue(value, "LabelPosition");
        }

        public int BarCount
        {
            get { return GetValue<int>("BarCount"); }
            set { SetValue(value, "BarCount"); }
        }

        public bool IsExpanded
        {
            get { return GetValue<bool>("IsExpanded"); }
            set { SetValue(value, "IsExpanded"); }
        }

        /// <summary>
        /// Wraps the base IsVisible but raises its own name as well.
        /// </summary>
        public bool IsCurveVisible
        {
            get => IsVisible;
            set
            {
                IsVisible = value;
                OnPropertyChanged("IsCurveVisible");
            }
        }

        public bool IsDefaultSeriesLabelColor
        {
            get
            {
                return GetValue<bool>("IsDefaultSeriesLabelColor");
            }
            set
            {
                // Changing the flag raises SeriesLabelColor, which switches between the custom and
                // default colors.
                if (GetValue<bool>("IsDefaultSeriesLabelColor") == value) return;
                SetValue(value, "IsDefaultSeriesLabelColor");
                OnPropertyChanged("SeriesLabelColor");
            }
        }

        public Color CustomSeriesLabelColor
        {
            // Stored in the series label's font color, so copying a font color in SetSeriesLabel
            // changes this value as well.
            get => SeriesLabel.Font.Color.ToColor();
            set
            {
                SeriesLabel.Font.Color = value.ToOfmColor();
                OnPropertyChanged("CustomSeriesLabelColor");
                OnPropertyChanged("SeriesLabelColor");
            }
        }

        public Color DefaultSeriesLabelColor
        {
            get => _defaultSeriesLabelColor;
            set
            {
                _defaultSeriesLabelColor = value;
                OnPropertyChanged("DefaultSeriesLabelColor");
                OnPropertyChanged("SeriesLabelColor");
            }
        }

        public Color SeriesLabelColor
        {
            get
            {
                // The custom color is taken from the label font when the default flag is false.
                if (!IsDefaultSeriesLabelColor)
                {
                    return CustomSeriesLabelColor;
                }
                return DefaultSeriesLabelColor;
            }
        }

        protected override void PopulateVmToModelTranslationDictionary()
        {
            // The base mapping is populated only when the wrapped model is an OfmCurveBase; a
            // curve built from null skips it.
            if (!(_ofmModel is OfmCurveBase))
                return;
            base.PopulateVmToModelTranslationDictionary();
        }

        public override bool Equals(object obj)
        {
            // A non-CurveViewModel argument becomes null here and compares unequal.
            var item = obj as CurveViewModel;
            return Equals(item);
        }

        public bool Equals(CurveViewModel item)
        {
            if (ReferenceEquals(item, null)) return false;
            return item == this;
        }

        public static bool operator ==(CurveViewModel item1, CurveViewModel item2)
        {
            // Same reference, including both null, is equal, and exactly one null is unequal.
            // Otherwise the Id strings decide, so two instances with the same Id, or both with
            // null Id, compare equal.
            if (ReferenceEquals(item1, item2))
                return true;
            if (ReferenceEquals(item1, null))
                return false;
            if (ReferenceEquals(item2, null))
                return false;
            return Equals(item1.Id, item2.Id);
        }

        public static bool operator !=(CurveViewModel a, CurveViewModel b)
        {
            return !(a == b);
        }

        // override object.GetHashCode
        public override int GetHashCode()
        {
            return Tuple.Create(CategoryName, CategoryType, CurrentName, VariableName).GetHashCode();
        }


        public override void Dispose()
        {
            base.Dispose();
            // Assigning null through the setter raises CurveItems and leaves ColoredByEntityNames
            // as a new empty dictionary.
            CurveItems = null;
        }
    }
}
