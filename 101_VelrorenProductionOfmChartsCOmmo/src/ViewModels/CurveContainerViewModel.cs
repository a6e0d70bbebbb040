/*
 * Wraps an OfmCurveContainer model for a chart view. It exposes the container's title, labels,
 * color, split category, dimensions and entity identifiers, and writes user edits back to the
 * model. The constructor builds the child view models, then calls GetCurrentEntities to work out
 * which entities the container covers. That call registers a default curve per entity in a
 * CurvePropertiesManager, and the constructor then registers each existing curve under the same
 * keys. Setting Curves or SplitByCategory refreshes the curves through that manager. Change events
 * from curves, the container variable and the dimensions are raised again under this object's own
 * property names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    public class CurveContainerViewModel : OfmViewModelBase, ICurveContainer, IIdentifiable
    {
        #region member variables

        /// <summary>
        /// Model behind the title, label, color, split and curve members; set once in the
        /// constructor, which throws when it is null.
        /// </summary>
        internal readonly OfmCurveContainer Container;
        /// <summary>
        /// Number of distinct entities found by the last GetCurrentEntities call that got past the
        /// variable check.
        /// </summary>
        private int _entityCount;
        /// <summary>
        /// Starts as a deferred cast over the container's curve list, where items that are not
        /// CurveViewModel come out as null; after the Curves setter it holds a materialized list.
        /// </summary>
        protected IEnumerable<CurveViewModel> _curveList;
        private OfmListViewModel _entityIdentifierVmList;
        /// <summary>
        /// Holds a "None" identifier of type Unknown when the container has no valid split; an
        /// Unknown type turns off splitting in GetCurrentEntities and GetAllEntitiesWithTheirSplit.
        /// </summary>
        private EntityIdentifierViewModel _splitByCategory;
        private DimensionsViewModel _dimensionsViewModel;
        #endregion

        #region constructor

        /// <summary>
        /// Order matters here: ContainerVariable must exist before the color fallback and
        /// GetCurrentEntities read it, and GetCurrentEntities also needs the manager, the
        /// identifier list and the split category. Existing curves are registered last, after
        /// GetCurrentEntities has added its generated defaults under the same kind of keys.
        /// </summary>
        public CurveContainerViewModel(OfmViewModelFactory factory, OfmCurveContainer container) :
            base(container, false)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }

            // A new GUID for each instance that is not stored in the container, so two view models
            // over the same container get different Ids.
            Id = Guid.NewGuid().ToString();
            Container = container;
            _cureCurvePropertiesManager = new CurvePropertiesManager();
            ContainerVariable = new ContainerVariableViewModel(container.ContainerVariable);

            // The user value comes from the container's stored color when one is set. Writes go
            // back to the container and the IsDefault flag is mirrored into it. The fallback
            // default is black when the container variable is invalid, and otherwise the
            // variable's series line color.
            ContainerColor = new Defaultable<SolidColorBrush>(
                container.Color.UserValue != null
                    ? new SolidColorBrush(container.Color.UserValue.ToColor())
                    : null,
                () => OnPropertyChanged(nameof(ContainerColor)),
                x =>
                {
                    // A null brush leaves the stored user color as it was.
                    if (x != null)
                    {
                        container.Color.UserValue = x.Color.ToOfmColor();
                    }

                    return x;
                },
                () => container.Color.IsUserValueSet,
                container.Color.IsDefault, x =>
                {
                    container.Color.IsDefault = x;
                    return x;
                },
                !ContainerVariable.IsValid()
                    ? Brushes.Black
                    : new SolidColorBrush(ContainerVariable.SeriesLineColor.ToOfmColor().ToColor()));

            // "Variable", "IsCurveVisible" and "Multiplier" are literal names; the last two match
            // names this class raises in CurveOnPropertyChanged and
            // ContainerVariable_PropertyChanged, so keep them in step.
            DataPropertyNames = new List<string>
                {
                    "Variable",
                    nameof(SplitByCategory),
                    nameof(DimensionsViewModel),
                    nameof(EntityIdentifierList),
                    nameof(ContainerVariable),
                    nameof(DisplayTitle),
                    nameof(ContainerColor),
                    "IsCurveVisible",
                    "Multiplier",
                    nameof(SeriesType)
                };

            _entityIdentifierVmList = new OfmListViewModel(factory, container.EntityIdentifiers);
            var defaultIdentifier = ConstructIdentifierFromCategory(Tuple.Create("None", CategoryType.Unknown));
            // The category type is looked up again from the workspace by the category value name;
            // the type name stored in the container is not used.
            _splitByCategory = container.IsValidSplitByCategory()
                ? ConstructIdentifierFromCategory(Tuple.Create(container.SplitByCategory.CategoryValueName,
                    WorkspaceService.GetCategoryFilterType(container.SplitByCategory.CategoryValueName)))
                : defaultIdentifier;

            // Assigned through the property so that DimensionsOnPropertyChanged gets subscribed.
            DimensionsViewModel = new DimensionsViewModel(container.Dimensions);

            ContainerVariable.PropertyChanged += ContainerVariable_PropertyChanged;

            CurveViewModelDictionary = new Dictionary<int, ICurveViewModel>();

            // The returned list is discarded. The call is made for its side effects: it sets
            // EntityCount, captures _currentEntityBeforeLock and registers default curves in the
            // manager.
            GetCurrentEntities();

            _curveList = new OfmListViewModel(factory, Container.Curves).Select(x => x as CurveViewModel);

            foreach (var curve in _curveList)
            {
                if (curve != null)
                {
                    curve.Parent = this;
                    curve.PropertyChanged += CurveOnPropertyChanged;
                    curve.ContainerVariable = ContainerVariable;
                    // Curves of a variable with a phase other than "None" keep their default color
                    // and size locked.
                    curve.LockDefaultColor = ContainerVariable.PhaseName != "None";
                    curve.LockDefaultSize = ContainerVariable.PhaseName != "None";

                    // A curve created with the current entity is keyed by an empty
                    // EntityIdentifier, which is the same key GetCurrentEntities uses for the
                    // current entity's default curve.
                    _cureCurvePropertiesManager.UpdateDefaultCurveForEntity(curve.IsCreatedWithCurrentEntity 
                        ? new EntityIdentifier() : curve.Entity.ToEntityIdentifier(), curve);
                }
            }
        }

        #endregion
        /// <summary>
        /// Detaches this object's handlers from the dimensions view model and from the current
        /// curves.
        /// </summary>
        ~CurveContainerViewModel()
        {
            if (_dimensionsViewModel != null)
            {
                _dimensionsViewModel.PropertyChanged -= DimensionsOnPropertyChanged;
            }

            UnLinkCurvePropertyChanged(_curveList);
        }

        #region CurveContainer members

        public string Id { get; }

        /// <summary>
        /// True when any identifier in the list carries the current-entity flag; items that are not
        /// EntityIdentifierViewModel are ignored.
        /// </summary>
        public bool HasCurrentEntity
        {
            get 
            { 
                return EntityIdentifierList.OfType<EntityIdentifierViewModel>()
                    .Any(x => x.IsCurrentEntity); 
            }
        }
        public int EntityCount
        {
            get { return _entityCount; }
            set
            {
                _entityCount = value;
                OnPropertyChanged(nameof(EntityCount));
            }
        }
        
        /// <summary>
        /// The setter steps run in order. It first unhooks the old curves so they stop raising
        /// events here. It then refreshes the new curves through the manager and copies the old
        /// style where that applies. Last it hooks the new curves, replaces the container's curve
        /// list and notifies.
        /// </summary>
        public virtual IEnumerable<CurveViewModel> Curves
        {
            get { return _curveList; }
            set
            {
                UnLinkCurvePropertyChanged(_curveList);

                var oldCurve = _curveList;
                // Materialized so the copy, link and persist steps all work on the same instances.
                _curveList = _cureCurvePropertiesManager.GetRefreshedCurves(value).ToList();
                CopyStyleWhenAddingEntitiesToVariable(oldCurve, _curveList);

                LinkCurvePropertyChanged(_curveList);
                PersistCurves(_curveList);

                OnPropertyChanged(nameof(Curves));
            }
        }
        
        public List<ICurveViewModel> GetCurves()
        {
            return new List<ICurveViewModel>();
        }

        public void ClearCurves()
        { }

        public void AddCurve(ICurveViewModel curve)
        { }

        public void RemoveCurve(ICurveViewModel curve)
        { }

        #endregion
        /// <summary>
        /// Keeps a default curve per EntityIdentifier; the empty identifier stands for the current
        /// entity.
        /// </summary>
        protected internal CurvePropertiesManager _cureCurvePropertiesManager;

        /// <summary>
        /// Copies the style only when a single curve becomes two or more curves of the same
        /// variable. For example, one curve of variable A replaced by three curves of A gives all
        /// three the old style, but if one of them is of variable B nothing is copied.
        /// </summary>
        private void CopyStyleWhenAddingEntitiesToVariable(IEnumerable<CurveViewModel> oldCurveViewModels, IEnumerable<CurveViewModel> newCurveViewModels)
        {
            // We use entities here but the selection is also possible for WEEVolume even if this means nothing

            if (oldCurveViewModels == null)
            {
                return;
            }

            if (newCurveViewModels == null)
            {
                return;
            }

            var oldCurveList = oldCurveViewModels.ToList();
            var currentCurveList = newCurveViewModels.ToList();
            // Any other starting count, zero or several curves, means no single style to spread.
            if (oldCurveList.Count != 1)
            {
                return;
            }

            if (currentCurveList.Count < 2)
            {
                return;
            }

            var oldCurve = oldCurveList.First();
            var oldVariable = oldCurve.ContainerVariable.VariableName;
            // A new curve of another variable means the list was not made by adding entities to
            // the old variable.
            var newCurveCopiedFromVariable = currentCurveList.Any(x => x.ContainerVariable.VariableName != oldVariable);
            if (newCurveCopiedFromVariable)
            {
                return;
            }

            // We need to apply the old curve style to all curves
            foreach (var newCurve in currentCurveList)
            {
                var currentCurve = newCurve;
                _cureCurvePropertiesManager.CopyCurveProperties(currentCurve, oldCurve);
            }
        }

        #region event handler

        /// <summary>
        /// Must be paired with UnLinkCurvePropertyChanged on the same instances, or replaced curves
        /// keep raising events on this container.
        /// </summary>
        protected void LinkCurvePropertyChanged(IEnumerable<CurveViewModel> curves)
        {
            if (curves == null)
            {
                return;
            }

            foreach (var curve in curves)
            {
                curve.PropertyChanged += CurveOnPropertyChanged;
            }
        }

        protected void UnLinkCurvePropertyChanged(IEnumerable<CurveViewModel> curves)
        {
            if (curves == null)
            {
                return;
            }
            foreach (var curve in curves)
            {
                curve.PropertyChanged -= CurveOnPropertyChanged;
            }
        }


        /// <summary>
        /// Raises the event under the container's name for three curve properties: SeriesColor
        /// keeps its name, DisplayTitle maps to DisplayTitle and IsVisible maps to IsCurveVisible;
        /// other names are ignored.
        /// </summary>
        private void CurveOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SeriesColor")
            {
                OnPropertyChanged("SeriesColor");
            }

            if (e.PropertyName == nameof(CurveViewModel.DisplayTitle))
            {
                OnPropertyChanged(nameof(DisplayTitle));
            }

            if (e.PropertyName == "IsVisible")
            {
                OnPropertyChanged("IsCurveVisible");
            }
        }

        #endregion

        #region public

        public OfmListViewModel EntityIdentifierList
        {
            get { return _entityIdentifierVmList; }
            set
            {
                // Only swaps the reference; the container's EntityIdentifiers collection is not
                // touched here.
                _entityIdentifierVmList = value;
                OnPropertyChanged(nameof(EntityIdentifierList));
            }
        }

        /// <summary>
        /// Default curves for split entities are cleared before the field changes, because the
        /// cleanup reads _splitByCategory through GetAllEntitiesWithTheirSplit and has to see the
        /// old split. A null value clears the field but leaves the container's split as it was.
        /// </summary>
        public EntityIdentifierViewModel SplitByCategory
        {
            get { return _splitByCategory; }
            set
            {
                if (!Equals(_splitByCategory, value))
                {
                    ClearCurveInformationForSplitEntities();

                    _splitByCategory = value;
                    if (value != null)
                    {
                        var identifier = new EntityIdentifier()
                        {
                            CategoryValueName = value.CategoryValueName,
                            CategoryTypeName = value.CategoryType.ToString()
                        };
                        // Writes to the model only when the name/type pair differs from what it
                        // already holds.
                        if (!Equals(identifier, Container.SplitByCategory))
                        {
                            Container.SplitByCategory = identifier;
                        }
                    }

                    OnPropertyChanged(nameof(SplitByCategory));
                }
            }
        }

        /// <summary>
        /// Plain auto-property that raises no change notification.
        /// </summary>
        public ContainerVariableViewModel XAxisVariable { get; set; }

        public DimensionsViewModel DimensionsViewModel
        {
            get { return _dimensionsViewModel; }
            // Moves the PropertyChanged subscription from the old instance to the new one, so only
            // the current dimensions view model raises events here.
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
        /// A curve is selected when its entity is part of the workspace's current entity; passing
        /// clear as true deselects every curve. IsSelected is set when the interaction service is
        /// activated, and IsSelectedNoEvent is set otherwise.
        /// </summary>
        public void UpdateCurveSelections(bool clear)
        {
            if (Curves == null)
            {
                return;
            }
            // Read once before the loop so every curve is compared with the same entity.
            var currentEntity = OfmServices.WorkspaceFacade.GetCurrentEntity();
            foreach (var curveViewModel in Curves)
            {
                if (OfmServices.InteractionService.IsActivated)
                {
                    curveViewModel.IsSelected = !clear && VariableHelper.IsEntityPartOfCurrentEntity(curveViewModel.Entity, currentEntity);
                }
                else
                {
                    curveViewModel.IsSelectedNoEvent = !clear && VariableHelper.IsEntityPartOfCurrentEntity(curveViewModel.Entity, currentEntity);
                }
            }
        }

        /// <summary>
        /// Nine property names from the dimensions and its color scale are folded into one
        /// DimensionsViewModel notification; any other name is ignored.
        /// </summary>
        private void DimensionsOnPropertyChanged(object sender,
            System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(DimensionsViewModel.SizeByVariable))
            {
                OnPropertyChanged(nameof(DimensionsViewModel));
            }

            if (e.PropertyName == nameof(DimensionsViewModel.ShapeByCategory))
            {
                OnPropertyChanged(nameof(DimensionsViewModel));
            }

            if (e.PropertyName == nameof(DimensionsViewModel.ColorByVariable))
            {
                OnPropertyChanged(nameof(DimensionsViewModel));
            }

            if (e.PropertyName == nameof(DimensionsViewModel.ColorByCategory))
            {
                OnPropertyChanged(nameof(DimensionsViewModel));
            }
            if (e.PropertyName == nameof(DimensionsViewModel.MinSize))
            {
                OnPropertyChanged(nameof(DimensionsViewModel));
            }
            if (e.PropertyName == nameof(DimensionsViewModel.MaxSize))
            {
                OnPropertyChanged(nameof(DimensionsViewModel));
            }
            // The color scale names are compared by string only, since events from the color scale
            // arrive through the dimensions view model's PropertyChanged.
            if (e.PropertyName == nameof(OfmColorScale.Steps))
            {
                OnPropertyChanged(nameof(DimensionsViewModel));
            }

            if (e.PropertyName == nameof(OfmColorScale.Interpolation))
            {
                OnPropertyChanged(nameof(DimensionsViewModel));
            }

            if (e.PropertyName == nameof(OfmColorScale.SelectedSpectrum))
            {
                OnPropertyChanged(nameof(DimensionsViewModel));
            }
        }

        #endregion
        /// <summary>
        /// Replaces the whole content of the container's curve list with each view model's
        /// underlying model, keeping the order of the view model list. Does nothing when the
        /// container or its curve list is null.
        /// </summary>
        private void PersistCurves(IEnumerable<CurveViewModel> curves)
        {
            if (Container == null || curves == null)
            {
                return;
            }

            if (Container.Curves == null)
            {
                return;
            }

            Container.Curves.Clear();
            foreach (var curve in curves.Select(x => x.OfmModel as OfmCurveBase)) Container.Curves.Add(curve);
        }

        public string Title
        {
            get
            {
                // When the container has no title of its own, the container variable's full
                // display name is shown instead.
                if (string.IsNullOrEmpty(Container?.Title))
                {
                    return ContainerVariable.FullDisplayName;
                }

                return Container.Title;
            }

            set
            {
                if (Container.Title != value)
                {
                    Container.Title = value;
                }
                // Title and DisplayTitle are both raised, even when the value did not change,
                // because DisplayTitle derives from Title.
                OnPropertyChanged(nameof(Title));
                OnPropertyChanged(nameof(DisplayTitle));
            }
        }

        public bool ShowLabels
        {
            get { return Container.ShowLabels; }
            set
            {
                // This and the two label members below write through to the container only on a
                // real change, but raise PropertyChanged on every set.
                if (Container.ShowLabels != value)
                {
                    Container.ShowLabels = value;
                }
                OnPropertyChanged(nameof(ShowLabels));
            }
        }

        public OfmLabelType LabelType
        {
            get { return Container.LabelType; }
            set
            {
                if (Container.LabelType != value)
                {
                    Container.LabelType = value;
                }
                OnPropertyChanged(nameof(LabelType));
            }
        }

        public OfmLabelLocation LabelLocation
        {
            get { return Container.LabelLocation; }
            set
            {
                if (Container.LabelLocation != value)
                {
                    Container.LabelLocation = value;
                }
                OnPropertyChanged(nameof(LabelLocation));
            }
        }

        public bool IsUserSelectionEnabled => true;

        public bool SpaceLabels
        {
            get
            {
                // Unlike the label members, SpaceLabels and SeriesType are kept through the base
                // class's GetValue/SetValue under their property names.
                return GetValue<bool>(nameof(SpaceLabels));
            }
            set
            {
                SetValue(value, nameof(SpaceLabels));
                OnPropertyChanged(nameof(SpaceLabels));
            }
        }

        public string SeriesType
        {
            get
            {
                return GetValue<string>(nameof(SeriesType));
            }
            set
            {
                SetValue(value, nameof(SeriesType));
                OnPropertyChanged(nameof(SeriesType));
            }
        }

        public ContainerVariableViewModel ContainerVariable
        {
            get { return containerVariableBackingField; }
            // Only swaps the reference and notifies; the constructor's PropertyChanged
            // subscription belongs to the instance it created.
            set
            {
                containerVariableBackingField = value;
                OnPropertyChanged(nameof(ContainerVariable));
            }
        }

        public Defaultable<SolidColorBrush> ContainerColor { get; set; }

        private void ContainerVariable_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Multiplier is raised under its own name and stops there. Any other property is
            // raised as ContainerVariable only when it is listed in the variable's
            // DataPropertyNames.
            if (e.PropertyName == "Multiplier")
            {
                OnPropertyChanged("Multiplier");
                return;
            }

            if (ContainerVariable.DataPropertyNames.Contains(e.PropertyName))
                OnPropertyChanged(nameof(ContainerVariable));
        }

        /// <summary>
        /// Makes the identifier list match the given entities plus one identifier per category,
        /// relying on EntityIdentifierViewModel equality. For example, with the list {A, B}, nodes
        /// {B, C} and no categories, A is removed from the list and C's model is added to the
        /// container. Notifies only when something was removed or added.
        /// </summary>
        public void UpdateEntyIdentifiers(IEnumerable<EntityIdentifier> entityNodes,
            IEnumerable<Tuple<string, CategoryType>> categories)
        {
            if (entityNodes == null || categories == null)
            {
                return;
            }

            var entityList =
                    entityNodes.Select(x => new EntityIdentifierViewModel(x))
                        .Distinct()
                        .ToList();
            entityList.AddRange(categories.Select(ConstructIdentifierFromCategory));
            var toRemove =
                EntityIdentifierList
                    .Except(entityList)
                    .ToList();
            foreach (var removeItem in toRemove)
            {
                EntityIdentifierList.Remove(removeItem);
            }

            var toAdd =
                entityList
                .Except(EntityIdentifierList)
                    .ToList();

            if (Container != null)
            {
                foreach (var item in toAdd)
                {
                    // New items go into the container's model collection as their OfmModel, not
                    // into EntityIdentifierList directly.
                    Container.EntityIdentifiers.Add(item.OfmModel);
                }
            }

            if (toRemove.Count > 0 || toAdd.Count > 0)
            {
                OnPropertyChanged(nameof(EntityIdentifierList));
            }
        }

        /// <summary>
        /// Called by the SplitByCategory setter while the old split is still set. It refreshes the
        /// curves, then takes every (parent, split) pair using the locked current entity. It then
        /// removes the default curve of each split entity that is not itself a parent. Example: the
        /// pairs (W1,S1), (W1,S2) and (W2,W1) give the parents {W1, W2}, so the defaults for S1 and
        /// S2 are removed and W1's is kept.
        /// </summary>
        private void ClearCurveInformationForSplitEntities()
        {
            // Assigns the field directly, so the Curves setter's relinking, persisting and
            // notification do not happen here.
            _curveList = _cureCurvePropertiesManager.GetRefreshedCurves(Curves);
            var allEntities = GetAllEntitiesWithTheirSplit(isLocked: true);
            var entitiesSplit = allEntities.GroupBy(x => x.Item1).Select(x => x.Key).ToList();
            allEntities
                .Where(x => !entitiesSplit.Contains(x.Item2))
                    .Select(x => x.Item2)
                    .ToList()
                    .ForEach(_cureCurvePropertiesManager.RemoveDefaultCurveForEntity);
        }

        /// <summary>
        /// The current entity captured at the last unlocked GetCurrentEntities call. Locked calls
        /// reuse it as long as it is set, so split cleanup works on the entity that was current
        /// before.
        /// </summary>
        protected Entity _currentEntityBeforeLock;

        /// <summary>
        /// Resolves each identifier to entities and registers a default curve for each one. A
        /// current-entity flag maps to the workspace's current entity, keyed by an empty
        /// identifier. A blank name with a known category maps to every entity of that category. A
        /// named identifier is looked up in the current filter. Returns an empty list, and leaves
        /// EntityCount unchanged, when the container variable is invalid.
        /// </summary>
        public virtual List<Entity> GetCurrentEntities(bool isLocked = false)
        {
            var entities = new List<Entity>();
            if (!ContainerVariable.IsValid())
            {
                return entities;
            }

            var currentFilter = WorkspaceService.GetCurrentFilter();
            var currentEntity = OfmServices.WorkspaceFacade?.GetCurrentEntity();
            foreach (var entityViewModel in EntityIdentifierList.OfType<EntityIdentifierViewModel>())
            {
                if (entityViewModel.IsCurrentEntity)
                {
                    // When the call is locked and an entity is already captured, the earlier
                    // entity is kept even if the workspace's current entity has changed.
                    if (!isLocked || _currentEntityBeforeLock == null)
                    {
                        _currentEntityBeforeLock = currentEntity;
                    }

                    if (_currentEntityBeforeLock != null)
                    {
                        entities.Add(_currentEntityBeforeLock);
                    }

                    var defaultCurveBase = new OfmCurveBase(_currentEntityBeforeLock.ToEntityIdentifier(), ContainerVariable.VariableName);
                    // Phase variables default to markers only: an invisible line, markers shown
                    // and a marker size of 6.
                    if (ContainerVariable.PhaseName != "None")
                    {
                        defaultCurveBase.CLineType.DefaultValue = OfmLineType.Invisible.ToString();
                        defaultCurveBase.CLineType.IsDefaultValue = true;
                        defaultCurveBase.ShowMarker = true;
                        defaultCurveBase.CMarkerSize.DefaultValue = 6;
                        defaultCurveBase.CMarkerType.IsDefaultValue = true;
                    }
                    var defaultCurveViewModel = new CurveViewModel(defaultCurveBase, this, null, null)
                    {
                        ContainerVariable = ContainerVariable,
                        LockDefaultColor = ContainerVariable.PhaseName != "None",
                        LockDefaultSize = ContainerVariable.PhaseName != "None",
                    };
                    _cureCurvePropertiesManager.AddDefaultCurveForEntity(new EntityIdentifier(), defaultCurveViewModel);
                }
                else if (string.IsNullOrEmpty(entityViewModel.EntityName))
                {
                    // Case when we split by a category directly in term of curve creation
                    if (entityViewModel.CategoryType != CategoryType.Unknown)
                    {
                        var entitiesFiltered = WorkspaceService.GetEntitiesForCategory(entityViewModel.CategoryType,
                            entityViewModel.CategoryValueName, true).ToList();
                        entities.AddRange(entitiesFiltered);
                        foreach (var entityWithCategory in entitiesFiltered)
                        {
                            var defaultCurveBase = new OfmCurveBase(entityWithCategory.ToEntityIdentifier(), ContainerVariable.VariableName);
                            if (ContainerVariable.PhaseName != "None")
                            {
                                defaultCurveBase.CLineType.DefaultValue = OfmLineType.Invisible.ToString();
                                defaultCurveBase.CLineType.IsDefaultValue = true;
                                defaultCurveBase.ShowMarker = true;
                                defaultCurveBase.CMarkerSize.DefaultValue = 6;
                                defaultCurveBase.CMarkerType.IsDefaultValue = true;
                            }
                            var defaultCurveViewModel = new CurveViewModel(defaultCurveBase, this, null, null)
                            {
                                ContainerVariable = ContainerVariable,
                                LockDefaultColor = ContainerVariable.PhaseName != "None",
                                LockDefaultSize = ContainerVariable.PhaseName != "None",
                            };
                            _cureCurvePropertiesManager.AddDefaultCurveForEntity(entityWithCategory.ToEntityIdentifier(), defaultCurveViewModel);
                        }
                    }
                }
                else
                {
                    var curveEntity = WorkspaceService.GetEntityFromName(currentFilter, entityViewModel.EntityName,
                        entityViewModel.CategoryValueName);
                    if (curveEntity != null)
                    {
                        entities.Add(curveEntity);
                        var defaultCurveBase = new OfmCurveBase(curveEntity.ToEntityIdentifier(), ContainerVariable.VariableName);
                        if (ContainerVariable.PhaseName != "None")
                        {
                            defaultCurveBase.CLineType.DefaultValue = OfmLineType.Invisible.ToString();
                            defaultCurveBase.CLineType.IsDefaultValue = true;
                            defaultCurveBase.ShowMarker = true;
                            defaultCurveBase.CMarkerSize.DefaultValue = 6;
                            defaultCurveBase.CMarkerType.IsDefaultValue = true;
                        }
                        var defaultCurveViewModel = new CurveViewModel(defaultCurveBase, this, null, null)
                        {
                            ContainerVariable = ContainerVariable,
                            LockDefaultColor = ContainerVariable.PhaseName != "None",
                        };
                        _cureCurvePropertiesManager.AddDefaultCurveForEntity(curveEntity.ToEntityIdentifier(), defaultCurveViewModel);
                    }
                }
            }

            // The returned list may hold the same entity twice, for example once by name and once
            // by category, but the count includes it only once.
            EntityCount = entities.Distinct().Count();

            // We split all default curve by the split by entities
            if (SplitByCategory != null && SplitByCategory.CategoryType != CategoryType.Unknown)
            {
                // Entities are merged into a category
                foreach (var entity in entities)
                {
                    var splitEntities = WorkspaceService.GetRelatedEntities(entity,
                        SplitByCategory.CategoryType,
                        SplitByCategory.CategoryValueName, true);
                    foreach (var splitEntity in splitEntities)
                    {
                        if (!_cureCurvePropertiesManager.IsDefaultCurveAvailableForEntity(splitEntity.ToEntityIdentifier()))
                        {
                            var curveBase = new OfmCurveBase(splitEntity.ToEntityIdentifier(), ContainerVariable.VariableName);
                            // The current entity's default is looked up under the empty
                            // identifier, the same key it was registered with above.
                            var copyDefaultCurve = _cureCurvePropertiesManager.GetDefaultCurveForEntity(
                                entity == _currentEntityBeforeLock ? new EntityIdentifier() : entity.ToEntityIdentifier());

                            var defaultCurveForSplitEntity = new CurveViewModel(curveBase, this, null, null);
                            _cureCurvePropertiesManager.CopyCurveProperties(defaultCurveForSplitEntity, copyDefaultCurve);
                            _cureCurvePropertiesManager.AddDefaultCurveForEntity(splitEntity.ToEntityIdentifier(), defaultCurveForSplitEntity);
                        }
                    }
                }
            }

            return entities;
        }
        #region Propertyview

        public Dictionary<int, ICurveViewModel> CurveViewModelDictionary { get; }
        /// <summary>
        /// Both limits are fixed at 0 for this container type.
        /// </summary>
        public double VerticalLimit { get { return 0; } }
        public double HorizontalLimit { get { return 0; } }
        public List<bool> ExcludedPoints { get; set; }

        #endregion

        /// <summary>
        /// Read from OfmServices on each access rather than cached.
        /// </summary>
        protected IWorkspaceFacade WorkspaceService
        {
            get { return OfmServices.WorkspaceFacade; }
        }

        /// <summary>
        /// Builds an identifier with no entity name, so GetCurrentEntities treats it as a category
        /// identifier, or as nothing when its type is Unknown.
        /// </summary>
        private EntityIdentifierViewModel ConstructIdentifierFromCategory(Tuple<string, CategoryType> category)
        {
            return new EntityIdentifierViewModel(new EntityIdentifier()
            {
                CategoryValueName = category.Item1,
                CategoryTypeName = category.Item2.ToString()
            });
        }

        protected override void PopulateModelToViewModel()
        {
        }

        protected override void PopulateVmToModelTranslationDictionary()
        {
        }

        public void HandleVariablesChanged()
        {
            //In pie chart, the variables might have changed, we need to update the dimension options
            DimensionsViewModel.RefreshVariables();
        }

        public void HandleEntitiesChanged()
        {
            // Refreshes the dimensions' category options after the set of entities has changed.
            DimensionsViewModel.RefreshCategories();
        }

        /// <summary>
        /// Pairs each covered entity with its split entities. With no split, the current entity is
        /// replaced by one (empty, empty) pair and every other entity gets (entity, empty). With a
        /// split, every entity, the current one included, is paired with each of its related
        /// entities under its real identifier. Null entities are skipped.
        /// </summary>
        public List<Tuple<EntityIdentifier, EntityIdentifier>> GetAllEntitiesWithTheirSplit(bool isLocked)
        {
            var entitiesList = new List<Tuple<EntityIdentifier, EntityIdentifier>>();
            var entities = GetCurrentEntities(isLocked);
            if (_splitByCategory == null || _splitByCategory.CategoryType == CategoryType.Unknown)
            {
                // Remove drops only the first occurrence, so a current entity that is also listed
                // by name stays in the list once more.
                if (entities.Remove(_currentEntityBeforeLock))
                {
                    entitiesList.Add(Tuple.Create(new EntityIdentifier(), new EntityIdentifier()));
                }
            }

            foreach (var entity in entities)
            {
                if (entity == null)
                {
                    continue;
                }
                if (_splitByCategory != null && _splitByCategory.CategoryType != CategoryType.Unknown)
                {
                    entitiesList.AddRange(WorkspaceService.GetRelatedEntities(entity, SplitByCategory.CategoryType,
                        SplitByCategory.CategoryValueName, true).Select(x => Tuple.Create(entity.ToEntityIdentifier(), x.ToEntityIdentifier())));
                }
                else
                {
                    entitiesList.Add(Tuple.Create(entity.ToEntityIdentifier(), new EntityIdentifier()));
                }
            }
            return entitiesList;
        }
        /// <summary>
        /// Fixed to Line for this container.
        /// </summary>
        public CurveContainerType ContainerType => CurveContainerType.Line;

        public string DisplayTitle
        {
            get
            {
                // Title already falls back to the variable's display name, so the stored value is
                // used only when both are empty or whitespace.
                if (!string.IsNullOrWhiteSpace(Title))
                {
                    return Title;
                }

                return displayTitle;
            }
            set
            {
                // Stored without a change notification.
                displayTitle = value;
            }
        }

        private string displayTitle;



        public double ChartYAxisLimit
        {
            get { return chartYAxisLimitBackingField; }
            // Raises a notification on every set, even when the value is unchanged;
            // ChartXAxisLimit below works the same way.
            set
            {
                chartYAxisLimitBackingField = value;
                OnPropertyChanged(nameof(ChartYAxisLimit));
            }
        }



        public double ChartXAxisLimit
        {
            get { return chartXAxisLimitBackingField; }
            set
            {
                chartXAxisLimitBackingField = value;
                OnPropertyChanged(nameof(ChartXAxisLimit));
            }
        }



        public ICurveViewModel DcaFitCurveViewModel => null;



        #region Backing Field Declarations

        private ContainerVariableViewModel containerVariableBackingField;
        private double chartYAxisLimitBackingField;
        private double chartXAxisLimitBackingField;


        #endregion
    }
}
