/*
 * Backs the mapping editor panel for a MappingViewModel. Edit mode and the layer collection are
 * read from and written to the parent. The variable and category choice lists are built from the
 * workspace facade, always with a None entry at index 0. The constructor fills both lists, and
 * they can be rebuilt later by calling the refresh methods again.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Mapping.ViewModel
{
    public class MappingEditorViewModel : ViewModelBase, IDisposableObject
    {
        /// <summary>
        /// This is the single source for IsInEditMode and Layers; both properties read it on every
        /// access.
        /// </summary>
        public readonly MappingViewModel ParentViewModel;

        public MappingEditorViewModel(MappingViewModel parentViewModel)
        {
            ParentViewModel = parentViewModel;
            Categories = new List<EntityIdentifierViewModel>();

            RefreshVariables();
            RefreshCategories();

            // The command only raises Layers, so bindings re-read the parent's collection.
            UpdateDimensionsCommand = new RelayCommand(x =>
            {
                OnPropertyChanged("Layers");
            });
        }

        #region Properties

        public bool IsInEditMode
        {
            get { return ParentViewModel.IsInEditMode; }
            // The value is stored on the parent, and this setter raises a notification on every
            // assignment, even when the value is unchanged.
            set
            {
                ParentViewModel.IsInEditMode = value;
                OnPropertyChanged("IsInEditMode");
            }
        }

        private List<EntityIdentifierViewModel> _categories;
        public List<EntityIdentifierViewModel> Categories
        {
            get { return _categories; }
            set
            {
                _categories = value;
                OnPropertyChanged("Categories");
            }
        }

        /// <summary>
        /// The constructor's RefreshVariables call replaces this starting list before the object is
        /// handed out.
        /// </summary>
        private List<string> _variableNames = new List<string>() { "None" };
        public List<string> VariableNames
        {
            get
            {
                return _variableNames;
            }
            set
            {
                _variableNames = value;
                OnPropertyChanged("VariableNames");
            }
        }

        private List<VariableViewModel> variablesBackingField;
        public List<VariableViewModel> Variables
        {
            get { return variablesBackingField; }
            set
            {
                variablesBackingField = value;
                OnPropertyChanged("Variables");
            }
        }

        public bool ShowOptions
        {
            get { return GetValue<bool>("ShowOptions"); }
            set { SetValue(value, "ShowOptions"); }
        }

        #endregion

        #region Public Commands
        public System.Windows.Input.ICommand UpdateDimensionsCommand { get; }

        #endregion

        #region Public Methods

        public void RefreshVariables()
        {
            var defaultDate = WorkspaceService.GetDefaultDateVariable();
            // The default date variable is left out by reference identity. For example, numeric
            // variables [D, A, B], where D is the default date, become [None, A, B] after the
            // insert on the next line.
            var variables = WorkspaceService.GetNumericVariables().Where(x => !ReferenceEquals(x, defaultDate)).Select(x => new VariableViewModel(x)).ToList();
            variables.Insert(0, new VariableViewModel(WorkspaceService.GetNoneVariable()));
            
            // The built list is published through Variables, and its names through VariableNames.
            Variables = variables;
            VariableNames = variables.Select(x => x.Name).ToList();
        }

        public void RefreshCategories()
        {
            // Each category name is paired with its filter type, and that type's text is stored
            // beside the name in a new EntityIdentifier.
            var categories = WorkspaceService.GetCategories().Select(category => new
                        {
                            category,
                            categoryType = WorkspaceService.GetCategoryFilterType(category)
                        }).Select(a =>
                        new EntityIdentifierViewModel(new EntityIdentifier()
                        {
                            CategoryValueName = a.category,
                            CategoryTypeName = a.categoryType.ToString()
                        })).ToList();

            // With None placed first, index 0 is the no-category choice, matching the None entry
            // in the variable list.
            categories.Insert(0, new EntityIdentifierViewModel(new EntityIdentifier()
            {
                CategoryValueName = "None",
                CategoryTypeName = CategoryType.None.ToString()
            }));
            Categories = categories;
        }

        /// <summary>
        /// The facade is looked up on each access, so a replaced OfmServices.WorkspaceFacade is
        /// used on the next refresh.
        /// </summary>
        private static IWorkspaceFacade WorkspaceService
        {
            get
            {
                return OfmServices.WorkspaceFacade;
            }
        } 

        #endregion

        public GeoSeriesCollectionViewModel Layers
        {
            get { return ParentViewModel.Layers; }
        }

        public void Dispose()
        {
            // Only the flag is set; the lists are kept and nothing is released on the parent.
            IsDisposed = true;
        }


        public bool IsDisposed { get; set; }
    }
}
