/*
 * Manages the report's variable groups, at most six, along with the currently selected group and
 * the commands bound to the variable and entity selectors. The entity selector command marks a
 * container as selected, so the add-entities command can later fill it. The variable selector
 * command stores the selector, so the add-column command can later read its choices. Adding
 * variables to the last group appends a new empty group. An empty group that is not last is
 * deleted through its RemoveEmptyRule, so a blank group stays at the end. Entity and variable
 * change notifications are passed to every entity container in every group.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Report.Model;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Report.ViewModel
{
    public class ReportVariableGroupCollectionViewModel : OfmListViewModel
    {
        /// <summary>
        /// Read from OfmServices on each access and may be null. In that case no entity selector is
        /// built and categories are not loaded.
        /// </summary>
        private IWorkspaceFacade WorkspaceService => OfmServices.WorkspaceFacade;
        private readonly EntityIdentifierViewModel _noneCategory;
        private VariableSelectorViewModel selectorViewModel;

        public ReportVariableGroupCollectionViewModel(OfmViewModelFactory factory, OfmList collection)
            : base(factory, collection)
        {
            _entitySelectorViewModel = WorkspaceService != null ? new EntitySelectorViewModel(true) : null;
            // Built once and put back at index 0 on every refresh.
            _noneCategory = ConstructIdentifierFromCategory(new Tuple<string, CategoryType>("None", CategoryType.String));
            Categories = new List<EntityIdentifierViewModel>();
            // A deferred query, evaluated again each time it is enumerated, so it reflects the
            // groups and containers present at that moment.
            containersQuery = this.OfType<ReportVariableGroupViewModel>().SelectMany(x => x.ColumnContainers.OfType<ReportEntityContainerViewModel>());
            RefreshCategories();
            foreach (ReportVariableGroupViewModel item in this)
            {
                // Hooks the delete rule onto groups that exist at construction. Groups added later
                // are hooked in AddVariableColumnCommand.
                item.RemoveEmptyRule = RemoveIfNotLast;
            }

            PrepareCommands();
        }
        
        public List<EntityIdentifierViewModel> Categories
        {
            get => _categories;
            set
            {
                _categories = value;
                OnPropertyChanged("Categories");
            }
        }

        /// <summary>
        /// Linear search that returns the first group holding the container, or null.
        /// </summary>
        private ReportVariableGroupViewModel GetVariableContainingEntityContainer(ReportEntityContainerViewModel entityColumnContainer)
        {
            foreach (ReportVariableGroupViewModel vm in this)
            {
                if (vm.ColumnContainers.Contains(entityColumnContainer))
                {
                    return vm;
                }
            }
            return null;
        }

        private void PrepareCommands()
        {
            // The parameter is the selector itself, and its Tag holds the group to fill. Its
            // earlier choices are cleared, and the stored selector is later read by
            // AddEntityColumnToSelectedVariableCommand.
            OpenVariableSelectorCommand = new RelayCommand(x =>
            {
                selectorViewModel = x as VariableSelectorViewModel;
                if (selectorViewModel is null)
                {
                    return;
                }
                SelectedVariableColumnViewModel = selectorViewModel.Tag as ReportVariableGroupViewModel;
                selectorViewModel.ClearSelectedVariables();
            });

            OpenEntitySelectorCommand = new RelayCommand(x =>
            {
                ReportEntityContainerViewModel entityContainerViewModel = x as ReportEntityContainerViewModel;
                if (entityContainerViewModel is null)
                {
                    return;
                }
                ReportVariableGroupViewModel containingVariable = GetVariableContainingEntityContainer(entityContainerViewModel);
                if (containingVariable is null)
                {
                    return;
                }
                SelectedVariableColumnViewModel = containingVariable;
                SelectedVariableColumnViewModel.SelectedEntityColumnContainer = entityContainerViewModel;
                EntitySelectorViewModel.ClearSelection();
                // Identifiers with an empty EntityName are category entries and go to
                // SelectedCategories, with the current entity sent as "Current". All other
                // identifiers go to SelectedEntities.
                var identifiersToSelect = entityContainerViewModel.EntityIdentifierList.OfType<EntityIdentifierViewModel>().Where(xt => string.IsNullOrEmpty(xt.EntityName)).ToList();
                var identifiersToUnselect =
                    entityContainerViewModel.EntityIdentifierList.OfType<EntityIdentifierViewModel>().Except(identifiersToSelect).ToList();

                EntitySelectorViewModel.SelectedCategories = identifiersToSelect.Select(xm =>
                    xm.IsCurrentEntity
                        ? new Tuple<string, CategoryType>("Current", xm.CategoryType)
                        : new Tuple<string, CategoryType>(xm.CategoryValueName, xm.CategoryType)).ToList();
                EntitySelectorViewModel.SelectedEntities = identifiersToUnselect.Select(xt => xt.EntityIdentifier).ToList();
            });

            // Depends on OpenEntitySelectorCommand having set SelectedEntityColumnContainer;
            // otherwise it does nothing.
            AddEntitiesToSelectedEntityColumnContainerCommand = new RelayCommand(
                x =>
                {
                    if (SelectedVariableColumnViewModel?.SelectedEntityColumnContainer is null)
                    {
                        return;
                    }
                    SelectedVariableColumnViewModel.SelectedEntityColumnContainer.UpdateEntyIdentifiers(EntitySelectorViewModel.SelectedEntities, EntitySelectorViewModel.SelectedCategories);
                });

            UpdateDimensionsCommand = new RelayCommand(x => { OnPropertyChanged("EntityColumns"); });

            // Each selected variable becomes one new container in the selected group. If the last
            // group then has containers, a new empty group is appended.
            AddEntityColumnToSelectedVariableCommand = new RelayCommand(x =>
            {
                if (SelectedVariableColumnViewModel is null)
                {
                    return;
                }
                if (selectorViewModel is null)
                {
                    return;
                }
                if (!selectorViewModel.SelectedVariables.Any())
                {
                    return;
                }
                ObservableCollection<ISelectableItem> selectedItems = selectorViewModel.SelectedVariables;
                foreach (ISelectableItem item in selectedItems)
                {
                    ContainerVariableViewModel containerVariableViewModel = new ContainerVariableViewModel(item);
                    SelectedVariableColumnViewModel.AddEntityColumnContainer(containerVariableViewModel);
                }
                SelectedVariableColumnViewModel.IsVisible = true;
                if (selectedItems.Any() && ((ReportVariableGroupViewModel)this.Last()).ColumnContainers.Any())
                {
                    AddVariableColumnCommand.Execute(true);
                }
            });

            // After a removal, the item now at the old index is selected, or the previous one if
            // the last group was removed. For example, deleting index 2 of 3 leaves Count 2 and
            // selects index 1. A lone remaining group is made visible.
            DeleteVariableColumnCommand = new RelayCommand(x =>
            {
                ReportVariableGroupViewModel vm = x as ReportVariableGroupViewModel;
                if (vm != null && Count > 1)
                {
                    var index = IndexOf(vm);
                    Remove(vm);
                    index = index >= Count ? index - 1 : index;
                    SelectedVariableColumnViewModel = this[index] as ReportVariableGroupViewModel;
                }
                if (Count == 1 && SelectedVariableColumnViewModel != null)
                {
                    SelectedVariableColumnViewModel.IsVisible = true;
                }
            }, x =>
            {
                ReportVariableGroupViewModel vm = x as ReportVariableGroupViewModel;
                return vm != null && vm.IsVisible && Count != 1;
            });


            // Adds a model group to the underlying collection while it holds fewer than six. The
            // dispatcher callback then selects whatever is last in this list and attaches the
            // delete rule to it.
            AddVariableColumnCommand = new RelayCommand(
                x =>
                {
                    if (_ofmCollection != null && _ofmCollection.Count < 6)
                    {
                        _ofmCollection.Add(new OfmVariableGroup());

                        WPFUtility.InvokeUsingDispatcher<ReportVariableGroupCollectionViewModel>(t =>
                            {
                                if (_ofmCollection != null && _ofmCollection.Count > 0)
                                {
                                    SelectedVariableColumnViewModel = this.LastOrDefault() as ReportVariableGroupViewModel;
                                    SelectedVariableColumnViewModel.RemoveEmptyRule = RemoveIfNotLast;
                                }
                            }, this);
                    }
                }, x => _ofmCollection != null && _ofmCollection.Count < 6);
        }

        /// <summary>
        /// Deletes the group unless it is the only group or the last one, which keeps the trailing
        /// empty group.
        /// </summary>
        private void RemoveIfNotLast(ReportVariableGroupViewModel vm)
        {
            var index = IndexOf(vm);
            if (Count > 1 && index != Count - 1)
            {
                DeleteVariableColumnCommand.Execute(vm);
            }
        }

        private ReportVariableGroupViewModel _selectedVariableColumnViewModel;
        /// <summary>
        /// Clears IsSelected on the old group before setting it on the new one, so selection
        /// through this setter flags one group at a time.
        /// </summary>
        public ReportVariableGroupViewModel SelectedVariableColumnViewModel
        {
            get { return _selectedVariableColumnViewModel; }
            set
            {
                if (_selectedVariableColumnViewModel != null)
                {
                    _selectedVariableColumnViewModel.IsSelected = false;
                }
                _selectedVariableColumnViewModel = value;
                if (_selectedVariableColumnViewModel != null)
                {
                    _selectedVariableColumnViewModel.IsSelected = true;
                }
                OnPropertyChanged("SelectedVariableColumnViewModel");
            }
        }

        private EntitySelectorViewModel _entitySelectorViewModel;
        public EntitySelectorViewModel EntitySelectorViewModel
        {
            get { return _entitySelectorViewModel; }
            set
            {
                _entitySelectorViewModel = value; OnPropertyChanged("EntitySelectorViewModel");
            }
        }

        public ICommand AddEntityColumnToSelectedVariableCommand { get; private set; }


        public ICommand AddVariableColumnCommand { get; private set; }

        public ICommand DeleteVariableColumnCommand { get; private set; }

        public ICommand OpenVariableSelectorCommand { get; private set; }
        public ICommand OpenEntitySelectorCommand { get; private set; }
        public ICommand AddEntitiesToSelectedEntityColumnContainerCommand { get; private set; }
        public ICommand UpdateDimensionsCommand { get; private set; }

        #region Private members         

        private readonly IEnumerable<ReportEntityContainerViewModel> containersQuery;
        public List<EntityIdentifierViewModel> _categories;       

        #endregion //Private members

        #region Public members
        /// <summary>
        /// Skips all setup done by the public constructor. Commands, categories, the entity
        /// selector and containersQuery are left unset.
        /// </summary>
        protected ReportVariableGroupCollectionViewModel(OfmViewModelFactory factory, INotifyCollectionChanged collection)
            : base(factory, collection)
        {
        }

        public void RefreshCategories()
        {
            if (WorkspaceService is null) return;

            // Pairs each workspace category with its filter type. The whole list is replaced
            // rather than edited, so the setter raises its change notification.
            List<EntityIdentifierViewModel> categories = WorkspaceService.GetCategories().Select(category => new {category, categoryType = WorkspaceService.GetCategoryFilterType(category)}).Select(a => ConstructIdentifierFromCategory(Tuple.Create(a.category, a.categoryType))).ToList();
            categories.Insert(0, _noneCategory);
            Categories = categories;
        }

        private EntityIdentifierViewModel ConstructIdentifierFromCategory(
            Tuple<string, CategoryType> category)
        {
            return
                new EntityIdentifierViewModel(
                    new EntityIdentifier()
                    {
                        CategoryValueName = category.Item1,
                        CategoryTypeName = category.Item2.ToString()
                    });
        }

        public void HandleEntitiesChanged()
        {
            // A new selector replaces the old one, dropping any selection it held. Each container
            // is then told that entities changed.
            EntitySelectorViewModel = new EntitySelectorViewModel(true);
            RefreshCategories();
            containersQuery.ToList().ForEach(x => x.HandleEntitiesChanged());
        }

        private bool reloadVariableListBackingField;
        public bool ReloadVariableList
        {
            get { return reloadVariableListBackingField; }
            set
            {
                reloadVariableListBackingField = value;
                OnPropertyChanged("ReloadVariableList");
            }
        }
        /// <summary>
        /// Sets the reload flag to true. Nothing in this class sets it back to false.
        /// </summary>
        public void HandleVariablesChanged()
        {
            ReloadVariableList = true;
            containersQuery.ToList().ForEach(x => x.HandleVariablesChanged());
        }
        #endregion
    }
}
