/*
 * Supplies the bubble plot editor with the workspace's variables and categories, and with commands
 * that put a chosen variable on the plot's X axis or Y axis curve. The lists are rebuilt from the
 * workspace facade at construction and whenever RefreshVariables or RefreshCategories is called.
 * Each rebuild replaces the whole list so that change notifications fire. The add commands take a
 * variable selector view model as their parameter, assign its first selected variable to the axis,
 * and then ask the plot view model for a full refresh. The open commands only clear that
 * selector's earlier selection.
 */
using System.Linq;
using System.Windows.Input;
using System.Collections.Generic;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Common.Models;

namespace Velroren.Production.Ofm.Charts.ScatterChart.ViewModels
{
    public class BubblePlotEditorViewModel : ViewModelBase
    {
        #region Properties

        public ICommand AddXVariableToSeriesCommand { get; private set; }
        public ICommand OpenXVariableSelectorCommand { get; private set; }
        public ICommand AddYVariableToSeriesCommand { get; private set; }
        public ICommand OpenYVariableSelectorCommand { get; private set; }

        private List<VariableViewModel> _variables;
        public List<VariableViewModel> Variables
        {
            get { return _variables; }
            private set { _variables = value; OnPropertyChanged("Variables"); }
        }

        private List<EntityIdentifierViewModel> _categories;
        public List<EntityIdentifierViewModel> Categories
        {
            get { return _categories; }
            set { _categories = value; OnPropertyChanged("Categories"); }
        }

        private List<EntityIdentifierViewModel> _slimCategories;
        public List<EntityIdentifierViewModel> SlimCategories
        {
            get { return _slimCategories; }
            set { _slimCategories = value; OnPropertyChanged("SlimCategories"); }
        }

        /// <summary>
        /// Holds only a placeholder until RefreshVariables replaces it, which the constructor does
        /// straight away. After that it matches Variables entry for entry.
        /// </summary>
        private List<string> _variableNames = new List<string> { "None" };
        public List<string> VariableNames
        {
            get { return _variableNames; }
            set { _variableNames = value; OnPropertyChanged("VariableNames"); }
        }

        public bool ShowOptions
        {
            get { return GetValue<bool>("ShowOptions"); }
            set { SetValue(value, "ShowOptions"); }
        }
        #endregion

        private readonly BubblePlotViewModel _vm;

        #region Constructors

        public BubblePlotEditorViewModel(BubblePlotViewModel vm)
        {
            _vm = vm;
            Categories = new List<EntityIdentifierViewModel>();
            RefreshVariables();
            RefreshCategories();
            // Only raises a change notification named Curves, so bindings on that name re-read it.
            UpdateDimensionsCommand = new RelayCommand(x => OnPropertyChanged("Curves"));
            PrepareCommands();
        }

        private void PrepareCommands()
        {
            OpenXVariableSelectorCommand = new RelayCommand(x =>
            {
                var viewModel = x as VariableSelectorViewModel;
                // Any parameter that is not a variable selector makes the command do nothing.
                if (viewModel == null)
                {
                    return;
                }
                viewModel.ClearSelectedVariables();
            });

            OpenYVariableSelectorCommand = new RelayCommand(x =>
            {
                var viewModel = x as VariableSelectorViewModel;
                if (viewModel == null)
                {
                    return;
                }
                viewModel.ClearSelectedVariables();
            });

            AddXVariableToSeriesCommand = new RelayCommand(x =>
            {
                var variableSelectorViewModel = x as VariableSelectorViewModel;
                if (variableSelectorViewModel == null)
                {
                    return;
                }
                // Only the first selected variable is used. With no selection, nothing changes and
                // no refresh happens.
                var selectedVariable = variableSelectorViewModel.SelectedVariables.FirstOrDefault();

                if (selectedVariable != null)
                {
                    // The axis view model is read through from the plot view model, so this
                    // assignment changes the plot's own X axis before the full refresh.
                    XAxisViewModel.VariableViewModel = new ContainerVariableViewModel(selectedVariable);

                    _vm.FullRefresh();
                }
            });

            AddYVariableToSeriesCommand = new RelayCommand(x =>
            {
                var variableSelectorViewModel = x as VariableSelectorViewModel;
                if (variableSelectorViewModel == null)
                {
                    return;
                }
                var selectedVariable = variableSelectorViewModel.SelectedVariables.FirstOrDefault();

                if (selectedVariable != null)
                {
                    // For the Y side, the variable is set on the axis's curve rather than on the
                    // axis itself.
                    YAxisViewModel.Curve.VariableViewModel = new ContainerVariableViewModel(selectedVariable);

                    _vm.FullRefresh();
                }
            });
        }
        #endregion

        public void RefreshVariables()
        {
            var dateVar = WorkspaceService.GetDefaultDateVariable();
            // Keeps the numeric variables other than the default date variable. For example,
            // numeric [Date, Oil, Gas] with Date as the default leaves Oil and Gas. The none
            // variable is then inserted at index 0, so Variables is [none, Oil, Gas] and
            // VariableNames holds their names in the same order.
            var variables = WorkspaceService.GetNumericVariables().Where(x=>x!=dateVar).Select(x => new VariableViewModel(x)).ToList();
            variables.Insert(0, new VariableViewModel(WorkspaceService.GetNoneVariable()));
            Variables = variables;
            VariableNames = variables.Select(x => x.Name).ToList();
        }

        public void RefreshCategories()
        {
            // Each workspace category is paired with its filter type, whose ToString becomes the
            // type name. A None entry of the Stats type is then put first, so categories [Field,
            // Zone] give [None, Field, Zone].
            var categoryStats = WorkspaceService.GetCategories().Select(category => new { category, categoryType = WorkspaceService.GetCategoryFilterType(category) }).Select(b => new EntityIdentifierViewModel(new EntityIdentifier { CategoryValueName = b.category, CategoryTypeName = b.categoryType.ToString() })).ToList();
            categoryStats.Insert(0, new EntityIdentifierViewModel(new EntityIdentifier { CategoryValueName = "None", CategoryTypeName = CategoryType.Stats.ToString() }));
            Categories = categoryStats;
            // Runs the same query again without the None entry, so for [Field, Zone]
            // SlimCategories is just [Field, Zone]. The workspace is queried a second time rather
            // than the list above being reused.
            var filterHistory = WorkspaceService.GetCategories().Select(category => new { category, categoryType = WorkspaceService.GetCategoryFilterType(category) }).Select(b => new EntityIdentifierViewModel(new EntityIdentifier { CategoryValueName = b.category, CategoryTypeName = b.categoryType.ToString() })).ToList();
            SlimCategories = filterHistory;
        }

        #region Helper Properties
        /// <summary>
        /// Resolved from OfmServices on every access rather than held in a field.
        /// </summary>
        private IWorkspaceFacade WorkspaceService { get { return OfmServices.WorkspaceFacade; } }
        #endregion

        public Charts.Common.ViewModels.XAxisViewModel XAxisViewModel
        {
            get { return _vm.XAxisViewModel; }
        }

        public Charts.Common.ViewModels.ScatterYAxisViewModel YAxisViewModel
        {
            get { return _vm.YAxisViewModel; }
        }

        public ICommand UpdateDimensionsCommand { get; }
   }
}
