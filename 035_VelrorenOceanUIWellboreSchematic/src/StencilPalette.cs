/*
 * A WPF dock panel that shows an editable search combo box above a scrollable vertical list of
 * Stencil controls, and reports the chosen shape through ShapeSelected. AddStencil subscribes to
 * each stencil's events. Expanding one stencil collapses the others, and picking a shape in one
 * stencil clears the selection in the stencil picked before it. Pressing Return runs Search, which
 * fills the combo with one result item per matching shape and selects the first item. Choosing a
 * result collapses all stencils, expands the one that owns the shape, highlights the shape and
 * sets SelectedShape. The fields selectedStencil and selectedShape hold the state that these paths
 * share.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Velroren.Ocean.UI.WellboreSchematic {
    public class StencilPalette : DockPanel {
        Shape selectedShape;
        /// <summary>
        /// The stencil whose shape is highlighted; it is cleared before another stencil takes over,
        /// so only one stencil shows a selection at a time.
        /// </summary>
        Stencil selectedStencil;
        private StackPanel stencils;
        ScrollViewer scroll;
        /// <summary>
        /// Copied onto a stencil only inside AddStencil, so changing it later does not affect
        /// stencils already in the list.
        /// </summary>
        bool isShowFill;
        public event EventHandler<ShapeSelectionEventArgs> ShapeSelected;
        ComboBox searchCombo = new ComboBox();
		
        public StencilPalette() {
            this.stencils = new StackPanel();
            this.stencils.Orientation = Orientation.Vertical;
            DockPanel topSection = GetTopPanel();
            DockPanel.SetDock(topSection, Dock.Top);
            this.scroll = GetScrollViewer(this.stencils);
			
            // Added last, so with the DockPanel's default last-child fill the scroll viewer takes
            // all the space below the search row.
            this.Children.Add(topSection);
            this.Children.Add(this.scroll);
            InitializeSearchCombo();
        }
		
        void InitializeSearchCombo() {
            this.searchCombo.IsEditable = true;
            this.searchCombo.KeyDown += this.searchList_KeyDown;
            this.searchCombo.SelectionChanged += this.searchList_SelectionChanged;
            this.searchCombo.DropDownClosed += this.searchCombo_DropDownClosed;
            // Turning off text search stops the editable box from selecting a result by matching
            // the typed prefix, so results change only when Return runs Search.
            this.searchCombo.IsTextSearchEnabled = false;
            this.searchCombo.Text = WellboreResourceManager.GetInstance().GetString("SearchInfo");
        }
		
        DockPanel GetTopPanel() {
            DockPanel dock = new DockPanel();
            Label searchLabel = GetLabelSearch();
            DockPanel.SetDock(searchLabel, Dock.Left);
            dock.Margin = new Thickness(0, 2, 0, 2);
            dock.Children.Add(searchLabel);
            dock.Children.Add(this.searchCombo);
            return dock;
        }
		
        static Label GetLabelSearch() {
            Label searchLabel = new Label();
            searchLabel.Content = WellboreResourceManager.GetInstance().GetString("SearchShape");
			
            return searchLabel;
        }
		
        static ScrollViewer GetScrollViewer(Panel panel) {
            ScrollViewer scroll = new ScrollViewer();
            scroll.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            scroll.Content = panel;
            return scroll;
        }
        public bool IsShowFill {
            get{ 
                return this.isShowFill;
            }
            set{this.isShowFill = value;}
        }
		
        public Stencil SelectedStencil {
            get {
                return this.selectedStencil;
            }
        }
		
        /// <summary>
        /// Does nothing if the result has no shape, or if the current stencil is still expanded;
        /// LocateSearchResultItem calls CollapseAll first, so the second check normally passes.
        /// </summary>
        void LocateAndSelectShape(ShapeSearchResultItem result) {
            if (result.Shape == null || (this.selectedStencil != null && this.selectedStencil.IsExpanded == true))
                return;
            if (selectedStencil != null) {
                this.selectedStencil.SelectShape(null);
            }

            // PaletteName holds the stencil Title recorded by Search, and GetStencilPalette
            // accepts Title as well as StencilName; if neither matches, the old selection stays
            // cleared and nothing else is expanded.
            Stencil stencil = GetStencilPalette(result.PaletteName);
            if (stencil == null)
                return;
            this.selectedStencil = stencil;
            this.selectedStencil.IsExpanded = true;
            this.selectedStencil.SelectShape(result.Shape.Name);
        }
		
        public Shape SelectedShape {
            get { 
                return this.selectedShape;
            }
            // ShapeSelected is raised on every assignment, including null or the same shape; the
            // reference check only guards the field write.
            set {
                if(!object.ReferenceEquals(value, this.selectedShape)) {
                    this.selectedShape = value;
                }
                if(this.ShapeSelected != null)
                    this.ShapeSelected(this, new ShapeSelectionEventArgs() { Shape = value });
            }
        }
		
        /// <summary>
        /// Both this handler and DropDownClosed call LocateSearchResultItem, so one pick from the
        /// drop-down can run the locate steps twice with the same item.
        /// </summary>
        void searchList_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            ShapeSearchResultItem item = this.searchCombo.SelectedItem as ShapeSearchResultItem;
            if(item == null)
                return;
            this.LocateSearchResultItem(item);
        }
		
        void LocateSearchResultItem(ShapeSearchResultItem item) {
            this.CollapseAll();
            this.LocateAndSelectShape(item);
            // Runs even when LocateAndSelectShape returned early, so listeners still receive the
            // item's shape.
            this.SelectedShape = (item).Shape;
        }
		
        /// <summary>
        /// Only Return starts a search, and it uses the combo's current text; the wait cursor stays
        /// up for the whole search.
        /// </summary>
        void searchList_KeyDown(object sender, KeyEventArgs e) {
            if (e.Key != Key.Return)
                return;

            ComboBox box = sender as ComboBox;

            Cursor saveCursor = this.Cursor;
            this.Cursor = Cursors.Wait;
            if (box != null)
                this.Search(box.Text);
            this.Cursor = saveCursor;
        }
		
        void searchCombo_DropDownClosed(object sender, EventArgs e) {
            ShapeSearchResultItem item = this.searchCombo.SelectedItem as ShapeSearchResultItem;
            if (item == null)
                return;
            this.LocateSearchResultItem(item);
        }

        /// <summary>
        /// Every call attaches another set of handlers and appends the stencil after the existing
        /// ones, so list order is the order of the calls.
        /// </summary>
        public void AddStencil(Stencil stencil) {
            stencil.IsShowFill = this.isShowFill;
            stencil.ShapeSelected += stencil_ShapeSelected;
            stencil.Expanded += stencil_Expanded;
            stencil.Collapsed += stencil_Collapsed;
            this.stencils.Children.Add(stencil);
        }
		
        void stencil_Collapsed(object sender, RoutedEventArgs e) {
        }

        void ShowVerticalScroll() {
            this.scroll.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
        }
		
		// Only allows one expanded stencil at a time
        void stencil_Expanded(object sender, RoutedEventArgs e) {
            // The sender is skipped by reference, so the stencil that raised the event stays open;
            // children that are not Stencil are ignored.
            foreach (UIElement element in this.stencils.Children) {
                Stencil stencil = element as Stencil;
                if (stencil != null && !object.ReferenceEquals(stencil, sender)) {
                    stencil.IsExpanded = false;
                }
            }
        }
		
        void HideVerticalScroll() {
            this.scroll.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
        }
		
        /// <summary>
        /// selectedStencil is left unchanged, but after this it is collapsed, which lets
        /// LocateAndSelectShape continue.
        /// </summary>
        public void CollapseAll() {
            foreach (UIElement element in this.stencils.Children) {
                Stencil stencil = element as Stencil;
                if (stencil != null) {
                    stencil.IsExpanded = false;
                }
            }
        }
		
        /// <summary>
        /// For example, if stencil A holds a selection and the user picks a shape in B, A is
        /// cleared, B becomes selectedStencil and reselects the shape by name, and then the event
        /// is raised; e.Shape must not be null because its Name is read.
        /// </summary>
        void stencil_ShapeSelected(object sender, ShapeSelectionEventArgs e) {
            if (this.selectedStencil != null && !object.ReferenceEquals(this.selectedStencil, sender)) {
                this.selectedStencil.SelectShape(null);
            }
            this.selectedStencil = (Stencil)sender;
            this.selectedStencil.SelectShape(e.Shape.Name);
            this.SelectedShape = e.Shape;
        }
	
        /// <summary>
        /// Results replace the previous list. Matching is done by each stencil's FindShapes, and
        /// items follow stencil order and then match order: two stencils with two matches each give
        /// four items.
        /// </summary>
        public void Search(string shapeNameSubstring) {
            this.searchCombo.BeginInit();
            this.searchCombo.Items.Clear();
            foreach (UIElement element in this.stencils.Children) {
                Stencil stencil = element as Stencil;
                if (stencil != null) {
                    foreach (var shape in stencil.FindShapes(shapeNameSubstring)) {
                        searchCombo.Items.Add(new ShapeSearchResultItem(this, stencil.Title, shape));
                    }
                }
            }
            this.searchCombo.EndInit();
            // With no matches the text shows Not Found and nothing is selected, so the earlier
            // selection stays in place.
            if (this.searchCombo.Items.Count == 0) {
                this.searchCombo.Text = "Not Found";
                return;
            }
            // Selecting index 0 raises SelectionChanged, so the first match is located and
            // selected right away.
            this.searchCombo.SelectedIndex = 0;
        }
		
        /// <summary>
        /// Compares StencilName or Title by ordinal equality; the first stencil in list order wins,
        /// and null means no match.
        /// </summary>
        public Stencil GetStencilPalette(string name) {
            foreach (UIElement element in this.stencils.Children) {
                Stencil stencil = element as Stencil;
                if (stencil != null) {
                    if(stencil.StencilName == name || stencil.Title == name)
                        return stencil;
                }
            }
            return null;
        }
	
        /// <summary>
        /// A combo entry for one search hit that holds the shape and the title of its stencil.
        /// </summary>
        class ShapeSearchResultItem : DockPanel {
            Shape shape;
			
            public Shape Shape {
                get { return shape; }
                set { shape = value; }
            }
            StencilPalette panel;
			
            string paletteName;
			
            public string PaletteName {
                get {
                    return this.paletteName;
                }
            }
			
            public ShapeSearchResultItem(StencilPalette panel, string stencil, Shape shape) {
                this.shape = shape;
                this.panel = panel;
                this.paletteName = stencil;
                this.Background = Brushes.Transparent;
                this.HorizontalAlignment = HorizontalAlignment.Stretch;
                // A null shape throws here, so items built by Search always carry a shape.
                DrawingImage image = new DrawingImage(shape.Drawing);
                Image img = new Image();
                img.Height = 30;
                img.Source = image;
                StackPanel keywordPanel = new StackPanel();
                keywordPanel.Orientation = Orientation.Vertical;
                TextBlock keyword = new TextBlock();
                keyword.FontSize = 14;
                keyword.Margin = new Thickness(5, 0, 0, 0);
                keyword.Text = shape.Name;
                keywordPanel.Children.Add(keyword);
                TextBlock stencilName = new TextBlock();
                stencilName.Foreground = Brushes.Gray;
                stencilName.Margin = new Thickness(5, 0, 0, 0);
                stencilName.Text = stencil;
                keywordPanel.Children.Add(stencilName);
                // Text used for the item inside the combo; shape A in stencil B gives "A (B)".
                TextSearch.SetText(this, shape.Name + " (" + stencil + ")");
                this.Children.Add(img);
                this.Children.Add(keywordPanel);
            }
			
            protected override void OnMouseLeave(MouseEventArgs e) {
                // Leaving the item with the left button held sets SelectedShape directly, which
                // raises ShapeSelected without expanding any stencil.
                if (e.LeftButton == MouseButtonState.Pressed) {
                    this.panel.SelectedShape = this.Shape;
                }
                base.OnMouseLeave(e);
            }
        }
    }
}
