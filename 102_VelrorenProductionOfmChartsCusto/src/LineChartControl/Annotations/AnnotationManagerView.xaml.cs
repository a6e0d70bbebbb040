/*
 * Hosts an annotation grid (dataGrid) as a dockable panel and binds it to an
 * AnnotationManagerViewModel taken from DataContext. Grid events such as selection, filtering,
 * column moves, key presses and button clicks become view-model calls. These store the grid's
 * customizations in RowFilterString, update the filtered annotation list and HasSelection, and
 * delete, edit or email annotations. View-model PropertyChanged notifications flow the other way:
 * they scroll the grid, switch the filter UI, open the color/column editor dialog, resize the dock
 * window and rebuild chart series in the enclosing MultiViewPortControl. Dispose unhooks the
 * handlers wired in the constructor and in DataContextChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;
using Velroren.Production.Ofm.Charts.ViewPort;
using Velroren.Production.Ofm.Common.Controls;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Images;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Common.Views;
using Velroren.Production.Ofm.Charts.Common.Utilities;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Dashboard;
using System.Text;
using Velroren.Production.Ofm.Charts.ViewPort.Interface;
using Velroren.Production.Ofm.Charts.ViewPort.Messages;
using Velroren.Production.Ofm.Common.Interfaces;
using IServiceProvider = Velroren.Production.Ofm.Common.Dashboard.IServiceProvider;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Annotations
{
    public partial class AnnotationManagerView : UserControl, IDockControlExtension, IDockControl, IDockHeader, IDisposable, INotifyPropertyChanged
    {
        #region Properties And Locals

        /// <summary>
        /// Guard flag, set when a custom filter selection control opens and cleared when that
        /// control unloads, so only one such control is created at a time.
        /// </summary>
        private bool _isCustomFilterSelectionOpen;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is disposed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is disposed; otherwise, <c>false</c>.
        /// </value>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Gets or sets the view model.
        /// </summary>
        /// <value>
        /// The view model.
        /// </value>
        public AnnotationManagerViewModel ViewModel { get; set; }

        /// <summary>
        ///  Gets or sets the display window for the color coding editor.
        /// </summary>
        internal TabbedDisplayWindow DisplayWindow { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AnnotationManagerView"/> class.
        /// </summary>
        public AnnotationManagerView()
        {
            InitializeComponent();

            // These two handlers keep ViewModel.RowFilterString and the grid's saved
            // customizations in step: layout creation restores them, and field moves write them
            // back.
            dataGrid.FieldLayoutInitialized += dataGrid_LayoutInitialized;
            dataGrid.FieldPositionChanged += dataGrid_FieldPositionChanged;

            // ViewModel follows DataContext through this handler, which also moves the
            // PropertyChanged subscription from the old view model to the new one.
            DataContextChanged += AnnotationManagerView_DataContextChanged;
            dataGrid.RecordFilterDropDownPopulating += dataGrid_RecordFilterDropDownPopulating;

            // The header title is not editable, so it keeps the value from HeaderTitle, which
            // falls back to ControlId.
            CanEditHeader = false;
            // Builds the combo box tooltip from whichever category items are already checked, or
            // uses the combo's EmptyText when none are.
            UpdateCategoryFilterComboBoxTooltip();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// The finalizer also runs Dispose, which detaches the handlers and sets IsDisposed.
        /// </summary>
        ~AnnotationManagerView() { Dispose(); }

        #endregion

        #region Event Handlers

        private void AnnotationManagerView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Detach from the previous view model so that its notifications no longer reach this
            // view after the DataContext is replaced.
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= viewModel_PropertyChanged;
            }

            // A DataContext of any other type leaves ViewModel null, and most handlers below then
            // return without doing anything.
            ViewModel = e.NewValue as AnnotationManagerViewModel;

            if (ViewModel != null)
            {
                ViewModel.PropertyChanged += viewModel_PropertyChanged;
            }
        }

        /// <summary>
        /// Dispatches view-model notifications by property name, and ignores names not listed. The
        /// early returns in IsVisible and DateChanged end the handler just as break would, because
        /// no code follows the switch.
        /// </summary>
        private void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "IsSelected":
                    {
                        var annotationManagerViewModel = sender as AnnotationManagerViewModel;

                        // Scrolls the most recently selected annotation into view; a sender that
                        // is not the manager view model passes null.
                        dataGrid.BringDataItemIntoView(annotationManagerViewModel?.LastSelectedAnnotationViewModel, false);
                        break;
                    }

                case "IsFilterRecordVisible":
                    // FilterRecord shows a filter row above the records, while LabelIcons shows
                    // filter icons in the column headers instead.
                    dataGrid.FieldLayoutSettings.FilterUIType = ViewModel.IsFilterRecordVisible ? FilterUIType.FilterRecord : FilterUIType.LabelIcons;

                    break;

                case "IsColumnEditorVisible":

                    // The flag works as a one-shot request: the dialog opens and the flag is then
                    // reset to false, so the next request raises a fresh notification.
                    if (ViewModel.IsColumnEditorVisible)
                    {
                        // One tab each for type, priority and status color coding, plus a column
                        // chooser bound to this grid.
                        var viewmodels = new List<ISupportTitle>
                        {
                            new AnnotationTypeColorManagerViewModel(),
                            new AnnotationPriorityColorManagerViewModel(),
                            new AnnotationStatusColorManagerViewModel(),
                            new ColumnChooserViewModel(dataGrid) {Title = "Column Picker"},
                        };

                        // The dialog opens only when the facade's runtime type is exactly
                        // WorkspaceService; with any other type the flag is still reset below.
                        if (OfmServices.WorkspaceFacade.GetType() == typeof(WorkspaceService))
                        {
                            // On this path ShowDialog is modal, so execution resumes only after
                            // the editor window is closed.
                            ShowDialog(viewmodels, "Annotation Editor", 350);
                        }

                        ViewModel.IsColumnEditorVisible = false;
                    }

                    break;

                case "IsVisible":

                    // Without a ResizeWindowHandler subscriber there is no one to resize the dock
                    // window.
                    if (ViewModel == null || ResizeWindowHandler == null)
                    {
                        return;
                    }

                    GraphViewModelBase graphViewModel = null;
                    // The graph view model is the DataContext of the first UserControl under the
                    // enclosing MultiViewPortControl that implements IDockControlExtension, when
                    // that DataContext is a GraphViewModelBase.
                    MultiViewPortControl multiViewPortControl = this.FindVisualAncestor<MultiViewPortControl>();

                    if (multiViewPortControl != null)
                    {
                        graphViewModel = multiViewPortControl.FindVisualChildren<UserControl>()
                                                             .OfType<IDockControlExtension>()?
                                                             .FirstOrDefault()?.DataContext as GraphViewModelBase;
                    }

                    DockControlWindowSize size;
                    // While the graph is in edit mode the size is always Custom, whatever
                    // IsVisible holds; otherwise visible maps to Normal and hidden to Closed.
                    if (graphViewModel != null && graphViewModel.IsInEditMode)
                    {
                        size = DockControlWindowSize.Custom;
                    }
                    else
                    {
                        size = ViewModel.IsVisible ? DockControlWindowSize.Normal : DockControlWindowSize.Closed;
                    }

                    ResizeWindowHandler(this, size);
                    break;
                // On a date change the edits are saved before the chart series are rebuilt, so the
                // rebuilt series read the updated annotations.
                case "DateChanged":

                    var mp = this.FindVisualAncestor<MultiViewPortControl>();
                    if (mp == null)
                    {
                        return;
                    }

                    var childControl = mp.FindVisualChildren<UserControl>()
                        .OfType<IDockControlExtension>()?
                        .FirstOrDefault()?.DataContext as GraphViewModelBase;

                    if (childControl == null)
                    {
                        return;
                    }

                    ViewModel.SaveUpdatedAnnotations();
                    childControl.RebuildSeriesData();
                    
                    break;
            }
        }

        /// <summary>
        /// Opens a TabbedDisplayWindow and dims the enclosing MultiViewPortControl to half opacity
        /// while it is open. With isUnitTest the window opens non-modally, so opacity is restored
        /// straight away; otherwise the modal call blocks until the window closes.
        /// </summary>
        internal void ShowDialog(object dataContext, string title = "", int width = 450, bool isUnitTest = false)
        {
            // This resource dictionary is merged into the window below, so the window's content
            // can use the dialog templates it holds.
            Uri resourceUri = new Uri("pack://application:,,,/Velroren.Production.Ofm.Charts.CustomSeries;component/Styles/DialogTemplates.xaml", UriKind.RelativeOrAbsolute);

            var multiViewPortControl = dataGrid.FindVisualAncestor<MultiViewPortControl>();
            if (multiViewPortControl != null)
            {
                multiViewPortControl.Opacity = 0.5;
            }

            // DisplayWindow keeps a reference to the most recently opened editor window.
            DisplayWindow = new TabbedDisplayWindow();
            // Sets the owner to this control's host window and positions the window relative to
            // this control.
            SetWindowParent(DisplayWindow);
            DisplayWindow.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = resourceUri });
            DisplayWindow.ShowInTaskbar = true;
            // When called from the IsColumnEditorVisible case, the DataContext is the list of
            // ISupportTitle tab view models.
            DisplayWindow.DataContext = dataContext;
            // INSTANTIATING DISPLAY WINDOW
            DisplayWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            DisplayWindow.Title = title;
            DisplayWindow.Width = width;
            DisplayWindow.WindowStyle = WindowStyle.ToolWindow;

            if (isUnitTest)
            {
                DisplayWindow.Show();
            }
            else
            {
                // Topmost keeps the modal editor above other windows until it is closed.
                DisplayWindow.Topmost = true;
                DisplayWindow.ShowDialog();
            }

            if (multiViewPortControl != null)
            {
                multiViewPortControl.Opacity = 1;
            }
        }

        /// <summary>
        /// Every field's filter drop-down is pruned to a fixed list of date-style entries. Matching
        /// on DisplayText is exact and case-sensitive, so the "(All)" entry, which has two trailing
        /// spaces, must match the grid's text character for character.
        /// </summary>
        private void dataGrid_RecordFilterDropDownPopulating(object sender, RecordFilterDropDownPopulatingEventArgs e)
        {
            var validDateItems = "(All)  ,This Year,Last Year,Year To Date,January,February,March,April,May,June,July,August,September,October,November,December".Split(',');

            e.DropDownItems.RemoveAll(x => validDateItems.Contains(x.DisplayText) == false);
        }

        private void dataGrid_FieldPositionChanged(object sender, FieldPositionChangedEventArgs e)
        {
            if (ViewModel == null)
            {
                return;
            }

            // SaveCustomizations serializes the grid's layout and filter state into a string;
            // dataGrid_LayoutInitialized loads it back from RowFilterString.
            ViewModel.RowFilterString = dataGrid.SaveCustomizations();
        }

        /// <summary>
        /// Flips add mode on the view model; nothing changes when annotations are read-only or
        /// there is no view model.
        /// </summary>
        private void ToggleAdd_OnClick(object sender, RoutedEventArgs e)
        {
            if (OfmServices.AnnotationServicesFacade.IsAnnotationReadOnly)
            {
                return;
            }

            if (ViewModel == null)
            {
                return;
            }

            var isAddEnabled = ViewModel.IsAddEnabled;
            ViewModel.IsAddEnabled = !isAddEnabled;
        }

        /// <summary>
        /// Collects the data items of the selected grid records and skips records that are not
        /// DataRecords, for example group rows.
        /// </summary>
        private void Delete_OnClick(object sender, RoutedEventArgs e)
        {
            // We need to delete only viewmodels, because core respository manage delete annotation and handle all internal datacontext 
            List<AnnotationViewModel> selectedAnnotationsCollection = dataGrid.SelectedItems.Records.Cast<Record>()
              .Select(item => new { item, dataRecord = item as DataRecord })
              .Where(a => a.dataRecord != null)
              .Select(a => a.dataRecord.DataItem as AnnotationViewModel).ToList();

            DeleteSelectedAnnotations(selectedAnnotationsCollection);
        }

        private void Refresh_OnClick(object sender, RoutedEventArgs e)
        {
            // Reloads the annotation collection from the view model when one is set.
            ViewModel?.UpdateAnnotationCollection();
        }

        private void DataGrid_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key runs the same path as the Delete button; the key event is not marked
            // handled, so the grid still receives it.
            if (e.Key == Key.Delete)
            {
                // We need to delete only viewmodels, because core respository manage delete annotation and handle all internal datacontext 
                List<AnnotationViewModel> selectedAnnotationsCollection = dataGrid.SelectedItems.Records.Cast<Record>()
                  .Select(item => new { item, dataRecord = item as DataRecord })
                  .Where(a => a.dataRecord != null)
                  .Select(a => a.dataRecord.DataItem as AnnotationViewModel).ToList();

                DeleteSelectedAnnotations(selectedAnnotationsCollection);
            }
        }

        /// <summary>
        /// Focus moves off the grid to the combo box before saving, so a cell that is still being
        /// edited loses focus first.
        /// </summary>
        private void DataGrid_OnMouseLeave(object sender, MouseEventArgs e)
        {
            if (ViewModel == null)
            {
                return;
            }

            try
            {
                this.CategoryFilterComboBox.Focus();

                ViewModel.SaveUpdatedAnnotations();
            }
            catch (Exception exception)
            {
                // Save errors are shown to the user and are not rethrown.
                MessageBox.Show(exception.Message, "Update annotation(s)", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Checks read-only mode, the view model and the list, keeps only items with IsSelected,
        /// asks for confirmation, then deletes one at a time. An exception stops the loop, so
        /// annotations deleted before it stay deleted and the rest remain.
        /// </summary>
        private void DeleteSelectedAnnotations(IEnumerable<AnnotationViewModel> selectedAnnotationsCollection)
        {
            // Enumerates the input once, into a list that the checks below reuse.
            List<AnnotationViewModel> viewModels = selectedAnnotationsCollection.ToList();

            if (OfmServices.AnnotationServicesFacade.IsAnnotationReadOnly)
            {
                return;
            }

            if (ViewModel == null)
            {
                return;
            }

            if (!viewModels.Any())
            {
                return;
            }

            // We need to delete only annotation models where we selected
            List<AnnotationViewModel> viewModelsSelectedForDelete = viewModels.Where(p => p.IsSelected).ToList();

            if (!viewModelsSelectedForDelete.Any())
            {
                return;
            }

            var result = MessageBox.Show("This will DELETE the selected annotation(s). \nDo you want to proceed?",
                                         "Confirm deletion", System.Windows.MessageBoxButton.YesNo,
                                         System.Windows.MessageBoxImage.Warning);
            // Any answer other than Yes cancels, including closing the message box.
            if (result != MessageBoxResult.Yes)
            {
                return;
            }

            try
            {
                foreach (var viewModel in viewModelsSelectedForDelete)
                {
                    ViewModel.DeleteAnnotation(viewModel);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show($"Failed to delete selected annotation(s).\nError: " +
                                $"{exception.Message}.", "Delete annotation(s)", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// HasSelection is true when at least one grid-selected annotation has IsSelected; the
        /// event arguments are never read, which is why OnLeftMouseDownDataRecord can pass null.
        /// </summary>
        private void DataGrid_OnSelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            if (ViewModel == null)
            {
                return;
            }

            // We need to handle only annotation models where we selected
            List<AnnotationViewModel> viewModelsSelectedForAction = dataGrid
                .SelectedItems.Records.Cast<Record>()
                .Select(item => new { item, dataRecord = item as DataRecord })
                .Where(a => a.dataRecord != null)
                .Select(a => a.dataRecord.DataItem as AnnotationViewModel).ToList();

            ViewModel.HasSelection = viewModelsSelectedForAction.Any(item => item.IsSelected);
        }

        private void DataGrid_OnRecordsInViewChanged(object sender, RecordsInViewChangedEventArgs e)
        {
            // Skipped while annotations are being rebuilt, so the filtered list and HasSelection
            // are left as they are during a rebuild.
            if (ViewModel == null || ViewModel.AnnotationsInRebuild)
            {
                return;
            }

            // We need to handle only annotation models where we selected
            List<AnnotationViewModel> viewModelsSelectedForAction = dataGrid.RecordManager
                .GetFilteredInDataRecords().Cast<Record>()
                .Select(item => new { item, dataRecord = item as DataRecord })
                .Where(a => a.dataRecord != null)
                .Select(a => a.dataRecord.DataItem as AnnotationViewModel).ToList();

            ViewModel.UpdateFilteredAnnotations(viewModelsSelectedForAction);
            // Unlike DataGrid_OnSelectedItemsChanged, HasSelection here is computed over all
            // filtered-in records rather than over the grid selection.
            ViewModel.HasSelection = viewModelsSelectedForAction.Any(item => item.IsSelected);
        }

        /// <summary>
        /// The first opening sets the flag and hooks Unloaded; further openings are cancelled until
        /// that control unloads and clears the flag.
        /// </summary>
        private void OnCustomFilterSelectionControlOpening(object sender,
            CustomFilterSelectionControlOpeningEventArgs e)
        {
            if (_isCustomFilterSelectionOpen)
            {
                // cancel to prevent the particular control associated with the editor from being created
                e.Cancel = true;
            }
            else
            {
                _isCustomFilterSelectionOpen = true;
                e.Control.Unloaded += OnUnloadedControl;
            }
        }

        private void OnUnloadedControl(object sender, RoutedEventArgs eventArgs)
        {
            _isCustomFilterSelectionOpen = false;
        }

        private void DataGrid_OnRecordFilterChanged(object sender, RecordFilterChangedEventArgs e)
        {
            if (ViewModel == null)
            {
                return;
            }

            // Filter changes are stored in RowFilterString in the same way as field moves.
            ViewModel.RowFilterString = dataGrid.SaveCustomizations();
        }

        void dataGrid_LayoutInitialized(object sender, RoutedEventArgs e)
        {
            // Restores saved customizations once the field layout exists; with an empty string or
            // no view model the grid keeps its defaults.
            if (string.IsNullOrEmpty(ViewModel?.RowFilterString) == false)
            {
                dataGrid.LoadCustomizations(ViewModel.RowFilterString, default(CustomizationType));
            }
        }

        private void OnLeftMouseDownDataRecord(object sender, MouseButtonEventArgs e)
        {
            // Clicking a record recomputes HasSelection from the current grid selection.
            DataGrid_OnSelectedItemsChanged(this, null);
        }

        /// <summary>
        /// A right-click on the label of a field that supports color coding attaches a new context
        /// menu with Apply and Clear items, replacing any menu the label had; other right-clicks
        /// change nothing.
        /// </summary>
        private void DataGrid_OnMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            var labelPresenter = (e.OriginalSource as DependencyObject).FindVisualAncestor<LabelPresenter>();
            if (ViewModel == null || labelPresenter?.Field == null || !ViewModel.IsColorCodingSupported(labelPresenter.Field.Name))
            {
                return;
            }

            labelPresenter.ContextMenu = new ContextMenu();
            labelPresenter.ContextMenu.Items.Add(CreateApplyMenuItem(ViewModel, labelPresenter.Field.Name));
            labelPresenter.ContextMenu.Items.Add(CreateClearMenuItem(ViewModel, labelPresenter.Field.Name));
        }

        /// <summary>
        /// The command captures the view model and the field name when the menu is built, and is
        /// enabled while the field supports color coding.
        /// </summary>
        private static UIElement CreateApplyMenuItem(AnnotationManagerViewModel viewModel, string fieldName)
        {
            return new MenuItem()
            {
                Header = "Apply color coding",
                ToolTip = "Apply color coding on the selected annotation property",
                Command = new RelayCommand(x => viewModel.ApplyColor(fieldName),
                                           x => viewModel.IsColorCodingSupported(fieldName))
            };
        }

        /// <summary>
        /// Clear needs color coding to be enabled as well as supported for the field.
        /// </summary>
        private static UIElement CreateClearMenuItem(AnnotationManagerViewModel viewModel, string fieldName)
        {
            var image = new BitmapImage(Images.Resources.DeleteIcon);
            // Freezing makes the bitmap read-only, so WPF can share it without change tracking.
            image.Freeze();

            return new MenuItem()
            {
                Header = "Clear color coding",
                ToolTip = "Clear color coding on the colored annotation property",
                Icon = new Image()
                {
                    Source = image,
                    Width = 12,
                    Height = 12,
                    Stretch = Stretch.Fill,
                },
                Command = new RelayCommand(x => viewModel.ClearColor(fieldName),
                                           x => viewModel.IsColorCodingSupported(fieldName) && viewModel.IsColorCodingEnabled)
            };
        }

        private void Hyperlink_OnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                // Starts the link's absolute URI through the shell; any failure, including a
                // malformed target, is reported as an invalid URL.
                if (string.IsNullOrEmpty(e.Uri.AbsoluteUri) == false)
                {
                    Process.Start(e.Uri.AbsoluteUri);
                }
            }
            catch (Exception)
            {
                MessageBox.Show($"The URL '{e.Uri}' is invalid", "Launch URL", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Finds the annotation for the cell that was clicked and opens the URL dialog for it. The
        /// dialog is prefilled only when both UrlName and Url are non-empty. OK trims both values
        /// before storing them, and Cancel closes without changes.
        /// </summary>
        private void AddEditUrl_OnClick(object sender, RoutedEventArgs e)
        {
            var cellValuePresenter = (e.OriginalSource as DependencyObject).FindVisualAncestor<CellValuePresenter>();
            var annotatonViewModel = cellValuePresenter?.Record?.DataItem as AnnotationViewModel;
            if (annotatonViewModel == null)
            {
                return;
            }

            UrlEntryDialog diag;
            if (string.IsNullOrEmpty(annotatonViewModel.UrlName) == false && string.IsNullOrEmpty(annotatonViewModel.Url) == false)
            {
                diag = new UrlEntryDialog(annotatonViewModel.UrlName, annotatonViewModel.Url);
            }
            else
            {
                diag = new UrlEntryDialog();
            }

            SetWindowParent(diag);
            diag.CancelAction = () => diag.Close();
            diag.OkAction = (urlName, url) =>
            {
                annotatonViewModel.UrlName = urlName.Trim();
                annotatonViewModel.Url = url.Trim();
                diag.Close();
            };
            diag.ShowDialog();
        }

        /// <summary>
        /// The window is centred horizontally over this control, and its bottom edge sits at the
        /// control's top. Example: control at screen (100,200), ActualWidth 600, window 450×300
        /// gives Left 100+300−225=175 and Top 200−300=−100.
        /// </summary>
        private void SetWindowParent(OfmToolWindow window)
        {
            window.Owner = Window.GetWindow(this);

            Point relativePoint = this.PointToScreen(new Point(0d, 0d));
            window.Left = relativePoint.X + (this.ActualWidth / 2 - window.Width / 2);
            window.Top = relativePoint.Y - window.Height;
        }

        /// <summary>
        /// Emails the selected annotations together with (label, name) pairs for the exported
        /// columns, ordered by their position in the grid.
        /// </summary>
        private void Email_OnClick(object sender, RoutedEventArgs e)
        {
            List<AnnotationViewModel> viewModelsSelectedForAction = dataGrid.SelectedItems.Records.Cast<Record>()
                .Select(item => new { item, dataRecord = item as DataRecord })
                .Where(a => a.dataRecord != null)
                .Select(a => a.dataRecord.DataItem as AnnotationViewModel).ToList();

            var fieldLayout = dataGrid.FieldLayouts.First();
            // True when any field sits in a nonzero column that differs from its Index. Example: a
            // field with Index 2 shown in column 3 makes it true, and ordering then uses
            // ActualPosition.Column.
            var initialOrderChanged = fieldLayout.Fields.Any(f => f.ActualPosition.Column != 0 && f.ActualPosition.Column != f.Index);

            // Includes only fields whose Visibility equals this control's own Visibility, and
            // pairs each field's label text with its name.
            var columnsToExport = (from Field f in fieldLayout.Fields.Where(f => f.Visibility == this.Visibility).OrderBy(f => GetFieldPosition(f, initialOrderChanged))
                                  select new KeyValuePair<string, string>(f.Label.ToString(), f.Name)).ToList();

            try
            {
                // Errors from sending are shown in a message box and are not rethrown.
                EmailAnnotations.SendEmail(viewModelsSelectedForAction, columnsToExport);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Email annotation(s)", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Returns the field's original Index unless columns were reordered, in which case it
        /// returns the displayed column.
        /// </summary>
        private static int GetFieldPosition(Field field, bool initialOrderChanged)
        {
            if (!initialOrderChanged)
            {
                return field.Index;
            }

            return field.ActualPosition.Column;
        }
        #endregion

        /// <summary>
        /// Gets or sets a value indicating whether this control is the active control.
        /// </summary>
        /// <value></value>
        public bool IsSelected { get; set; }

        /// <summary>
        /// Gets or sets the dock parent for the control.
        /// </summary>
        /// <value></value>
        public object DockParent { get; set; }

        private bool showPresentationModeBackingField;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in presentation mode.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show presentation mode]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowPresentationMode
        {
            get { return showPresentationModeBackingField; }
            set
            {
                showPresentationModeBackingField = value;
                // Raised on every set, even when the value does not change.
                OnPropertyChanged("ShowPresentationMode");
            }
        }

        /// <summary>
        /// A Dock Control must have a IDockControlManager reference.
        /// </summary>
        public IDockControlManager DockControlManager { get; set; }

        /// <summary>
        /// Gets or sets the header image source
        /// </summary>
        public System.Windows.Media.ImageSource HeaderImage { get; set; }

        /// <summary>
        /// Callback delegate signature to invoke to determine if the header title has changed
        /// </summary>
        public Func<string, bool> HeaderTitleUpdateCallback { get; set; }

		/// <summary>
		/// This name also serves as ControlId and as the fallback header title.
		/// </summary>
		internal const string ControlName = "Annotations";

        private string _headerTitleBackingField;

        /// <summary>
        /// Gets or sets the header title
        /// </summary>
        public string HeaderTitle
        {
            get
            {
                // A null or empty title falls back to ControlId, which is always "Annotations".
                if (string.IsNullOrEmpty(_headerTitleBackingField))
                {
                    return ControlId;
                }

                return _headerTitleBackingField;
            }
            set
            {
                if (_headerTitleBackingField != value)
                {
                    // The callback can veto the change: a false result leaves the title unchanged
                    // and raises no notification.
                    if (HeaderTitleUpdateCallback != null)
                    {
                        var result = HeaderTitleUpdateCallback(value);
                        if (!result)
                        {
                            return;
                        }
                    }

                    _headerTitleBackingField = value;
                    OnPropertyChanged("HeaderTitle");
                }
            }
        }

        /// <summary>
        /// Gets or Sets the header title without firing the header title update callback
        /// </summary>
        public string HeaderTitleNoEvent
        {
            // Write-only setter that skips HeaderTitleUpdateCallback but still raises HeaderTitle.
            set
            {
                if (_headerTitleBackingField == value)
                {
                    return;
                }

                _headerTitleBackingField = value;
                OnPropertyChanged("HeaderTitle");
            }
        }

        private System.Windows.Visibility dockHeaderVisibilityBackingField;

        /// <summary>
        /// Gets or Sets the control header title
        /// </summary>
        public System.Windows.Visibility DockHeaderVisibility
        {
            get { return dockHeaderVisibilityBackingField; }
            set
            {
                dockHeaderVisibilityBackingField = value;
                OnPropertyChanged("DockHeaderVisibility");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control display title is editable.
        /// </summary>
        public bool CanEditHeader { get; set; }

        /// <summary>
        /// Handle a toolbar message from the UI toolbar host container.
        /// </summary>
        /// <param name="message">
        /// The ToolbarMessage.
        /// </param>
        /// <returns>
        /// User defined return data.
        /// </returns>
        public object RunToolbarMessage(ToolbarMessage message)
        {
            // No toolbar messages are handled here.
            return null;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// When a plug-in window is active, the state of the window button is hilite.
        /// </summary>
        /// <value></value>
        public bool IsActive
        {
            // Always reports inactive; the setter ignores its value.
            get { return false; }
            set { }
        }

        /// <summary>
        /// Gets or sets the control id.
        /// </summary>
        /// <value></value>
        public string ControlId
        {
            // ControlId is fixed; assignments are ignored.
            get { return ControlName; }
            set { }
        }

        /// <summary>
        /// Performs tear down on this instance.
        /// </summary>
        public void Dispose()
        {
            // Unregister events
            if (dataGrid != null)
            {
                // The DataContextChanged handler is detached only inside this dataGrid null check.
                dataGrid.FieldLayoutInitialized -= dataGrid_LayoutInitialized;
                dataGrid.FieldPositionChanged -= dataGrid_FieldPositionChanged;
                DataContextChanged -= AnnotationManagerView_DataContextChanged;
                dataGrid.RecordFilterDropDownPopulating -= dataGrid_RecordFilterDropDownPopulating;
            }

            if (ViewModel != null)
            {
                // Stops notifications from the current view model reaching this view.
                ViewModel.PropertyChanged -= viewModel_PropertyChanged;
            }

            IsDisposed = true;
        }

        void IDockControl.Refresh()
        {
        }

        /// <summary>
        /// Event to resize the containing dock window if needed
        /// </summary>
        public event ResizeWindow ResizeWindowHandler;

        /// <summary>
        /// Callback occurring after the Dock Control has been made the Active Window
        /// </summary>
        public void PostViewActivated(DockControlStatus status)
        {
        }

        private IEnumerable<IServiceProvider> _serviceProviders;

        /// <summary>
        /// Gets or sets the list of service providers for the control.
        /// </summary>
        /// <value></value>
        public IEnumerable<IServiceProvider> ServiceProviders
        {
            get
            {
                // The list is built lazily, once a view model exists, and holds that instance; it
                // is not rebuilt if ViewModel changes later, and it stays null while there is no
                // view model.
                if (_serviceProviders == null && ViewModel != null)
                {
                    _serviceProviders = new List<IServiceProvider>
                    {
                        ViewModel
                    };
                }

                return _serviceProviders;
            }
        }

        /// <summary>
        /// Gets or sets the list of service receivers for the control.
        /// </summary>
        /// <value></value>
        public IEnumerable<IServiceReceiver> ServiceReceivers
        {
            // A new empty list is returned on each call.
            get { return new List<IServiceReceiver>(); }
        }

        /// <summary>
        /// PropertyChanged Event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            // The local copy keeps a handler that is removed between the check and the call from
            // causing a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// On opening, the "All" item shows as checked when every other item is checked, which is
        /// also the case when "All" is the only item.
        /// </summary>
        private void XamComboEditor_OnDropDownOpening(object sender, CancelEventArgs e)
        {
            var items = GetCategoryFilterViewModels();

            var allCheckBoxModel = items.FirstOrDefault(p => p.CategoryFilterValue.Equals("All"));

            if (allCheckBoxModel == null)
            {
                return;
            }

            if (items.Where(p => !p.CategoryFilterValue.Equals("All")).All(p => p.IsChecked))
            {
                allCheckBoxModel.IsChecked = true;
            }
        }

        /// <summary>
        /// On closing, a checked "All" is expanded into checking every other item and is then
        /// unchecked. Example: All, A and B with only All checked ends as A and B checked, with
        /// tooltip "A" and "B" on separate lines.
        /// </summary>
        private void XamComboEditor_OnDropDownClosed(object sender, EventArgs e)
        {
            var items = GetCategoryFilterViewModels();

            var allCheckBoxModel = items.FirstOrDefault(p => p.CategoryFilterValue.Equals("All"));

            if (allCheckBoxModel == null)
            {
                UpdateCategoryFilterComboBoxTooltip();
                return;
            }

            if (allCheckBoxModel.IsChecked == false)
            {
                UpdateCategoryFilterComboBoxTooltip();
                return;
            }

            allCheckBoxModel.IsChecked = false;
            foreach (var model in items.Where(p => !p.CategoryFilterValue.Equals("All")))
            {
                model.IsChecked = true;
            }

            UpdateCategoryFilterComboBoxTooltip();
        }

        private void UpdateCategoryFilterComboBoxTooltip()
        {
            var sb = new StringBuilder();
            foreach (var model in GetCategoryFilterViewModels().Where(p => p.IsChecked))
            {
                if (sb.Length > 0)
                {
                    sb.AppendLine();
                }

                sb.Append(model.CategoryFilterValue);
            }

            // The tooltip lists the checked values one per line, or shows the combo's EmptyText
            // when nothing is checked.
            this.CategoryFilterComboBox.ToolTip = sb.Length > 0 ? sb.ToString() : CategoryFilterComboBox.EmptyText;
        }

        private IList<CategoryFilterViewModel> GetCategoryFilterViewModels()
        {
            // Unwraps each combo item's Data and keeps only CategoryFilterViewModel instances.
            return this.CategoryFilterComboBox.Items.Select(i => i.Data).OfType<CategoryFilterViewModel>().ToList();
        }

        #region IDockControl Members

        /// <summary>
        /// Forwards to the element's own DataContext, so setting it through the interface also
        /// raises DataContextChanged and updates ViewModel.
        /// </summary>
        object IDockControl.DataContext
        {
            get
            {
                return DataContext;
            }

            set
            {
                DataContext = value;
            }
        }

        #endregion
    }
}
