/*
 * A view model for one chart curve: it wraps an OfmCurveBase model and exposes identity, style,
 * visibility, selection and data-point properties, raising PropertyChanged as they change. Some
 * properties keep their state in private fields, while others (Id, SeriesType,
 * IsDefaultCurveStyle, IsAreaChart, IsCurveVisible) read and write straight through to Model, so
 * swapping Model through UpdateModel changes what they return. The compound style view models are
 * created lazily from Model's compound members on first access and are re-pointed, not recreated,
 * by UpdateModel. The Key and ContainerVariable getters have side effects: Key stores its result
 * in Model.Key, and ContainerVariable can rewrite DisplayTitle.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Ofm.Api;
using System.Collections.Immutable;
using System.Linq;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Annotations;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Testing.Attributes;
using Velroren.Production.Ofm.Common.ViewModels;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Builders
{
    /// <summary>
    /// Implements the curve, legend, identity and persistence interfaces over a single OfmCurveBase
    /// instance held in Model.
    /// </summary>
    public class LineCurveViewModel : ICurveViewModel, INotifyPropertyChanged, ICurveParent, ICurveLegend, IIdentifiable, IDisposable, IPersistableCurve
    {
        private int zIndexBackingField;
        private bool _isColoredByRange;
        private bool lockDefaultColor;
        private bool lockDefaultShape;
        private bool lockDefaultSize;
        private IList<ScatterSeriesItem> curveItemsBackingField;
        private EntityPair entityPairBackingField;
        private Entity entityBackingField;
        private bool isEmptyBackingField;
        private bool isHighlightedBackingField;
        private bool isHighlightableBackingField;
        private bool isSelectedBackingField;
        private bool showCurveNameBackingField;
        /// <summary>
        /// Markers start visible, while every other bool field starts false.
        /// </summary>
        private bool showMarkerBackingField = true;
        private CompoundValueViewModel<string> lineTypeBackingField;
        private CompoundValueViewModel<string> markerTypeBackingField;
        private CompoundValueViewModel<double> markerSizeBackingField;
        private CompoundValueViewModel<double> lineThicknessBackingField;
        private CompoundColorViewModel lineColorBackingField;
        private CompoundColorViewModel markerColorBackingField;
        private CompoundColorViewModel markerColorBorderBackingField;
        private string titleBackingField;
        private string categoryNameBackingField;
        private bool refreshSeriesBackingField;
        private bool disableSeriesBackingField;

        /// <summary>
        /// Sets only the ids, model and series type, leaving Parent, EntityPair and CurveItems
        /// null; Key then resolves to "None|None|None|" (or "Current|None|None|" when
        /// IsCreatedWithCurrentEntity is set), because a null ChartType concatenates as an empty
        /// string.
        /// </summary>
        public LineCurveViewModel()
        {
            CurveId = Guid.NewGuid().ToString();
            Model = new OfmCurveBase();
            CurveSeriesType = CurveSeriesType.ScatterSeries;
        }

        /// <summary>
        /// entityPair is dereferenced directly, so a null argument throws. Model must be created
        /// before Id is assigned because the Id setter writes into Model.Id; Id gets its own Guid,
        /// separate from CurveId. Notifications raised here have no subscribers yet.
        /// </summary>
        public LineCurveViewModel(EntityPair entityPair, ICurveContainer container, string chartType)
        {
            CurveId = Guid.NewGuid().ToString();
            Parent = container;
            EntityPair = entityPair;
            Entity = entityPair.Entity;
            IsHighlightable = true;
            Model = new OfmCurveBase();
            DisplayTitle = string.Empty;
            Id = Guid.NewGuid().ToString();
            CurveItems = new List<ScatterSeriesItem>();
            CurveSeriesType = CurveSeriesType.ScatterSeries;
            ChartType = chartType;
        }

        [DefaultSetup(Default = typeof(OfmCurveBase), HasPropertyChanged = false)]
        public OfmCurveBase Model { get; private set; }

        [DefaultSetup(Default = "", HasPropertyChanged = true)]
        public string Id
        {
            // Reads through to Model, so after UpdateModel this returns the new model's Id.
            get => Model.Id;

            set
            {
                Model.Id = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Fixed when the object is constructed and never changes, unlike Id, which follows Model.
        /// </summary>
        public string CurveId { get; }

        /// <summary>
        /// Always false for this curve type.
        /// </summary>
        public bool LockZeroMin => false;

        [DefaultSetup(Default = "", HasPropertyChanged = true)]
        public string Key
        {
            get
            {
                // Each missing piece of the key is replaced with the literal "None".
                var entityIdentifier = EntityPair?.Entity?.ToEntityIdentifier();
                var entityName = entityIdentifier != null ? entityIdentifier.EntityName : "None";
                var entityProperty = entityIdentifier != null ? entityIdentifier.CategoryValueName : "None";
                // Reading ContainerVariable here can rewrite DisplayTitle as a side effect.
                var containerVariable = ContainerVariable != null ? ContainerVariable.VariableName : "None";
                // The "Current" placeholder applies only when the parent has no usable split
                // category (empty or "None"). With a real split category the entity name is always
                // used.
                var cName = string.IsNullOrWhiteSpace(Parent?.SplitByCategory?.CategoryValueName) ||
                            Parent.SplitByCategory.CategoryValueName == "None"
                    ? (IsCreatedWithCurrentEntity ? "Current" : entityName)
                    : entityName;
                // Example: no split category, IsCreatedWithCurrentEntity true, category value
                // "Zone A", container variable "Oil", ChartType "Rate" and X axis "Date" give
                // "Current|Zone A|Oil|Rate|Date".
                var combinedKey = cName + "|" + entityProperty + "|" + containerVariable + "|" + ChartType;
                if (Parent?.XAxisVariable != null)
                {
                    combinedKey += "|" + Parent.XAxisVariable.VariableName;
                }
                // The getter writes the key into Model every time it is read, so Model.Key only
                // holds the current value after Key has been read.
                Model.Key = combinedKey;
                return combinedKey;
            }
        }

        [DefaultSetup(Default = "", HasPropertyChanged = true)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the parent for this curve.
        /// </summary>
        public ICurveContainer Parent { get; set; }

        /// <inheritdoc />
        public CurveSeriesType CurveSeriesType { get; set; }

        /// <inheritdoc />
        public string ChartType { get; set; }

        public string SeriesType
        {
            get
            {
                // A blank series type is lazily replaced with "Line" and written into Model,
                // without raising PropertyChanged.
                if (string.IsNullOrWhiteSpace(Model.SeriesType))
                {
                    Model.SeriesType = "Line";
                    return "Line";
                }

                return Model.SeriesType;
            }

            set
            {
                Model.SeriesType = value;
                OnPropertyChanged();
            }
        }

        [DefaultSetup(Default = false, HasPropertyChanged = true)]
        public bool IsEmpty
        {
            get => isEmptyBackingField;
            set
            {
                if (isEmptyBackingField == value)
                {
                    return;
                }

                isEmptyBackingField = value;
                OnPropertyChanged();
            }
        }

        [DefaultSetup(Default = typeof(EntityPair), HasPropertyChanged = true)]
        public EntityPair EntityPair
        {
            get => entityPairBackingField;
            set
            {
                // An equal pair raises no notification. Note that Entity is not updated here; only
                // the second constructor copies entityPair.Entity into Entity.
                if (Equals(entityPairBackingField, value))
                {
                    return;
                }

                entityPairBackingField = value;
                OnPropertyChanged();
            }
        }

        public string CategoryName
        {
            get => categoryNameBackingField;
            set
            {
                if (Equals(categoryNameBackingField, value))
                {
                    return;
                }

                categoryNameBackingField = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets if should show marker.
        /// </summary>
        [DefaultSetup(Default = typeof(EntityPair), HasPropertyChanged = true)]
        public bool ShowMarker
        {
            // Unlike most properties, this setter raises PropertyChanged even when the value is
            // unchanged. The same holds for CurveItems, RefreshSeries, DisableSeries, the
            // LockDefault setters and IsAreaChart.
            get => showMarkerBackingField;
            set
            {
                showMarkerBackingField = value;
                OnPropertyChanged();
            }
        }

        public DimensionsViewModel DimensionsViewModel { get; set; }

        [DefaultSetup(Default = typeof(List<ScatterSeriesItem>), HasPropertyChanged = true)]
        public IList<ScatterSeriesItem> CurveItems
        {
            get => curveItemsBackingField;
            set
            {
                curveItemsBackingField = value;
                OnPropertyChanged();
            }
        }

        [DefaultSetup(Default = true, HasPropertyChanged = true)]
        public bool IsCurveVisible
        {
            // CurveModel is Model seen through its interface, so both are null together. That
            // happens when UpdateModel receives a model that is not an OfmCurveBase. In that case
            // the getter returns false and the setter does nothing.
            get => Model != null && CurveModel.IsCurveVisible;
            set
            {
                if (CurveModel == null)
                {
                    return;
                }

                if (CurveModel.IsCurveVisible == value)
                {
                    return;
                }

                CurveModel.IsCurveVisible = value;
                OnPropertyChanged();
            }
        }

        [DefaultSetup(Default = false, HasPropertyChanged = true)]
        public bool IsSelected
        {
            get => isSelectedBackingField;
            set
            {
                if (isSelectedBackingField == value)
                {
                    return;
                }

                isSelectedBackingField = value;
                OnPropertyChanged();
            }
        }

        [DefaultSetup(Default = false, HasPropertyChanged = true)]
        public bool IsHighlighted
        {
            get => isHighlightedBackingField;
            set
            {
                if (isHighlightedBackingField == value)
                {
                    return;
                }

                isHighlightedBackingField = value;
                OnPropertyChanged();
            }
        }

        [DefaultSetup(Default = true, HasPropertyChanged = true)]
        public bool IsHighlightable
        {
            get => isHighlightableBackingField;
            set
            {
                if (isHighlightableBackingField == value)
                {
                    return;
                }

                isHighlightableBackingField = value;
                OnPropertyChanged();
            }
        }

        [DefaultSetup(Default = true, HasPropertyChanged = true)]
        public bool ShowCurveName
        {
            get => showCurveNameBackingField;
            set
            {
                if (showCurveNameBackingField == value)
                {
                    return;
                }

                showCurveNameBackingField = value;
                OnPropertyChanged();
            }
        }

        [DefaultSetup(Default = "", HasPropertyChanged = true)]
        public string DisplayTitle
        {
            get => titleBackingField;

            set
            {
                if (titleBackingField == value)
                {
                    return;
                }

                titleBackingField = value;
                OnPropertyChanged();
            }
        }

        public bool RefreshSeries
        {
            get => refreshSeriesBackingField;
            set
            {
                refreshSeriesBackingField = value;
                OnPropertyChanged();
            }
        }

        public bool DisableSeries
        {
            get => disableSeriesBackingField;
            set
            {
                disableSeriesBackingField = value;
                OnPropertyChanged();
            }
        }

        [DefaultSetup(Default = true, HasPropertyChanged = true)]
        public bool IsDefaultLineStyle
        {
            // Shares Model.IsDefaultCurveStyle with IsDefaultCurveStyle below. Setting either one
            // changes both values, but only the property that was set raises a notification.
            get => Model.IsDefaultCurveStyle;

            set
            {
                if (Model.IsDefaultCurveStyle == value)
                {
                    return;
                }

                Model.IsDefaultCurveStyle = value;

                OnPropertyChanged();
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
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Created once from Model's compound line type; later model swaps go through UpdateModel
        /// on this same instance, so bindings to it stay valid.
        /// </summary>
        [DefaultSetup(Default = typeof(CompoundValueViewModel<string>), HasPropertyChanged = false)]
        public CompoundValueViewModel<string> LineType =>
            lineTypeBackingField ??
            (lineTypeBackingField = new CompoundValueViewModel<string>(Model.CLineType));

        [DefaultSetup(Default = typeof(CompoundValueViewModel<string>), HasPropertyChanged = false)]
        public CompoundValueViewModel<string> MarkerType =>
            markerTypeBackingField ??
            (markerTypeBackingField = new CompoundValueViewModel<string>(Model.CMarkerType));

        [DefaultSetup(Default = typeof(CompoundValueViewModel<double>), HasPropertyChanged = false)]
        public CompoundValueViewModel<double> MarkerSize =>
            markerSizeBackingField ??
            (markerSizeBackingField = new CompoundValueViewModel<double>(Model.CMarkerSize));

        [DefaultSetup(Default = typeof(CompoundValueViewModel<double>), HasPropertyChanged = false)]
        public CompoundValueViewModel<double> LineThickness =>
            lineThicknessBackingField ??
            (lineThicknessBackingField = new CompoundValueViewModel<double>(Model.CLineThickness));

        [DefaultSetup(Default = typeof(CompoundColorViewModel), HasPropertyChanged = false)]
        public CompoundColorViewModel MarkerColor =>
            markerColorBackingField ?? (markerColorBackingField = new CompoundColorViewModel(Model.CMarkerColor));

        [DefaultSetup(Default = typeof(CompoundColorViewModel), HasPropertyChanged = false)]
        public CompoundColorViewModel MarkerBorderColor =>
            markerColorBorderBackingField ??
            (markerColorBorderBackingField = new CompoundColorViewModel(Model.CMarkerBorderColor));

        [DefaultSetup(Default = typeof(CompoundColorViewModel), HasPropertyChanged = false)]
        public CompoundColorViewModel LineColor =>
            lineColorBackingField ?? (lineColorBackingField = new CompoundColorViewModel(Model.CLineColor));

        /// <summary>
        /// Same storage as IsDefaultLineStyle above.
        /// </summary>
        [DefaultSetup(Default = true, HasPropertyChanged = true)]
        public bool IsDefaultCurveStyle
        {
            get => Model.IsDefaultCurveStyle;
            set
            {
                if (Model.IsDefaultCurveStyle == value)
                {
                    return;
                }

                Model.IsDefaultCurveStyle = value;
                OnPropertyChanged();
            }
        }

        public ContainerVariableViewModel ContainerVariable
        {
            get
            {
                // The title is rebuilt only when the parent has a container variable whose display
                // name is not already in DisplayTitle.
                var containerName = Parent?.ContainerVariable?.FullDisplayName;

                if (containerName != null && !(DisplayTitle ?? string.Empty).Contains(containerName))
                {
                    // Example: entity "W1", container "Oil Rate", ChartType "Line", X axis "Date"
                    // give "W1 Oil Rate (Line/Date)". Because the new title contains the container
                    // name, later reads leave it alone until the container changes. A null X axis
                    // gives "(Line/)".
                    DisplayTitle = Entity?.Name + " " + containerName
                                   + " (" + ChartType + "/" + Parent.XAxisVariable?.VariableName + ")";
                }
                return Parent?.ContainerVariable;
            }
        }

        public Entity Entity
        {
            get => entityBackingField;
            set
            {
                // Compares with the == operator, so assigning the same entity raises no
                // notification.
                if (entityBackingField == value)
                {
                    return;
                }

                entityBackingField = value;
                OnPropertyChanged();
            }
        }

        public bool LockDefaultColor
        {
            get => lockDefaultColor;
            set
            {
                lockDefaultColor = value;
                OnPropertyChanged();
            }
        }

        public bool LockDefaultShape
        {
            get => lockDefaultShape;
            set
            {
                lockDefaultShape = value;
                OnPropertyChanged();
            }
        }

        public bool LockDefaultSize
        {
            get => lockDefaultSize;
            set
            {
                lockDefaultSize = value;
                OnPropertyChanged();
            }
        }

        public bool IsColoredByRange
        {
            get => _isColoredByRange;
            set
            {
                if (_isColoredByRange == value)
                {
                    return;
                }

                _isColoredByRange = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only read by Key, where it picks the "Current" placeholder when there is no split
        /// category.
        /// </summary>
        public bool IsCreatedWithCurrentEntity { get; set; }
        public bool IsColored { get; set; }

        /// <summary>
        /// Gets or sets if is area plot.
        /// </summary>
        public bool IsAreaChart
        {
            get => Model.IsAreaChart;
            set
            {
                Model.IsAreaChart = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Replaces the model, then points each compound style view model at the matching member of
        /// the passed model. The cast yields null for any other IPersistableCurveModel
        /// implementation, which leaves the Model-backed properties with no model. No
        /// PropertyChanged is raised for Model, Id or the other pass-through properties.
        /// </summary>
        public void UpdateModel(IPersistableCurveModel model)
        {
            Model = model as OfmCurveBase;
            LineType.UpdateModel(model.CLineType);
            LineThickness.UpdateModel(model.CLineThickness);
            LineColor.UpdateModel(model.CLineColor);
            MarkerType.UpdateModel(model.CMarkerType);
            MarkerSize.UpdateModel(model.CMarkerSize);
            MarkerColor.UpdateModel(model.CMarkerColor);
            MarkerBorderColor.UpdateModel(model.CMarkerBorderColor);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The compiler picks this overload when the argument is statically an OfmCurveBase. It
        /// does the same re-pointing as the interface overload but with no cast.
        /// </summary>
        public void UpdateModel(OfmCurveBase model)
        {
            Model = model;
            LineType.UpdateModel(model.CLineType);
            MarkerType.UpdateModel(model.CMarkerType);
            LineThickness.UpdateModel(model.CLineThickness);
            LineColor.UpdateModel(model.CLineColor);
            MarkerSize.UpdateModel(model.CMarkerSize);
            MarkerColor.UpdateModel(model.CMarkerColor);
            MarkerBorderColor.UpdateModel(model.CMarkerBorderColor);
        }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With CallerMemberName, each setter passes its own property name without naming it.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Only drops the data points, which also raises PropertyChanged for CurveItems. Event
        /// subscribers and Model stay attached.
        /// </summary>
        public void Dispose()
        {
            CurveItems = null;
        }

        /// <summary>
        /// Exposes Model through the persistence interface. IsCurveVisible reads it, and it is null
        /// whenever Model is.
        /// </summary>
        public IPersistableCurveModel CurveModel  => Model;
    }
}
