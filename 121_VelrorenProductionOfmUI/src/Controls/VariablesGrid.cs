/*
 * Extends the WPF DataGrid to sort its IOfmColumn columns into per-tab groups (Define, Units,
 * Report, Plot, Math, Dictionary) as they are added, so each group can be shown, hidden and
 * scrolled to as a unit. Header text comes from a static label map shared by every instance. The
 * map is filled from resources and the parameter catalog the first time any grid needs it, and
 * cleared again when UseShortName changes. Columns must be added to Columns before Loaded fires,
 * because the Loaded handler hides the non-Define groups in tab mode and labels only the grouped
 * columns. Keyboard, Ctrl-click and edit-preparation handlers move cells into edit mode, and
 * PerformCustomSort applies a MySort comparer to the default collection view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Velroren.Production.Ofm.UI.Properties;
using Velroren.Production.Types;

namespace Velroren.Production.Ofm.UI.Controls
{
    /// <summary>
    /// Column grouping, header labels and edit behavior all hang off the handlers wired in the
    /// constructor, so a column only joins a tab group if it is added while that handler is
    /// attached.
    /// </summary>
    public class VariablesGrid : DataGrid
    {
        private List<DataGridRow> Rows = new List<DataGridRow>();
        /// <summary>
        /// Filled by Columns_CollectionChanged with columns whose ColumnType belongs to the Define
        /// tab; the other tab collections below are filled the same way for their own ColumnType
        /// values.
        /// </summary>
        ObservableCollection<DataGridColumn> DefineTabColumns = new ObservableCollection<DataGridColumn>();
        ObservableCollection<DataGridColumn> UnitsTabColumns = new ObservableCollection<DataGridColumn>();
		ObservableCollection<DataGridColumn> PlotTabColumns = new ObservableCollection<DataGridColumn>();
        ObservableCollection<DataGridColumn> ReportTabColumns = new ObservableCollection<DataGridColumn>();
        ObservableCollection<DataGridColumn> MathTabColumns = new ObservableCollection<DataGridColumn>();
        ObservableCollection<DataGridColumn> DictionaryTabColumns = new ObservableCollection<DataGridColumn>();
        /// <summary>
        /// Maps each tab to its column collection; AddRemoveColumns and the Loaded handler reach
        /// the groups only through this map, so a new tab needs an entry here as well.
        /// </summary>
        Dictionary<eTabPages, ObservableCollection<DataGridColumn>> TabPages = new Dictionary<eTabPages, ObservableCollection<DataGridColumn>>();

        /// <summary>
        /// Dictionary of the labels for the column headers.
        /// </summary>
        static Dictionary<eGridHeadersEnum, string> _headersLabels = new Dictionary<eGridHeadersEnum, string>();
        /// <summary>
        /// Shared by all grids. PopulateHeaderLabels fills it only while it is empty, so assigning
        /// a non-empty map here replaces the built-in labels for every grid that loads afterwards.
        /// </summary>
        public static Dictionary<eGridHeadersEnum, string> HeadersLabels
        {
            get
            {
                return _headersLabels;
            }
            set
            {
                _headersLabels = value;
            }
        }
        private static bool _useShortName = false;
        /// <summary>
        /// Read by PopulateHeaderLabels to decide whether the dictionary column labels get the
        /// dictionary prefix text.
        /// </summary>
        public static bool UseShortName
        {
            get
            {
                return _useShortName;
            }
            set
            {
                // Clearing the shared labels makes the next grid that reads them rebuild them with
                // or without the dictionary prefix. Grids that are already loaded keep the header
                // text they were given.
                _headersLabels.Clear();
                _useShortName = value;
            }
        }
        /// <summary>
        /// When true, the Loaded handler starts the grid with only the Define tab visible; the flag
        /// is also passed to MySort.
        /// </summary>
        public bool TabPageMode { get; set; }

        /// <summary>
        /// Date format of week values; the catalog grid sets it.
        /// </summary>
        public string WeekDisplayDateFormat { get; set; }

        /// <summary>
        /// Columns declared in markup are added after this constructor returns, so the
        /// CollectionChanged subscription below sees every one of them and files it into its tab
        /// group.
        /// </summary>
        public VariablesGrid()
            : base()
        {
            this.PopulateHeaderLabels();

            this.TabPages[eTabPages.Define] = (this.DefineTabColumns);
            this.TabPages[eTabPages.Units] = (this.UnitsTabColumns);
            this.TabPages[eTabPages.Report] = (this.ReportTabColumns);
            this.TabPages[eTabPages.Plot] = (this.PlotTabColumns);
            this.TabPages[eTabPages.Math] = (this.MathTabColumns);
            this.TabPages[eTabPages.Dictionary] = (this.DictionaryTabColumns);

            this.Columns.CollectionChanged += new NotifyCollectionChangedEventHandler(Columns_CollectionChanged);
            this.Loaded += new RoutedEventHandler(VariablesGrid_Loaded);
            this.PreparingCellForEdit += new EventHandler<DataGridPreparingCellForEditEventArgs>(VariablesGrid_PreparingCellForEdit);

            this.KeyUp += new KeyEventHandler(VariablesGrid_KeyUp);
            this.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(VariablesGrid_PreviewMouseLeftButtonUp);
            this.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(VariablesGrid_PreviewMouseLeftButtonDown);
            this.PreviewMouseDoubleClick += new MouseButtonEventHandler(VariablesGrid_PreviewMouseDoubleClick);

            this.LoadingRow += new EventHandler<DataGridRowEventArgs>(VariablesGrid_LoadingRow);
        }

        void VariablesGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            this.Rows.Add(e.Row);
        }

        void VariablesGrid_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var target = VisualTreeHelper.HitTest(this, Mouse.GetPosition(this));
        }

        void VariablesGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// A Ctrl-click on a cell that is not yet selected adds it to the selection and opens it
        /// for editing, but only when its row item is an enabled CalculatedVariable. The event is
        /// marked handled whenever the cell was not already selected, even if nothing was added, so
        /// the grid's own click handling does not change the selection afterwards.
        /// </summary>
        void VariablesGrid_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.CurrentCell.IsValid && ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control))
            {
				if(!this.SelectedCells.Contains(this.CurrentCell))
				{
					var item = this.CurrentCell.Item as CalculatedVariable;
					if(item!=null && item.IsEnabled)
					{
						this.SelectedCells.Add(this.CurrentCell);
						this.BeginEdit();
					}
					e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Returns true only when the current cell's template content is an enabled TextBox. A
        /// missing cell, another element type or a disabled TextBox all give false.
        /// </summary>
        public bool IsTyping()
        {
            bool isTyping = false;
            DataGridCell cell = Helpers.GetCell(this.CurrentCell);
            if (cell != null)
            {
                FrameworkElement templateChild = Helpers.GetCellTemplate(cell);
                if (templateChild != null && templateChild is TextBox)
                {
                    if (templateChild.IsEnabled) { isTyping = true; }
                }
            }
            return isTyping;
        }

        /// <summary>
        /// On Tab or Space key-up, opens the current cell for editing unless a text box in it is
        /// already taking input.
        /// </summary>
        void VariablesGrid_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab || e.Key == Key.Space)
            {
                if (this.CurrentCell.Item != null)
                {
                    // While the user is typing, Tab and Space belong to the text box, so the grid
                    // does nothing more.
                    if (IsTyping())
                        return;

                    this.BeginEdit();
                    // If focus is still on the cell itself rather than on an editor inside it, a
                    // synthetic Tab key-down is pushed through the input manager. The focused
                    // element then handles it as an ordinary Tab press.
                    if (Keyboard.FocusedElement is DataGridCell)
                    {
                        KeyEventArgs eventArg = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, Key.Tab) { RoutedEvent = Keyboard.KeyDownEvent };
                        InputManager.Current.ProcessInput(eventArg);
                    }
                }
            }
        }

        /// <summary>
        /// Selects every cell in the given column. Without Ctrl held the previous selection is
        /// cleared first; with Ctrl it is kept. For example, with three items and no Ctrl, the
        /// selection ends as exactly the three cells of this column.
        /// </summary>
        public void SelectColumn(DataGridColumn column)
        {
            // Clear selected cell if CTRL button is not pressed down
            if (!((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control))
            {
                this.SelectedCells.Clear();
            }

            if (this.CurrentCell.IsValid)
            {
                // When the current cell lies in this column it is removed here; the loop below
                // adds it back along with the other cells.
                if (this.CurrentCell.Column == column)
                {
                    this.SelectedCells.Remove(this.CurrentCell);
                }
            }


            foreach (var item in this.Items)
            {
                DataGridCellInfo cell = new DataGridCellInfo(item, column);
                this.SelectedCells.Add(cell);
            }
        }

        /// <summary>
        /// For template columns the editing element is a ContentPresenter. Focusing its first
        /// visual child sends keystrokes straight to the editor, so the user does not need a second
        /// click.
        /// </summary>
        void VariablesGrid_PreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
            ContentPresenter presenter = e.EditingElement as ContentPresenter;
            if (presenter != null)
            {
                UIElement templateChild = VisualTreeHelper.GetChild(presenter, 0) as UIElement;
                if (templateChild != null)
                    templateChild.Focus();
            }
        }
        /// <summary>
        /// Runs after the markup columns exist. The labels are refilled first, since UseShortName
        /// may have cleared them since construction.
        /// </summary>
        void VariablesGrid_Loaded(object sender, RoutedEventArgs e)
        {
            this.PopulateHeaderLabels();
            if (this.TabPageMode)
            {
                // Passing false hides each group, and no column is picked as a scroll target, so
                // these calls end with only a layout update.
                AddRemoveColumns(eTabPages.Units, false);
                AddRemoveColumns(eTabPages.Report, false);
                AddRemoveColumns(eTabPages.Plot, false);
                AddRemoveColumns(eTabPages.Math, false);
                AddRemoveColumns(eTabPages.Dictionary, false);
            }

            // Only columns held in a tab group are relabeled here. Columns with Catalog types or
            // DictionaryName are never grouped, so they keep the header they were declared with.
            foreach (var item in this.TabPages.Values)
            {
                foreach (DataGridColumn column in item)
                {
                    IOfmColumn header = column as IOfmColumn;
                    if (header != null && _headersLabels.ContainsKey(header.ColumnType))
                    {
                        // An IOfmColumn with no entry in the labels keeps its own header. The
                        // spaces pad the header text on both sides.
                        string columnText = " " + _headersLabels[header.ColumnType] + " ";
                        column.Header = columnText;
                        column.Width = new System.Windows.Controls.DataGridLength(1, DataGridLengthUnitType.Auto);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the labels if needed, then reads the DictionaryName entry. If the catalog lookup
        /// failed while the labels were being filled, that key is absent and the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        public string ParameterColumnLabel { get { this.PopulateHeaderLabels(); return _headersLabels[eGridHeadersEnum.DictionaryName]; } }

        /// <summary>
        /// Does nothing while the shared map holds any entry, so the first grid that calls it fills
        /// the labels for all grids. The dictionary labels also need Helpers.ParameterCatalog to be
        /// available at that moment.
        /// </summary>
        void PopulateHeaderLabels()
        {
            if (_headersLabels.Count == 0)
            {
                _headersLabels[eGridHeadersEnum.DefineName] = Properties.Resources.IDS_VARIABLE_NAME;
                _headersLabels[eGridHeadersEnum.DefineDisplayName] = Properties.Resources.IDS_DISPLAY_NAME;
                _headersLabels[eGridHeadersEnum.DefineClass] = Properties.Resources.IDS_CLASS;
                _headersLabels[eGridHeadersEnum.DefineUser] = Properties.Resources.IDS_USER;
                _headersLabels[eGridHeadersEnum.DefineEquation] = Properties.Resources.IDS_EQUATION;
                _headersLabels[eGridHeadersEnum.DefineShowInList] = Properties.Resources.IDS_SHOW_IN_LIST;
                _headersLabels[eGridHeadersEnum.DefineIsShared] = Properties.Resources.IDS_SHARED;

                _headersLabels[eGridHeadersEnum.UnitsUnit] = Properties.Resources.IDS_UNITS;
                _headersLabels[eGridHeadersEnum.UnitsDisplay] = Properties.Resources.IDS_DISPLAY_UNITS;
                _headersLabels[eGridHeadersEnum.UnitsInput] = Properties.Resources.IDS_INPUT_UNITS;

                _headersLabels[eGridHeadersEnum.MathCarryForwardValue] = Properties.Resources.IDS_CARRY_FORWARD_VALUE;
                _headersLabels[eGridHeadersEnum.MathCarryForwardTimes] = Properties.Resources.IDS_CARRY_FORWARD_TIMES;
                _headersLabels[eGridHeadersEnum.MathInputMultiplier] = Properties.Resources.IDS_INPUT_MULTIPLIER;
                _headersLabels[eGridHeadersEnum.MathOutputMultiplier] = Properties.Resources.IDS_OUTPUT_MULTIPLIER;
                _headersLabels[eGridHeadersEnum.MathGroupingOption] = Properties.Resources.IDS_GROUPING_OPTION;
                _headersLabels[eGridHeadersEnum.MathGroupingFactor] = Properties.Resources.IDS_GROUPING_MULTYPLY_BY_FACTOR;
                _headersLabels[eGridHeadersEnum.MathValidateValueOnImport] = Properties.Resources.IDS_VALIDATE_ON_IMPORT;
                _headersLabels[eGridHeadersEnum.MathValidateMinValue] = Properties.Resources.IDS_IMPORT_VALIDATION_MIN;
                _headersLabels[eGridHeadersEnum.MathValidateMaxValue] = Properties.Resources.IDS_IMPORT_VALIDATION_MAX;
                _headersLabels[eGridHeadersEnum.MathValidateDefaultValue] = Properties.Resources.IDS_IMPORT_VALIDATION_DEFAIULT;

                _headersLabels[eGridHeadersEnum.ReportWidth] = Properties.Resources.IDS_REPORT_WIDTH;
                _headersLabels[eGridHeadersEnum.ReportDecimal] = Properties.Resources.IDS_REPORT_WIDTH_DECIMALS;
                _headersLabels[eGridHeadersEnum.ReportAlignment] = Properties.Resources.IDS_REPORT_JUSTIFICATION;
                _headersLabels[eGridHeadersEnum.ReportCase] = Properties.Resources.IDS_REPORT_CASE;
                _headersLabels[eGridHeadersEnum.ReportHeader1] = Properties.Resources.IDS_REPORT_HEADING_ONE;
                _headersLabels[eGridHeadersEnum.ReportHeader2] = Properties.Resources.IDS_REPORT_HEADING_TWO;
                _headersLabels[eGridHeadersEnum.ReportHeader3] = Properties.Resources.IDS_REPORT_HEADING_THREE;

                _headersLabels[eGridHeadersEnum.PlotName] = Properties.Resources.IDS_CURVE_NAME;
                _headersLabels[eGridHeadersEnum.PlotLineColor] = Properties.Resources.IDS_CURVE_LINE_COLOR;
                _headersLabels[eGridHeadersEnum.PlotLineType] = Properties.Resources.IDS_CURVE_LINE_TYPE;
                _headersLabels[eGridHeadersEnum.PlotPointType] = Properties.Resources.IDS_CURVE_POINT_TYPE;
                _headersLabels[eGridHeadersEnum.PlotLineWidth] = Properties.Resources.IDS_CURVE_LINE_WIDTH;
                _headersLabels[eGridHeadersEnum.PlotPointSize] = Properties.Resources.IDS_CURVE_POINT_SIZE;
                _headersLabels[eGridHeadersEnum.PlotFillInterior] = Properties.Resources.IDS_CURVE_INTERIOR;
                _headersLabels[eGridHeadersEnum.PlotFillStyle] = Properties.Resources.IDS_CURVE_FILL_STYLE;


                // If reading the global parameter name throws, DictionaryName is left without a
                // label and the remaining entries are still filled.
                try
                {
                    _headersLabels[eGridHeadersEnum.DictionaryName] = Helpers.ParameterCatalog.GlobalParameterName;
                }
                catch (Exception ex)
                {
                    string msg = ex.Message;
                }

                // Each dictionary label is the prefix text followed by the facet group's display
                // name from the catalog; with UseShortName set, the prefix is empty and only the
                // display name remains.
                string dictPrepend = UseShortName ? "" : Properties.Resources.IDS_PRE_TEXT_DICTIONARY;
                _headersLabels[eGridHeadersEnum.DictionaryAggregation] = dictPrepend + this.GetFacetGroupNameOf(Velroren.Production.Types.FacetGroupType.Aggregation);
                _headersLabels[eGridHeadersEnum.DictionaryFrequency] = dictPrepend + this.GetFacetGroupNameOf(Velroren.Production.Types.FacetGroupType.Frequency);
                _headersLabels[eGridHeadersEnum.DictionaryProperty] = dictPrepend + this.GetFacetGroupNameOf(Velroren.Production.Types.FacetGroupType.Property);
                _headersLabels[eGridHeadersEnum.DictionaryCondition] = dictPrepend + this.GetFacetGroupNameOf(Velroren.Production.Types.FacetGroupType.Condition);
                _headersLabels[eGridHeadersEnum.DictionaryProduct] = dictPrepend + this.GetFacetGroupNameOf(Velroren.Production.Types.FacetGroupType.Product);
                _headersLabels[eGridHeadersEnum.DictionaryMeasure] = dictPrepend + this.GetFacetGroupNameOf(Velroren.Production.Types.FacetGroupType.Measure);
            }
        }

        /// <summary>
        /// Shows (bAdd true) or hides (false) every column in the tab's group, and resets its width
        /// to Auto on the way. The Equation column gets a fixed width of 200 instead. A tab missing
        /// from TabPages changes nothing, and the method then only updates the layout.
        /// </summary>
        public void AddRemoveColumns(eTabPages ePage, bool bAdd)
        {
            DataGridColumn visibleColumn = null;

            if (this.TabPages.ContainsKey(ePage))
            {
                ObservableCollection<DataGridColumn> collectionDGC = this.TabPages[ePage];
                for (int i = 0; i < collectionDGC.Count; i++)
                {
                    DataGridColumn dgc = collectionDGC[i];
                    var columns = this.Columns.ToList<DataGridColumn>();
                    bool ret = columns.Contains(dgc);
                    // Each column is handled inside its own try, so an exception on one column is
                    // caught and the loop goes on with the rest of the group.
                    try
                    {
                        dgc.Width = new System.Windows.Controls.DataGridLength(1, DataGridLengthUnitType.Auto);
                        IOfmColumn ofmColumn = dgc as IOfmColumn;
                        if (ofmColumn != null)
                        {
                            if (ofmColumn.ColumnType == eGridHeadersEnum.DefineEquation)
                            {
                                dgc.Width = new System.Windows.Controls.DataGridLength(200.0);
                            }
                        }

                        if (bAdd)
                        {
                            // Showing a group also makes the whole grid visible.
                            this.Visibility = dgc.Visibility = Visibility.Visible;

                            // The first column of the group becomes the scroll target, so the grid
                            // scrolls to the start of the newly shown tab.
                            if (i == 0)
                                visibleColumn = dgc;
                        }
                        else
                        {
                            dgc.Visibility = Visibility.Hidden;
                        }
                    }
                    catch (Exception e)
                    {
                        string msg = e.Message;
                    }
                }
            }

            ScrollIntoColumn(visibleColumn);
        }

        /// <summary>
        /// Scrolls horizontally to the target by adding up the ActualWidth of the visible
        /// IOfmColumn columns that come before it in Columns order. For example, visible columns of
        /// 80 and 120 in front of the target give an offset of 200. Columns that do not implement
        /// IOfmColumn, and those typed CatalogAuthor or DictionaryName, add nothing to the offset.
        /// </summary>
        private void ScrollIntoColumn(DataGridColumn focusColumn)
        {
            if (focusColumn != null)
            {
                ScrollViewer scrollViewer = Helpers.GetVisualChild<ScrollViewer>(this);
                if (scrollViewer != null)
                {
                    double horzPosition = 0;

                    foreach (DataGridColumn column in Columns)
                    {
                        if (column.Visibility == Visibility.Visible)
                        {
                            var header = column as IOfmColumn;
                            if (header != null)
                            {
                                if (header.ColumnType != eGridHeadersEnum.CatalogAuthor && header.ColumnType != eGridHeadersEnum.DictionaryName)
                                {
                                    if (column == focusColumn)
                                    {
                                        scrollViewer.ScrollToHorizontalOffset(horzPosition);
                                        break;
                                    }
                                    horzPosition = (horzPosition + column.ActualWidth);
                                }
                            }
                        }
                    }
                }
            }

            // The layout update runs even when there is no target or no ScrollViewer was found.
            this.UpdateLayout();
        }

        /// <summary>
        /// Acts only when exactly one item is added. Resets and removals carry no NewItems, so they
        /// are ignored, and removing a column from Columns does not take it out of its tab group.
        /// </summary>
        void Columns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e != null && e.NewItems != null && e.NewItems.Count == 1)
            {
                object newItem = e.NewItems[0];
                var ofmCol = newItem as IOfmColumn;
                if (ofmCol != null)
                {
                    // Columns holds only DataGridColumn items, so this cast succeeds for any
                    // IOfmColumn found there.
                    var newCol = newItem as DataGridColumn;
                    newCol.Width = new System.Windows.Controls.DataGridLength(1, DataGridLengthUnitType.Auto);
                    newCol.CanUserSort = true;
                    switch (ofmCol.ColumnType)
                    {
                        // These types get only the Auto width and sorting set above, and join no
                        // tab group.
                        case eGridHeadersEnum.DictionaryName:
                        case eGridHeadersEnum.CatalogValid:
                        case eGridHeadersEnum.CatalogType:
                            break;
                        case eGridHeadersEnum.DefineDisplayName:
                        case eGridHeadersEnum.DefineClass:
                        case eGridHeadersEnum.DefineUser:
                        case eGridHeadersEnum.DefineEquation:
                        case eGridHeadersEnum.DefineShowInList:
                        case eGridHeadersEnum.DefineIsShared:
                            this.DefineTabColumns.Add(ofmCol as DataGridColumn);
                            break;

                        // UnitsMultiplier is grouped with the Units tab but has no entry in the
                        // label map, so it keeps its own header.
                        case eGridHeadersEnum.UnitsMultiplier:
                        case eGridHeadersEnum.UnitsUnit:
                        case eGridHeadersEnum.UnitsDisplay:
                        case eGridHeadersEnum.UnitsInput:
                            this.UnitsTabColumns.Add(ofmCol as DataGridColumn);
                            break;

                        case eGridHeadersEnum.ReportWidth:
                        case eGridHeadersEnum.ReportDecimal:
                        case eGridHeadersEnum.ReportAlignment:
                        case eGridHeadersEnum.ReportCase:
                        case eGridHeadersEnum.ReportHeader1:
                        case eGridHeadersEnum.ReportHeader2:
                        case eGridHeadersEnum.ReportHeader3:
                            this.ReportTabColumns.Add(ofmCol as DataGridColumn);
                            break;

                        case eGridHeadersEnum.MathCarryForwardValue:
                        case eGridHeadersEnum.MathCarryForwardTimes:
                        case eGridHeadersEnum.MathInputMultiplier:
                        case eGridHeadersEnum.MathOutputMultiplier:
                        case eGridHeadersEnum.MathGroupingOption:
                        case eGridHeadersEnum.MathGroupingFactor:
                        case eGridHeadersEnum.MathValidateValueOnImport:
                        case eGridHeadersEnum.MathValidateMinValue:
                        case eGridHeadersEnum.MathValidateMaxValue:
                        case eGridHeadersEnum.MathValidateDefaultValue:
                            this.MathTabColumns.Add(ofmCol as DataGridColumn);
                            break;

                        case eGridHeadersEnum.PlotName:
                        case eGridHeadersEnum.PlotLineColor:
                        case eGridHeadersEnum.PlotLineType:
                        case eGridHeadersEnum.PlotPointType:
                        case eGridHeadersEnum.PlotFillInterior:
                        case eGridHeadersEnum.PlotFillStyle:
                        case eGridHeadersEnum.PlotLineWidth:
                        case eGridHeadersEnum.PlotPointSize:
                            this.PlotTabColumns.Add(ofmCol as DataGridColumn);
                            break;

                        case eGridHeadersEnum.DictionaryAggregation:
                        case eGridHeadersEnum.DictionaryFrequency:
                        case eGridHeadersEnum.DictionaryProperty:
                        case eGridHeadersEnum.DictionaryCondition:
                        case eGridHeadersEnum.DictionaryProduct:
                        case eGridHeadersEnum.DictionaryMeasure:
                            this.DictionaryTabColumns.Add(ofmCol as DataGridColumn);
                            break;

                        // Catalog columns take a fixed width here in place of the Auto width set
                        // above and are not grouped, so AddRemoveColumns never changes them.
                        case eGridHeadersEnum.CatalogName:
                            {
                                newCol.Width = 100.0;
                            }
                            break;
                        case eGridHeadersEnum.CatalogAuthor:
                            {
                                newCol.Width = 100.0;
                            }
                            break;
                        case eGridHeadersEnum.CatalogDescription:
                            {
                                newCol.Width = 100.0;
                            }
                            break;
                        case eGridHeadersEnum.CatalogOperation:
                            {
                                newCol.Width = 200.0;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Asks the parameter catalog for the facet group of the given type and returns its display
        /// name.
        /// </summary>
        private string GetFacetGroupNameOf(Velroren.Production.Types.FacetGroupType groupType)
        {
            return Helpers.ParameterCatalog.GetFacetGroup(groupType).DisplayName;
        }

        /// <summary>
        /// Returns the dictionary column header that matches the group type of the given facet group.
        /// The lookup is filled on the first call.
        /// </summary>
        /// <param name="fg">Facet group</param>
        /// <returns>The matching header, or None when the group type has no column.</returns>
        static Dictionary<FacetGroupType, eGridHeadersEnum> _FacetGroupToHeadersEnum = new Dictionary<FacetGroupType, eGridHeadersEnum>();
        public static eGridHeadersEnum HeadersEnumFromFacetGroup(IFacetGroup fg)
        {
            //first call fill the dictionaryHeader
            if (_FacetGroupToHeadersEnum.Count == 0)
            {
                _FacetGroupToHeadersEnum[FacetGroupType.Aggregation] = eGridHeadersEnum.DictionaryAggregation;
                _FacetGroupToHeadersEnum[FacetGroupType.Condition] = eGridHeadersEnum.DictionaryCondition;
                _FacetGroupToHeadersEnum[FacetGroupType.Frequency] = eGridHeadersEnum.DictionaryFrequency;
                _FacetGroupToHeadersEnum[FacetGroupType.Measure] = eGridHeadersEnum.DictionaryMeasure;
                _FacetGroupToHeadersEnum[FacetGroupType.Product] = eGridHeadersEnum.DictionaryProduct;
                _FacetGroupToHeadersEnum[FacetGroupType.Property] = eGridHeadersEnum.DictionaryProperty;
            }
            // A group type other than the six mapped above gives None.
            eGridHeadersEnum result = eGridHeadersEnum.None;
            if (_FacetGroupToHeadersEnum.ContainsKey(fg.GroupType))
            {
                result = _FacetGroupToHeadersEnum[fg.GroupType];
            }
            return result;
        }


        /// <summary>
        /// Toggles the column's sort direction: Ascending becomes Descending, and Descending or no
        /// direction becomes Ascending. The MySort comparer is then set as the view's CustomSort.
        /// Nothing happens unless ItemsSource itself implements IEditableCollectionView.
        /// </summary>
        public void PerformCustomSort(DataGridColumn column)
        {
			var view = (ListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(this.ItemsSource);

			ListSortDirection direction = (column.SortDirection != ListSortDirection.Ascending) ? ListSortDirection.Ascending : ListSortDirection.Descending;
			var editableCollectionView = this.ItemsSource as System.ComponentModel.IEditableCollectionView;
			
			if (editableCollectionView != null)
			{
				// A pending edit or add is committed first, because a ListCollectionView does not
				// allow sorting to change during an AddNew or EditItem transaction.
				if (editableCollectionView.IsEditingItem)
					editableCollectionView.CommitEdit();
				if (editableCollectionView.IsAddingNew)
					editableCollectionView.CommitNew();
				// Deferring the refresh means the arrow changes and the new comparer cause a
				// single re-sort when the block ends, rather than one per assignment.
				using ((this.ItemsSource as System.ComponentModel.ICollectionView).DeferRefresh())
				{
					foreach (DataGridColumn dataGridColumn in this.Columns)
					{
						// Clearing every other column's direction leaves the sort arrow on the
						// chosen column only.
						if (dataGridColumn != column)
							dataGridColumn.SortDirection = new ListSortDirection?();
					}
					column.SortDirection = new ListSortDirection?(direction);
					MySort mySort = new MySort(direction, column, this.TabPageMode);
					view.CustomSort = (IComparer)mySort;
				}
				// The selection is cleared after the sort, because the sort can move the selected
				// items to other rows.
				this.SelectedCells.Clear();
			}
        }

        /// <summary>
        /// Selects the clicked cell in cell selection modes, or its whole row in FullRow mode. It
        /// does this only for a cell that is neither editing nor read-only, and only when a hit
        /// test at the mouse position finds a visual in the owning grid.
        /// </summary>
        public static void PerformSingleClickAction<T>(DataGridCell cell) where T : UIElement
        {
            if (cell != null && !cell.IsEditing && !cell.IsReadOnly)
            {
                DataGrid dataGrid = FindAncestor<DataGrid>(cell);
                if (dataGrid != null)
                {
                    var hit = VisualTreeHelper.HitTest(dataGrid, Mouse.GetPosition(dataGrid));
                    if (hit != null && hit.VisualHit != null && dataGrid != null)
                    {
                        if (dataGrid.SelectionUnit != DataGridSelectionUnit.FullRow)
                        {
                            if (!cell.IsSelected)
                            {
                                cell.IsSelected = true;
							}
                        }
                        else
                        {
                            DataGridRow row = FindAncestor<DataGridRow>(cell);
                            if (row != null && !row.IsSelected)
                            {
                                row.IsSelected = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks up the visual tree starting from the parent, so the object passed in is never
        /// returned itself. The result is the nearest ancestor of type T, or null when the root is
        /// reached without a match.
        /// </summary>
        public static T FindAncestor<T>(DependencyObject dependencyObject) where T : class
        {
            DependencyObject target = dependencyObject;
            do
            {
                target = VisualTreeHelper.GetParent(target);
            }
            while (target != null && !(target is T));
            return target as T;
        }

    }
}
