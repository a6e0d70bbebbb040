/*
 * Shows a window where the user browses templates read from a catalog folder, narrows them by
 * type-ahead text, dictionary facets and operation, author or analysis filters, inspects a
 * template's parameter mappings, and returns the chosen valid templates through EndDialogEvent.
 * Templates come from TemplateFileReader reading CatalogInteractions.LastCatalogPath. They are
 * shown through a CollectionViewSource whose Filter event can carry up to three handlers at once.
 * The handlers record rejections on each item's ActiveFilter, so each handler can leave alone an
 * item another filter already rejected. CatalogInteractions must be assigned before the window
 * loads, because Loaded and the path combo handlers read it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Velroren.Production.Ofm.UI.Controls;
using Velroren.Production.Ofm.UI.Themes;
using Velroren.Production.Ofm.UI.Properties;
using Velroren.Production.Types;
using System.Windows.Media;
using System.Windows.Documents;
using System.Xml.Linq;

namespace Velroren.Production.Ofm.UI
{
    /// <summary>
    /// Interaction logic for CatalogControl.xaml
    /// </summary>
    public partial class CatalogControl : Window, INotifyPropertyChanged
    {
        #region Public interface
        /// <summary>
        /// Raised for CurrentTemplate and UserPathValid so that XAML bindings re-read those values.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invokes the handlers only when at least one is subscribed.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        
        /// <summary>
        /// Supplies the catalog paths, the last selected combo index, the initial filter, registry
        /// persistence and the dictionary dialog. The constructor does not touch it, so the caller
        /// can set it after construction but before Loaded fires.
        /// </summary>
        public ICatalogInteractions CatalogInteractions { get; set; }

        /// <summary>
        /// Raised with the chosen templates on OK or on a row double-click, and with null on
        /// Cancel.
        /// </summary>
        public event EndDialog EndDialogEvent;

        /// <summary>
        /// Returns the live list instance. AddSelectedItems and the cell double-click refill it,
        /// and OnCancel empties it.
        /// </summary>
        public List<CatalogTemplateItem> SelectedTemplates
        {
            get { return _selectedTemplates; }
        }

        CatalogTemplateItem _currentTemplate;
        /// <summary>
        /// The setter raises PropertyChanged so that anything bound to the current template follows
        /// the grid selection.
        /// </summary>
        public CatalogTemplateItem CurrentTemplate
        {
            get { return _currentTemplate; }
            set 
            { 
                _currentTemplate = value;
                OnPropertyChanged("CurrentTemplate");
            }
        }


        /// <summary>
        /// True only when the additional path is non-empty and names an existing directory. It is
        /// evaluated on every read, so raising PropertyChanged("UserPathValid") is what makes
        /// bindings check it again.
        /// </summary>
        public bool UserPathValid
        {
            get
            {
                return (!String.IsNullOrEmpty(CatalogInteractions.AdditionalCatalogPath) && System.IO.Directory.Exists(CatalogInteractions.AdditionalCatalogPath));
            }
        }

        /// <summary>
        /// Index 0 maps to the default entry and any other index to the user entry. Writes are
        /// ignored, so the value always follows LastSelectedIndex.
        /// </summary>
        public System.Windows.Controls.ComboBoxItem CatalogPathItem
        {
            get
            {                
                return CatalogInteractions.LastSelectedIndex == 0 ? _defaultPath : _userPath;
            }
            set { /* dummy required to make dialog editable */ }
        }

        #endregion

        #region Private implementation


        /// <summary>
        /// The collection currently shown. Each read replaces the instance, so _cvs.Source has to
        /// be pointed at the new one every time.
        /// </summary>
        private OfmTemplates _templates = new OfmTemplates();
        public OfmTemplates TemplateList
        {
            get { return _templates; }
            private set { _templates = value; }
        }
        
        private TemplateFileReader fileReader = new TemplateFileReader();

        /// <summary>
        /// Selects which of the two facet-driven handlers AddFilter and RemoveFilter attach or
        /// detach. The type-ahead handler is managed by the FilterText setter instead.
        /// </summary>
        enum AddRemoveFilterType
        {
            FilterParams,
            FilterCustom
        }
        private List<CatalogTemplateItem> _selectedTemplates = new List<CatalogTemplateItem>();
        /// <summary>
        /// All filtering runs through this source's Filter event. Every attached handler sees the
        /// e.Accepted value left by the handlers before it.
        /// </summary>
        private CollectionViewSource _cvs = new CollectionViewSource();
        /// <summary>
        /// Dictionary facets chosen in the filter tree. AddDictionaryFilter passes them to the
        /// parameter catalog query.
        /// </summary>
        private List<IFacet> _filterFacets = new List<IFacet>();
        /// <summary>
        /// Operation, author and analysis nodes chosen in the tree. A template passes the custom
        /// filter if it matches any one of them.
        /// </summary>
        private List<FilterTreeModel> _SelectedfilterItems = new List<FilterTreeModel>();
        /// <summary>
        /// Stays null until the button image raises Loaded, and SetFilterBtnImage does nothing
        /// while it is null.
        /// </summary>
        private Image _filterBtnImage;

        public CatalogControl()
        {
            InitializeComponent();
            // UpdateGrid re-reads files from disk only while this is true. OnMapParameters turns
            // it off while the dictionary dialog is open.
            CanReadTemplates = true;
            // Reading templates is deferred to Loaded, which gives the caller time to assign
            // CatalogInteractions.
            Loaded += CatalogControl_Loaded;
            SourceInitialized += (x, y) =>
            {
                // SourceInitialized fires once the native window handle exists, so the helper is
                // called here rather than in the constructor.
                Helpers.HideMinimizeAndMaximizeButtons(this);
            };

            // Since application icons are not visible in the dialog we overwrite the icon here as a workaround.
            try
            {
                // If decoding the embedded PNG throws, the exception is caught and the window
                // keeps its default icon.
                var bit = new PngBitmapDecoder(new Uri(@"pack://application:,,,/Velroren.Production.Ofm.UI;component/Images/catalog.png", UriKind.RelativeOrAbsolute), BitmapCreateOptions.None, BitmapCacheOption.Default);
                Icon = bit.Frames[0];
            }
            catch (Exception ex)
            {
                string exceptionMessage = ex.Message;
            }
        }

        /// <summary>
        /// Runs when the combo raises Loaded. The user entry is disabled unless the additional
        /// folder exists, and in that case the default entry is selected.
        /// </summary>
        void PopulateCatalogPathCombo()
        {
            _userPath.IsEnabled = UserPathValid;
            if (UserPathValid)
                _filePathCombo.SelectedItem = CatalogInteractions.LastSelectedIndex == 0 ? _defaultPath : _userPath;
            else
                _filePathCombo.SelectedItem = _defaultPath;
            // Shows the selected entry's text in the combo's editable text area.
            _filePathCombo.Text = _filePathCombo.SelectedItem.ToString();
            _filePathCombo.SelectedIndex = CatalogInteractions.LastSelectedIndex;
            _filePathCombo.UpdateLayout();
            // The handler is subscribed only after the initial selection is set, so these
            // programmatic changes do not re-read templates or write the registry.
            _filePathCombo.SelectionChanged += new SelectionChangedEventHandler(_filePathCombo_SelectionChanged);
        }

        /// <summary>
        /// The default and user entries switch LastCatalogPath and re-read the grid. The browse
        /// entry opens a folder dialog and records the chosen folder as the additional path. Every
        /// branch then restores the displayed entry, updates the title and saves the settings.
        /// </summary>
        void _filePathCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_filePathCombo.SelectedItem == _defaultPath)
            {
                CatalogInteractions.LastCatalogPath = CatalogInteractions.DefaultCatalogPath;
                UpdateGrid();
            }
            else if (_filePathCombo.SelectedItem == _userPath)
            {
                CatalogInteractions.LastCatalogPath = CatalogInteractions.AdditionalCatalogPath;
                UpdateGrid();
            }
            else if (_filePathCombo.SelectedItem == _browsePath)
            {
                // bring up folder browser

                System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
                // The dialog starts at the current additional folder only when that folder still
                // exists.
                if (UserPathValid)
                    dlg.SelectedPath = CatalogInteractions.AdditionalCatalogPath;
                dlg.Description = Properties.Resources.IDS_SELECT_CATALOG_LOCATION;
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string path = dlg.SelectedPath;
                    // A choice equal to the default folder, compared case-insensitively, is not
                    // stored, so the two combo entries never name the same folder.
                    if (!CatalogInteractions.DefaultCatalogPath.Equals(path, StringComparison.CurrentCultureIgnoreCase))
                    {
                        CatalogInteractions.AdditionalCatalogPath = path;
                        CatalogInteractions.LastCatalogPath = CatalogInteractions.AdditionalCatalogPath;
                        OnPropertyChanged("UserPathValid");
                    }
                }
            }
            // Re-evaluates whether the user entry can be chosen, then reselects the default or
            // user entry by LastSelectedIndex so the browse entry does not stay displayed.
            _userPath.IsEnabled = UserPathValid;
            // combobox topmost text item setting
            if (CatalogInteractions.LastSelectedIndex == 0)
                _defaultPath.IsSelected = true;
            else
                _userPath.IsSelected = true;
            SetTitle();
            // Settings are persisted after every selection change, not only when the dialog
            // closes.
            CatalogInteractions.SaveToRegistry();
        }

        private void SetTitle()
        {
            // Shows the catalog folder in parentheses after the resource title text, so the title
            // changes whenever LastCatalogPath changes.
            Title = Properties.Resources.CatalogDialogTitle + " (" + CatalogInteractions.LastCatalogPath + ")";
        }

        /// <summary>
        /// Re-reads the catalog and rebinds the grid while keeping the selection by position. For
        /// example, if rows at collection positions 0 and 2 are selected and the new read holds two
        /// templates, only position 0 is reselected. Positions refer to the order in _templates,
        /// not the sorted or filtered view, so a reordered folder can reselect different templates.
        /// </summary>
        public void UpdateGrid()
        {
            List<int> oldSelection = new List<int>();
            foreach (var item in dataGrid1.SelectedItems)
            {
                int i = 0;
                foreach (CatalogTemplateItem template in _templates)
                {
                    if (template == (item as CatalogTemplateItem))
                    {
                        oldSelection.Add(i); // store index
                    }
                    i++;
                }
            }
            // When reading is suspended, the existing collection is kept and only validated again
            // below.
            if (CanReadTemplates)
                _templates = fileReader.Read(CatalogInteractions.LastCatalogPath);
            foreach (CatalogTemplateItem template in _templates)
            {
                // Validation runs before rebinding so that IsValid, which EnableAddButton and
                // AddSelectedItems check, reflects mapping changes made since the last read.
                template.Variables.Validate();
            }
            // Rebuilding the tree also clears every active filter, because the old tree nodes
            // refer to the previous collection.
            PopulateFilterTree();
            _cvs.Source = _templates;
            dataGrid1.ItemsSource = _cvs.View;
            // Adding items by reference below only takes effect on an empty selection, which is
            // why the clear comes first.
            dataGrid1.SelectedItems.Clear(); // need to clear whatever we set before for refresh to work
            foreach (int index in oldSelection)
            {
                if(index<_templates.Count)
                    dataGrid1.SelectedItems.Add(_templates[index]);
            }
            dataGrid1.UpdateLayout();
        }      

        /// <summary>
        /// Builds four root categories: dictionary, analysis, author and operations. Only the last
        /// three receive values collected from the templates. Each value list is deduplicated with
        /// Distinct, so three templates by two authors yield two author nodes, in order of first
        /// appearance.
        /// </summary>
        private void PopulateFilterTree()
        {
            _filterTree.CustomFilters.Clear();
            CustomeFilter _operations = new CustomeFilter { FilterType = eFilterType.Dictionary, RootName = Properties.Resources.IDS_DICTIONARY };
            CustomeFilter _analysis = new CustomeFilter { FilterType = eFilterType.Analysis, RootName = Properties.Resources.IDS_ANALYSIS };
            CustomeFilter _author = new CustomeFilter { FilterType = eFilterType.Author, RootName = Properties.Resources.IDS_AUTHOR };
            CustomeFilter _optypes = new CustomeFilter { FilterType = eFilterType.Operations, RootName = Properties.Resources.IDS_OPERATIONS };
            _filterTree.CustomFilters.Add(_operations);
            _filterTree.CustomFilters.Add(_analysis);
            _filterTree.CustomFilters.Add(_author);
            _filterTree.CustomFilters.Add(_optypes);

            foreach (CatalogTemplateItem template in _templates)
            {
                template.Variables.Validate();
                foreach (string s in template.Operations)
                    _optypes.Operations.Add(s);
                _author.Operations.Add(template.Author);
                _analysis.Operations.Add(template.AnalysisType);
            }
            _optypes.Operations = _optypes.Operations.Distinct().ToList<string>();
            _author.Operations = _author.Operations.Distinct().ToList<string>();
            _analysis.Operations = _analysis.Operations.Distinct().ToList<string>();
            // Drops the previous node tree. Loaded calls Populate before it looks up nodes.
            _filterTree.Items = null;
            // Stale selections and filter handlers are removed, and the filter button icon is
            // reset to the unfiltered image.
            ClearAllFilter();
            SetFilterBtnImage();
        }

        /// <summary>
        /// Performs the first read and bind, then wires the grid and tree handlers. If the read
        /// throws, the grid shows the empty collection created by the field initializer.
        /// </summary>
        private void CatalogControl_Loaded(object sender, RoutedEventArgs e)
        {            
            // Populate() the view
            try
            {
                _templates = fileReader.Read(CatalogInteractions.LastCatalogPath);
            }
            catch (Exception ex)
            {
                string exceptionMessage = ex.Message;
            }
            PopulateFilterTree();
            _cvs.Source = _templates;
            dataGrid1.ItemsSource = _cvs.View;
            dataGrid1.UnselectAll();
            // Handlers are attached after the first bind and UnselectAll, so the initial
            // population does not run selection or row-header handling.
            dataGrid1.SelectionChanged += new SelectionChangedEventHandler(dataGrid1_SelectionChanged);
            dataGrid1.LoadingRow += new EventHandler<DataGridRowEventArgs>(dataGrid1_LoadingRow);
            _filterTree.FilterChanged += new FilterActionEventHandler(_filterTree_FilterChanged);
            SetTitle();

            // Each template whose AnalysisLabel equals InitialFilter, ignoring case through
            // ToLower, has the tree node named by its AnalysisType checked. Populate is called
            // before every lookup so that Items exists.
            if (!String.IsNullOrEmpty(CatalogInteractions.InitialFilter))
            {
                foreach (CatalogTemplateItem template in _templates)
                {
                    if (template.AnalysisLabel.ToLower() == CatalogInteractions.InitialFilter.ToLower())
                    {
                        _filterTree.Populate();
                        FilterTreeModel item = _filterTree.Items.Find(template.AnalysisType);
                        if (item != null)
                            item.IsChecked = true;
                    }
                }
            }
            dataGrid1.SelectedItems.Clear(); // ensure nothings selected
            // Add starts disabled and is enabled only by EnableAddButton once the user selects a
            // row.
            _addBtn.IsEnabled = false;
        }

        /// <summary>
        /// Row headers are one-based: the row at index 0 shows "1". The number follows the row's
        /// position in the sorted and filtered view.
        /// </summary>
        void dataGrid1_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // row number adding
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        private void _filePathCombo_Loaded(object sender, RoutedEventArgs e)
        {
            PopulateCatalogPathCombo();
        }

        private void FilterBoxTextChanged(object sender, TextChangedEventArgs e)
        {
            // Runs on every keystroke, so the view is filtered again with each change.
            FilterText = _filterBox.Text;
        }

        string _filterText;
        /// <summary>
        /// An empty value detaches the type-ahead handler and clears every item's type-ahead flag.
        /// Any other value detaches the handler and attaches it again. Removing with a new delegate
        /// works because delegates compare equal by target and method, so the handler is never
        /// attached twice.
        /// </summary>
        public string FilterText
        {
            get { return _filterText; }
            set 
            {
                ICollectionView dataView = CollectionViewSource.GetDefaultView(dataGrid1.ItemsSource);
                
                _filterText = value;
                if (String.IsNullOrEmpty(value))
                {
                    _cvs.Filter -= new FilterEventHandler(FilterTypeAhead);
                    _templates.ToList().ForEach(template => template.ActiveFilter.IsFilteredByTypeAhead = false);
                }
                else
                {
                    _cvs.Filter -= new FilterEventHandler(FilterTypeAhead);
                    _cvs.Filter += new FilterEventHandler(FilterTypeAhead);
                }
            }
        }

        /// <summary>
        /// Keeps items whose SearchText contains FilterText, ignoring case; for example "pres"
        /// matches text containing "Pressure". Items already rejected by the parameter or custom
        /// filter are returned untouched, so typing cannot bring them back.
        /// </summary>
        private void FilterTypeAhead(object sender, FilterEventArgs e)
        {
            CatalogTemplateItem item = e.Item as CatalogTemplateItem;
            if (!e.Accepted && (item.ActiveFilter.IsFilteredByParameter || item.ActiveFilter.IsFilteredByCustom))
                return;
            if (item.SearchText.IndexOf(FilterText, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                e.Accepted = true;
                item.ActiveFilter.IsFilteredByTypeAhead = false;
            }
            else
            {
                e.Accepted = false;
                item.ActiveFilter.IsFilteredByTypeAhead = true;
            }
        }

        /// <summary>
        /// Removing before adding keeps each handler subscribed at most once, however often a
        /// filter is re-applied.
        /// </summary>
        private void AddFilter(AddRemoveFilterType eType)
        {
            switch (eType)
            {
                case AddRemoveFilterType.FilterParams:
                    RemoveFilter(AddRemoveFilterType.FilterParams); // make sure either parameter of custom filter is added only
                    _cvs.Filter += new FilterEventHandler(FilterParameters);
                    break;

                case AddRemoveFilterType.FilterCustom:
                    RemoveFilter(AddRemoveFilterType.FilterCustom);
                    _cvs.Filter += new FilterEventHandler(FilterCustomItems);
                    break;
            }

        }
        /// <summary>
        /// Removing a handler that is not subscribed has no effect, so callers may call this
        /// unconditionally.
        /// </summary>
        private void RemoveFilter(AddRemoveFilterType eType)
        {
            switch (eType)
            {
                case AddRemoveFilterType.FilterParams:

                    _cvs.Filter -= new FilterEventHandler(FilterParameters);
                    break;

                case AddRemoveFilterType.FilterCustom:
                    _cvs.Filter -= new FilterEventHandler(FilterCustomItems);
                    break;
            }
        }

        /// <summary>
        /// Detaches both facet handlers and forgets the chosen facets and nodes. Clearing the text
        /// box raises TextChanged, which in turn detaches the type-ahead handler through
        /// FilterText.
        /// </summary>
        private void ClearAllFilter()
        {
            RemoveFilter(AddRemoveFilterType.FilterCustom);
            RemoveFilter(AddRemoveFilterType.FilterParams);
            _filterFacets.Clear();
            _SelectedfilterItems.Clear();
            _templates.ToList().ForEach(template => template.ActiveFilter.IsFilteredByParameter = false);
            _filterBox.Text = "";
        }

        /// <summary>
        /// A ClearAll action wins over the filter type. The button image is refreshed after every
        /// event so it matches the remaining selections.
        /// </summary>
        void _filterTree_FilterChanged(object sender, FilterEventArguments filterArguments)
        {
            if (filterArguments.FilterAction == eFilterAction.ClearAll)
                ClearAllFilter();
            else if (filterArguments.FilterType == eFilterType.Dictionary)
                AddDictionaryFilter(filterArguments);
            else if(filterArguments.FilterType == eFilterType.Operations || filterArguments.FilterType == eFilterType.Author || filterArguments.FilterType == eFilterType.Analysis)
                AddCustomFilter(filterArguments);

            SetFilterBtnImage();
        }

        /// <summary>
        /// Keeps _SelectedfilterItems in step with the tree. When ExcecuteFilterNow is false,
        /// selections are only collected. On removal, the handler is re-attached if any nodes
        /// remain, so the view is filtered again with the smaller set. With none left it stays
        /// detached and every item passes.
        /// </summary>
        private void AddCustomFilter(FilterEventArguments filterArguments)
        {
            if (filterArguments.FilterAction == eFilterAction.Add)
            {
                if (!_SelectedfilterItems.Contains(filterArguments.FilterItem))
                    _SelectedfilterItems.Add(filterArguments.FilterItem);
            }
            else
                _SelectedfilterItems.Remove(filterArguments.FilterItem);

            if (filterArguments.ExcecuteFilterNow)
            {
                if (filterArguments.FilterAction == eFilterAction.Add)
                    AddFilter(AddRemoveFilterType.FilterCustom);
                else
                {
                    RemoveFilter(AddRemoveFilterType.FilterCustom);
                    if (_SelectedfilterItems.Count > 0)
                        AddFilter(AddRemoveFilterType.FilterCustom);
                }
            }
        }

        /// <summary>
        /// Combines the chosen nodes with OR. With author A and operation X chosen, a template by
        /// author B that contains X still passes. A rejected item is flagged so the type-ahead
        /// handler will not re-accept it.
        /// </summary>
        private void FilterCustomItems(object sender, FilterEventArgs e)
        {
            CatalogTemplateItem selected = e.Item as CatalogTemplateItem;
            if (selected != null)
            {
                // Leaves items already rejected by another filter unchanged, and does not mark
                // them as custom-filtered.
                if (!e.Accepted && (selected.ActiveFilter.IsFilteredByTypeAhead || selected.ActiveFilter.IsFilteredByParameter))
                    return;
                e.Accepted = false;
                selected.ActiveFilter.IsFilteredByCustom = true;
                bool bAdd = false;
                foreach (FilterTreeModel item in _SelectedfilterItems)
                {
                    switch (item.FilterType)
                    {
                        case eFilterType.Operations:
                            {
                                bool bFound = false;
                                foreach (string op in selected.Operations)
                                {
                                    if (op == item.Name)
                                    {
                                        bFound = true;
                                        break;
                                    }
                                }
                                bAdd = bFound;
                                break;
                            }
                        case eFilterType.Author:
                            {
                                bAdd = (selected.Author == item.Name);
                                break;
                            }
                        case eFilterType.Analysis:
                            {
                                bAdd =  (selected.AnalysisType == item.Name);
                                break;
                            }
                    }
                    if (bAdd)
                    {
                        e.Accepted = true;
                        selected.ActiveFilter.IsFilteredByCustom = false;
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Maintains the facet list and, when ExcecuteFilterNow is set, queries the parameter
        /// catalog for parameters matching all current facets. FilterParameters reads the result
        /// from _filteredParameters.
        /// </summary>
        private void AddDictionaryFilter(FilterEventArguments filterArguments)
        {
            if (filterArguments.FilterAction == eFilterAction.Add)
            {
                if (!_filterFacets.Contains(filterArguments.Facet))
                    _filterFacets.Add(filterArguments.Facet);
            }
            else
                _filterFacets.Remove(filterArguments.Facet);

            if (filterArguments.ExcecuteFilterNow)
            {
                IParameterCatalog parameterCatalog = Helpers.ParameterCatalog;
                _filteredParameters = parameterCatalog.QueryParameters(_filterFacets);
                if (filterArguments.FilterAction == eFilterAction.Add)
                {                    
                    AddFilter(AddRemoveFilterType.FilterParams);
                }
                else
                {
                    RemoveFilter(AddRemoveFilterType.FilterParams);
                    // Parameter flags are reset before re-attaching, so items hidden only by a
                    // removed facet become visible again.
                    _templates.ToList().ForEach(template => template.ActiveFilter.IsFilteredByParameter = false);
                    if (_filterFacets.Count > 0)
                        AddFilter(AddRemoveFilterType.FilterParams);
                }
            }
        }

        /// <summary>
        /// Only ever narrows the result: it never sets Accepted to true. A template survives if at
        /// least one of its variables has a parameter in the queried set, using default equality in
        /// Intersect.
        /// </summary>
        private void FilterParameters(object sender, FilterEventArgs e)
        {
            CatalogTemplateItem selected = e.Item as CatalogTemplateItem;
            if (e.Accepted && selected != null)
                if (selected.Variables.Where(v => v.Parameters.Intersect(_filteredParameters).Count() > 0).Count() == 0)
                {
                    e.Accepted = false; // keep item filtered
                    selected.ActiveFilter.IsFilteredByParameter = true;
                }
        }

        /// <summary>
        /// Result of the last catalog query. It is read each time the view filters, not only when
        /// the query runs.
        /// </summary>
        IEnumerable<IParameter> _filteredParameters;

        /// <summary>
        /// While true, selection changes do not update CurrentTemplate or the details pane.
        /// </summary>
        bool bIsRemovingSelection = false;

        private void FilterButtonClick(object sender, RoutedEventArgs e)
        {
            _filterPopup.Placement = PlacementMode.Mouse;
            // Each click toggles the popup, which opens at the mouse position.
            _filterPopup.IsOpen = !_filterPopup.IsOpen;
        }

        private void _filterBtnImage_Loaded(object sender, RoutedEventArgs e)
        {
            _filterBtnImage = sender as Image;
            SetFilterBtnImage();
        }

        /// <summary>
        /// Shows the FilterOn image while any facet or custom node is chosen. Type-ahead text alone
        /// does not count as filtering here.
        /// </summary>
        private void SetFilterBtnImage()
        {
            bool bFilter = (_filterFacets.Count > 0 || _SelectedfilterItems.Count > 0);
            if (_filterBtnImage != null)
            {
                string imageString;
                if (bFilter)
                    imageString = @"pack://application:,,,/Velroren.Production.Ofm.UI;component/Images/FilterOn.png";
                else
                    imageString = @"pack://application:,,,/Velroren.Production.Ofm.UI;component/Images/FilterOff.png";
                ImageSourceConverter i = new ImageSourceConverter();
                _filterBtnImage.Source = i.ConvertFromString(imageString) as ImageSource;
            }
        }

        /// <summary>
        /// Enables Add only when at least one row is selected and every selected template's
        /// variables are valid. A single invalid selection disables it.
        /// </summary>
        private void EnableAddButton()
        {
            if (dataGrid1.SelectedItems.Count > 0)
            {
                bool bOk = true;
                foreach (var item in dataGrid1.SelectedItems)
                    if (!(item as CatalogTemplateItem).Variables.IsValid)
                    {
                        bOk = false;
                        break;
                    }
                    
                _addBtn.IsEnabled = bOk;
            }
            else
            {
                _addBtn.IsEnabled = false;
            }
        }
        /// <summary>
        /// The first newly added item becomes current. Deselecting rows leaves the details
        /// unchanged, but the Add button is always re-evaluated.
        /// </summary>
        private void dataGrid1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!bIsRemovingSelection && e.AddedItems.Count > 0)
            {
                CatalogTemplateItem item = e.AddedItems[0] as CatalogTemplateItem;
                if (item != null)
                {
                    CurrentTemplate = item;
                    UpdateDetails(item);
                }
            }
            EnableAddButton();
        }

        /// <summary>
        /// Fills the details pane with the description or a fallback, a variables heading, then one
        /// line per distinct parameter across all variables. A parameter shared by two variables is
        /// listed once. Mapped parameters show "- name --&gt; variable", unmapped ones a not-mapped
        /// suffix. If no variable has parameters, a no-mapping-needed note is shown instead.
        /// </summary>
        private void UpdateDetails(CatalogTemplateItem template)
        {
            if (template != null)
            {
                _description.Inlines.Clear();
                if (template.Description != null)
                    _description.Inlines.Add(template.Description);
                else
                    _description.Inlines.Add(Properties.Resources.IDS_NO_DESCRIPTION_AVAILABLE);
                _description.Inlines.Add(new LineBreak());
                _description.Inlines.Add(Properties.Resources.IDS_DESCRIPTION_VARIABLES);
                _description.Inlines.Add(new LineBreak());

                List<IParameter> parametersAdded = new List<IParameter>();
                bool bSomethingFound = false;
                foreach (var v in template.Variables)
                {
                    if (v.Parameters.Count() > 0)
                    {
                        bSomethingFound = true;
                        foreach (var p in v.Parameters)
                        {
                            if (!parametersAdded.Contains(p))
                            {
                                parametersAdded.Add(p);
                                if(p.Tag != null)
                                {
                                    string s = CatalogInteractions.VariableNameFromParameter(p);
                                    string s2 = " - " + p.DisplayName + " --> " + s;
                                    _description.Inlines.Add(s2);
                                }
                                else
                                    _description.Inlines.Add(" - " + p.DisplayName + Properties.Resources.IDS_DICTIONARY_NOT_MAPPED);
                                _description.Inlines.Add(new LineBreak());
                            }
                        }
                    }
                }

                if (bSomethingFound == false)
                    _description.Inlines.Add(Properties.Resources.IDS_DICTIONARY_NO_MAPPING_NEEDED);
 
                _image.Source = template.Image as ImageSource;
            }
        }

        /// <summary>
        /// Toggles sorting on a double-clicked header: a column that is unsorted or descending
        /// becomes ascending. Pending edits are committed first, because a ListCollectionView
        /// refuses to re-sort during an edit. DeferRefresh then applies the arrow changes and the
        /// TemplateSort comparer in a single refresh.
        /// </summary>
        private void DataGridHeaderDoubleClick(object sender, MouseButtonEventArgs e)
        {
            DataGridColumnHeader columnHeader = sender as DataGridColumnHeader;
            if (columnHeader == null || columnHeader.Column == null)
            {
                return;
            }

            ListCollectionView dataView = (ListCollectionView)CollectionViewSource.GetDefaultView(dataGrid1.ItemsSource);

            ListSortDirection newDirection = columnHeader.Column.SortDirection == ListSortDirection.Ascending ?
            ListSortDirection.Descending : ListSortDirection.Ascending;

            IEditableCollectionView editableItems = dataGrid1.ItemsSource as IEditableCollectionView;
            if (editableItems != null)
            {
                if (editableItems.IsEditingItem)
                {
                    editableItems.CommitEdit();
                }
                if (editableItems.IsAddingNew)
                {
                    editableItems.CommitNew();
                }

                using (dataView.DeferRefresh())
                {
                    foreach (DataGridColumn column in dataGrid1.Columns)
                    {
                        // Only the clicked column keeps a sort arrow, matching the single-column
                        // comparer.
                        if (column != columnHeader.Column)
                        {
                            column.SortDirection = null;
                        }
                    }

                    columnHeader.Column.SortDirection = newDirection;
                    TemplateSort dataComparer = new TemplateSort(newDirection, columnHeader.Column);
                    dataView.CustomSort = dataComparer;
                }
            }
        }

        private void OnDoubleClick(object sender, MouseButtonEventArgs e)
        {
            DependencyObject cell = e.OriginalSource as DependencyObject;
            DataGrid parent = sender as DataGrid;
            var temp = parent.CurrentCell;
            var temp2 = parent.CurrentColumn;
        }
        
        private void OnOK(object sender, RoutedEventArgs e)
        {
            // Settings are saved before the selection is handed back through EndDialogEvent.
            CatalogInteractions.SaveToRegistry();
            AddSelectedItems();
        }

        private void OnMapParameters(object sender, RoutedEventArgs e)
        {
            // Gathers every parameter of every selected template, duplicates included, for the
            // dictionary dialog.
            List<IParameter> parametersOfInterest = new List<IParameter>();
            foreach (var l in dataGrid1.SelectedItems)
            {
                CatalogTemplateItem template = l as CatalogTemplateItem;
                foreach (OfmVariable v in template.Variables)
                {
                    foreach (IParameter p in v.Parameters)
                    {
                        parametersOfInterest.Add(p);
                    }
                }
            }
            if (CatalogInteractions != null)
            {
                // File reading is suspended while the dialog runs, so a grid refresh during
                // mapping validates the existing templates instead of replacing them.
                CanReadTemplates = false;
                CatalogInteractions.StartDictionaryDialog(parametersOfInterest);
                CanReadTemplates = true;
            }

            // Mappings may have changed, so the details and the Add button's validity check are
            // refreshed.
            UpdateDetails(CurrentTemplate);
            EnableAddButton();
        }

        bool CanReadTemplates { get; set; }
        private void OnCancel(object sender, RoutedEventArgs e)
        {
            // Cancel still saves settings, and it reports null rather than the emptied list.
            CatalogInteractions.SaveToRegistry();
            _selectedTemplates.Clear();
            if (EndDialogEvent != null)
                EndDialogEvent(this, null);
        }

        private void DataGridCell_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // selecting a grid row by double clicking a row, no add or OK needed
            DataGridCell cell = sender as DataGridCell;
            // A double-click returns just this row's template, ignoring any other selected rows,
            // and only when its variables are valid.
            if (cell != null)
            {
                CatalogTemplateItem item = cell.DataContext as CatalogTemplateItem;
                if (item != null && item.Variables != null && item.Variables.IsValid)
                {
                    _selectedTemplates.Clear();
                    _selectedTemplates.Add(item);
                    if (EndDialogEvent != null)
                        EndDialogEvent(this, _selectedTemplates);
                }
            }
        }

        private void AddSelectedItems()
        {
            // Invalid templates are dropped without notice, and the event fires even when nothing
            // valid remains.
            _selectedTemplates.Clear();
            foreach (var l in dataGrid1.SelectedItems)
            {
                CatalogTemplateItem item = l as CatalogTemplateItem;
                if (item.Variables.IsValid)
                    _selectedTemplates.Add(item);
            }
            if (EndDialogEvent != null)
                EndDialogEvent(this, _selectedTemplates);
        }

        /// <summary>
        /// Returns the text of the named child element, or an empty string when the child is
        /// absent. For example, an element containing a child "b" with text "x" gives "x" for "b".
        /// </summary>
        string ValueFromXElement(XElement el, string nodeName)
        {
            string value = "";
            XElement e = el.Element(nodeName);
            if (e != null)
                value = e.Value;
            return value;
        }
        #endregion

    }
}
