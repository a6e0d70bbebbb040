/*
 * Shows type-well results in an Infragistics data grid inside a dock container, and turns grid,
 * menu and view-model events into view-model updates, plugin calls and modal dialogs. The
 * constructor wires the grid handlers, and the data-context handler keeps a PropertyChanged
 * subscription on the current TypeWellManagerViewModel, whose flag changes open the property
 * editor or the add dialog. Row context-menu handlers find the TypeWellResultViewModel behind the
 * clicked row, then edit, delete or export it and push changes through PluginManagerFacade. Filter
 * and layout changes are saved from the grid into the view model's filter strings and reloaded
 * when the field layout initializes.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;
using Microsoft.Win32;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Charts.Common.Algorithm;
using Velroren.Production.Ofm.Charts.Common.Utilities;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.TypeWellManager.ViewModels;
using Velroren.Production.Ofm.Charts.ViewPort;
using Velroren.Production.Ofm.Charts.ViewPort.Interface;
using Velroren.Production.Ofm.Charts.ViewPort.Messages;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Controls;
using Velroren.Production.Ofm.Common.Dashboard;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Models;
using static Velroren.Production.Ofm.Common.OfmServices;
using Velroren.Production.Ofm.Common.Utilities;
using IServiceProvider = Velroren.Production.Ofm.Common.Dashboard.IServiceProvider;

namespace Velroren.Production.Ofm.Charts.TypeWellManager.Views
{
    public partial class TypeWellManagerView : IDockControlExtension, IDockControl, IDockHeader, IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Set while a custom filter selection control is open, so a second one is refused until
        /// the first one unloads.
        /// </summary>
        private bool _isCustomFilterSelectionOpen;

        /// <summary>
        /// Also returned as ControlId, and so used as the header title whenever no title has been
        /// set.
        /// </summary>
        internal const string ControlName = "My TypeWell Manager";

        public bool IsDisposed { get; private set; }

        public TypeWellManagerViewModel ViewModel { get; set; }

        internal TabbedDisplayWindow DisplayWindow { get; set; }

        public TypeWellManagerView()
        {
            InitializeComponent();
            // Each of these four subscriptions is removed again in Dispose.
            dataGrid.FieldLayoutInitialized += dataGrid_LayoutInitialized;
            dataGrid.FieldPositionChanged += dataGrid_FieldPositionChanged;
            DataContextChanged += TypeWellManagerView_DataContextChanged;
            dataGrid.RecordFilterDropDownPopulating += dataGrid_RecordFilterDropDownPopulating;
            CanEditHeader = false;
        }

        ~TypeWellManagerView()
        {
            Dispose();
        }

        /// <summary>
        /// Moves the PropertyChanged subscription from the old view model to the new one, so only
        /// the current DataContext can open dialogs. A DataContext that is not a
        /// TypeWellManagerViewModel leaves ViewModel null, and the handlers that check for null
        /// then do nothing.
        /// </summary>
        void TypeWellManagerView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= viewModel_PropertyChanged;
            }

            ViewModel = e.NewValue as TypeWellManagerViewModel;

            if (ViewModel != null)
            {
                ViewModel.PropertyChanged += viewModel_PropertyChanged;
            }
        }
        /// <summary>
        /// Opens a TabbedDisplayWindow bound to dataContext and merges the dialog templates from a
        /// pack URI so that its content can find them. The enclosing MultiViewPortControl is dimmed
        /// to half opacity, and because ShowDialog blocks, full opacity comes back only after the
        /// window closes.
        /// </summary>
        internal void ShowDialog(object dataContext, string title = "", int width = 450, int height = 500, bool isUnitTest = false)
        {
            var sp = new Uri(@"pack://application:,,,/Velroren.Production.Ofm.Charts.CustomSeries;component/Styles/DialogTemplates.xaml", UriKind.RelativeOrAbsolute);

            // Null when the view is not hosted inside a MultiViewPortControl, in which case no
            // dimming is done.
            var chartAreaHost = dataGrid.FindVisualAncestor<MultiViewPortControl>();
            if (chartAreaHost != null)
            {
                chartAreaHost.Opacity = 0.5;
            }

            DisplayWindow = new TabbedDisplayWindow();
            SetWindowParent(DisplayWindow);
            DisplayWindow.Resources.MergedDictionaries.Add(new ResourceDictionary
            {
                Source = sp
            });
            DisplayWindow.ShowInTaskbar = true;
            DisplayWindow.DataContext = dataContext;
            DisplayWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            DisplayWindow.Title = title;
            DisplayWindow.Width = width;
            DisplayWindow.Height = height;
            DisplayWindow.WindowStyle = WindowStyle.ToolWindow;

            // In test mode Show returns at once without blocking, so the opacity is restored
            // straight away and the window is not made topmost.
            if (isUnitTest)
            {
                DisplayWindow.Show();
            }
            else
            {
                DisplayWindow.Topmost = true;
                DisplayWindow.ShowDialog();
            }
            if (chartAreaHost != null)
            {
                chartAreaHost.Opacity = 1;
            }


        }


        /// <summary>
        /// Uses the same dim-then-restore pattern as ShowDialog, but for a TypeWellAddNewDialog
        /// that is always modal and topmost.
        /// </summary>
        internal void ShowAddNewTypeWellDialog()
        {
            var chartAreaHost = dataGrid.FindVisualAncestor<MultiViewPortControl>();
            if (chartAreaHost != null)
            {
                chartAreaHost.Opacity = 0.5;
            }

            TypeWellAddNewDialog displayWindow = new TypeWellAddNewDialog();
            SetWindowParent(displayWindow);
            displayWindow.ShowInTaskbar = true;
            displayWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            displayWindow.WindowStyle = WindowStyle.ToolWindow;
            displayWindow.Topmost = true;
            displayWindow.ShowDialog();
            if (chartAreaHost != null)
            {
                chartAreaHost.Opacity = 1;
            }

        }

        /// <summary>
        /// Makes the window owned by the window hosting this view. It centres the window
        /// horizontally over the view and puts its vertical centre on the view's top edge. For
        /// example, with the view at screen point (100, 200), ActualWidth 800 and a window width of
        /// 400, Left = 100 + 400 - 200 = 300 and Top = 200 - height / 2.
        /// </summary>
        void SetWindowParent(OfmToolWindow window)
        {
            window.Owner = Window.GetWindow(this);
            Point positionOnScreen = this.PointToScreen(new Point(0, 0));
            window.Left = positionOnScreen.X +
                          (ActualWidth / 2) -
                          (window.Width / 2);
            window.Top = positionOnScreen.Y -
                         (window.Height / 2);
        }
        /// <summary>
        /// Handles three view-model property names, compared as literal strings, and ignores every
        /// other property change.
        /// </summary>
        void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsFilterRecordVisible")
            {
                // True shows a filter row above the records, and false shows filter icons in the
                // column labels.
                dataGrid.FieldLayoutSettings.FilterUIType = ViewModel.IsFilterRecordVisible
                    ? FilterUIType.FilterRecord
                    : FilterUIType.LabelIcons;
            }
            else if (e.PropertyName == "IsColumnEditorVisible")
            {
                // All eight comment properties go to the name editor entry, which is the first
                // item in the editor's data context.
                var typeWellPropertyViewModels = new List<TypeWellPropertyViewModel>
                {
                    ViewModel.MetaDataViewModel.TypeWellComments1,
                    ViewModel.MetaDataViewModel.TypeWellComments2,
                    ViewModel.MetaDataViewModel.TypeWellComments3,
                    ViewModel.MetaDataViewModel.TypeWellComments4,
                    ViewModel.MetaDataViewModel.TypeWellComments5,
                    ViewModel.MetaDataViewModel.TypeWellComments6,
                    ViewModel.MetaDataViewModel.TypeWellComments7,
                    ViewModel.MetaDataViewModel.TypeWellComments8
                };
                var dataContext = new List<ISupportTitle>
                {
                    new TypeWellPropertyNameViewModel(typeWellPropertyViewModels),
                    ViewModel.MetaDataViewModel.TypeWellComments5,
                    ViewModel.MetaDataViewModel.TypeWellComments6,
                    ViewModel.MetaDataViewModel.TypeWellComments7,
                    ViewModel.MetaDataViewModel.TypeWellComments8,
                    ViewModel.MetaDataViewModel.Version
                };
                // Blocks until the property editor window is closed.
                ShowDialog(dataContext, "Property Editor", width: 400, height: 600, isUnitTest: false);
            }
            else if (e.PropertyName == "IsAddNewTypeWellDialogVisible")
            {
                ShowAddNewTypeWellDialog();
            }
        }

        /// <summary>
        /// Keeps only the listed date entries in a column's filter drop-down. Matching on
        /// DisplayText is exact and case-sensitive through array Contains, so any other entry is
        /// removed.
        /// </summary>
        void dataGrid_RecordFilterDropDownPopulating(object sender, RecordFilterDropDownPopulatingEventArgs e)
        {
            var validDateItems = "(All)  ,This Year,Last Year,Year To Date,January,February,March,April,May,June,July,August,September,October,November,December".Split(',');
            e.DropDownItems.RemoveAll(x => !validDateItems.Contains(x.DisplayText));
        }

        /// <summary>
        /// Saves the grid customizations into the view model after a column is moved, so that
        /// dataGrid_LayoutInitialized can restore them later.
        /// </summary>
        void dataGrid_FieldPositionChanged(object sender, FieldPositionChangedEventArgs e)
        {
            if (ViewModel == null)
            {
                return;
            }
            ViewModel.RowFilterString = dataGrid.SaveCustomizations();
            ViewModel.ColumnFilterString = dataGrid.SaveCustomizations();
        }

        /// <summary>
        /// Appends an Arps segment to the type well in the clicked row. The sender must be a
        /// MenuItem whose DataContext is the row's cell area, and any other sender or data item
        /// makes it return without doing anything.
        /// </summary>
        void AddTypeWellSegment_OnClick(object sender, RoutedEventArgs e)
        {
            var menuItem = sender as MenuItem;
            if (menuItem == null)
            {
                return;
            }
            var record = (menuItem.DataContext as DataRecordCellArea)?.DataContext as DataRecord;
            var viewModel = record?.DataItem as TypeWellResultViewModel;
            if (viewModel == null)
            {
                return;
            }
            // Copied into a list so a segment can be added, and then the whole Segments value is
            // assigned back.
            var results = viewModel.Model.Segments.ToList();
            // All rate and volume parameters of the new segment start at zero.
            var defaultParam = new ArpsParameters();
            defaultParam.SetValue("qi", 0);
            defaultParam.SetValue("Di", 0);
            defaultParam.SetValue("b", 0);
            defaultParam.SetValue("EUR", 0);
            // The start time is now, as an OLE Automation date, or one month after the last
            // segment's end if a segment exists. For example, an end on the 15th gives a start on
            // the 15th of the next month, and AddMonths clamps the 31st to the last day of a
            // shorter month.
            var ti = DateTime.Now.ToOADate();
            var lastSegment = results.LastOrDefault();
            if (lastSegment != null)
            {
                var te = DateTime.FromOADate(lastSegment.GetParameter("te").Value);
                te = te.AddMonths(1);
                ti = te.ToOADate();
            }
            defaultParam.SetValue("ti", ti);
            defaultParam.SetValue("te", DateTime.Now.ToOADate());
            // Turns each stored name/value pair into a ForecastParameter, passing the name as both
            // of the first two arguments along with the value converted for units.
            var initParams = defaultParam.Values.Select(x =>
            {
                var unitVal = defaultParam.GetUnitValue(x.Item1);
                return new ForecastParameter(x.Item1, x.Item1, x.Item2, unitVal);
            }).ToList();
            // Index is 1-based, so with two existing segments the new one gets index 3.
            results.Add(new TypeWellResultSegment
            {
                Index = results.Count + 1,
                RegressionName = ForecastMethod.Arps,
                Parameters = initParams
            });
            viewModel.Model.Segments = results;
            // Stores the changed model through the plugin facade under the model's own identifier.
            PluginManagerFacade.UpdateTypeWellResult(viewModel.Model, viewModel.Model.Identifier);
        }

        /// <summary>
        /// Removes the last segment of the clicked type well. With one segment or none it shows an
        /// error and stops, so this path never leaves a type well with no segments.
        /// </summary>
        void RemoveLastTypeWellSegment_OnClick(object sender, RoutedEventArgs e)
        {
            var menuItem = sender as MenuItem;
            if (menuItem == null)
            {
                return;
            }
            var record = (menuItem.DataContext as DataRecordCellArea)?.DataContext as DataRecord;
            var viewModel = record?.DataItem as TypeWellResultViewModel;
            if (viewModel == null)
            {
                return;
            }
            var results = viewModel.Model.Segments.ToList();
            if (results.Count <= 1)
            {
                MessageBox.Show("Type well needs at least one segment.", "Delete typewell segment", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            results.RemoveAt(results.Count - 1);
            viewModel.Model.Segments = results;
            PluginManagerFacade.UpdateTypeWellResult(viewModel.Model, viewModel.Model.Identifier);
        }

        /// <summary>
        /// Asks for confirmation, then deletes the row's type well by its name, version, phase and
        /// PType.
        /// </summary>
        void DeleteTypeWell_OnClick(object sender, RoutedEventArgs e)
        {
            var menuItem = sender as MenuItem;
            if (menuItem == null)
            {
                return;
            }
            var record = (menuItem.DataContext as DataRecordCellArea)?.DataContext as DataRecord;
            var viewModel = record?.DataItem as TypeWellResultViewModel;
            if (viewModel == null)
            {
                return;
            }
            var result = MessageBox.Show($"This will DELETE the typewell Name: [{viewModel.Name}], Phase[{viewModel.Phase}]\nDo you want to proceed?", "Confirm deletion",
                 MessageBoxButton.YesNo,
                 MessageBoxImage.Warning);
            if (result != MessageBoxResult.Yes)
            {
                return;
            }
            try
            {
                var stringBuilder = new StringBuilder();
                // The view model puts its problems in the StringBuilder, and these are shown in
                // one error box, while thrown exceptions are caught below and shown with their
                // message.
                ViewModel.DeleteTypeWellResult(new TypeWellIdentifier
                {
                    Name = viewModel.Name,
                    Version = viewModel.Version,
                    Phase = viewModel.Phase,
                    PType = viewModel.PType
                }, stringBuilder);
                if (stringBuilder.Length > 0)
                {
                    MessageBox.Show(stringBuilder.ToString(), "Delete typewell(s)", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(string.Format("Failed to delete selected typeWell(s).\nError: {0}.", ex.Message), "Delete typewell(s)", MessageBoxButton.OK, MessageBoxImage.Error);

            }

        }

        /// <summary>
        /// Exports the clicked type well to a .tpw file that the user picks.
        /// </summary>
        void ExportTypeWell_OnClick(object sender, RoutedEventArgs e)
        {
            var menuItem = sender as MenuItem;
            if (menuItem == null)
            {
                return;
            }

            var record = (menuItem.DataContext as DataRecordCellArea)?.DataContext as DataRecord;
            var viewModel = record?.DataItem as TypeWellResultViewModel;
            if (viewModel == null)
            {
                return;
            }

            var dialog = new SaveFileDialog()
            {
                Filter = "Type Well files (*.tpw)|;*.tpw|All Files|*.*",
                DefaultExt = "tpw",
                AddExtension = true
            };

            // The dialog returns a nullable bool, and both false and null mean the user cancelled.
            if (dialog.ShowDialog() != true)
            {
                return;
            }

            // An existing file at the chosen path is deleted first, so the exporter writes a new
            // file.
            if (File.Exists(dialog.FileName))
                File.Delete(dialog.FileName);

            try
            {
                var exporter = new TypeWellExporter();
                // Reloads the stored result so the row's Entities are filled in before export, and
                // a null result leaves Entities null.
                var all = PluginManagerFacade.GetTypeWellResult(new TypeWellIdentifier
                {
                    Name = viewModel.Name,
                    Phase = viewModel.Phase,
                    Version = viewModel.Version,
                    PType = viewModel.PType
                });
                viewModel.Entities = all?.Entities;
                exporter.AddTypeWell(viewModel.Model);
                exporter.ExportToFile(dialog.FileName);
            }
            catch (Exception)
            {
                // Any exception produces only this generic message, and its details are dropped.
                MessageBoxService.ShowErrorDialog("Type well export failed!", "Export");
            }
        }

        /// <summary>
        /// The Delete key hands deletion of the selected results to the view model, and other keys
        /// are left alone.
        /// </summary>
        void DataGrid_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                ViewModel.HandleDeleteTypeWellResult();
            }
        }

        void DataGrid_OnMouseLeave(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Sets HasSelection from the grid's selected records. Records that are not data records
        /// are dropped, and data items of another type become null and are skipped by the check.
        /// OnLeftMouseDownDataRecord also calls this with null event args, which it never reads.
        /// </summary>
        void DataGrid_OnSelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            if (ViewModel == null)
            {
                return;
            }
            List<TypeWellResultViewModel> visibleItems = dataGrid.SelectedItems.Records.Cast<Record>().Select(item => new
            {
                item,
                dataRecord = item as DataRecord
            }).Where(a => a.dataRecord != null).Select(a => a.dataRecord.DataItem as TypeWellResultViewModel).ToList();

            ViewModel.HasSelection = visibleItems.Any(item => item != null && item.IsSelected);
        }

        /// <summary>
        /// Works like the selection handler but over the records that pass the current filter, and
        /// it is skipped while the view model is rebuilding its results. HasSelection ends up true
        /// when any filtered-in row has IsSelected set.
        /// </summary>
        void DataGrid_OnRecordsInViewChanged(object sender, RecordsInViewChangedEventArgs e)
        {
            if (ViewModel == null || ViewModel.TypeWellResultsInRebuild)
            {
                return;
            }
            List<TypeWellResultViewModel> visibleItems = dataGrid.RecordManager.GetFilteredInDataRecords().Cast<Record>().Select(item => new
            {
                item,
                dataRecord = item as DataRecord
            }).Where(a => a.dataRecord != null).Select(a => a.dataRecord.DataItem as TypeWellResultViewModel).ToList();

            ViewModel.HasSelection = visibleItems.Any(item => item.IsSelected);
        }

        /// <summary>
        /// Refuses a second custom filter control while one is open, and otherwise marks one as
        /// open until that control unloads.
        /// </summary>
        void OnCustomFilterSelectionControlOpening(object sender, CustomFilterSelectionControlOpeningEventArgs e)
        {
            if (_isCustomFilterSelectionOpen)
            {
                e.Cancel = true;
                return;
            }
            _isCustomFilterSelectionOpen = true;
            // A handler is added to each control that opens, and it clears the flag when that
            // control unloads.
            e.Control.Unloaded += OnUnloadedControl;
        }

        void OnUnloadedControl(object sender, RoutedEventArgs eventArgs)
        {
            _isCustomFilterSelectionOpen = false;
        }

        /// <summary>
        /// Saves the grid customizations into RowFilterString after each filter change, so that
        /// layout initialization can reapply them.
        /// </summary>
        void DataGrid_OnRecordFilterChanged(object sender, RecordFilterChangedEventArgs e)
        {
            if (ViewModel == null)
            {
                return;
            }
            ViewModel.RowFilterString = dataGrid.SaveCustomizations();
        }

        /// <summary>
        /// Checks edits to the Name and Version cells. The edited text replaces that part of the
        /// row's identifier, and if IsRecordExists finds a match the edit is rejected and
        /// cancelled. For example, renaming a row to "A" is refused when another row has name A
        /// with the same version, phase and PType. Other fields are not checked.
        /// </summary>
        void DataGrid_EditModeEnding(object sender, EditModeEndingEventArgs e)
        {
            // The editor text is read for any field, and it holds the new name or the new version
            // depending on the cell being edited.
            var typeWellName = e.Editor.Text;
            if (e.Cell.Field.Name.Equals("Name"))
            {
                var viewModel = e.Cell.Record.DataItem as TypeWellResultViewModel;

                if (viewModel != null)
                {

                    if (ViewModel.IsRecordExists(new TypeWellIdentifier
                    {
                        Name = typeWellName,
                        Version = viewModel.Version,
                        Phase = viewModel.Phase,
                        PType = viewModel.PType
                    }, viewModel))
                    {
                        e.AcceptChanges = false;
                        MessageBox.Show("Error: TypeWell Name: " + typeWellName + " Version: " + viewModel.Version + " Phase: " + viewModel.Phase + " PType: " + viewModel.PType + " already exists!", "Duplicate", MessageBoxButton.OK, MessageBoxImage.Error);
                        e.Cancel = true;
                        return;
                    }
                }

            }
            else if (e.Cell.Field.Name.Equals("Version"))
            {
                var viewModel = e.Cell.Record.DataItem as TypeWellResultViewModel;
                if (viewModel != null)
                {
                    if (ViewModel.IsRecordExists(new TypeWellIdentifier
                    {
                        Name = viewModel.Name,
                        Version = typeWellName,
                        Phase = viewModel.Phase,
                        PType = viewModel.PType
                    }, viewModel))
                    {
                        e.AcceptChanges = false;
                        MessageBox.Show("Error: TypeWell Name: " + viewModel.Name + " Version: " + typeWellName + " Phase: " + viewModel.Phase + " PType: " + viewModel.PType + " already exists!", "Duplicate", MessageBoxButton.OK, MessageBoxImage.Error);
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Reapplies the saved customizations when the field layout initializes, row filters first
        /// and then the column string. Null or empty strings are skipped.
        /// </summary>
        private void dataGrid_LayoutInitialized(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(ViewModel?.RowFilterString))
            {
                dataGrid.LoadCustomizations(ViewModel.RowFilterString, default(CustomizationType));
            }

            if (!string.IsNullOrEmpty(ViewModel?.ColumnFilterString))
            {
                dataGrid.LoadCustomizations(ViewModel.ColumnFilterString, default(CustomizationType));
            }
        }

        /// <summary>
        /// Reapplies only the column customizations, and it does nothing while ColumnFilterString
        /// is null or empty.
        /// </summary>
        private void xamDataGrid1_FieldLayoutInitialized(object sender, FieldLayoutInitializedEventArgs e)
        {
            if (!string.IsNullOrEmpty(ViewModel?.ColumnFilterString))
            {
                dataGrid?.LoadCustomizations(ViewModel.ColumnFilterString, default(CustomizationType));
            }
        }

        /// <summary>
        /// A left click on a data record refreshes HasSelection.
        /// </summary>
        private void OnLeftMouseDownDataRecord(object sender, MouseButtonEventArgs e)
        {
            DataGrid_OnSelectedItemsChanged(this, null);
        }

        /// <summary>
        /// Right-clicking a column label whose field supports color coding builds that label's
        /// context menu with apply and clear entries. Clicks elsewhere, or on fields without color
        /// coding, leave the menu as it is. A new menu replaces the old one on each right-click.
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
        /// The command can run only while the view model reports color coding support for this
        /// field.
        /// </summary>
        private static UIElement CreateApplyMenuItem(TypeWellManagerViewModel viewModel, string fieldName)
        {
            return new MenuItem
            {
                Header = "Apply color coding",
                ToolTip = "Apply color coding on the selected annotation property",
                Command = new RelayCommand(x => viewModel.ApplyColor(fieldName), x => viewModel.IsColorCodingSupported(fieldName))
            };
        }

        /// <summary>
        /// Clearing also requires color coding to be enabled, on top of the field supporting it.
        /// </summary>
        private static UIElement CreateClearMenuItem(TypeWellManagerViewModel viewModel, string fieldName)
        {
            return new MenuItem
            {
                Header = "Clear color coding",
                ToolTip = "Clear color coding on the colored annotation property",
                Icon = new Image
                {
                    Source = new BitmapImage(Views.Resources.DeleteIcon),
                    Width = 12,
                    Height = 12,
                    Stretch = Stretch.Fill
                },
                Command = new RelayCommand(x => viewModel.ClearColor(fieldName), x => viewModel.IsColorCodingSupported(fieldName) && viewModel.IsColorCodingEnabled)
            };
        }

        /// <summary>
        /// Returns the field's original index until the column order has changed, and its current
        /// column position after that.
        /// </summary>
        private static int GetFieldPosition(Field field, bool initialOrderChanged)
        {
            return !initialOrderChanged ? field.Index : field.ActualPosition.Column;
        }
        #region IDockControlExtension implementation
        public bool IsSelected { get; set; }

        public object DockParent { get; set; }

        private bool showPresentationModeBackingField;

        /// <summary>
        /// Raises the change notification on every set, even when the value is unchanged.
        /// </summary>
        public bool ShowPresentationMode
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

        string _headerTitleBackingField;
        /// <summary>
        /// The getter falls back to ControlId while no title is set. The setter ignores equal
        /// values and lets HeaderTitleUpdateCallback veto the change, so a false return keeps the
        /// old title.
        /// </summary>
        public string HeaderTitle
        {
            get
            {
                return string.IsNullOrEmpty(_headerTitleBackingField) ? ControlId : _headerTitleBackingField;
            }
            set
            {
                if (_headerTitleBackingField == value)
                    return;

                if (HeaderTitleUpdateCallback != null && !HeaderTitleUpdateCallback.Invoke(value))
                    return;

                _headerTitleBackingField = value;
                OnPropertyChanged("HeaderTitle");
            }
        }

        /// <summary>
        /// Sets the title without calling HeaderTitleUpdateCallback, but still raises the
        /// HeaderTitle change.
        /// </summary>
        public string HeaderTitleNoEvent
        {
            set
            {
                if (_headerTitleBackingField == value)
                    return;

                _headerTitleBackingField = value;
                OnPropertyChanged("HeaderTitle");
            }
        }

        private Visibility dockHeaderVisibilityBackingField;

        /// <summary>
        /// Raises the change notification on every set, even when the value is unchanged.
        /// </summary>
        public Visibility DockHeaderVisibility
        {
            get { return dockHeaderVisibilityBackingField; }
            set
            {
                dockHeaderVisibilityBackingField = value;
                OnPropertyChanged("DockHeaderVisibility");
            }
        }

        public bool CanEditHeader { get; set; }

        /// <summary>
        /// Toolbar messages are not handled here, and the result is always null.
        /// </summary>
        public object RunToolbarMessage(ToolbarMessage message)
        {
            return null;
        }

        public bool IsActive { get; set; }

        /// <summary>
        /// Always returns ControlName, and the setter ignores any value given to it.
        /// </summary>
        public string ControlId
        {
            get { return ControlName; }
            set { }
        }

        /// <summary>
        /// Detaches the handlers added by the constructor and the data-context handler, then sets
        /// IsDisposed. A repeated call is harmless, because removing a delegate that is not
        /// subscribed does nothing.
        /// </summary>
        public void Dispose()
        {
            if (dataGrid != null)
            {
                dataGrid.FieldLayoutInitialized -= dataGrid_LayoutInitialized;
                dataGrid.FieldPositionChanged -= dataGrid_FieldPositionChanged;
                DataContextChanged -= TypeWellManagerView_DataContextChanged;
                dataGrid.RecordFilterDropDownPopulating -= dataGrid_RecordFilterDropDownPopulating;
            }
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= viewModel_PropertyChanged;
            }
            IsDisposed = true;
        }

        void IDockControl.Refresh()
        {
        }

        private IEnumerable<IServiceReceiver> _serviceReceivers;
        public event ResizeWindow ResizeWindowHandler;

        public void PostViewActivated(DockControlStatus status)
        {
        }

        /// <summary>
        /// Returns a new empty list on each call.
        /// </summary>
        public IEnumerable<IServiceProvider> ServiceProviders
        {
            get { return new List<IServiceProvider>(); }
        }

        /// <summary>
        /// Creates an empty receiver list once, the first time it is read while a view model
        /// exists, and returns null before that.
        /// </summary>
        public IEnumerable<IServiceReceiver> ServiceReceivers
        {
            get
            {
                if (_serviceReceivers == null && ViewModel != null)
                {
                    _serviceReceivers = new List<IServiceReceiver>();
                }
                return _serviceReceivers;
            }
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
        #region Implementation of INotifyPropertyChanged

        // Create the OnPropertyChanged method to raise the event
        void OnPropertyChanged(string propertyName)
        {
            // The null-conditional call means raising with no listeners does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Hides the expansion indicator on records that have no children, so only rows that can
        /// expand show one.
        /// </summary>
        void OnInitializeRecord(object sender, InitializeRecordEventArgs e)
        {
            if (e.Record != null && !e.Record.HasChildren)
            {
                e.Record.ExpansionIndicatorVisibility = Visibility.Hidden;
            }
        }
        #endregion
    }

    
}
