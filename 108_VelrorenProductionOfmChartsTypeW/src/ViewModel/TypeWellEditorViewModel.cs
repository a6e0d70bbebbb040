/*
 * Backs the type-well chart's editor pane. It loads numeric variables and category choices from
 * the workspace facade and exposes them as bindable lists. Its commands push the chosen X or Y
 * variable and the chosen entities or categories into the parent model, then ask that model for a
 * full refresh. The axis view models and the analysis variable are not stored here but read from
 * the parent on each access. UpdateSelectorPane rebuilds the entity selector and both lists, and
 * does nothing once the instance is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.TypeWell.ViewModel
{
    public class TypeWellEditorViewModel : OfmViewModelBase
    {
        private string _filterString = string.Empty;
        private IList<EntityIdentifierViewModel> _categories;
        private int _entityCount;
        private EntitySelectorViewModel _entitySelectorViewModel;
        private IList<VariableViewModel> _variables;
        /// <summary>
        /// Starts as a single "None" entry so a bound list has an item before RefreshVariables
        /// runs; after the parameterless constructor it stays that way.
        /// </summary>
        private IList<string> _variableNames = new List<string> { "None" };
        private readonly TypePelriTecModel ParentViewModel;

        /// <summary>
        /// Leaves ParentViewModel null, every command unassigned and Categories and Variables null;
        /// reading XAxisViewModel, YAxisViewModel or ContainerVariableViewModel then dereferences
        /// the null parent.
        /// </summary>
        public TypeWellEditorViewModel()
        {
        }


        public TypeWellEditorViewModel(TypePelriTecModel parentViewModel) 
        {
            ParentViewModel = parentViewModel;
            Categories = new List<EntityIdentifierViewModel>();
            EntitySelectorViewModel = new EntitySelectorViewModel(true);
            // Variables and categories are loaded from the workspace before the commands are
            // built, so the pane has its lists as soon as construction ends.
            RefreshVariables();
            RefreshCategories();
            PrepareCommands();
        }

        public ICommand AddXVariableToSeriesCommand { get; private set; }
        public ICommand OpenXVariableSelectorCommand { get; private set; }
        public ICommand AddYVariableToSeriesCommand { get; private set; }
        public ICommand OpenYVariableSelectorCommand { get; private set; }
        public ICommand OpenEntitySelectorCommand { get; private set; }
        public ICommand AddEntitiesToCurveContainerCommand { get; private set; }

        public EntitySelectorViewModel EntitySelectorViewModel
        {
            get { return _entitySelectorViewModel; }
            set
            {
                _entitySelectorViewModel = value; 
                OnPropertyChanged("EntitySelectorViewModel");
            }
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

        public string FilterString
        {
            get { return _filterString; }
            set
            {
                _filterString = value;
                OnPropertyChanged("FilterString");
            }
        }

        public IList<VariableViewModel> Variables
        {
            get { return _variables; }
            private set
            {
                _variables = value;
                OnPropertyChanged("Variables");
            }
        }

        public IList<EntityIdentifierViewModel> Categories
        {
            get {return _categories;}
            set
            {
                _categories = value;
                OnPropertyChanged("Categories");
            }
        }


        private IList<EntityIdentifierViewModel> splitByCategoriesBackingField;
        public IList<EntityIdentifierViewModel> SplitByCategories 
        {
            get { return splitByCategoriesBackingField; }
            set
            {
                splitByCategoriesBackingField = value;
                OnPropertyChanged("SplitByCategories");
            }
        }
        
        private List<EntityIdentifierViewModel> colorByCategoriesBackingField;
        public List<EntityIdentifierViewModel> ColorByCategories 
        {
            get { return colorByCategoriesBackingField; }
            set
            {
                colorByCategoriesBackingField = value;
                OnPropertyChanged("ColorByCategories");
            }
        }

        public IList<string> VariableNames
        {
            get { return _variableNames; }
            set
            {
                _variableNames = value; 
                OnPropertyChanged("VariableNames");
            }
        }

        /// <summary>
        /// Resolved from OfmServices on every access rather than cached, so each refresh queries
        /// the facade that is current at that moment.
        /// </summary>
        private static IWorkspaceFacade WorkspaceService
        {
            get { return OfmServices.WorkspaceFacade; }
        }

        /// <summary>
        /// A pass-through to the parent; no change notification is raised here, so a binding sees a
        /// new parent axis only when it re-reads the property.
        /// </summary>
        public XAxisViewModel XAxisViewModel
        {
            get
            {
                return ParentViewModel.XAxisViewModel;
            }
        }

        public YAxisViewModel YAxisViewModel
        {
            get { return ParentViewModel.YAxisViewModel; }
        }



        public ContainerVariableViewModel ContainerVariableViewModel
        {
            get
            {
                // This is the parent's AnalysisVariable itself; the Y command copies into it
                // rather than replacing it.
                return ParentViewModel.AnalysisVariable;
            }
        }

        private void PrepareCommands()
        {
            // The two open-selector commands only clear the selection of the selector passed as
            // the command parameter; any other parameter is ignored.
            OpenXVariableSelectorCommand = new RelayCommand(
                x =>
                    {
                        var vm = x as VariableSelectorViewModel;
                        if (vm == null)
                        {
                            return;
                        }
                        vm.ClearSelectedVariables();
                    }

                );
            OpenYVariableSelectorCommand = new RelayCommand(
                x =>
                {
                    var vm = x as VariableSelectorViewModel;
                    if (vm == null)
                    {
                        return;
                    }
                    vm.ClearSelectedVariables();
                }

                );


            AddXVariableToSeriesCommand = new RelayCommand(
                x =>
                    {
                        // Only the first selected variable is used; with no selector or an empty
                        // selection the command returns before touching the axis.
                        var vm = x as VariableSelectorViewModel;
                        var item = vm is VariableSelectorViewModel
                                              ? vm.SelectedVariables
                                                  .FirstOrDefault()
                                              : null;
                        if (item == null)
                            return;

                        // The X axis gets a new wrapper around the chosen variable, replacing the
                        // previous one outright, and the parent then rebuilds the chart.
                        XAxisViewModel.VariableViewModel =
                            new ContainerVariableViewModel(item);

                            ParentViewModel.FullRefresh();
                        

                    }
                    );

            AddYVariableToSeriesCommand = new RelayCommand(
               x =>
               {
                   var vm = x as VariableSelectorViewModel;
                   var item = vm is VariableSelectorViewModel
                                         ? vm.SelectedVariables
                                             .FirstOrDefault()
                                         : null;
                   if (item == null)
                       return;

                   // Unlike the X path, the new wrapper is only a source: its model is copied into
                   // the existing analysis variable, so the parent keeps the same
                   // ContainerVariableViewModel instance and anything holding it sees the new
                   // values.
                   var tempAnyalyis = new ContainerVariableViewModel(item);
                   ContainerVariableViewModel.Model.CopyFrom(tempAnyalyis.Model);
                   ParentViewModel.FullRefresh();
               }
               );

            OpenEntitySelectorCommand = new RelayCommand(
                x =>
                    {

                        // Returns early when the parent has no Y axis, and again when the
                        // parameter is not the parent-type model whose identifiers seed the
                        // selector.
                        if (YAxisViewModel == null)
                        {
                            return;
                        }

                        TypePelriTecModel vm = x as TypePelriTecModel;

                        if (vm == null)
                        {
                            return;
                        }

                        // The selector is reset and then reloaded from the parent's identifier
                        // list, so it shows what the chart currently uses.
                        EntitySelectorViewModel.ClearSelection();
                        
                        // Identifiers with an empty EntityName are category selections and the
                        // rest are individual entities. For example, [category "Field A" with no
                        // name, entity "W-1"] gives one category and one entity.
                        List<EntityIdentifierViewModel> curentEntityId = vm.EntityIdentifierList.OfType<EntityIdentifierViewModel>()
                             .Where(xt => string.IsNullOrEmpty(xt.EntityName)).ToList(); 

                        List<EntityIdentifierViewModel> entityId = vm.EntityIdentifierList.OfType<EntityIdentifierViewModel>().Except(curentEntityId).ToList();

                        // Each category becomes a (label, type) pair, and the current-entity
                        // marker is labelled "Current" instead of its category value name.
                        EntitySelectorViewModel.SelectedCategories =
                            curentEntityId 
                                .Select(
                                    xm =>
                                    Tuple.Create(xm.IsCurrentEntity ? "Current" : xm.CategoryValueName,
                                    xm.CategoryType)).ToList();

                        EntitySelectorViewModel.SelectedEntities =
                           entityId
                               .Select(xt => xt.EntityIdentifier).ToList();
                    }
                );
            // Sends the selector's entities and categories to the parent and clears the builder's
            // production curve dictionary before the full refresh; it does nothing when the parent
            // has no analysis variable.
            AddEntitiesToCurveContainerCommand = new RelayCommand(x =>
                {
                    if (ContainerVariableViewModel == null)
                        return;
                    
                    ParentViewModel.UpdateEntyIdentifiers(EntitySelectorViewModel.SelectedEntities, EntitySelectorViewModel.SelectedCategories);
                    ParentViewModel.TypeWellBuilder.ClearProductionCurveDictionary();
                    ParentViewModel.FullRefresh();
                });
        }



        /// <summary>
        /// Rebuilds Variables and VariableNames from the workspace. The default date variable is
        /// dropped from the numeric list and the workspace's None variable is put at index 0; for
        /// numeric [Date, Oil, Gas] with Date as default this gives [None, Oil, Gas].
        /// </summary>
        public void RefreshVariables()
        {
            var dateVar = WorkspaceService.GetDefaultDateVariable();
            var variables = WorkspaceService.GetNumericVariables().Where(x => x.Name != dateVar.Name).Select(x => new VariableViewModel(x)).ToList();
            variables.Insert(0, new VariableViewModel(WorkspaceService.GetNoneVariable()));
            Variables = variables;

            // Names are taken from the same list, so VariableNames[i] always matches Variables[i].
            VariableNames = variables.Select(x => x.Name).ToList();

        }

        /// <summary>
        /// Turns each workspace category into an identifier carrying its value name and filter type
        /// name, then puts a "None" entry with CategoryType.None first.
        /// </summary>
        public void RefreshCategories()
        {
            List<EntityIdentifierViewModel> entityIdentifierViewModels = WorkspaceService.GetCategories().Select(category => new
                                                {
                                                    category,
                                                    categoryType = WorkspaceService.GetCategoryFilterType(category)
                                                }).Select(
                                                    c =>
                                                        new EntityIdentifierViewModel(new EntityIdentifier
                                                                                          {
                                                                                              CategoryValueName = c.category, 
                                                                                              CategoryTypeName = c.categoryType.ToString()
                                                                                          })).ToList();
            entityIdentifierViewModels.Insert(0,
                                              new EntityIdentifierViewModel(new EntityIdentifier
                                                                                {
                                                                                    CategoryValueName = "None",
                                                                                    CategoryTypeName =
                                                                                        CategoryType.None.ToString()
                                                                                }));
            // The same list instance is assigned to all three properties, so the category,
            // color-by and split-by choices always match and a change to one list shows in all of
            // them.
            Categories = entityIdentifierViewModels;
            ColorByCategories = entityIdentifierViewModels;
            SplitByCategories = entityIdentifierViewModels;
        }

        /// <summary>
        /// Resyncs the pane with the workspace, doing nothing once disposed. Entities and
        /// categories are rebuilt first, then variables, and last the X axis title is refreshed
        /// when an X axis exists.
        /// </summary>
        public void UpdateSelectorPane()
        {

            if (IsDisposed)
            {
                return;
            }
            HandleEntitiesChanged();
            HandleVariablesChanged();

            if (XAxisViewModel != null)
                XAxisViewModel.RefreshTitle();
        }

        private void HandleVariablesChanged()
        {
            RefreshVariables();
        }


        private void HandleEntitiesChanged()
        {
            // A fresh selector replaces the old one, dropping its selection; the setter notifies
            // bindings of the new instance.
            EntitySelectorViewModel = new EntitySelectorViewModel(true);

            RefreshCategories();
        }

    }
}
