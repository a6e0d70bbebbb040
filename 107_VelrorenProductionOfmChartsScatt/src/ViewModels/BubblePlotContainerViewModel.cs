/*
 * Owns the bubble plot's view models for one scatter chart analysis: the plot view model built
 * from the analysis's bubble plot, an editor over that plot, and the command strip that drives
 * both. Edit mode, closing state and title are plain flags that raise change notifications for
 * bindings, and the command strip listens for the edit-mode one. A docked pane is deleted by
 * sending it a synthetic Delete key press rather than by removing it directly.
 */
using System.Windows;
using System.Windows.Input;
using Infragistics.Windows.DockManager;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Printing;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.ScatterChart.ViewModels
{
    public class BubblePlotContainerViewModel : OfmViewModelBase, ISupportCommanding, ISupportsEditMode
    {
        /// <summary>
        /// IsInEditMode raises this property name and the command strip's handler compares against
        /// it, so both must use this constant to stay in step.
        /// </summary>
        internal const string InEditModeProperty = "IsInEditMode";

        public BubblePlotContainerViewModel(ScatterChartAnalysis analysis) : base(analysis, false)
        {
            AssociatedAnalysis = analysis;
            // Order matters here. The editor and the command strip both take this plot view model,
            // and the command strip's constructor throws if it is still null.
            BubblePlotViewModel = new BubblePlotViewModel(analysis.BubblePlot) { AssociatedAnalysis = analysis };
            EditorViewModel = new BubblePlotEditorViewModel(BubblePlotViewModel);
            _commandStrip = new BubblePlotCommandStripViewModel(this);
        }

        public Analysis AssociatedAnalysis { get; private set; }
        
        public BubblePlotEditorViewModel EditorViewModel
        {
            get { return GetValue<BubblePlotEditorViewModel>("EditorViewModel"); }
            set { SetValue(value, "EditorViewModel"); }
        }

        public BubblePlotViewModel BubblePlotViewModel
        {
            get { return GetValue<BubblePlotViewModel>("BubblePlotViewModel"); }
            set { SetValue(value, "BubblePlotViewModel"); }
        }

        public bool IsLocked
        {
            // Counts as locked when no plot view model exists.
            get { return (BubblePlotViewModel == null) || BubblePlotViewModel.IsLocked; }
        }

        /// <summary>
        /// Refreshes the variables and categories for the editor.
        /// Useful for when bubble plot is not in edit mode and so the list of variables is not accurate.
        /// Call this when entering edit mode to ensure the correct list of variables are present.
        /// </summary>
        internal void RefreshSelectorPane()
        {
            EditorViewModel.RefreshVariables();
            EditorViewModel.RefreshCategories();
        }
        
        private bool isInEditMode;
        public bool IsInEditMode
        {
            get { return isInEditMode; }
            set
            {
                // There is no equality check, so the notification is raised on every assignment,
                // even when the value is unchanged.
                isInEditMode = value;
                OnPropertyChanged(InEditModeProperty);
            }
        }

        private bool _isClosing = false;
        public bool IsClosing
        {
            get { return _isClosing; }
            set
            {
                _isClosing = value;
                OnPropertyChanged("IsClosing");
            }
        }

        private string _title;
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                OnPropertyChanged("Title");
            }
        }

        public override void Dispose()
        {
            // Disposes the plot view model first and then the base, so the plot view model must
            // still be set at this point.
            BubblePlotViewModel.Dispose();
            base.Dispose();
        }

        protected override void PopulateModelToViewModel()
        { }

        #region ISupportCommanding Implementation

        protected override void PopulateVmToModelTranslationDictionary()
        {
            
        }
        private readonly ICommandStrip _commandStrip;
        public ICommandStrip CommandStrip
        {
            get { return _commandStrip; }
        }

        public void RemoveSelectedDockControl(object parameter)
        {
            if (parameter is ContentPane)
            {
                var contentPane = parameter as ContentPane;
                // Builds a key-down event for the Delete key from the primary keyboard, sourced
                // from the pane's presentation source, and raises it on the pane so the pane's own
                // Delete handling runs. Any other parameter type is ignored.
                contentPane.RaiseEvent(new KeyEventArgs(Keyboard.PrimaryDevice, PresentationSource.FromVisual(contentPane), 0, Key.Delete) { RoutedEvent = Keyboard.KeyDownEvent });
            }

            return;
        }

        #endregion

        /// <summary>
        /// Gates the delete command: it returns true only for a ContentPane, which is the only case
        /// RemoveSelectedDockControl acts on.
        /// </summary>
        public bool CanRemoveSelectedDockControl(object parameter)
        {
            return parameter is ContentPane;
        }
    }
}
