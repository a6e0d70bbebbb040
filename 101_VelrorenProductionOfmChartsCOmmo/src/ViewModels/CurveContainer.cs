/*
 * Presents an OfmCurveContainer model as a line-chart view model. It holds the container's curves,
 * entity identifiers, split-by category, dimensions, container variable and color, and forwards
 * their change events as its own property notifications. The constructor wires these pieces in a
 * fixed order, because later steps read values set by earlier ones. GetCurrentEntities turns the
 * identifier list into workspace entities through the workspace facade and keeps EntityCount in
 * step. GetAllEntitiesWithTheirSplit builds on that list and pairs each entity with the entities
 * of the split-by category. Several setters write to the model only when the value differs but
 * raise notifications every time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Common.Series;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Entity = Velroren.Production.Ofm.Api.Entity;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    public class CurveContainer : OfmViewModelBase, ICurveContainer, IIdentifiable
    {
        /// <summary>
        /// The model this view model reads from and writes to. Title, ShowLabels, SplitByCategory
        /// and EntityIdentifiers go straight through to it.
        /// </summary>
        internal readonly OfmCurveContainer Container;
        private int _entityCount;
        /// <summary>
        /// Curves owned by this container. Use AddCurve and RemoveCurve to change it, because they
        /// also attach and detach the change handler.
        /// </summary>
        internal ObservableCollection<ICurveViewModel> CurveListBackingField = new ObservableCollection<ICurveViewModel>();
        private OfmListViewModel _entityIdentifierVmList;
        public const string EntitiesChanged = "EntitiesChanged";
        private EntityIdentifierViewModel _splitByCategory; 
        private DimensionsViewModel _dimensionsViewModel;
        /// <summary>
        /// Created empty here and never filled by this class.
        /// </summary>
        public Dictionary<int, ICurveViewModel> CurveViewModelDictionary { get; }

        public CurveContainer(OfmViewModelFactory factory, OfmCurveContainer container) : base(container, false)
        {
            if (container == null)
            {
                throw new ArgumentNullException(nameof(container));
            }

            Id = Guid.NewGuid().ToString();
            Container = container;

            CurveViewModelDictionary = new Dictionary<int, ICurveViewModel>();

            // Must be assigned before ContainerColor and GetCurrentEntities below. Both read
            // ContainerVariable: the color default depends on its validity and line color, and
            // entity lookup returns nothing while it is invalid.
            ContainerVariable = new ContainerVariableViewModel(container.ContainerVariable);
            // The custom brush comes from the model's user color when one is set. A null custom
            // value is returned but not written back to the model. The default is black when the
            // variable is invalid, otherwise the variable's series line color.
            ContainerColor = new Defaultable<SolidColorBrush>(
                customValue: container.Color.UserValue != null ? new SolidColorBrush(container.Color.UserValue.ToColor()) : null, 
                propertyChangedAction: () => { OnPropertyChanged(nameof(ContainerColor)); }, 
                setCustomValueFunc: x =>
                {
                    if (x != null)
                    {
                        container.Color.UserValue = x.Color.ToOfmColor();
                    }

                    return x;
                },
                isCustomValueSetFunc: () => container.Color.IsUserValueSet,
                isDefault: container.Color.IsDefault,
                setIsDefaultFunc: x =>
                {
                    container.Color.IsDefault = x;
                    return x;
                },
                defaultValue: !ContainerVariable.IsValid() ? Brushes.Black : new SolidColorBrush(ContainerVariable.SeriesLineColor.ToOfmColor().ToColor()));


            // Names of properties and notifications counted as data changes. EntitiesChanged and
            // "RefreshSeries" are event names raised by this class, not properties.
            DataPropertyNames = new List<string>
            {
                "Variable", 
                "SplitByCategory",
                "DimensionsViewModel",
                "ColorByCategory",
                "ColorByVariable",
                "ShapeByCategory",
                "SizeByVariable", 
                "IsSizeByVariableEnabled",
                "IsColorByVariableEnabled",
                "IsColorByEntityEnabled",
                "IsShapeByEntityEnabled",
                "SizeScale", 
                "MinSize",
                "MaxSize",
                "CustomMinSize", 
                "CustomMaxSize",
                "Steps",
                "Interpolation",
                "SelectedSpectrum",
                nameof(EntityIdentifierList),
                nameof(ContainerVariable),
                nameof(DisplayTitle),
                nameof(ContainerColor),
                "IsCurveVisible",
                "Multiplier",
                nameof(SeriesType),
                EntitiesChanged,
                "RefreshSeries",
            };

            // Built before GetCurrentEntities runs, since that method walks this list.
            _entityIdentifierVmList = new OfmListViewModel(factory, container.EntityIdentifiers);
            // Placeholder identifier with category type None. It stands for "no split" whenever
            // the model has no valid split-by category.
            var none = ConstructIdentifierFromCategory(Tuple.Create("None", CategoryType.None));

            _splitByCategory = container.IsValidSplitByCategory()
                ? ConstructIdentifierFromCategory(
                    Tuple.Create(container.SplitByCategory.CategoryValueName,
                        WorkspaceService.GetCategoryFilterType(container.SplitByCategory.CategoryValueName)))
                : none;

            // Assigned through the property, not the field, so the change handler gets attached.
            DimensionsViewModel = new DimensionsViewModel(container.Dimensions);

            ContainerVariable.PropertyChanged += ContainerVariable_PropertyChanged;

            // Called only for its side effect of setting EntityCount; the entity list it returns
            // is discarded here.
            GetCurrentEntities();

            // Only model curves that are Curve instances become view models; other curve types in
            // the model are skipped.
            foreach (var curveViewModel in new ObservableCollection<ICurveViewModel>(Container.Curves.OfType<Curve>()).Select(x => x))
            {
                if (curveViewModel != null)
                {
                    // For a variable with a phase (PhaseName not "None"), the curve's default
                    // color and size are locked.
                    curveViewModel.LockDefaultColor = ContainerVariable.PhaseName != "None";
                    curveViewModel.LockDefaultSize = ContainerVariable.PhaseName != "None";
                    AddCurve(curveViewModel);
                }
            }
        }

        /// <summary>
        /// Detaches this container's handlers from the dimensions view model and from every curve
        /// still in the list.
        /// </summary>
        ~CurveContainer()
        {
            if (_dimensionsViewModel != null)
            {
                _dimensionsViewModel.PropertyChanged -= DimensionsOnPropertyChanged;
            }

            foreach (var curveViewModel in GetCurves())
            {
                if (curveViewModel != null)
                {
                    curveViewModel.PropertyChanged -= CurveOnPropertyChanged;
                }
            }
        }

        public bool NeedsUiRebuild { get; set; }
        public string Id { get; }

        /// <summary>
        /// True when at least one identifier in the list is the "current entity" marker rather than
        /// a named entity or category.
        /// </summary>
        public bool HasCurrentEntity => EntityIdentifierList.OfType<EntityIdentifierViewModel>().Any(x => x.IsCurrentEntity);

        public int EntityCount
        {
            get => _entityCount;
            set
            {
                // Raises a notification even when the count is unchanged.
                _entityCount = value;
                OnPropertyChanged(nameof(EntityCount));
            }
        }

        private ObservableCollection<ICurveViewModel> Curves => CurveListBackingField;

        /// <summary>
        /// Returns a new list, so callers can change it without touching the stored collection.
        /// With no area-chart curve, curves keep insertion order. If even one curve is an area
        /// chart, all curves are sorted by YValueMax, highest first.
        /// </summary>
        public List<ICurveViewModel> GetCurves()
        {
            if (Curves == null)
            {
                return new List<ICurveViewModel>();
            }

            if (!Curves.Any(c => c.IsAreaChart))
            {
                return Curves.ToList();
            }
            return Curves.OrderByDescending(c => YValueMax(c.CurveItems)).ToList();
        }

        public void ClearCurves()
        {
            Curves.Clear();
        }

        /// <summary>
        /// Null is ignored. Each add subscribes once, so adding the same curve twice stores it
        /// twice with two subscriptions.
        /// </summary>
        public void AddCurve(ICurveViewModel curve)
        {
            if (curve == null)
            {
                return;
            }

            Curves.Add(curve);
            curve.PropertyChanged += CurveOnPropertyChanged;
        }

        /// <summary>
        /// Null is ignored. Unsubscribing runs even if the curve was not in the list.
        /// </summary>
        public void RemoveCurve(ICurveViewModel curve)
        {
            if (curve == null)
            {
                return;
            }

            Curves.Remove(curve);
            curve.PropertyChanged -= CurveOnPropertyChanged;
        }

        /// <summary>
        /// Title already falls back to the variable name when the model title is empty. This extra
        /// check also covers whitespace: a title of "  " shows FullDisplayName here but is returned
        /// as-is by Title.
        /// </summary>
        public string DisplayTitle
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(Title))
                {
                    return Title;
                }

                return ContainerVariable.FullDisplayName;
            }
        }

        /// <summary>
        /// Sort key for area charts. NaN Y values are skipped. Because max starts at 0, the result
        /// never drops below 0. Example: Y values 2, NaN, 10, 3 give max 10 and average 15/3 = 5,
        /// so the result is 10. Values -4 and -2 give max 0 and average -3, so the result is 0. A
        /// null or empty sequence also gives 0.
        /// </summary>
        private static double YValueMax(IEnumerable<ScatterSeriesItem> items)
        {
            double max = 0;
            double avgSum = 0;
            int count = 0;
            if (items == null)
            {
                return 0;
            }
            foreach (var item in items)
            {
                // y values might be NaN, so we have to ignore them.
                if (double.IsNaN(item.YValue)) continue;
                if (item.YValue > max)
                {
                    max = item.YValue;
                }
                avgSum += item.YValue;
                count++;
            }
            return count > 0 ? Math.Max(max, avgSum / count) : max;
        }

        /// <summary>
        /// Forwards only three curve changes. SeriesColor and IsCurveVisible are re-raised under
        /// the curve's property names, while a curve's DisplayTitle change re-raises this
        /// container's DisplayTitle. All other curve properties are ignored.
        /// </summary>
        private void CurveOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(Curve.SeriesColor):
                    OnPropertyChanged(nameof(Curve.SeriesColor));
                    break;
                case nameof(ICurveViewModel.DisplayTitle):
                    OnPropertyChanged(nameof(DisplayTitle));
                    break;
                case nameof(ICurveViewModel.IsCurveVisible):
                    OnPropertyChanged(nameof(ICurveViewModel.IsCurveVisible));
                    break;
            }
        }


        public OfmListViewModel EntityIdentifierList
        {
            get
            {
                return _entityIdentifierVmList;
            }
            // Replacing the list raises both the property change and the EntitiesChanged
            // notification that listeners use to reload entities.
            set
            {
                _entityIdentifierVmList = value;
                OnPropertyChanged(nameof(EntityIdentifierList));
                OnPropertyChanged(EntitiesChanged);
            }
        }

        public EntityIdentifierViewModel SplitByCategory
        {
            get
            {
                return _splitByCategory;
            }
            set
            {
                // Only a changed value is written, and the model is updated only if the new
                // identifier differs. Setting null keeps the old model value, and a property
                // change is raised for any changed value.
                if (!Equals(_splitByCategory, value))
                {
                    _splitByCategory = value;
                    if (value != null)
                    {
                        var identifier = new EntityIdentifier
                        {
                            CategoryValueName = value.CategoryValueName,
                            CategoryTypeName = value.CategoryType.ToString()
                        };
                        if (!Equals(identifier, Container.SplitByCategory))
                        {
                            Container.SplitByCategory = identifier;
                        }
                    }

                    OnPropertyChanged(nameof(SplitByCategory));
                }
            }
        }

        public ContainerVariableViewModel XAxisVariable { get; set; }

        public DimensionsViewModel DimensionsViewModel
        {
            get
            {
                return _dimensionsViewModel;
            }
            // The old view model's handler is detached first, so its later changes no longer
            // surface here. A notification is raised even when the same instance is set again.
            set
            {
                if (_dimensionsViewModel != null)
                {
                    _dimensionsViewModel.PropertyChanged -= DimensionsOnPropertyChanged;
                }

                _dimensionsViewModel = value;
                if (_dimensionsViewModel != null)
                {
                    _dimensionsViewModel.PropertyChanged += DimensionsOnPropertyChanged;
                }

                OnPropertyChanged(nameof(DimensionsViewModel));
            }
        }

        /// <summary>
        /// With clear set, every curve is deselected. Otherwise a curve is selected only when its
        /// entity is part of the workspace's current entity, which is read once before the loop.
        /// </summary>
        public void UpdateCurveSelections(bool clear)
        {
            var current = OfmServices.WorkspaceFacade.GetCurrentEntity();
            foreach (var curve in GetCurves())
            {
                curve.IsSelected = !clear && curve.Entity.IsEntityPartOfCurrentEntity(current);
            }
        }

        /// <summary>
        /// Re-raises dimension changes under the same property name, passing the original sender
        /// along.
        /// </summary>
        void DimensionsOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(sender, e.PropertyName);
        }

        public string Title
        {
            get
            {
                // Falls back to the variable's display name when there is no model or the model
                // title is null or empty.
                if (string.IsNullOrEmpty(Container?.Title))
                {
                    return ContainerVariable.FullDisplayName;
                }

                return Container.Title;
            }

            set
            {
                // The model is written only on a real change, but both Title and the dependent
                // DisplayTitle are always raised.
                if (Container.Title != value)
                {
                    Container.Title = value;
                }
                OnPropertyChanged(nameof(Title));
                OnPropertyChanged(nameof(DisplayTitle));
            }
        }

        public bool ShowLabels
        {
	        // Reads the model directly, unlike SpaceLabels and the label settings below, which use
	        // the base class's value store.
	        get { return Container.ShowLabels; }
	        set
	        {
		        if (Container.ShowLabels != value)
		        {
			        Container.ShowLabels = value;
                }

		        OnPropertyChanged(nameof(ShowLabels));
	        }
        }

        public bool SpaceLabels
        {
            get { return GetValue<bool>(nameof(SpaceLabels)); }
            set
            {
                SetValue(value, nameof(SpaceLabels));
                OnPropertyChanged(nameof(SpaceLabels));
            }
        }

        public OfmLabelType LabelType
        {
            get { return GetValue<OfmLabelType>(nameof(LabelType)); }
            set
            {
                SetValue(value, nameof(LabelType));
                OnPropertyChanged(nameof(LabelType));
            }
        }

        public bool IsUserSelectionEnabled
        {
            get { return true; }
        }

        public OfmLabelLocation LabelLocation
        {
            get { return GetValue<OfmLabelLocation>(nameof(LabelLocation)); }
            set
            {
                SetValue(value, nameof(LabelLocation));
                OnPropertyChanged(nameof(LabelLocation));
            }
        }

        public string SeriesType
        {
            get { return GetValue<string>(nameof(SeriesType)); }
            set
            {
                SetValue(value, nameof(SeriesType));
                OnPropertyChanged(nameof(SeriesType));
            }
        }

        private ContainerVariableViewModel containerVariableBackingField;
        public ContainerVariableViewModel ContainerVariable
        {
            get { return containerVariableBackingField; }
            set
            {
                containerVariableBackingField = value;
                OnPropertyChanged(nameof(ContainerVariable));
            }
        }

        public Defaultable<SolidColorBrush> ContainerColor { get; set; }

        /// <summary>
        /// Attached only to the variable created in the constructor. A Multiplier change is raised
        /// under its own name. Any other change listed in the variable's DataPropertyNames becomes
        /// a single ContainerVariable change, and the rest are dropped.
        /// </summary>
        private void ContainerVariable_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Multiplier")
            {
                OnPropertyChanged("Multiplier");
                return;
            }

            if (ContainerVariable.DataPropertyNames.Contains(e.PropertyName))
            {
                OnPropertyChanged(nameof(ContainerVariable));
            }
        }

        /// <summary>
        /// Syncs the identifier list to the given entities plus categories; if either argument is
        /// null, nothing happens. Example: the list holds {A, B} and the input gives {B, C}. A is
        /// removed from the list view model, and C is added to the model's EntityIdentifiers
        /// collection. EntityCount is then recomputed, and notifications go out only if something
        /// was removed or added.
        /// </summary>
        public void UpdateEntyIdentifiers(IEnumerable<EntityIdentifier> entityNodes, IEnumerable<Tuple<string, CategoryType>> categories)
        {
            if (entityNodes == null || categories == null)
            {
                return;
            }

            // Distinct drops repeated entity identifiers before the category identifiers are
            // appended.
            var list = entityNodes.Select(x => new EntityIdentifierViewModel(x)).Distinct().ToList();
            list.AddRange(categories.Select(ConstructIdentifierFromCategory));

            var toRemove = EntityIdentifierList.Except(list).ToList();
            foreach (var element in toRemove)
            {
                EntityIdentifierList.Remove(element);
            }

            // Computed after the removals, so it compares against the trimmed list.
            var toAdd = list.Except(EntityIdentifierList).ToList();
            if (Container != null)
            {
                foreach (var element in toAdd)
                {
                    Container.EntityIdentifiers.Add(element.OfmModel);
                }
            }

            GetCurrentEntities();
            if (toRemove.Count > 0 || toAdd.Count > 0)
            {
                OnPropertyChanged(nameof(EntityIdentifierList));
                OnPropertyChanged(EntitiesChanged);
            }
        }

        /// <summary>
        /// The current entity as last captured. While locked, it keeps the entity seen before
        /// locking instead of following the workspace's current entity.
        /// </summary>
        protected Entity _currentEntityBeforeLock;

        /// <summary>
        /// Resolves each identifier to workspace entities. The current-entity marker yields the
        /// current or remembered entity. An identifier without an entity name yields all entities
        /// of its category, except category type None. A named identifier is looked up under the
        /// current filter and skipped if not found. The returned list may contain repeats, and
        /// EntityCount counts distinct entities only.
        /// </summary>
        public List<Entity> GetCurrentEntities(bool isLocked = false)
        {
            var entities = new List<Entity>();
            // With an invalid variable, the result is empty and EntityCount keeps its previous
            // value.
            if (!ContainerVariable.IsValid())
            {
                return entities;
            }

            var currentFilter = WorkspaceService.GetCurrentFilter();
            var currentEntity = WorkspaceService.GetCurrentEntity();
            
            foreach (var vm in EntityIdentifierList.OfType<EntityIdentifierViewModel>())
            {
                if (vm.IsCurrentEntity)
                {
                    // The remembered entity is refreshed when not locked, or when nothing has been
                    // remembered yet.
                    if (!isLocked || _currentEntityBeforeLock == null)
                    {
                        _currentEntityBeforeLock = currentEntity;
                    }
                    if (_currentEntityBeforeLock != null)
                    {
                        entities.Add(_currentEntityBeforeLock);
                    }
                    var c = new OfmCurveBase(_currentEntityBeforeLock.ToEntityIdentifier(), ContainerVariable.VariableName);
                    if (ContainerVariable.PhaseName != "None")
                    {
                        c.CLineType.DefaultValue = OfmLineType.Solid.ToString();
                        c.CLineType.IsDefaultValue = true;
                        c.ShowMarker = true;
                        c.CMarkerSize.DefaultValue = 6d;
                        c.CMarkerType.IsDefaultValue = true;
                    }
                }
                else if (String.IsNullOrEmpty(vm.EntityName))
                {
                    if (vm.CategoryType != CategoryType.None)
                    {
                        var entitiesOfCategory = WorkspaceService.GetEntitiesForCategory(vm.CategoryType,
                                vm.CategoryValueName, true)
                            .ToList();
                        entities.AddRange(entitiesOfCategory);

                        foreach (var entity in entitiesOfCategory)
                        {
                            var c = new OfmCurveBase(entity.ToEntityIdentifier(), ContainerVariable.VariableName);
                            if (ContainerVariable.PhaseName != "None")
                            {
                                c.CLineType.DefaultValue = OfmLineType.Solid.ToString();
                                c.CLineType.IsDefaultValue= true;
                                c.ShowMarker= true;
                                c.CMarkerSize.DefaultValue= 6d;
                                c.CMarkerType.IsDefaultValue = true;
                            }
                        }
                    }
                }
                else
                {
                    var entity = WorkspaceService.GetEntityFromName(currentFilter, vm.EntityName, vm.CategoryValueName);

                    if (entity != null)
                    {
                        entities.Add(entity);
                        var c = new OfmCurveBase(entity.ToEntityIdentifier(), ContainerVariable.VariableName);
                        if (ContainerVariable.PhaseName != "None")
                        {
                            c.CLineType.DefaultValue = OfmLineType.Solid.ToString();
                            c.CLineType.IsDefaultValue = true;
                            c.ShowMarker = true;
                            c.CMarkerSize.DefaultValue = 6d;
                            c.CMarkerType.IsDefaultValue = true;
                        }
                    }
                }
            }

            // Example: the current entity W1 and a named identifier W1 give the list [W1, W1] but
            // an EntityCount of 1.
            EntityCount = entities.Distinct().Count();

            return entities;
        }

        /// <summary>
        /// Every workspace query in this class goes through this facade.
        /// </summary>
        protected IWorkspaceFacade WorkspaceService => OfmServices.WorkspaceFacade;

        /// <summary>
        /// Builds an identifier with no entity name, only a category value name and its type's
        /// name. GetCurrentEntities treats such an identifier as a category.
        /// </summary>
        private EntityIdentifierViewModel ConstructIdentifierFromCategory(Tuple<string, CategoryType> category)
        {
            return new EntityIdentifierViewModel(new EntityIdentifier { CategoryValueName = category.Item1, CategoryTypeName = category.Item2.ToString()});
        }
        protected override void PopulateModelToViewModel()
        {
        }

        protected override void PopulateVmToModelTranslationDictionary()
        {
        }

        /// <summary>
        /// Both handlers rely on DimensionsViewModel being non-null, which the constructor ensures
        /// unless it is later set to null.
        /// </summary>
        public void HandleVariablesChanged()
        {
            DimensionsViewModel.RefreshVariables();
        }

        public void HandleEntitiesChanged()
        {
            DimensionsViewModel.RefreshCategories();
        }

        /// <summary>
        /// Returns (entity, split entity) pairs. With no split category, the current entity is
        /// removed from the list and stands as one pair of two empty identifiers. Remove takes out
        /// only its first occurrence. Every other entity is paired with an empty identifier.
        /// </summary>
        public List<Tuple<EntityIdentifier, EntityIdentifier>> GetAllEntitiesWithTheirSplit(bool isLocked)
        {
            var entities = new List<Tuple<EntityIdentifier, EntityIdentifier>>();

            var entityList = GetCurrentEntities(isLocked);

            if (_splitByCategory == null || _splitByCategory.CategoryType == CategoryType.None)
            {
                if (entityList.Remove(_currentEntityBeforeLock))
                {
                    entities.Add(Tuple.Create(new EntityIdentifier(), new EntityIdentifier()));
                }
            }

            foreach (var entity in entityList)
            {
                if (entity != null)
                {
                    if (_splitByCategory != null && _splitByCategory.CategoryType != CategoryType.None)
                    {
                        // With a split category, each entity expands into one pair per related
                        // entity of that category. Example: W1 related to C1 and C2 gives (W1, C1)
                        // and (W1, C2), and an entity with no related entities adds no pairs.
                        entities.AddRange(WorkspaceService.GetRelatedEntities(entity, SplitByCategory.CategoryType, SplitByCategory.CategoryValueName, true).Select(x => Tuple.Create(entity.ToEntityIdentifier(), x.ToEntityIdentifier())));
                    }
                    else
                    {
                        entities.Add(Tuple.Create(entity.ToEntityIdentifier(), new EntityIdentifier()));
                    }
                }
            }
            return entities;
        }

        /// <summary>
        /// This container always reports the Line type.
        /// </summary>
        public CurveContainerType ContainerType => CurveContainerType.Line;

        double chartYAxisLimitBackingField;
        public double ChartYAxisLimit
        {
            get { return chartYAxisLimitBackingField; }
            set
            {
                chartYAxisLimitBackingField = value;
                // The axis limits have no bounds check and raise a notification on every set, even
                // when the value is unchanged.
                OnPropertyChanged("ChartYAxisLimit");
            }
        }

        double chartXAxisLimitBackingField;
        public double ChartXAxisLimit
        {
            get { return chartXAxisLimitBackingField; }
            set
            {
                chartXAxisLimitBackingField = value;
                OnPropertyChanged("ChartXAxisLimit");
            }
        }

        /// <summary>
        /// This container never supplies a decline-fit curve; the getter always returns null.
        /// </summary>
        public ICurveViewModel  DcaFitCurveViewModel => null;
    }
}
