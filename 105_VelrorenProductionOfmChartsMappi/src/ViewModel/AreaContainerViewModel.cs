/*
 * Wraps an area container model for a mapping chart as a bindable view model, building child view
 * models for its container variable, dimensions, entity identifier list and shapes. Property
 * changes from those children are re-raised as this object's own notifications, so one listener
 * sees them all. GetCurrentEntities turns the identifier list into workspace entities, and
 * UpdateEntityIdentifiers reconciles that list with a new selection. The constructor must set
 * ContainerVariable and EntityIdentifierList before it calls GetCurrentEntities, since that method
 * reads both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.Mapping.ViewModel
{
    public class AreaContainerViewModel : OfmViewModelBase
    {
        /// <summary>
        /// Stays null when the constructor receives a null model, which is why
        /// UpdateEntityIdentifiers checks it.
        /// </summary>
        internal readonly AreaContainerModel Model;
        public Dictionary<ShapeKey, List<GeoPoint>> GeoShapes;
        private int _entityCount;
        private IList<ShapeViewModel> shapeListBackingField;
        private OfmListViewModel _entityIdentifierVmList;
        private DimensionsViewModel _dimensionsViewModel;
        private double colorByMinBackingField;
        private double colorByMaxBackingField;
        /// <summary>
        /// The entity last taken as the "current entity"; while GetCurrentEntities runs locked it
        /// keeps returning this one instead of the workspace's newer current entity.
        /// </summary>
        private Entity _currentEntityBeforeLock;

        /// <summary>
        /// The factory argument is ignored; all work happens in the model-only constructor.
        /// </summary>
        public AreaContainerViewModel(OfmViewModelFactory factory, AreaContainerModel model) : this(model)
        {
        }

        public AreaContainerViewModel(AreaContainerModel model) : base(model, false)
        {
            // With a null model the constructor stops here, leaving Model, ContainerVariable, the
            // lists and child view models all unset.
            if (model == null)
            {
                return;
            }
            this.Model = model;
            ContainerVariable = new ContainerVariableViewModel(model.ContainerVariable);
            // Runs through the colour setters, which turn both sentinels into 0, so a fresh
            // instance has ColorByMin = 0 and ColorByMax = 0.
            InitializeColor();
            DataPropertyNames = new List<string>
            {
                "Variable",
                "EntityIdentifierList",
                "ContainerVariable",
                "Multiplier",
                "DimensionsViewModel"
            };

            GeoShapes = new Dictionary<ShapeKey, List<GeoPoint>>();
            // Built with MappingAnalysis.ViewModelFactory, not the factory passed to the other
            // constructor.
            _entityIdentifierVmList = new OfmListViewModel(MappingAnalysis.ViewModelFactory, model.EntityIdentifiers);
            ContainerVariable.PropertyChanged += ContainerVariable_PropertyChanged;

            // Assigned through the property setter so the dimensions change handler is attached.
            DimensionsViewModel = new DimensionsViewModel(model.DimensionsModel);
            // Needs ContainerVariable and EntityIdentifierList already set; the returned list is
            // not kept, but the call can record the current entity in _currentEntityBeforeLock.
            GetCurrentEntities();

            Shapes = new List<ShapeViewModel>();
            foreach (OfmType item in model.Shapes)
            {
                ShapeModel shapeModel = item as ShapeModel;
                // The as cast yields null for any entry that is not a ShapeModel, and that null is
                // what the ShapeViewModel receives.
                Shapes.Add(new ShapeViewModel(shapeModel));
            }
        }

        /// <summary>
        /// Detaches this object's handler from every shape in the current list.
        /// </summary>
        ~AreaContainerViewModel()
        {
            UnLinkCurvePropertyChanged(shapeListBackingField);
        }

        public void InitializeColor()
        {
            ColorByMin = double.MaxValue;
            ColorByMax = double.MinValue;
        }

        public int EntityCount
        {
            get { return _entityCount; }
            set
            {
                _entityCount = value;
                OnPropertyChanged("EntityCount");
            }
        }

        public IList<ShapeViewModel> Shapes
        {
            get { return shapeListBackingField; }
            set
            {
                //unlink old shapes
                UnLinkCurvePropertyChanged(shapeListBackingField);
                shapeListBackingField = value;
                //link new shapes
                LinkCurvePropertyChanged(shapeListBackingField);
                OnPropertyChanged("Shapes");
            }
        }

        /// <summary>
        /// Adds the shape and subscribes to it, so its changes are forwarded like those of shapes
        /// linked through the Shapes setter.
        /// </summary>
        public void AddShape(ShapeViewModel viewModel)
        {
            Shapes.Add(viewModel);
            viewModel.PropertyChanged += CurveOnPropertyChanged;
        }

        /// <summary>
        /// Returns the first shape whose Id matches, or null when none does.
        /// </summary>
        public ShapeViewModel FindShapeById(string id)
        {
            return Shapes.FirstOrDefault(x => x.Id == id);
        }

        private void LinkCurvePropertyChanged(IEnumerable<ShapeViewModel> shapes)
        {
            if (shapes == null)
            {
                return;
            }
            foreach (var shape in shapes)
            {
                shape.PropertyChanged += CurveOnPropertyChanged;
            }
        }

        private void UnLinkCurvePropertyChanged(IEnumerable<ShapeViewModel> curves)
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
        /// Re-raises a shape's change under the same property name.
        /// </summary>
        private void CurveOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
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

        public DimensionsViewModel DimensionsViewModel
        {
            get { return _dimensionsViewModel; }
            // Moves the change handler from the old dimensions view model to the new one; either
            // may be null.
            set
            {
                if (_dimensionsViewModel != null)
                {
                    _dimensionsViewModel.PropertyChanged -= DimensionsViewModelOnPropertyChanged;
                }

                _dimensionsViewModel = value;
                if (_dimensionsViewModel != null)
                {
                    _dimensionsViewModel.PropertyChanged += DimensionsViewModelOnPropertyChanged;
                }

                OnPropertyChanged("DimensionsViewModel");
            }
        }

        /// <summary>
        /// Seven dimension properties are forwarded, all under the single name
        /// "DimensionsViewModel"; any other property name is ignored.
        /// </summary>
        private void DimensionsViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsDefaultMaxColor")
            {
                OnPropertyChanged("DimensionsViewModel");
            }
            if (e.PropertyName == "IsDefaultMinColor")
            {
                OnPropertyChanged("DimensionsViewModel");
            }
            if (e.PropertyName == "CustomMinSize")
            {
                OnPropertyChanged("DimensionsViewModel");
            }
            if (e.PropertyName == "CustomMaxColor")
            {
                OnPropertyChanged("DimensionsViewModel");
            }
            if (e.PropertyName == "SelectedSpectrum")
            {
                OnPropertyChanged("DimensionsViewModel");
            }
            if (e.PropertyName == "Steps")
            {
                OnPropertyChanged("DimensionsViewModel");
            }
            if (e.PropertyName == "Interpolation")
            {
                OnPropertyChanged("DimensionsViewModel");
            }
        }

        public ContainerVariableViewModel ContainerVariable { get; }

        public double ColorByMin
        {
            get { return colorByMinBackingField; }
            set
            {
                // double.MaxValue, the sentinel set by InitializeColor, is stored as 0; any other
                // value, such as 12.5, is stored unchanged.
                colorByMinBackingField = value == double.MaxValue ? 0 : value;
                OnPropertyChanged("ColorByMin");
            }
        }

        public double ColorByMax
        {
            get { return colorByMaxBackingField; }
            set
            {
                // double.MinValue is stored as 0; any other value is stored unchanged.
                colorByMaxBackingField = value == double.MinValue ? 0 : value;
                OnPropertyChanged("ColorByMax");
            }
        }

        /// <summary>
        /// Multiplier keeps its own name; any other property in the container variable's
        /// DataPropertyNames is reported as "ContainerVariable", and the rest are dropped.
        /// </summary>
        private void ContainerVariable_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Multiplier")
            {
                OnPropertyChanged("Multiplier");
            }
            else if (ContainerVariable.DataPropertyNames.Contains(e.PropertyName))
            {
                OnPropertyChanged("ContainerVariable");
            }
        }

        /// <summary>
        /// Builds the wanted identifiers from the given nodes plus every entity of each category
        /// (Item1 is the category name, Item2 its type), drops list entries outside that set, then
        /// adds to the model any whose EntityName it lacks. Returns without change if either
        /// argument is null.
        /// </summary>
        public void UpdateEntityIdentifiers(IEnumerable<EntityIdentifier> entityNodes, IEnumerable<Tuple<string, CategoryType>> categories)
        {
            if (entityNodes == null || categories == null)
            {
                return;
            }
            
            // Distinct uses the view models' equality; entities added from categories below are
            // not deduplicated.
            var entityIdentifiers = entityNodes.Select(x => new EntityIdentifierViewModel(x)).Distinct().ToList();

            foreach (var category in categories)
            {
                var entities = OfmServices.WorkspaceFacade.GetEntitiesForCategory(category.Item2, category.Item1, false);
                entityIdentifiers.AddRange(entities.Select(x => new EntityIdentifierViewModel(MappingAnalysis.ViewModelFactory, x.ToEntityIdentifier())));
            }

            // Except also relies on EntityIdentifierViewModel equality to decide which entries are
            // absent from the new set.
            var toBeRemoved = EntityIdentifierList.Except(entityIdentifiers).ToList();
            foreach (var item in toBeRemoved)
            {
                EntityIdentifierList.Remove(item);
            }

            // Holds the whole wanted set, not only new entries, so any non-empty selection raises
            // the notification below.
            var newItems = entityIdentifiers.ToList();

            if (Model != null)
            {
                foreach (var selected in newItems)
                {
                    // Matches by EntityName alone, so a wanted item whose name is already in the
                    // model is not added again.
                    if (!Model.EntityIdentifiers.Any(x => ((EntityIdentifier)x).EntityName == selected.EntityName))
                    {
                        Model.EntityIdentifiers.Add(selected.OfmModel);
                    }
                }
            }

            if (toBeRemoved.Count > 0 || newItems.Count > 0)
            {
                OnPropertyChanged("EntityIdentifierList");
            }
        }

        /// <summary>
        /// Returns an empty list while the container variable is invalid. Each identifier maps to
        /// the current entity, to every entity of its category when it has no name, or to the named
        /// entity under the current filter; unresolved names and nameless identifiers of category
        /// None add nothing.
        /// </summary>
        public List<Entity> GetCurrentEntities(bool isLocked=false)
        {
            var entities = new List<Entity>();

            if (!ContainerVariable.IsValid())
            {
                return entities;
            }

            var filterEntity = WorkspaceService.GetCurrentFilter();

            var newCurrentEntity = OfmServices.WorkspaceFacade?.GetCurrentEntity();

            foreach (var item in EntityIdentifierList.OfType<EntityIdentifierViewModel>())
            {
                if (item.IsCurrentEntity)
                {
                    // Example: an unlocked call records entity A; a later locked call returns A
                    // even if the workspace now reports B; a locked call with nothing recorded
                    // records B.
                    if (!isLocked || _currentEntityBeforeLock == null)
                    {
                        //Use current entity
                        _currentEntityBeforeLock = newCurrentEntity;
                    }
                    // Skipped when no current entity is available.
                    if (_currentEntityBeforeLock != null)
                    {
                        entities.Add(_currentEntityBeforeLock);
                    }
                }
                else if (string.IsNullOrEmpty(item.EntityName))
                {
                    if (item.CategoryType == CategoryType.None)
                    {
                        continue;
                    }

                    var categories = WorkspaceService.GetEntitiesForCategory(item.CategoryType, item.CategoryValueName, true).ToList();
                    entities.AddRange(categories);
                }
                else
                {
                    var entity = WorkspaceService.GetEntityFromName(filterEntity, item.EntityName, item.CategoryValueName);

                    if (entity != null)
                    {
                        entities.Add(entity);
                    }
                }
            }
            return entities;
        }

        /// <summary>
        /// Read from OfmServices on every access rather than cached.
        /// </summary>
        private static IWorkspaceFacade WorkspaceService => OfmServices.WorkspaceFacade;

        /// <summary>
        /// Left empty, so the base class copies nothing between model and view model for this
        /// class.
        /// </summary>
        protected override void PopulateModelToViewModel()
        {

        }

        protected override void PopulateVmToModelTranslationDictionary()
        {

        }
    }
}
