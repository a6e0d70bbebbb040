/*
 * Code-behind for a dockable WPF container that hosts a bubble plot and connects its view model to
 * the docking host. When the data context becomes a BubblePlotContainerViewModel, the view hands
 * the inner plot view model a reference back to itself. It also listens for edit-mode changes,
 * asking the host through ResizeWindowHandler to maximize while editing and to show all otherwise.
 * Toolbar time-player messages move the plot's current date when the date lies in the plot's
 * range. Header title edits go to the view model and can be vetoed by a callback, and print calls
 * are forwarded to the inner BubblePlotView around a print helper.
 */
namespace Velroren.Production.Ofm.Charts.ScatterChart.Views
{
    using Common.Printing;
    using Velroren.Production.Ofm.Common.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using Velroren.Production.Ofm.Common.Dashboard;
    using ViewModels;
    using ViewPort.Interface;
    using ViewPort.Messages;

    /// <summary>
    /// Interaction logic for BubblePlotContainerView.xaml
    /// </summary>
    public partial class BubblePlotContainerView : IDockControlExtension, IDockControl, IDockHeader, IDisposable, INotifyPropertyChanged, IPrintable
    {
        /// <summary>
        /// Stays null until the data context is a BubblePlotContainerViewModel; ShowEditPanel and
        /// PostViewActivated use it without a check, so they expect that to have happened first.
        /// </summary>
        internal BubblePlotContainerViewModel _viewModel;
        #region Implement IDock interface

        public BubblePlotContainerView()
        {
            this.InitializeComponent();
            DataContextChanged += OnDataContextChanged;
            CanEditHeader = true;
        }

        /// <summary>
        /// Flipping edit mode raises IsInEditMode on the view model, which
        /// ViewModel_PropertyChanged turns into a window resize.
        /// </summary>
        private void ShowEditPanel(object sender, MouseButtonEventArgs e)
        {
            _viewModel.IsInEditMode = !_viewModel.IsInEditMode;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // The as-cast leaves _viewModel null for any other data context, and then nothing is
            // wired.
            _viewModel = DataContext as BubblePlotContainerViewModel;
            if (_viewModel == null) return;

            _viewModel.BubblePlotViewModel.View = this;

            if (_viewModel != null)
            {
                _viewModel.PropertyChanged += ViewModel_PropertyChanged;
            }
        }

        void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only IsInEditMode is handled, and only once a host has subscribed: entering edit
            // mode requests Maximum, leaving it requests ShowAll.
            if (e.PropertyName.Equals("IsInEditMode") && ResizeWindowHandler != null)
            {
                var size = _viewModel.IsInEditMode ? DockControlWindowSize.Maximum : DockControlWindowSize.ShowAll;
                ResizeWindowHandler(this, size);
            }
        }

        public event ResizeWindow ResizeWindowHandler;

        /// <summary>
        /// A newly added control opens in edit mode, which through the property-change handler also
        /// maximizes its window.
        /// </summary>
        public void PostViewActivated(DockControlStatus status)
        {
            if (status == DockControlStatus.Added)
            {
                _viewModel.IsInEditMode = true;
            }
        }

        /// <summary>
        /// Each read returns a new empty list, so this control offers no services and receives
        /// none.
        /// </summary>
        public IEnumerable<Velroren.Production.Ofm.Common.Dashboard.IServiceProvider> ServiceProviders 
        {
            get { return new List<Velroren.Production.Ofm.Common.Dashboard.IServiceProvider>(); }
        }

        public IEnumerable<IServiceReceiver> ServiceReceivers
        {
            get { return new List<IServiceReceiver>(); }
        }

        public void Dispose()
        {
        }
        public void Refresh()
        {
        }

        /// <summary>
        /// Always returns null. A message whose Source is this control's own view model is skipped,
        /// so the control does not react to its own date changes.
        /// </summary>
        public object RunToolbarMessage(ToolbarMessage message)
        {
            if (message is UpdateTimePlayerMessage)
            {
                var m = message as UpdateTimePlayerMessage;
                if (m.Source == _viewModel) return null;
                var date = m.timePlayerMessage.Date;

                // Dates outside DateRange, or a missing range, leave the plot unchanged.
                if (_viewModel?.BubblePlotViewModel.DateRange != null && _viewModel.BubblePlotViewModel.DateRange.Contains(date))
                {
                    // The flag is set only while CurrentDate is assigned and is cleared straight
                    // after, so anything that checks it sees it set just for this externally
                    // driven change.
                    _viewModel.BubblePlotViewModel.DoNotSendCurrentDataMessage = true;
                    _viewModel.BubblePlotViewModel.CurrentDate = date;
                    _viewModel.BubblePlotViewModel.DoNotSendCurrentDataMessage = false;
                }
            }
            return null;
        }


        #region DockControl Properties
        public bool IsActive { get; set; }

        public bool IsSelected { get; set; }

        public string ControlId { get; set; }

        public object DockParent { get; set; }

        private Boolean showPresentationModeBackingField;
        public Boolean ShowPresentationMode
        {
            get { return showPresentationModeBackingField; }
            set
            {
                showPresentationModeBackingField = value;
                OnPropertyChanged("ShowPresentationMode");
            }
        }

        public IDockControlManager DockControlManager { get; set; }

        public ImageSource HeaderImage { get; set; }

        public Func<string, bool> HeaderTitleUpdateCallback { get; set; }

        private string headerTitleBackingField;

        public string HeaderTitle
        {
            get
            {
                // A null or empty stored title falls back to ControlId.
                if (string.IsNullOrEmpty(headerTitleBackingField))
                {
                    return ControlId;
                }
                return headerTitleBackingField;
            }
            set
            {
                // The view model gets the value before the equality check and the veto, so it is
                // updated even when the header keeps its old title.
                if (_viewModel != null)
                {
                    _viewModel.Title = value;
                }               

                if (headerTitleBackingField == value) return;

                if (HeaderTitleUpdateCallback != null)
                {
                    // A false result leaves the stored title unchanged and raises no change
                    // notification.
                    if (!HeaderTitleUpdateCallback(value)) return; // if view model rejects title update, don't update it.
                }

                headerTitleBackingField = value;
                OnPropertyChanged("HeaderTitle");
            }
        }

        /// <summary>
        /// Works like the HeaderTitle setter but skips HeaderTitleUpdateCallback. It still raises
        /// the HeaderTitle change notification.
        /// </summary>
        public string HeaderTitleNoEvent
        {
            set
            {
                if (_viewModel != null)
                {
                    _viewModel.Title = value;
                }

                if (headerTitleBackingField == value) return;

                headerTitleBackingField = value;
                OnPropertyChanged("HeaderTitle");
            }
        }
        public Boolean CanEditHeader { get; set; }

        private Visibility dockHeaderVisibilityBackingField;
        public Visibility DockHeaderVisibility
        {
            get { return dockHeaderVisibilityBackingField; }
            set
            {
                dockHeaderVisibilityBackingField = value;
                OnPropertyChanged("DockHeaderVisibility");
            }
        }
        #endregion

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region IDockControl Implementation
        /// <summary>
        /// Forwards to the element's DataContext, so setting it through the interface also triggers
        /// OnDataContextChanged.
        /// </summary>
        object IDockControl.DataContext { get { return DataContext; } set { DataContext = value; } }
        #endregion IDockControl Implementation
        #endregion Implement IDock interface
        

        public void Print()
        {
            (BubblePlotView as IPrintable)?.Print();
        }

        private ViewModePrintHelper ViewModePrintHelper { get; set; }

        public void PrepareForPrinting()
        {
            // A new helper is built for each print run, before the inner view prepares.
            // CleanupAfterPrinting undoes the steps in reverse order: the inner view first, then
            // the helper.
            ViewModePrintHelper = new ViewModePrintHelper(this,
                _viewModel);
            ViewModePrintHelper?.PrepareForPrinting();
            (BubblePlotView as IPrintable)?.PrepareForPrinting();
        }

        public void PrepareForPrintingAfterPrintViewCreated()
        {
            (BubblePlotView as IPrintable)?.PrepareForPrintingAfterPrintViewCreated();
        }

        public void CleanupAfterPrinting()
        {
            (BubblePlotView as IPrintable)?.CleanupAfterPrinting();
            // The helper is null if PrepareForPrinting never ran, and then this step is skipped.
            ViewModePrintHelper?.CleanupAfterPrinting();
        }

        public String PrintTitle
        {
            // Mirrors HeaderTitle; assigned values are ignored.
            get { return HeaderTitle; }
            set { }
        }
    }
}
