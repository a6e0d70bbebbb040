/*
 * Presents a chart's list of y-axes as view models and holds the commands a view binds to for
 * adding, removing and filling axes. A variable selector supplies curves for the selected axis,
 * and an entity selector edits the entities and categories of one curve container on it. Most
 * commands raise CollectionUpdated so listeners can react to structural changes. Axes are capped
 * at six, and a trailing empty axis is kept so the user can add curves to a fresh one. Workspace
 * changes to entities or variables are passed down to every curve container.
 */
namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    using Models;
    using Newtonsoft.Json;
    using Velroren.Production.Ofm.Api;
    using Velroren.Production.Ofm.Api.PlugIn;
    using Velroren.Production.Ofm.Charts.Common.Interfaces;
    using Velroren.Production.Ofm.Common;
    using Velroren.Production.Ofm.Common.Interfaces;
    using Velroren.Production.Ofm.Common.Utilities;
    using Velroren.Production.Ofm.Common.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows.Input;

    public class YAxisCollectionViewModel : OfmListViewModel, IYAxisCollectionViewModel
    {
        #region Private Fields
        /// <summary>
        /// Shared "None" entry, reinserted at the head of Categories on every refresh.
        /// </summary>
        private readonly EntityIdentifierViewModel _noneCategory;
        public List<EntityIdentifierViewModel> _categories;
        private YAxisViewModel _selectedYAxisViewModel;
        private EntitySelectorViewModel _entitySelectorViewModel;
        private bool collectionUpdatedBackingField;
        #endregion Private Fields
        #region Public Constructors

        /// <summary>
        /// The entity selector and categories depend on the workspace service; without one, no
        /// selector is created and Categories stays empty. Each existing axis receives
        /// RemoveIfNotLast as its empty rule before the commands are built.
        /// </summary>
        public YAxisCollectionViewModel(OfmViewModelFactory factory, OfmList collection)
          : base(factory, collection)          
        {
            if (WorkspaceService != null)
            {
				_entitySelectorViewModel = new EntitySelectorViewModel(true);
			}

			_noneCategory = ConstructIdentifierFromCategory(Tuple.Create("None", CategoryType.Default));
			Categories = new List<EntityIdentifierViewModel>();
            // Deferred query: it is re-evaluated on each use, so it always yields the containers
            // of the axes currently in the list.
            containersQuery = this.OfType<IYAxisViewModel>().SelectMany(x => x.CurveContainers.OfType<CurveContainerViewModel>());
			RefreshCategories();
            foreach (IYAxisViewModel item in this)
            {
                item.RemoveEmptyRule = RemoveIfNotLast;
            }
			PrepareCommands();
        }

        /// <summary>
        /// Read from OfmServices on every access rather than cached, so its availability is checked
        /// again each time.
        /// </summary>
        private IWorkspaceFacade WorkspaceService => OfmServices.WorkspaceFacade;

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// The selector is disposed and cleared before the base class releases the list.
        /// </summary>
        public override void Dispose()
        {
            EntitySelectorViewModel?.Dispose();
            EntitySelectorViewModel = null;
            base.CollectionChanged -= collection_CollectionChanged;
            base.Dispose();
        }

		public List<EntityIdentifierViewModel> Categories
		{
			get => _categories;
			set
			{
				_categories = value;
				this.OnPropertyChanged(nameof(Categories));
			}
		}
		/// <summary>
		/// Searches the axes in list order and returns the first one holding the container, or null
		/// when none does.
		/// </summary>
		private YAxisViewModel GetYaxisContainingCurveContainer(CurveContainerViewModel curveContainer)
        {
            foreach (YAxisViewModel yaxis in this)
            {
                if (yaxis.CurveContainers.Contains(curveContainer))
                {
                    return yaxis;
                }
            }

            return null;
        }

        private void PrepareCommands()
        {
            // For opening VariableSelector popup.
            OpenVariableSelectorCommand = new RelayCommand((object x) =>
            {
                if (!(x is VariableSelectorViewModel vs))
                {
                    return;
                }

                vs.ClearSelectedVariables();
            });

            // For opening EntitySelector popup.
            OpenEntitySelectorCommand = new RelayCommand((object x) =>
            {
                // Should get the right YAxisViewModel.
                if (!(x is CurveContainerViewModel curveContainer))
                {
                    return;
                }

                // A container that belongs to no axis in this list leaves the selection unchanged.
                YAxisViewModel yaxis = GetYaxisContainingCurveContainer(curveContainer);

                if (yaxis == null)
                {
                    return;
                }

                SelectedYAxisViewModel = yaxis;
                SelectedYAxisViewModel.SelectedCurveContainer = curveContainer;
                EntitySelectorViewModel.ClearSelection();
                // Identifiers with an empty entity name are category entries; every other
                // identifier names a concrete entity.
                var occupiedEntities = curveContainer.EntityIdentifierList.OfType<EntityIdentifierViewModel>().Where(xt => string.IsNullOrEmpty(xt.EntityName)).ToList();
                var notOccupiedEntities = curveContainer.EntityIdentifierList.OfType<EntityIdentifierViewModel>().Except(occupiedEntities).ToList();
				// Category entries flagged as the current entity are passed to the selector under
				// the name "Current" instead of their own category value name.
				EntitySelectorViewModel.SelectedCategories = occupiedEntities.Select(xm => xm.IsCurrentEntity ? Tuple.Create("Current", xm.CategoryType) : Tuple.Create(xm.CategoryValueName, xm.CategoryType)).ToList();
				EntitySelectorViewModel.SelectedEntities = notOccupiedEntities.Select(xt => xt.EntityIdentifier).ToList();
            });

            // To update the entity identifiers for the selected curve container.
            AddEntitiesToSelectedCurveContainerCommand = new RelayCommand((object x) =>
            {
                // Relies on OpenEntitySelectorCommand having chosen the axis and container first;
                // without that selection the command does nothing.
                if (SelectedYAxisViewModel?.SelectedCurveContainer == null)
                {
                    return;
                }

                SelectedYAxisViewModel.SelectedCurveContainer
                    .UpdateEntyIdentifiers(EntitySelectorViewModel.SelectedEntities, EntitySelectorViewModel.SelectedCategories);

            });

            UpdateDimensionsCommand = new RelayCommand((object x) =>
            {
                OnPropertyChanged("Curves");
            });

            // To add the selected curves to the selected YAxis
            AddCurvesToSelectedYAxisCommand = new RelayCommand((object x) =>
            {
                if (SelectedYAxisViewModel == null)
                {
                    return;
                }

                if (!(x is VariableSelectorViewModel vs))
                {
                    return;
                }

                if (!vs.SelectedVariables.Any())
                {
                    return;
                }

                ObservableCollection<ISelectableItem> curves = vs.SelectedVariables;

                foreach (ISelectableItem curve in curves)
                {
                    SelectedYAxisViewModel.AddCurveContainer(curve);
                }

                SelectedYAxisViewModel.IsVisible = true;

                // When the last axis now holds curves, a new empty axis is appended.
                // AddYAxisCommand still refuses once six axes exist.
                if (curves.Any() && ((YAxisViewModel)this.Last()).CurveContainers.Any())
                {
                    AddYAxisCommand.Execute(true);
                }

                // CollectionUpdated is raised only when the parameter can also recalculate
                // results.
                if (!(x is IReCalculateResults plot))
                {
                    return;
                }

                plot.ReCalculateResults(true);
                this.OnPropertyChanged(nameof(CollectionUpdated));
            });

            DeleteYAxisCommand = new RelayCommand(
                x =>
                {
                    // The last remaining axis is never removed. After removal the same index is
                    // selected, or the previous one if the removed axis was last: with three axes,
                    // deleting index 2 leaves two, and 2 >= 2 selects index 1.
                    if (x is YAxisViewModel yaxis && Count > 1)
                    {
                        int index = IndexOf(yaxis);
                        Remove(yaxis);
                        index = index >= Count ? index - 1 : index;
                        SelectedYAxisViewModel = this[index] as YAxisViewModel;
                    }

                    if (Count == 1 && SelectedYAxisViewModel != null)
                    {
                        SelectedYAxisViewModel.IsVisible = true;
                    }

                    this.OnPropertyChanged(nameof(CollectionUpdated));
                },
                x => ((YAxisViewModel)x).IsVisible && Count != 1);

            AddYAxisCommand = new RelayCommand(x =>
            {
                // The cap of six is checked against the model collection, not against this view
                // model list.
                if (_ofmCollection != null && _ofmCollection.Count < 6)
                {
                    _ofmCollection.Add(new OfmYAxis("Line"));
                    // Selection is deferred through the dispatcher and then takes the last view
                    // model in the list, which is expected to be the one for the axis just added.
                    WPFUtility.InvokeUsingDispatcher(t =>
                    {
                        if (this._ofmCollection != null && this._ofmCollection.Count > 0)
                        {
                            SelectedYAxisViewModel = this.LastOrDefault() as YAxisViewModel;
                            SelectedYAxisViewModel.RemoveEmptyRule = RemoveIfNotLast;
                        }

                        OnPropertyChanged(nameof(CollectionUpdated));
                    }, this);
                }
            }, x => _ofmCollection != null && _ofmCollection.Count < 6);

        }

        public ICommand AddCurvesToSelectedYAxisCommand { get; private set; }

        public ICommand AddYAxisCommand { get; private set; }

        /// <summary>
        /// Inserts at the front of the model collection. The empty rule is given to the currently
        /// selected axis, not to the inserted one.
        /// </summary>
        public void AddYAxis(OfmYAxis yAxis)
        {
            _ofmCollection?.Insert(0, yAxis);
            if(SelectedYAxisViewModel != null)
            {
                SelectedYAxisViewModel.RemoveEmptyRule = RemoveIfNotLast;
            }

            this.OnPropertyChanged(nameof(CollectionUpdated));
        }

        /// <summary>
        /// Same as AddYAxis but appends at the end of the model collection.
        /// </summary>
        public void AddYAxisToEnd(OfmYAxis yAxis)
        {
            _ofmCollection?.Add(yAxis);
            if (SelectedYAxisViewModel != null)
            {
                SelectedYAxisViewModel.RemoveEmptyRule = RemoveIfNotLast;
            }
            
            this.OnPropertyChanged(nameof(CollectionUpdated));
        }

        /// <summary>
        /// Used as each axis's RemoveEmptyRule: an axis is deleted unless it is the last one or the
        /// only one. With three axes, index 2 is kept and index 0 is deleted.
        /// </summary>
        private void RemoveIfNotLast(IYAxisViewModel vm)
        {
            int index = IndexOf(vm as IOfmViewModel);

            if (Count > 1 && (index != Count - 1))
            {
                DeleteYAxisCommand.Execute(vm);
            }
        }

        public ICommand DeleteYAxisCommand { get; set; }

        public ICommand OpenVariableSelectorCommand { get; private set; }

        public ICommand OpenEntitySelectorCommand { get; private set; }

        public ICommand AddEntitiesToSelectedCurveContainerCommand { get; private set; }

        public ICommand UpdateDimensionsCommand { get; private set; }

        /// <summary>
        /// Keeps IsSelected true on at most the current selection: the old axis is cleared before
        /// the new one is set.
        /// </summary>
        public YAxisViewModel SelectedYAxisViewModel
        {
            get => _selectedYAxisViewModel;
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

                this.OnPropertyChanged(nameof(SelectedYAxisViewModel));
            }
        }

        /// <summary>
        /// Serves as a change signal; commands raise its notification without changing the stored
        /// value.
        /// </summary>
        public bool CollectionUpdated
        {
            get => collectionUpdatedBackingField;
            set
            {
                collectionUpdatedBackingField = value;
                this.OnPropertyChanged(nameof(CollectionUpdated));
            }
        }

        public EntitySelectorViewModel EntitySelectorViewModel
        {
            get => _entitySelectorViewModel;
            set
            {
                _entitySelectorViewModel = value;
                OnPropertyChanged(nameof(EntitySelectorViewModel));
            }
        }
        #endregion Public Methods

        #region Protected Constructors

        /// <summary>
        /// Skips all setup from the public constructor: no commands, categories, entity selector or
        /// container query are created.
        /// </summary>
        protected YAxisCollectionViewModel(OfmViewModelFactory factory, INotifyCollectionChanged collection)
          : base(factory, collection)
        {
        }

        #endregion Protected Constructors
        #region Other Methods
        /// <summary>
        /// Each workspace category is paired with its filter type and wrapped as an identifier,
        /// with the None entry placed first. A new list replaces Categories, so bindings are
        /// notified.
        /// </summary>
        public void RefreshCategories()
        {
            if (WorkspaceService == null)
            {
                return;
            }

			var categoriesToAdd =
				WorkspaceService.GetCategories()
					.Select(category => new {category, categoryType = WorkspaceService.GetCategoryFilterType(category)})
					.Select(
						a =>ConstructIdentifierFromCategory(Tuple.Create(a.category, a.categoryType))
					);

			var stuff = categoriesToAdd.ToList();
	        stuff.Insert(0, _noneCategory);
			Categories = stuff;

           
		}

        /// <summary>
        /// Only the category value name and the type name as a string are filled in; no entity is
        /// set.
        /// </summary>
        private EntityIdentifierViewModel ConstructIdentifierFromCategory(Tuple<string, CategoryType> category)
        {
	        return new EntityIdentifierViewModel(new EntityIdentifier()
	        {
		        CategoryValueName = category.Item1,
		        CategoryTypeName = category.Item2.ToString(),
	        });
		}

        /// <summary>
        /// A fresh entity selector replaces the current one so it reflects the new entities, then
        /// categories and every curve container are refreshed.
        /// </summary>
        public void HandleEntitiesChanged()
        {
            EntitySelectorViewModel = new EntitySelectorViewModel(true);
            RefreshCategories();
            // ToList takes a snapshot of the deferred query before the containers are notified.
            containersQuery.ToList().ForEach(x => x.HandleEntitiesChanged());
        }
        #endregion
        #region Variables Changed Event
        private readonly IEnumerable<CurveContainerViewModel> containersQuery;

        private bool reloadVariableListBackingField;

        /// <summary>
        /// The setter raises a notification on every assignment, so setting true again still
        /// signals a reload.
        /// </summary>
        public bool ReloadVariableList
        {
            get => reloadVariableListBackingField;
            set
            {
                reloadVariableListBackingField = value;
                this.OnPropertyChanged(nameof(ReloadVariableList));
            }
        }

        /// <summary>
        /// Axis titles are refreshed first, then the variable list is flagged for reload and each
        /// container is told that variables changed.
        /// </summary>
        public void HandleVariablesChanged()
        {
            foreach (YAxisViewModel yaxis in this)
            {
                yaxis.RefreshTitle();
            }

            ReloadVariableList = true;
            containersQuery.ToList().ForEach(x => x.HandleVariablesChanged());
        }

		#endregion
	}
}
