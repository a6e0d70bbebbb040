/*
 * Wraps a bar chart analysis for the plugin host. The constructor builds the chart view model from
 * the analysis's bar chart, then an editor view model that shares that chart view model, then a
 * command strip bound back to this container. Refresh requests go to the chart view model only
 * while it is not locked. Edit mode, closing state and title only store their value and raise a
 * change notification. A docked pane is removed by raising a synthetic Delete key press on it.
 */
using System.Windows;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.BarChart.Utilities;
using Velroren.Production.Ofm.Charts.Common;
using static Velroren.Production.Ofm.Charts.Common.Constants;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.Printing;
using Velroren.Production.Ofm.Charts.Common.Utilities;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using Infragistics.Windows.DockManager.Events;
using System.Windows.Input;
using Infragistics.Controls.Charts;
using Infragistics.Windows.DockManager;

#pragma warning disable 1591

namespace Velroren.Production.Ofm.Charts.BarChart.ViewModels
{
    /// <summary>
    /// This is the view model used by the BarChart plugin
    /// </summary>
    public class BarChartContainerViewModel : OfmViewModelBase, ISupportCommanding, ISupportsEditMode
    {
        internal const string InEditModeProperty = "IsInEditMode";
        private bool _isInEditMode;
        private bool _isClosing;
        private string _title;
        private readonly ICommandStrip _commandStrip;
        
        public BarChartContainerViewModel(BarChartAnalysis analysis)
            : base(analysis, false)
        {
            AssociatedAnalysis = analysis;
            // The object initializer sets AssociatedAnalysis on the chart view model before the
            // next line hands it to the editor.
            BarChartViewModel = new BarChartViewModel(analysis.BarChart) { AssociatedAnalysis = analysis };
            EditorViewModel = new BarChartEditorViewModel(BarChartViewModel, analysis.BarChart);
            _commandStrip = new BarChartCommandStripViewModel(this);
        }

        public Analysis AssociatedAnalysis { get; private set; }

        public BarChartEditorViewModel EditorViewModel { get { return GetValue<BarChartEditorViewModel>(@"EditorViewModel"); } set { SetValue(value, @"EditorViewModel"); } }

        public BarChartViewModel BarChartViewModel { get { return GetValue<BarChartViewModel>(@"BarChartViewModel"); } set { SetValue(value, @"BarChartViewModel"); } }

        public bool IsLocked
        {
            // A missing chart view model counts as locked, so Update and UpdateForGlobalChange
            // skip the refresh instead of dereferencing null.
            get { return BarChartViewModel == null || BarChartViewModel.IsLocked; }
        }

        internal void Update(bool isCurrentEntityChanged = false)
        {
            if (!IsLocked)
            {
                // The flag tells the chart whether the refresh was caused by a change of the
                // current entity; it defaults to false.
                BarChartViewModel.Refresh(isCurrentEntityChanged);
            }
        }

        internal void UpdateForGlobalChange()
        {
            if (IsLocked)
            {
                return;
            }
            // A global change does a plain refresh and then also recomputes calculated variables,
            // which Update never does.
            BarChartViewModel.Refresh();
            BarChartViewModel.RefreshCalculatedVariables();
        }

        #region SupportsEditMode implementation

        public bool IsInEditMode
        {
            get { return _isInEditMode; }
            set
            {
                _isInEditMode = value;
                // The notification uses InEditModeProperty, whose value matches this property's
                // name, so bindings to IsInEditMode update.
                OnPropertyChanged(InEditModeProperty);
            }
        }

        #endregion

        public bool IsClosing
        {
            get { return _isClosing; }
            set
            {
                _isClosing = value;
                OnPropertyChanged(@"IsClosing");
            }
        }

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                OnPropertyChanged(@"Title");
            }
        }

        #region Overrides of OfmViewModelBase

        public override void Dispose()
        {
            BarChartViewModel.Dispose();
            base.Dispose();
        }

        protected override void PopulateModelToViewModel()
        {
        }

        protected override void PopulateVmToModelTranslationDictionary()
        {
        }

        #endregion

        #region Implementation of ISupportCommanding

        public ICommandStrip CommandStrip
        {
            get { return _commandStrip; }
        }

        public void RemoveSelectedDockControl(object parameter)
        {
            var pane = parameter as ContentPane;
            if (pane == null)
            {
                return;
            }

            // The pane receives a KeyDown routed event for Key.Delete with timestamp 0, so
            // whatever Delete handling the pane already has performs the removal. Anything that is
            // not a ContentPane is ignored.
            pane.RaiseEvent(
                new KeyEventArgs(
                    Keyboard.PrimaryDevice,
                    PresentationSource.FromVisual(pane),
                    0,
                    Key.Delete)
                {
                    RoutedEvent = Keyboard.KeyDownEvent
                });
        }

        public bool CanRemoveSelectedDockControl(object parameter)
        {
            // Mirrors the type test in RemoveSelectedDockControl, so the command is enabled
            // exactly when removal would act.
            return parameter is ContentPane;
        }

        #endregion

        #region Public Methods

        public void UpdateSelectorPane()
        {   
            // The editor reloads entity data first and variable data second.
            EditorViewModel.HandleEntitiesChanged();
            EditorViewModel.HandleVariablesChanged();
        }

        #endregion
    }
}
