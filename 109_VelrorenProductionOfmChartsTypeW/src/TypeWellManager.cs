/*
 * Hosts a type well editing view as an OFM analysis plug-in and keeps its model in a persisted
 * analysis property. Initialize wraps the model in a view model and binds it to the view that
 * CreateView built, so CreateView must run first. Initialize also subscribes to global settings
 * changes. Global settings, entity, filter and category changes all lead to UpdateResults, which
 * refreshes the view model's type well collection unless the view model is missing, locked or
 * disposed. On disposal the user may be asked to save before the view model is disposed.
 */
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.TypeWellManager.Models;
using Velroren.Production.Ofm.Charts.TypeWellManager.ViewModels;
using Velroren.Production.Ofm.Charts.TypeWellManager.Views;
using Velroren.Production.Common.Diagnostics;

namespace Velroren.Production.Ofm.Charts.TypeWellManager
{
    /// <summary>
    /// TypeWellManager provides user interface to view modify and Save TypeWells,
    /// </summary>
    [OfmAnalysis("Type Well Manager", "", "", "", @"Velroren.Production.Ofm.Charts.TypeWellManager.Properties.Resources/type-well-manager", @"Velroren.Production.Ofm.Charts.TypeWellManager.Properties.Resources/type-well-manager")]
    public class TypeWellManager : Analysis<TypeWellManager>
    {
        private TypeWellManagerViewModel _viewModel;
        private TypeWellManagerView _view;
        public TypeWellManager()
        {
            // Gives the property a model before Initialize wraps it in the view model.
            TypeWellManagerModel = new TypeWellManagerModel();
        }

        public TypeWellManagerModel TypeWellManagerModel
        {
            get { return GetPropertyValue<TypeWellManagerModel>(nameof(TypeWellManagerModel)); }
            set { SetPropertyValue<TypeWellManagerModel>(value, nameof(TypeWellManagerModel)); }
        }

        protected override void Initialize(IStatus status)
        {
            _viewModel = new TypeWellManagerViewModel(TypeWellManagerModel);
            // _view is assigned only in CreateView, so this throws if CreateView has not run yet.
            _view.DataContext = _viewModel;
            // Any change under the GlobalSettings path triggers a refresh, and the notification
            // argument is ignored.
            SubscribeToNotifications(x => GlobalChangeUpdate(),
               "\\GlobalSettings", ChangeAction.All);
        }

        private void GlobalChangeUpdate()
        {
            GlobalChangeUpdateInternal();
        }

        private void GlobalChangeUpdateInternal()
        {
            if(_viewModel != null && !_viewModel.IsDisposed)
            {
                UpdateResults();
            }
        }

        private void UpdateResults()
        {
            if (IsNoActionRequiredOnViewModel)
                return;
            _viewModel.UpdateTypeWellCollection();
        }

        private bool IsNoActionRequiredOnViewModel
        {
            get
            {
                // While the view model is locked, refresh requests simply return, so they are
                // dropped rather than replayed later.
                return _viewModel == null || _viewModel.IsLocked || _viewModel.IsDisposed;
            }
        }

        protected override void HandleCurrentEntityChanged(IStatus status)
        {
            UpdateResults();
        }

        protected override void HandleCurrentFilterChanged(IStatus status)
        {
            GlobalChangeUpdateInternal();
        }

        protected override void HandleCurrentCategoryChanged(IStatus status)
        {
            UpdateResults();
        }

        protected override ViewHandle CreateView(ViewHandleBuilder viewHandleBuilder, IStatus status)
        {
            _view = new TypeWellManagerView();
            return viewHandleBuilder.SetUIElementHandle(_view);
        }
        protected override void Dispose(bool disposing)
        {
            // The prompt appears only when CanSaveAll is true; choosing No skips saving, and the
            // view model is disposed either way.
            if (_viewModel != null && _viewModel.CanSaveAll)
            {
                var promptStatus = System.Windows.MessageBox.Show("Save changes before close the view?",
                "Confirm save", System.Windows.MessageBoxButton.YesNo,
                 System.Windows.MessageBoxImage.Exclamation);
                if (promptStatus == System.Windows.MessageBoxResult.Yes)
                    _viewModel?.HandleSaveTypeWells();
            }
            _viewModel?.Dispose();
        }

        protected override void CreateOfmType(OfmTypeBuilder<TypeWellManager> typeBuilder)
        {
            // Registers the model as a type property while hiding it from both the properties pane
            // and the ribbon.
            typeBuilder
               .AddProperty(x => x.TypeWellManagerModel)
               .SetShowInPropertiesPane(false)
               .SetShowInRibbon(false);
        }
    }
}
