/*
 * Manages the bar chart's Y axes as a list view model over an OfmList. Its commands select axes,
 * turn chosen variables into curve containers, assign entities to a container through a shared
 * entity selector, and add or delete axes, with a cap of six. The collection tries to keep an
 * empty axis at the end. After curves are added, a new axis is appended if the last one has
 * containers, and each axis is given RemoveIfNotLast as its RemoveEmptyRule. The category list is
 * rebuilt from the workspace, with a fixed "None" entry first.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.BarChart.Utilities;
using Velroren.Production.Ofm.Charts.Common;
using static Velroren.Production.Ofm.Charts.Common.Constants;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using System.Windows.Input;
#pragma warning disable 1591

namespace Velroren.Production.Ofm.Charts.BarChart.ViewModels
{
    public class BarYAxisCollectionViewModel : OfmListViewModel
    {
        /// <summary>
        /// Built once in the constructor and reused as the first entry on every RefreshCategories
        /// call.
        /// </summary>
        private readonly EntityIdentifierViewModel _noneCategory;
        public List<EntityIdentifierViewModel> _categories;
        private YAxisViewModel _selectedYAxisViewModel;
        private bool reloadVariableListBackingField;
        private EntitySelectorViewModel _entitySelectorViewModel;
        /// <summary>
        /// A deferred LINQ query over this collection. Each ToList re-runs it, so it sees axes and
        /// containers added or removed after construction.
        /// </summary>
        private readonly IEnumerable<CurveContainerViewModel> containersQuery;
        public ICommand AddCurvesToSelectedYAxisCommand { get; private set; }
        public ICommand AddYAxisCommand { get; private set; }
        public ICommand DeleteYAxisCommand { get; private set; }
        public ICommand OpenVariableSelectorCommand { get; private set; }
        public ICommand OpenEntitySelectorCommand { get; private set; }
        public ICommand AddEntitiesToSelectedCurveContainerCommand { get; private set; }
        public ICommand UpdateDimensionsCommand { get; private set; }

        private IWorkspaceFacade WorkspaceService => OfmServices.WorkspaceFacade;

        public BarYAxisCollectionViewModel(OfmViewModelFactory factory, OfmList collection)
            : base(factory, collection)
        {
            if (WorkspaceService != null)
            {
                // Without a workspace facade, no entity selector exists and the entity commands
                // return early. RefreshCategories then also leaves Categories as the empty list
                // set below.
                _entitySelectorViewModel = new EntitySelectorViewModel(true);
            }
            _noneCategory = ConstructIdentifierFromCategory(Tuple.Create("None", CategoryType.CategoryWithStatic));

            Categories = new List<EntityIdentifierViewModel>();
            containersQuery = this.OfType<YAxisViewModel>().SelectMany(x => x.CurveContainers.OfType<CurveContainerViewModel>());
            RefreshCategories();

            //If we are loading up from xml, ensure that we add the boilerplate to the last YAxis
            foreach (var item in this)
            {
                ((IYAxisViewModel)item).RemoveEmptyRule = RemoveIfNotLast;
            }
            // Commands are created only after the categories and existing axes are set up, so no
            // command can run against a half-built instance.
            PrepareCommands();
        }
        public List<EntityIdentifierViewModel> Categories
        {
            get { return _categories; }
            set
            {
                _categories = value;
                OnPropertyChanged(@"Categories");
            }
        }

        /// <summary>
        /// Scans linearly and returns the first axis holding the container, or null when none does.
        /// It casts every item to YAxisViewModel.
        /// </summary>
        private YAxisViewModel GetYaxisContainingCurveContainer(CurveContainerViewModel curveContainer)
        {
            foreach (var vm in this)
            {
                var yaxis = (YAxisViewModel)vm;
                if (yaxis.CurveContainers.Contains(curveContainer))
                {
                    return yaxis;
                }
            }
            return null;
        }

        /// <summary>
        /// HandleVariablesChanged sets this to true. This class never sets it back to false; the
        /// setter only raises the notification.
        /// </summary>
        public bool ReloadVariableList
        {
            get { return reloadVariableListBackingField; }
            set { reloadVariableListBackingField = value; OnPropertyChanged(@"ReloadVariableList"); }
        }

        private void PrepareCommands()
        {
            OpenVariableSelectorCommand = new RelayCommand(x =>
            {
                var viewModel = x as VariableSelectorViewModel;
                if (viewModel == null)
                {
                    return;
                }
                // This only clears the previous selection on the variable selector passed in; any
                // other parameter is ignored.
                viewModel.ClearSelectedVariables();
            });

            OpenEntitySelectorCommand = new RelayCommand(x =>
                {
                    var curveContainerViewModel = x as CurveContainerViewModel;
                    if (curveContainerViewModel == null || EntitySelectorViewModel == null)
                    {
                        return;
                    }
                    var yAxisViewModel = GetYaxisContainingCurveContainer(curveContainerViewModel);

                    // A container that is not on any axis is ignored, and the selection stays
                    // unchanged.
                    if (yAxisViewModel == null)
                    {
                        return;
                    }
                    SelectedYAxisViewModel = yAxisViewModel;
                    SelectedYAxisViewModel.SelectedCurveContainer = curveContainerViewModel;
                    EntitySelectorViewModel.ClearSelection();

                    // Entries with an empty EntityName are category or current-entity entries.
                    // They become SelectedCategories, using "Current" for the current entity and
                    // the category value name otherwise. All other entries go to SelectedEntities
                    // as identifiers.
                    var currentEntities = curveContainerViewModel.EntityIdentifierList
                        .OfType<EntityIdentifierViewModel>().Where(xt => string.IsNullOrEmpty(xt.EntityName)).ToList();

                    var nonCurrentEntities = curveContainerViewModel.EntityIdentifierList
                        .OfType<EntityIdentifierViewModel>().Except(currentEntities).ToList();

                    EntitySelectorViewModel.SelectedCategories = currentEntities
                        .Select(xm => xm.IsCurrentEntity ? Tuple.Create("Current", xm.CategoryType) : Tuple.Create(xm.CategoryValueName, xm.CategoryType))
                        .ToList();
                    EntitySelectorViewModel.SelectedEntities = nonCurrentEntities.Select(xt => xt.EntityIdentifier).ToList();
                });

            AddEntitiesToSelectedCurveContainerCommand = new RelayCommand(x =>
                {
                    // Nothing is written unless both an axis and a container on that axis are
                    // selected and the entity selector exists.
                    if (SelectedYAxisViewModel?.SelectedCurveContainer == null || EntitySelectorViewModel == null)
                    {
                        return;
                    }
                    // The container's identifiers are replaced using the selector's current
                    // entities and categories.
                    SelectedYAxisViewModel.SelectedCurveContainer.UpdateEntyIdentifiers(EntitySelectorViewModel.SelectedEntities, EntitySelectorViewModel.SelectedCategories);

                });
            UpdateDimensionsCommand = new RelayCommand(x =>
                {
                     // Only raises a change notification named "Curves" so bindings can re-read
                     // it. No data changes.
                     OnPropertyChanged(@"Curves");                                  
                });
            AddCurvesToSelectedYAxisCommand = new RelayCommand(x =>
                {
                    if (SelectedYAxisViewModel == null)
                    {
                        return;
                    }
                    var viewModel = x as VariableSelectorViewModel;
                    if (viewModel == null)
                    {
                        return;
                    }
                    // An empty variable selection does nothing at all, not even making the axis
                    // visible.
                    if (!viewModel.SelectedVariables.Any())
                    {
                        return;
                    }
                    var variables = viewModel.SelectedVariables;
                    foreach (var selectableItem in variables)
                    {
                        SelectedYAxisViewModel.AddCurveContainer(selectableItem);
                    }
                    SelectedYAxisViewModel.IsVisible = true;

                    // If the last axis now holds containers, a fresh axis is appended. For
                    // example, adding curves to the only axis of a one-axis chart gives it a
                    // second, empty axis. At six axes the add command returns without adding one.
                    if (variables.Any() && ((YAxisViewModel)this.Last()).CurveContainers.Any())
                    {
                        AddYAxisCommand.Execute(true);
                    }

                    var chartEditorViewModel = x as BarChartEditorViewModel;
                    if (chartEditorViewModel == null)
                    {
                        return;
                    }
                    BarChartHelper.RebuildBarEditorVariableList(chartEditorViewModel);
                    chartEditorViewModel.ChartViewModel.ReCalculate();
                });

            DeleteYAxisCommand = new RelayCommand(x =>
            {
                var viewModel = x as YAxisViewModel;
                // The only remaining axis is never deleted. Afterwards the index is clamped:
                // deleting index 2 of three axes leaves two, so index 1 is selected; deleting
                // index 0 selects the new index 0.
                if (viewModel != null && Count > 1)
                {
                    var index = IndexOf(viewModel);
                    Remove(viewModel);
                    index = index >= Count ? index - 1 : index;
                    SelectedYAxisViewModel = this[index] as YAxisViewModel;
                }
                // With one axis left, that axis is forced visible, because the delete command
                // cannot run on a single axis.
                if (Count == 1 && SelectedYAxisViewModel != null) // Added Visibility property for bar chart 
                {
                    SelectedYAxisViewModel.IsVisible = true;
                }
            },
                x => x is YAxisViewModel yAxis && yAxis.IsVisible && Count != 1);

            AddYAxisCommand = new RelayCommand(x =>
                {
                    // Caps the collection at six axes; the CanExecute below applies the same
                    // limit.
                    if (_ofmCollection == null || _ofmCollection.Count >= 6)
                    {
                        return;
                    }
                    // The new axis is added to the model collection, not to this list. Selection
                    // is deferred through the dispatcher, where the last view model is taken as
                    // the new axis and given the empty-removal rule.
                    _ofmCollection.Add(new OfmYAxis("Bar"));
                    WPFUtility.InvokeUsingDispatcher<BarYAxisCollectionViewModel>(t =>
                    {
                        if (_ofmCollection == null || _ofmCollection.Count <= 0)
                        {
                            return;
                        }
                        SelectedYAxisViewModel = this.LastOrDefault() as YAxisViewModel;
                        SelectedYAxisViewModel.RemoveEmptyRule = RemoveIfNotLast;
                    }, this);
                },
                x => _ofmCollection != null && _ofmCollection.Count < 6);
        }

        /// <summary>
        /// Installed as every axis's RemoveEmptyRule. With axes A, B and C, calling it for B
        /// deletes B through DeleteYAxisCommand, which also moves the selection. Calling it for C,
        /// or when only one axis exists, does nothing.
        /// </summary>
        internal void RemoveIfNotLast(IYAxisViewModel vm)
        {
            var index = this.IndexOf(vm as IOfmViewModel);
            if (Count > 1 && index != Count - 1)
            {
                DeleteYAxisCommand.Execute(vm);
            }
        }
        public YAxisViewModel SelectedYAxisViewModel
        {
            get { return _selectedYAxisViewModel; }
            // Clears IsSelected on the old axis before setting it on the new one, so only the
            // current selection carries the flag when changes go through this setter.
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

                OnPropertyChanged(@"SelectedYAxisViewModel");
            }
        }

        public EntitySelectorViewModel EntitySelectorViewModel
        {
            get { return _entitySelectorViewModel; }
            set
            {
                _entitySelectorViewModel = value;
                OnPropertyChanged(@"EntitySelectorViewModel");
            }
        }

        /// <summary>
        /// This constructor skips all the setup above, leaving the commands, categories, entity
        /// selector and container query unset.
        /// </summary>
        protected BarYAxisCollectionViewModel(OfmViewModelFactory factory, INotifyCollectionChanged collection)
            : base(factory, collection)
        {
        }

        public void RefreshCategories()
        {
            if (WorkspaceService == null)
            {
                return;
            }

            // Each workspace category is paired with its filter type and wrapped as an identifier
            // view model.
            var categories = WorkspaceService.GetCategories().Select(
                category => new { category, categoryType = WorkspaceService.GetCategoryFilterType(category) })
                .Select(b => ConstructIdentifierFromCategory(Tuple.Create(b.category, b.categoryType))).ToList();

            // Assigning a new list through the setter raises the Categories change notification.
            categories.Insert(0, _noneCategory);
            Categories = categories;
        }

        private EntityIdentifierViewModel ConstructIdentifierFromCategory(Tuple<string, CategoryType> category)
        {
            // The category type is stored by its enum member name as a string.
            var entityIdentifier = new EntityIdentifier
            {
                CategoryValueName = category.Item1,
                CategoryTypeName = category.Item2.ToString()
            };
            return new EntityIdentifierViewModel(entityIdentifier);
        }

        public void HandleEntitiesChanged()
        {
            // The entity selector is replaced, not cleared, so it starts with no selection. Then
            // categories are reloaded and every container is notified.
            EntitySelectorViewModel = new EntitySelectorViewModel(true);
            RefreshCategories();
            containersQuery.ToList().ForEach(x =>
            {
                x.HandleEntitiesChanged();
            });
        }

        public void HandleVariablesChanged()
        {
            // Axis titles are refreshed before the variable list is flagged for reload and each
            // container is told that variables changed.
            foreach (var yAxisViewModel in this.OfType<YAxisViewModel>())
            {
                yAxisViewModel.RefreshTitle();
            }
            ReloadVariableList = true;
            containersQuery.ToList().ForEach(x =>
            {
                x.HandleVariablesChanged();
            });
        }
    }
}
