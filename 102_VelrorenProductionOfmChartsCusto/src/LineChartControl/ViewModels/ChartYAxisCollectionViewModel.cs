/*
 * Presents a line chart's Y axes as a list of view models wrapping an OfmList of OfmYAxis models,
 * and holds the state the axis editor works on: the selected axis, the category list and the
 * entity selector. The constructor builds the "None" category and the category list, then a
 * deferred query over every axis's curve containers, gives each axis an empty-axis removal rule,
 * and finally creates the relay commands. The commands select an axis and curve container, then
 * feed it variables or entities. Entity and variable changes fan out to every curve container
 * through the shared query, and at most six axes can be added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Common.Models;
using static Velroren.Production.Ofm.Common.OfmServices;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.ViewModels
{
    public class ChartYAxisCollectionViewModel : OfmListViewModel, IYAxisCollectionViewModel
    {
        public ChartYAxisCollectionViewModel(OfmViewModelFactory factory, OfmList collection)
        : base(factory, collection)
        {
            // Without a workspace service no entity selector is created here, so
            // EntitySelectorViewModel stays null until HandleEntitiesChanged assigns one.
            if (DataChartControl.WorkspaceService != null)
            {
                _entitySelectorViewModel = new EntitySelectorViewModel(true);
            }

            // Built once, so the same "None" instance heads every list that RefreshCategories
            // builds.
            _noneCategory = this.ConstructIdentifierFromCategory(Tuple.Create<string, CategoryType>("None", CategoryType.None));

            this.Categories = new List<EntityIdentifierViewModel>();
            // The query is deferred, so each enumeration sees the axes and containers present at
            // that moment, including ones added or removed after construction.
            this.containersQuery = this.OfType<IYAxisViewModel>().SelectMany<IYAxisViewModel, CurveContainer>(x => x.CurveContainers.OfType<CurveContainer>());

            RefreshCategories();

            // With RemoveIfNotLast as the rule, an axis left without curves is deleted unless it
            // is the last axis, which stays as the blank slot.
            foreach (IYAxisViewModel yAxis in this)
            {
                yAxis.RemoveEmptyRule = RemoveIfNotLast;
            }

            PrepareCommands();
        }

        #region Properties

        public ICommand AddCurvesToSelectedYAxisCommand { get; private set; }

        public List<EntityIdentifierViewModel> Categories
        {
            get { return this._categories; }
            set
            {
                this._categories = value;
                OnPropertyChanged("Categories");
            }
        }

        /// <summary>
        /// Keeps IsSelected flags in step: the old axis is cleared before the new one is marked,
        /// and null deselects without marking anything.
        /// </summary>
        public ChartYAxisViewModel SelectedYAxisViewModel
        {
            get
            {
                return this._selectedYAxisViewModel;
            }
            set
            {
                if (_selectedYAxisViewModel != null)
                {
                    _selectedYAxisViewModel.IsSelected = false;
                }

                _selectedYAxisViewModel = value;

                if (_selectedYAxisViewModel != null)
                {
                    _selectedYAxisViewModel.IsSelected = true;
                }

                OnPropertyChanged("SelectedYAxisViewModel");
            }
        }

        /// <summary>
        /// The handlers raise this notification without changing the stored value, so listeners
        /// react to the event rather than to the flag.
        /// </summary>
        public bool CollectionUpdated
        {
            get { return this.collectionUpdatedBackingField; }
            set
            {
                this.collectionUpdatedBackingField = value;
                OnPropertyChanged("CollectionUpdated");
            }
        }

        public EntitySelectorViewModel EntitySelectorViewModel
        {
            get { return this._entitySelectorViewModel; }
            set { this._entitySelectorViewModel = value; OnPropertyChanged("EntitySelectorViewModel"); }
        }

        /// <summary>
        /// HandleVariablesChanged sets this to true, and nothing in this class sets it back.
        /// </summary>
        public bool ReloadVariableList
        {
            get { return this.reloadVariableListBackingField; }
            set { this.reloadVariableListBackingField = value; OnPropertyChanged("ReloadVariableList"); }
        }

        public ICommand AddYAxisCommand { get; private set; }

        public ICommand DeleteYAxisCommand { get; set; }

        public ICommand OpenVariableSelectorCommand { get; private set; }

        public ICommand OpenEntitySelectorCommand { get; private set; }

        public ICommand AddEntitiesToSelectedCurveContainerCommand { get; private set; }

        public ICommand UpdateDimensionsCommand { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Replaces the selector with a fresh one and rebuilds the categories before the containers
        /// react, so the containers run after both are current.
        /// </summary>
        public void HandleEntitiesChanged()
        {
            this.EntitySelectorViewModel = new EntitySelectorViewModel(true);
            this.RefreshCategories();
            // ToList snapshots the containers first, so the handlers run over a fixed set even if
            // they change the axes.
            this.containersQuery
                .ToList()
                .ForEach(x =>
                {
                    x.HandleEntitiesChanged();
                });
        }

        /// <summary>
        /// Both axis view model types have their titles refreshed before the containers are told
        /// about the new variables.
        /// </summary>
        public void HandleVariablesChanged()
        {
            foreach (ChartYAxisViewModel yAxis in this.OfType<ChartYAxisViewModel>())
            {
                yAxis.RefreshTitle();
            }

            foreach (YAxisViewModel yAxis in this.OfType<YAxisViewModel>())
            {
                yAxis.RefreshTitle();
            }

            this.ReloadVariableList = true;
            this.containersQuery
                .ToList()
                .ForEach(x =>
                {
                    x.HandleVariablesChanged();
                });
        }

        public void AddYAxisToEnd(OfmYAxis yAxis)
        {
           // When _ofmCollection is null nothing is added, but the CollectionUpdated notification
           // is still raised.
           _ofmCollection?.Add(yAxis);

            if (SelectedYAxisViewModel != null)
            {
                SelectedYAxisViewModel.RemoveEmptyRule = RemoveIfNotLast;
            }

            OnPropertyChanged("CollectionUpdated");
        }

        /// <summary>
        /// Linear search that returns the first axis whose containers include the given one, or
        /// null when no axis has it.
        /// </summary>
        private IYAxisViewModel GetYaxisContainingCurveContainer(CurveContainer curveContainer)
        {
            foreach (IYAxisViewModel yAxis in this)
            {
                if (yAxis.CurveContainers.Contains(curveContainer))
                {
                    return yAxis;
                }
            }

            return null;
        }

        private void PrepareCommands()
        {
            // Opening the variable selector only clears its earlier selection.
            this.OpenVariableSelectorCommand = new RelayCommand(x =>
            {
                if (!(x is VariableSelectorViewModel variableSelector))
                {
                    return;
                }

                variableSelector.ClearSelectedVariables();
            });

            this.OpenEntitySelectorCommand = new RelayCommand(x =>
            {
                if (!(x is CurveContainer curveContainer))
                {
                    return;
                }

                // A container that belongs to no axis leaves the selection and the entity selector
                // untouched.
                IYAxisViewModel yAxisViewModel = GetYaxisContainingCurveContainer(curveContainer);

                if (yAxisViewModel == null)
                {
                    return;
                }

                SelectedYAxisViewModel = yAxisViewModel as ChartYAxisViewModel;

                if (SelectedYAxisViewModel != null)
                {
                    SelectedYAxisViewModel.SelectedCurveContainer = curveContainer;
                }

                EntitySelectorViewModel.ClearSelection();

                // Identifiers with an empty EntityName act as category filters and the rest as
                // named entities: of three identifiers where one has no EntityName, one becomes a
                // selected category and two become selected entities.
                var filterEntityIdentifierViewModels = curveContainer.EntityIdentifierList.OfType<EntityIdentifierViewModel>().Where(xt => string.IsNullOrEmpty(xt.EntityName)).ToList();
                var selectedEntityIdentifierViewModels = curveContainer.EntityIdentifierList.OfType<EntityIdentifierViewModel>().Except(filterEntityIdentifierViewModels).ToList();

                // A filter marked IsCurrentEntity is shown as "Current" with its category type
                // instead of its category value name.
                EntitySelectorViewModel.SelectedCategories = filterEntityIdentifierViewModels.Select(xm => xm.IsCurrentEntity
                    ? Tuple.Create<string, CategoryType>("Current", xm.CategoryType)
                    : Tuple.Create<string, CategoryType>(xm.CategoryValueName, xm.CategoryType)).ToList();

                EntitySelectorViewModel.SelectedEntities = selectedEntityIdentifierViewModels.Select(xt => xt.EntityIdentifier).ToList();
            });

            this.AddEntitiesToSelectedCurveContainerCommand = new RelayCommand(x =>
            {
                // Without a selected axis and container there is nowhere to put the entities, so
                // the command does nothing.
                if (SelectedYAxisViewModel?.SelectedCurveContainer == null)
                {
                    return;
                }

                SelectedYAxisViewModel.SelectedCurveContainer.UpdateEntyIdentifiers(this.EntitySelectorViewModel.SelectedEntities, this.EntitySelectorViewModel.SelectedCategories);
            });

            this.UpdateDimensionsCommand = new RelayCommand(x =>
            {
                this.OnPropertyChanged("Curves");
            });

            // One curve container is added per selected variable, and the target axis is made
            // visible.
            this.AddCurvesToSelectedYAxisCommand = new RelayCommand(x =>
            {
                if (SelectedYAxisViewModel == null)
                {
                    return;
                }

                if (!(x is VariableSelectorViewModel variableSelector))
                {
                    return;
                }

                if (!variableSelector.SelectedVariables.Any())
                {
                    return;
                }

                var selectedVariables = variableSelector.SelectedVariables;

                foreach (ISelectableItem variable in selectedVariables)
                {
                    SelectedYAxisViewModel.AddCurveContainer(variable);
                }

                SelectedYAxisViewModel.IsYAxisVisible = true;

                // Keeps an empty axis at the end: with two axes, adding curves to the second adds
                // a third, while adding to the first when the second is still empty adds none.
                // AddYAxisCommand still stops at the six-axis cap.
                if (selectedVariables.Any() && ((IYAxisViewModel)this.Last()).CurveContainers.Any())
                {
                    AddYAxisCommand.Execute(true);
                }

                // Recalculation and the CollectionUpdated notice happen only when the parameter
                // also implements IReCalculateResults.
                if (!(x is IReCalculateResults calculator))
                {
                    return;
                }

                calculator.ReCalculateResults(true);

                OnPropertyChanged("CollectionUpdated");
            });

            this.DeleteYAxisCommand = new RelayCommand(x =>
            {
                // After removal the same index is selected, or the one before it if the removed
                // axis was last: with three axes, deleting index 2 leaves two and selects index 1.
                if (x is ChartYAxisViewModel yaxis && this.Count > 1)
                {
                    int index = this.IndexOf(yaxis);
                    Remove(yaxis);
                    index = index >= this.Count ? index - 1 : index;
                    SelectedYAxisViewModel = this[index] as ChartYAxisViewModel;
                }

                if (x is YAxisViewModel degradationYaxis && this.Count > 1)
                {
                    int index = this.IndexOf(degradationYaxis);
                    Remove(degradationYaxis);
                    index = index >= this.Count ? index - 1 : index;
                    SelectedYAxisViewModel = this[index] as ChartYAxisViewModel;
                }

                // A single remaining axis is forced visible.
                if (this.Count == 1 && SelectedYAxisViewModel != null)
                {
                    SelectedYAxisViewModel.IsYAxisVisible = true;
                }

                OnPropertyChanged("CollectionUpdated");
            }, x => (x is IYAxisViewModel) && ((IYAxisViewModel)x).IsYAxisVisible && this.Count != 1);

            // Appends a new OfmYAxis model while fewer than maxYAxis exist. Selecting the last
            // axis and setting its removal rule is deferred through the dispatcher, after the
            // model has been added.
            this.AddYAxisCommand = new RelayCommand(x =>
            {
                 if (_ofmCollection != null && _ofmCollection.Count < maxYAxis)
                 {
                    _ofmCollection.Add(new OfmYAxis());

                    WPFUtility.InvokeUsingDispatcher<ChartYAxisCollectionViewModel>(t =>
                    {
                        if (_ofmCollection != null && _ofmCollection.Count > 0)
                        {
                            SelectedYAxisViewModel = this.LastOrDefault() as ChartYAxisViewModel;
                            SelectedYAxisViewModel.RemoveEmptyRule = RemoveIfNotLast;
                        }

                        OnPropertyChanged("CollectionUpdated");
                    }, this);
                 }
            }, x => _ofmCollection != null && _ofmCollection.Count < maxYAxis);
        }

        /// <summary>
        /// Deletes the axis only if more than one exists and it is not the last: with three axes,
        /// an emptied axis at index 2 is kept and one at index 0 is deleted.
        /// </summary>
        private void RemoveIfNotLast(IYAxisViewModel vm)
        {
            int index = this.IndexOf(vm as IOfmViewModel);

            if (this.Count > 1 && index != this.Count - 1)
            {
                DeleteYAxisCommand.Execute(vm);
            }
        }

        /// <summary>
        /// Without a workspace service the current list is kept. Otherwise one identifier is built
        /// per workspace category with its filter type, "None" is put at index 0, and the whole
        /// list is replaced so one change notice fires.
        /// </summary>
        public void RefreshCategories()
        {
            if (DataChartControl.WorkspaceService == null)
            {
                return;
            }

            var entityIdentifierViewModelList = WorkspaceFacade.GetCategories()
                .Select(category => new { category, categoryType = DataChartControl.WorkspaceService.GetCategoryFilterType(category) })
                .Select(a => ConstructIdentifierFromCategory(Tuple.Create<string, CategoryType>(a.category, a.categoryType))).ToList();

            entityIdentifierViewModelList.Insert(0, _noneCategory);
            this.Categories = entityIdentifierViewModelList;
        }

        /// <summary>
        /// The category name becomes CategoryValueName and the category type is stored as its enum
        /// name in CategoryTypeName.
        /// </summary>
        private EntityIdentifierViewModel ConstructIdentifierFromCategory(Tuple<string, CategoryType> category)
        {
            return new EntityIdentifierViewModel(new EntityIdentifier() { CategoryValueName = category.Item1, CategoryTypeName = category.Item2.ToString() });
        }

        #endregion Methods

        #region IDisposable

        /// <summary>
        /// The selector is disposed and the handler detached from the wrapped collection before the
        /// base class disposes.
        /// </summary>
        public override void Dispose()
        {
            this.EntitySelectorViewModel?.Dispose();
            this.EntitySelectorViewModel = null;
            _ofmCollection.CollectionChanged -= collection_CollectionChanged;

            base.Dispose();
        }

        #endregion IDisposable

        #region Fields

        /// <summary>
        /// Upper limit on axes, checked by both the execute and can-execute parts of
        /// AddYAxisCommand.
        /// </summary>
        private const int maxYAxis = 6;

        private readonly EntityIdentifierViewModel _noneCategory;

        /// <summary>
        /// Deferred query over every axis's curve containers, shared by both change handlers.
        /// </summary>
        private readonly IEnumerable<CurveContainer> containersQuery;

        public List<EntityIdentifierViewModel> _categories;
        private EntitySelectorViewModel _entitySelectorViewModel;
        private ChartYAxisViewModel _selectedYAxisViewModel;
        private bool collectionUpdatedBackingField;
        private bool reloadVariableListBackingField;
        #endregion Fields
    }
}
