/*
 * Presents a report's entity column container as a view model. It wraps the container's
 * identifiers, columns, split category, dimensions and container variable, and re-raises chosen
 * child property changes under its own name. GetCurrentEntities resolves each identifier into
 * workspace entities and updates EntityCount: the workspace current entity, every entity of a
 * category, or a named entity that has completions. GetAllEntitiesWithTheirSplit pairs those
 * entities with related entities of the split category. The entity seen as current is remembered,
 * so locked calls keep using it. The constructor subscribes to child events, and the finalizer and
 * the EntityColumns and DimensionsViewModel setters unsubscribe them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Report.Model;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common;


namespace Velroren.Production.Ofm.Charts.Report.ViewModel
{
    public class ReportEntityContainerViewModel : OfmViewModelBase
    {
        private int _entityCount;
        private IList<ReportEntityViewModel> _entityColumnList;
        private OfmListViewModel _entityIdentifierVmList;
        private EntityIdentifierViewModel _splitByCategory;
        private DimensionsViewModel _dimensionsViewModel;
        internal readonly OfmEntityColumnContainer _container;
        /// <summary>
        /// Holds the current entity captured by the last unlocked resolution. A locked call reuses
        /// it instead of asking the workspace again.
        /// </summary>
        private Entity _currentEntityBeforeLock;

        /// <summary>
        /// Detaches this object's handlers from the dimensions view model and from every entity
        /// column.
        /// </summary>
        ~ReportEntityContainerViewModel()
        {
            if (_dimensionsViewModel != null)
                _dimensionsViewModel.PropertyChanged -= DimensionsOnPropertyChanged;

            UnLinkEntityColumnPropertyChanged(_entityColumnList);
        }

        public bool HasCurrentEntity{
            // True when any identifier in the list stands for the workspace's current entity and
            // not a fixed entity or category.
            get{ return EntityIdentifierList.OfType<EntityIdentifierViewModel>().Any(x=> x.IsCurrentEntity );}}
        public int EntityCount
        {
            get { return _entityCount; }
            private set
            {
                _entityCount = value;
                OnPropertyChanged("EntityCount");
            }
        }
        public IList<ReportEntityViewModel> EntityColumns
        {
            get { return _entityColumnList; }
            set
            {
                // The old columns are unlinked before the replacement, so they stop forwarding
                // their changes to this container.
                UnLinkEntityColumnPropertyChanged(_entityColumnList);
                _entityColumnList = value;
                LinkEntityColumnPropertyChanged(_entityColumnList);
                
                OnPropertyChanged("EntityColumns");
            }
        }

        private void LinkEntityColumnPropertyChanged(IEnumerable<ReportEntityViewModel> entityColumns)
        {
            if (entityColumns == null)
                return;

            foreach (var entityColumn in entityColumns)
                entityColumn.PropertyChanged += EntityColumnOnPropertyChanged;
        }
        private void UnLinkEntityColumnPropertyChanged(IEnumerable<ReportEntityViewModel> entityColumns)
        {
            if (entityColumns == null)
                return;

            foreach (var entityColumn in entityColumns)
                entityColumn.PropertyChanged -= EntityColumnOnPropertyChanged;
        }

        private void EntityColumnOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these eight column property names are re-raised, under the same name, so
            // container bindings refresh when any column changes them. All other names are
            // ignored.
            switch (e.PropertyName)
            {
                case "LabelAlignment":
                    case "ReportDecimals":
                        case "TextAlignment":
                            case "IsDefaultColor":
                                case "BackgroundColor":
                                    case "DisplayTitle":
                                        case "ShowSummaries":
                                            case "IsVisible":
                                                OnPropertyChanged(e.PropertyName);
                                                break; 
            }
        }

        public OfmListViewModel EntityIdentifierList
        {
            get { return _entityIdentifierVmList; }
            set
            {
                _entityIdentifierVmList = value;
                OnPropertyChanged("EntityIdentifierList");            
            }
        }

        public EntityIdentifierViewModel SplitByCategory
        {
            get { return _splitByCategory; }
            set
            {
                // Setting the same value again leaves both the container model and the
                // notification untouched.
                if (!Equals(_splitByCategory, value) )
                {
                    _splitByCategory = value;
                    // A null value clears the view-model field but keeps the container's stored
                    // split category.
                    if( value != null )
                    {
                        // The model identifier is built from the value name and the category type
                        // as text. It is written to the container only when it differs from what
                        // is stored.
                        var splittingCategory = new EntityIdentifier { CategoryValueName = value.CategoryValueName, CategoryTypeName = value.CategoryType.ToString() };
                        if( !Equals(splittingCategory, _container.SplitByCategory) )
                            _container.SplitByCategory = splittingCategory;
                    }
                    OnPropertyChanged("SplitByCategory");
                }
            }
        }

        public DimensionsViewModel DimensionsViewModel
        {
            get { return _dimensionsViewModel; }
            set
            {
                // The old dimensions are detached before the new ones are attached, so only the
                // current instance forwards notifications.
                if (_dimensionsViewModel != null)
                    _dimensionsViewModel.PropertyChanged -= DimensionsOnPropertyChanged;

                _dimensionsViewModel = value;

                if (_dimensionsViewModel != null)
                    _dimensionsViewModel.PropertyChanged += DimensionsOnPropertyChanged;

                OnPropertyChanged("DimensionsViewModel");
            }
        }

        internal void UpdateEntityColumnSelections( bool clear )
        {
            if( EntityColumns == null )
                return;
            
            // The current entity is fetched once, before the loop, and compared against every
            // column.
            Entity currentEntity =  OfmServices.WorkspaceFacade.GetCurrentEntity();
            foreach (var column in EntityColumns)
                column.IsSelected = !clear && VariableHelper.IsEntityPartOfCurrentEntity(column.Entity, currentEntity);
        }

        private void DimensionsOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // All six listed dimension property names are re-raised as one DimensionsViewModel
            // change.
            if (e.PropertyName == "ColorByVariable")
                OnPropertyChanged("DimensionsViewModel");

            if (e.PropertyName == "ColorByCategory")
                OnPropertyChanged("DimensionsViewModel");

            if (e.PropertyName == "SelectedSpectrum")
                OnPropertyChanged("DimensionsViewModel");

            if (e.PropertyName == "Steps")
                OnPropertyChanged("DimensionsViewModel");

            if (e.PropertyName == "Interpolation")
                OnPropertyChanged("DimensionsViewModel");

            if (e.PropertyName == "Spectrum")
                OnPropertyChanged("DimensionsViewModel");
        }

        public string Title
        {
            // Falls back to the container variable's label when the container title is null or
            // empty. For example, with title "" and label "Oil", this returns "Oil".
            get { return string.IsNullOrEmpty(_container?.Title) ? ContainerVariable?.LabelText : _container.Title; }
            set
            {
                // The model is written only on a change, but the notification is raised every
                // time.
                if (_container.Title != value)
                    _container.Title = value;

                OnPropertyChanged("Title");
            }
        }
        public ReportVariableViewModel ContainerVariable { get; }
        public Defaultable<System.Windows.Media.SolidColorBrush> ContainerColor { get; set; }

        public ReportEntityContainerViewModel(OfmViewModelFactory factory, OfmEntityColumnContainer container) : this(container)
        {}

        public ReportEntityContainerViewModel(OfmEntityColumnContainer container) : base(container, false)
        {
            if (container == null)
                throw new ArgumentNullException("container");

            _container = container;

            ContainerVariable = new ReportVariableViewModel(container.ContainerVariable);
            // The lambdas raise ContainerColor, write a non-null brush's colour into the
            // container's user colour, report whether a user colour is set, and store the default
            // flag on the container. The last argument is gray when the variable is valid and the
            // variable's series line colour otherwise.
            ContainerColor = new Defaultable<System.Windows.Media.SolidColorBrush>(
                container.Color.UserValue != null ? new System.Windows.Media.SolidColorBrush(container.Color.UserValue.ToColor()) : null,
                () => OnPropertyChanged("ContainerColor"),
                x =>
                {
                    if (x != null)
                        container.Color.UserValue = x.Color.ToOfmColor();

                    return x;
                },
                () => container.Color.IsUserValueSet,
                container.Color.IsDefault,
                x =>
                {
                    container.Color.IsDefault = x;
                    return x;
                },
                ContainerVariable.VariableViewModel.IsValid()
                    ? new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Gray)
                    : new System.Windows.Media.SolidColorBrush(ContainerVariable.VariableViewModel.SeriesLineColor.ToOfmColor().ToColor()));

            DataPropertyNames = new List<string>
            {
                "Variable", "SplitByCategory", "DimensionsViewModel", "EntityIdentifierList", "ContainerVariable", "ContainerColor",
                "TextAlignment", "DisplayTitle", "IsVisible", "Multiplier", "Variable", "Frequency", "FillType", "ReportDecimals", "ShowSummaries", "LabelAlignment"
            };

            // Wraps the container's identifier list through the shared factory, so its items are
            // view models around the container's models.
            _entityIdentifierVmList = new OfmListViewModel(ReportAnalysis.ViewModelFactory, container.EntityIdentifiers);

            // This "None" identifier has CategoryType.None and is used when the container has no
            // valid split category. GetAllEntitiesWithTheirSplit treats None as no split at all.
            var defaultEntityIdentifier = ConstructIdentifierFromCategory(Tuple.Create("None", CategoryType.None));
            // The split category's type is looked up in the workspace by its value name. It is not
            // read from the stored type name.
            _splitByCategory = container.IsValidSplitByCategory() 
                ? ConstructIdentifierFromCategory(Tuple.Create(container.SplitByCategory.CategoryValueName, WorkspaceService.GetCategoryFilterType(container.SplitByCategory.CategoryValueName)))
                : defaultEntityIdentifier;

            // Assigned through the property so that the dimensions change handler is attached.
            DimensionsViewModel = new DimensionsViewModel(container.Dimensions);


            ContainerVariable.PropertyChanged += ContainerVariable_PropertyChanged;
            // Runs after ContainerVariable and the identifier list are set, because it reads both.
            // It sets the starting EntityCount and the remembered current entity.
            GetCurrentEntities();

            // Built through the field rather than the setter. Its columns are therefore linked
            // here explicitly, and no EntityColumns change is raised during construction.
            _entityColumnList = new OfmListViewModel(ReportAnalysis.ViewModelFactory, _container.EntityColumns).Select(x => x as ReportEntityViewModel).ToList();
            LinkEntityColumnPropertyChanged(_entityColumnList);

        }

        private void ContainerVariable_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // These eight names are re-raised under the same name, and the return then skips the
            // general check below.
            switch( e.PropertyName )
            {
                case "ShowSummaries":
                    case "Multiplier":
                        case "Variable":
                            case "FillType":
                                case "Frequency":
                                    case "ReportDecimals":
                                        case "TextAlignment":
                                            case "LabelAlignment":
                                                OnPropertyChanged(e.PropertyName);
                                                return;
            }

            // Any other name the variable lists as a data property raises a single
            // ContainerVariable change.
            if (ContainerVariable.DataPropertyNames.Contains(e.PropertyName))
                OnPropertyChanged("ContainerVariable");
        }

        /// <summary>
        /// Brings the identifier list into line with the given entities and categories. A null
        /// argument does nothing. For example, if the list holds A and B and the entities are B and
        /// C, A is removed from the list, C's model is added to the container, and one notification
        /// is raised.
        /// </summary>
        public void UpdateEntyIdentifiers(IEnumerable<EntityIdentifier> entityNodes, IEnumerable<Tuple<string, CategoryType>> categories)
        {
            if (entityNodes == null || categories == null  )
                return;

            // Distinct and the Except calls below compare by the view model's own equality. Each
            // category adds one identifier with no entity name.
            var entityVms = entityNodes.Select(x => new EntityIdentifierViewModel(x)).Distinct().ToList();
            entityVms.AddRange(categories.Select(ConstructIdentifierFromCategory));

            var notSelectedEntities = EntityIdentifierList.Except(entityVms).ToList();
            var remainingEntitiesVms = entityVms.Except(EntityIdentifierList).ToList();

            foreach (var item in notSelectedEntities)
                EntityIdentifierList.Remove(item);

            if (_container != null)
            {
                foreach (var item in remainingEntitiesVms)
                    ((OfmList)_container.EntityIdentifiers).Add(item.OfmModel);
            }

            // Notifies only when something was removed or added.
            if (notSelectedEntities.Count > 0 || remainingEntitiesVms.Count > 0 )
                OnPropertyChanged("EntityIdentifierList");
        }

        public List<Entity> GetCurrentEntities(bool isLocked = false)
        {
            var result = new List<Entity>();
            // With an invalid variable the list comes back empty and EntityCount keeps its old
            // value.
            if (!ContainerVariable.VariableViewModel.IsValid())
                return result;
            
            var currentFilter = WorkspaceService.GetCurrentFilter();
            var currentEntity = OfmServices.WorkspaceFacade?.GetCurrentEntity();

            foreach (EntityIdentifierViewModel identifierVm in EntityIdentifierList.OfType<EntityIdentifierViewModel>())
            {
                if (identifierVm.IsCurrentEntity)
                {
                    // Unlocked calls refresh the remembered entity. Locked calls keep it and take
                    // the workspace entity only when nothing is remembered. For example, if you
                    // lock while A is current and the workspace moves to B, locked calls still add
                    // A.
                    if (!isLocked || _currentEntityBeforeLock == null)
                        _currentEntityBeforeLock = currentEntity;
                    if (_currentEntityBeforeLock != null)
                        result.Add(_currentEntityBeforeLock);
                }            
                else if (string.IsNullOrEmpty(identifierVm.EntityName))
                {
                    // An identifier without an entity name stands for a category. The "None"
                    // category adds nothing.
                    if (identifierVm.CategoryType == CategoryType.None)
                        continue;
                    var entities = WorkspaceService.GetEntitiesForCategory(identifierVm.CategoryType, identifierVm.CategoryValueName, true).ToList();
                    result.AddRange(entities);
                }
                else
                {
                    var entity = WorkspaceService.GetEntityFromName(currentFilter, identifierVm.EntityName, identifierVm.CategoryValueName);
                    // A named entity is included only when the workspace finds it and it has at
                    // least one completion.
                    if (entity != null && entity.Completions.Any())
                        result.Add(entity);
                }
            }

            // Counts distinct entities, while the returned list may repeat them. An entity found
            // in two selected categories appears twice but counts once.
            EntityCount = result.Distinct().Count();

            return result;
        }

        private IWorkspaceFacade WorkspaceService { get { return OfmServices.WorkspaceFacade; } }

        private EntityIdentifierViewModel ConstructIdentifierFromCategory(Tuple<string, CategoryType> category)
        {
            // Leaves the entity name empty, so GetCurrentEntities resolves the identifier as a
            // category.
            return new EntityIdentifierViewModel(new EntityIdentifier { CategoryValueName = category.Item1, CategoryTypeName = category.Item2.ToString() });
        }

        protected override void PopulateModelToViewModel()
        {
        }

        protected override void PopulateVmToModelTranslationDictionary()
        {
        }

        internal void HandleVariablesChanged()
        {
            DimensionsViewModel.RefreshVariables();
        }

        internal void HandleEntitiesChanged()
        {
            DimensionsViewModel.RefreshCategories();
        }

        /// <summary>
        /// Returns pairs of an entity identifier and its split partner. An empty identifier in the
        /// second slot means no split.
        /// </summary>
        public List<Tuple<EntityIdentifier, EntityIdentifier>> GetAllEntitiesWithTheirSplit(bool isLocked)
        {
            var combinationList = new List<Tuple<EntityIdentifier, EntityIdentifier>>();
            var currentEntitiesList = GetCurrentEntities(isLocked);

            if (_splitByCategory == null || _splitByCategory.CategoryType == CategoryType.None)
            {
                // With no split, one occurrence of the remembered current entity is taken out of
                // the list. It is represented first by a pair of two empty identifiers. If that
                // entity is not in the list, no such pair is added.
                if (currentEntitiesList.Remove(_currentEntityBeforeLock))
                {
                    combinationList.Add(Tuple.Create(new EntityIdentifier(), new EntityIdentifier()));
                }
            }

            foreach (var entity in currentEntitiesList)
            {
                if(entity == null)
                    continue;
                // With a split, each entity is paired with every related entity of the split
                // category. An entity with no related entities adds no pairs, and the current
                // entity is handled like any other entity.
                if (_splitByCategory != null && _splitByCategory.CategoryType != CategoryType.None)
                {
                    var relatedEntities = WorkspaceService
                        .GetRelatedEntities(entity, SplitByCategory.CategoryType, SplitByCategory.CategoryValueName, true).Select(x => Tuple.Create(entity.ToEntityIdentifier(), x.ToEntityIdentifier()));

                    combinationList.AddRange(relatedEntities);
                }
                else
                {
                    // With no split, each remaining entity is paired with an empty identifier.
                    combinationList.Add(Tuple.Create(entity.ToEntityIdentifier(), new EntityIdentifier()));
                }
            }

            return combinationList;
        }
    }
}
