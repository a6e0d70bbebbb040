using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;

using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.AnnotationManager.Models;
using Velroren.Production.Ofm.Charts.AnnotationManager.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Annotations;

namespace Velroren.Production.Ofm.Charts.AnnotationManager
{
    /// <summary>
    /// The AnnotationManager class.
    /// </summary>
    [OfmAnalysisAttribute("Annotation Manager", "", "", "", @"Velroren.Production.Ofm.Charts.AnnotationManager.Properties.Resources/annotation_manager", @"Velroren.Production.Ofm.Charts.AnnotationManager.Properties.Resources/annotation_manager", AnalysisInstances.Legacy)]
    public class AnnotationManager : Analysis<AnnotationManager>
    {
        private AnnotationManagerViewModel _viewModel;
        private AnnotationManagerView _view;

        /// <summary>
        /// Initializes a new instance of the <see cref="AnnotationManager"/> class.
        /// </summary>
        public AnnotationManager()
        {
            // Setting a default model means Initialize always has a model to pass to the view
            // model.
            AnnotationManagerModel = new AnnotationManagerModel();
        }

        /// <summary>
        /// The AnnotationManager
        /// </summary>
        public AnnotationManagerModel AnnotationManagerModel
        {
            // The string key must match the name registered in CreateOfmType, or the stored value
            // will not be found.
            get { return GetPropertyValue<AnnotationManagerModel>("AnnotationManagerModel"); }
            set { SetPropertyValue(value, "AnnotationManagerModel"); }
        }

        /// <summary>
        /// Initializes the specified status.
        /// </summary>
        /// <param name="status">The status.</param>
        protected override void Initialize(IStatus status)
        {
            // Set up view model
            _viewModel = new AnnotationManagerViewModel(AnnotationManagerModel);

            // The view is created in CreateView, so this assumes CreateView has already run before
            // Initialize.
            _view.DataContext = _viewModel;


            // Any change of any kind to these shared data types refreshes the annotation list,
            // because annotations may depend on them.
            SubscribeToNotifications(x => GlobalChangeUpdate(), @"\Category", ChangeAction.AnyAction);
            SubscribeToNotifications(x => GlobalChangeUpdate(), @"\CategoryValue", ChangeAction.AnyAction);
            SubscribeToNotifications(x => GlobalChangeUpdate(), @"\Completion", ChangeAction.AnyAction);
            SubscribeToNotifications(x => GlobalChangeUpdate(), @"\Wellbore", ChangeAction.AnyAction);
            SubscribeToNotifications(x => GlobalChangeUpdate(), @"\PatternSet", ChangeAction.AnyAction);
            SubscribeToNotifications(x => GlobalChangeUpdate(), @"\Pattern", ChangeAction.AnyAction);
            SubscribeToNotifications(x => GlobalChangeUpdate(), @"\FilterArchive", ChangeAction.AnyAction);

            SubscribeToNotifications(x => GlobalChangeUpdate(), @"\PatternSet", ChangeAction.AnyAction);
            SubscribeToNotifications(x => GlobalChangeUpdate(), @"\Pattern", ChangeAction.AnyAction);
            SubscribeToNotifications(x => GlobalChangeUpdate(), @"\Color", ChangeAction.AnyAction);
            SubscribeToNotifications(x => GlobalChangeUpdate(), @"\GlobalSettings", ChangeAction.AnyAction);
        }


        private void GlobalChangeUpdate()
        {
            GlobalChangeUpdateInternal();
        }


        private void GlobalChangeUpdateInternal()
        {
            // Notifications can arrive after the view model is disposed or before it exists, so
            // both cases are skipped here.
            if (_viewModel != null && !_viewModel.IsDisposed)
                UpdateResults();
        }

        private void UpdateResults()
        {
            // A locked view model is not refreshed; the lock state is checked again on every call,
            // so a later change will refresh it once it is unlocked.
            if (IsNoActionRequiredOnViewModel)
                return;

            _viewModel.UpdateAnnotationCollection();
        }

        /// <summary>
        ///     Check whether  the view model is locked or Disposed or not
        /// </summary>
        private bool IsNoActionRequiredOnViewModel
        {
            get
            {
                // Null is checked first, so the other two checks never touch a missing view model.
                return _viewModel == null || _viewModel.IsLocked || _viewModel.IsDisposed;
            }
        }



        /// <summary>
        /// Handles the Event when the current entity is changed
        /// </summary>
        /// <param name="status">Status of the change request</param>
        protected override void HandleCurrentEntityChanged(IStatus status)
        {
            // Entity changes skip the outer null and disposed check, but this guard already covers
            // both.
            UpdateResults();
        }


        protected override void HandleCurrentFilterChanged(IStatus status)
        {
            // A filter change uses the same refresh path as the shared-data notifications.
            GlobalChangeUpdateInternal();
        }


        /// <summary>
        /// Handles the Event when the Category List is changed
        /// </summary>
        /// <param name="status">Status of the change request</param>
        protected override void HandleCurrentCategoryChanged(IStatus status)
        {
            UpdateResults();
        }

        /// <summary>
        /// Creates the view.
        /// </summary>
        /// <param name="viewHandleBuilder">The view handle builder.</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        protected override ViewHandle CreateView(ViewHandleBuilder viewHandleBuilder, IStatus status)
        {
            _view = new AnnotationManagerView();

            return viewHandleBuilder.SetUIElementHandle(_view);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The view model may be null if Initialize never ran.
            _viewModel?.Dispose();
        }

        /// <summary>
        /// Creates the type used to store and instantiate instances of this plug-in.
        /// </summary>
        /// <param name="typeBuilder">The type builder to use to define the type.</param>
        protected override void CreateOfmType(OfmTypeBuilder<AnnotationManager> typeBuilder)
        {
            // The model is saved with the plug-in instance but is hidden from the properties pane
            // and the ribbon.
            typeBuilder.AddProperty(x => x.AnnotationManagerModel, "AnnotationManagerModel").SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
