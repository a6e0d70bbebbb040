/*
 * Shows a collapsible palette of shape tiles built from a ResourceDictionary, lets the user pick,
 * rename and drag-reorder them, and writes them back out as XAML. Tiles are built lazily: the
 * first expand, or any lookup member, runs Initialize, which reads the shapes, sorts them and
 * makes one DockPanel per shape (label then icon, shape in Tag) kept in shapePanels. Collapsing
 * only detaches those panels from the icons panel, and the next expand re-attaches the same ones,
 * so members that walk icons.Children see nothing while collapsed. Reordering needs SelectShape to
 * highlight a tile, a left mouse press to record the start point, then IsShowDragAndDropAdorner
 * set to true before the drag; the drop renumbers z-order and Shape.Index. Save turns the tiles
 * into a dictionary, hands it to StencilOptimizer and wraps the result around a reference to the
 * common resources file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    public class Stencil : Expander, IEnumerable<Shape>
    {
        /// <summary>
        /// Every tile ever built, in build order; it outlives collapse so the same panels are
        /// re-attached on the next expand and Save still sees all of them.
        /// </summary>
        private readonly List<DockPanel> shapePanels = new List<DockPanel>();

        private Size shapeSize;

        /// <summary>
        /// Null until Initialize runs; AddShape and the enumerator read it without initializing, so
        /// they need Initialize to have run first.
        /// </summary>
        private Panel icons;

        /// <summary>
        /// Shown as the Expander header only while IsEditable is true; its Tag also serves as the
        /// initialized flag (see IsInitialized).
        /// </summary>
        private readonly TextBox header;

        private bool isEditable;
        private bool isShowFill;
        private readonly ResourceDictionary shapes;
        private string stencilName;
        private Brush shapeBackground;
        private Adorner adorner;
        /// <summary>
        /// Shared by every stencil as the default brush for the tile area, applied through
        /// ShapeBackground when the wrap panel is created.
        /// </summary>
        private readonly static LinearGradientBrush defaultBackground = new LinearGradientBrush(
            new GradientStopCollection(new GradientStop[] { 
                new GradientStop(Colors.White, 0), 
                new GradientStop(Color.FromRgb(230,230,230), 0.5) 
            }
            ), 90);

        private readonly static LinearGradientBrush defaultHeaderBackground = new LinearGradientBrush(
            new GradientStopCollection(new GradientStop[] { 
                new GradientStop(Color.FromRgb(190,190,190), 0), 
                new GradientStop(Color.FromRgb(210,210,210), 0.5) 
            }
            ), 0);


        /// <summary>
        /// Stencil-relative point of the last left-button press, used to place the drag preview
        /// relative to where the tile was grabbed.
        /// </summary>
        private Point startDrag;
        private Vector offsetDrag;
        /// <summary>
        /// Tile that was highlighted when the drag preview was turned on; OnDrop moves this one.
        /// </summary>
        private Panel selectedShape;
        /// <summary>
        /// Static, so a registered comparison applies to all stencils, but only to those that
        /// initialize after it is registered.
        /// </summary>
        private static Comparison<Shape> sortingShapesMethod;

        public static void RegisterSortingShapesMethod(Comparison<Shape> sortingMethod)
        {
            sortingShapesMethod = sortingMethod;
        }

        public event EventHandler<ShapeSelectionEventArgs> ShapeSelected;

        public Stencil(string stencilName, ResourceDictionary shapes)
        {
            // The header starts as plain text; IsEditable swaps this TextBox in so double-click
            // renaming works.
            header = new TextBox {IsReadOnly = true, BorderBrush = Brushes.Transparent, Text = stencilName};
            header.LostFocus += header_LostFocus;
            header.MouseDoubleClick += header_MouseDoubleClick;
            header.TextChanged += header_TextChanged;
            Header = stencilName;
            header.Background = null;
            Background = defaultHeaderBackground;

            // Must be in place before Initialize, because the wrap panel copies the brush only
            // when it is created.
            ShapeBackground = defaultBackground;

            shapeSize = new Size(60,60);
            this.stencilName = stencilName;
            this.shapes = shapes;
        }

        /// <summary>
        /// Keeps stencilName in step with header edits and Title sets, trimmed.
        /// </summary>
        private void header_TextChanged(object sender, TextChangedEventArgs e)
        {
            stencilName = header.Text.Trim();
        }

        protected override void OnExpanded()
        {
            base.OnExpanded();

            // The first expand builds the tiles; later expands re-attach the panels that
            // collapsing removed. The wait cursor is restored even if building throws.
            var originalCursorState = Cursor;
            Cursor = Cursors.Wait;
            try
            {
                if (!IsInitialized)
                {
                    Initialize();
                }
                else if (!IconsLoaded)
                {
                    LoadShapesIntoIconsPanel();
                }
            }
            finally
            {
                Cursor = originalCursorState;
            }
        }

        /// <summary>
        /// Also false for a stencil with no tiles, so such a stencil just re-runs an empty load on
        /// each expand.
        /// </summary>
        protected bool IconsLoaded => icons != null && icons.Children.Count > 0;

        protected override void OnCollapsed()
        {
            base.OnCollapsed();

            var originalCursorState = Cursor;
            Cursor = Cursors.Wait;
            try
            {
                if (IconsLoaded)
                {
                    // Detaches the tile panels so they can be re-added later; the panels and their
                    // shapes stay in shapePanels.
                    UnloadShapesFromPanel();
                }
            }
            finally
            {
                Cursor = originalCursorState;
            }
        }

        /// <summary>
        /// The flag is header.Tag, set to the shape dictionary at the start of Initialize.
        /// </summary>
        private bool IsInitialized => header.Tag != null;

        private void Initialize()
        {
            // Set first so IsInitialized is already true while building, and members that check it
            // do not start a second build.
            header.Tag = shapes;

            // icons must exist before AddShapesToList, because AddShape reads its child count.
            icons = GetPanel();
            Content = icons;

            var lst = GetShapeList();
            SortShapesList(lst);
            // Shapes are added while the panel is still empty, so AddShape keeps each shape's own
            // Index and uses it as the z-index.
            AddShapesToList(lst);

            LoadShapesIntoIconsPanel();

            lst.Clear();
        }

        private static void SortShapesList(List<Shape> shapeList)
        {
            if (sortingShapesMethod != null)
            {
                shapeList.Sort(sortingShapesMethod);
            }
            else
            {
                shapeList.Sort(new ShapeIndexComparer());
            }
        }

        private Panel GetPanel()
        {
            return CreateWrapPanel();
        }

        private void AddShapesToList(IEnumerable<Shape> shapeList)
        {
            shapePanels.Clear();
            foreach (var shape in shapeList)
            {
                AddShape(shape);
            }
        }

        private void LoadShapesIntoIconsPanel()
        {
            foreach (var shapePanel in shapePanels)
            {
                AddShapePanelToStencil(shapePanel);
            }
        }

        private void AddShapePanelToStencil(DockPanel shapePanel)
        {
            // GetPanel only makes a WrapPanel; the other branch expects a StackPanel whose first
            // child is a ListBox, and a panel matching neither case gets no tile.
            if (icons is WrapPanel)
            {
                icons.Children.Add(shapePanel);
            }
            else if (icons is StackPanel && icons.Children[0] is ListBox listBox)
            {
                listBox.Items.Add(shapePanel);
            }
        }

        /// <summary>
        /// Clearing is required before re-adding, because a WPF element can have only one parent
        /// and the same DockPanels go back in on the next expand.
        /// </summary>
        private void UnloadShapesFromPanel() => icons.Children.Clear();

        /// <summary>
        /// Public and callable before initialization. Takes every Shape value from the merged
        /// dictionaries, or from the root dictionary when there are none (root entries are then
        /// ignored), skipping category "Hidden" unless IsEditable. StencilName is overwritten for
        /// each kept shape, so it ends as the last one's.
        /// </summary>
        public List<Shape> GetShapeList()
        {
            var lst = new List<Shape>();
            lock (shapes)
            {
                foreach (var d in GetDictionaries())
                {
                    foreach (var obj in d)
                    {
                        if (obj is DictionaryEntry entry && entry.Value is Shape sh)
                        {
                            if (sh.Category != "Hidden" || IsEditable)
                            {
                                lst.Add(sh);
                                StencilName = sh.StencilName;
                            }
                        }
                    }
                }
            }
            return lst;
        }

        private IEnumerable<ResourceDictionary> GetDictionaries()
        {
            var dictionaries = new List<ResourceDictionary>();
            if (shapes.MergedDictionaries.Count > 0)
            {
                dictionaries.AddRange(shapes.MergedDictionaries);
            }
            else
            {
                dictionaries.Add(shapes);
            }
            return dictionaries;
        }

        private WrapPanel CreateWrapPanel() => new WrapPanel
        {
            Background = shapeBackground,
            Orientation = Orientation.Horizontal,
            VerticalAlignment = VerticalAlignment.Stretch,
            HorizontalAlignment = HorizontalAlignment.Stretch,
        };

        /// <summary>
        /// Can only be set before Initialize: icons choose their fill drawing when they are built,
        /// and UpdateFill redraws with the same setting.
        /// </summary>
        public bool IsShowFill
        {
            get => isShowFill;
            set
            {
                if (IsInitialized)
                {
                    throw new InvalidOperationException("Can't set show fill property after initialization");
                }

                isShowFill = value;
            }
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            // Only a left press is recorded; other buttons leave the previous start point in
            // place.
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }
            startDrag = e.GetPosition(this);
        }

        protected override void OnDragLeave(DragEventArgs e)
        {
            if (adorner != null)
            {
                // Hides the preview while the cursor is outside; it stays attached in case the
                // drag returns.
                adorner.Visibility = Visibility.Collapsed;
            }
            base.OnDragLeave(e);
        }

        protected override void OnPreviewDragOver(DragEventArgs e)
        {
            base.OnPreviewDragOver(e);

            if (adorner != null)
            {
                // The preview becomes visible only after it has been arranged once, so the first
                // drag-over positions it while it is still collapsed.
                if (adorner.IsArrangeValid)
                {
                    adorner.Visibility = Visibility.Visible;
                }
                // Placed at the cursor plus offsetDrag with zero size; the adorner draws its own
                // rectangle from its stored size.
                adorner.Arrange(new Rect(e.GetPosition(this) + offsetDrag, new Size()));
            }
            // Marked handled with Copy so the drop is accepted here.
            e.Effects = DragDropEffects.Copy;
            e.Handled = true;
        }

        protected override void OnDrop(DragEventArgs e)
        {
            base.OnDrop(e);
            var result = VisualTreeHelper.HitTest(this, e.GetPosition(this));
            // Only a drop that lands on a tile's icon Image counts; any other target, or no
            // highlighted tile, leaves the order unchanged.
            if (!(result.VisualHit is Image icon))
            {
                return;
            }
            if (selectedShape == null)
            {
                return;
            }
            var panel = icon.Parent as Panel;
            // Order is taken from z-index, not from child order. Example: A0 B1 C2 D3, drag D onto
            // B: B is at 1, removing D gives A B C, inserting at 1 gives A D B C, renumbered 0 to
            // 3.
            var list = icons.Children.Cast<Panel>().ToList();
            list.Sort(new ZIndexComparer());
            var index = list.IndexOf(panel);
            list.Remove(selectedShape);
            list.Insert(index, selectedShape);
            // Z-index and Shape.Index are rewritten to 0..n-1, so the Shape objects carry the new
            // positions.
            for (var i = 0; i < list.Count; i++)
            {
                Panel.SetZIndex(list[i], i);
                ((Shape)list[i].Tag).Index = i;
            }
            icons.InvalidateArrange();
        }

        private class ZIndexComparer : IComparer<Panel>
        {
            public int Compare(Panel x, Panel y) => Panel.GetZIndex(x).CompareTo(Panel.GetZIndex(y));
        }

        /// <summary>
        /// Semi-transparent copy of the dragged icon, drawn on the stencil's adorner layer.
        /// </summary>
        private class ShapeAdorner : Adorner
        {
            private readonly VisualBrush visualBrush;
            private readonly Size size;

            public ShapeAdorner(Stencil stencil, UIElement shape)
                : base(stencil)
            {
                visualBrush = new VisualBrush(shape) {Opacity = 0.75, Stretch = Stretch.None};
                size = VisualTreeHelper.GetContentBounds(shape).Size;
                size.Width += 10; // cursor width
                // Not hit-testable, so the preview under the cursor does not take mouse or drag
                // input; it starts hidden until the first drag-over.
                IsHitTestVisible = false;
                Visibility = Visibility.Collapsed;
            }

            protected override void OnRender(DrawingContext drawingContext)
            {
                drawingContext.DrawRectangle(visualBrush, null, new Rect(size));
            }
        }

        /// <summary>
        /// Turning this on requires an initialized stencil and an adorner layer above it.
        /// </summary>
        public bool IsShowDragAndDropAdorner
        {
            get => adorner != null;

            set
            {
                if (value == IsShowDragAndDropAdorner)
                {
                    return;
                }
                if (value)
                {
                    // Drops go to the stencil itself, while the tiles stop accepting drops and
                    // hit-test input for the duration of the drag.
                    AllowDrop = true;
                    icons.AllowDrop = false;
                    icons.IsHitTestVisible = false;
                    foreach (Panel panel in icons.Children)
                    {
                        // The highlighted tile is the one whose background SelectShape changed
                        // away from Brushes.Transparent; only the first such tile is used.
                        if (panel.Background != Brushes.Transparent)
                        {
                            selectedShape = panel;
                            // Child 1 is the icon Image; child 0 is the label.
                            adorner = new ShapeAdorner(this, panel.Children[1]);
                            // Icon top-left minus grab point. Example: icon at (40,100) and press
                            // at (55,120) give (-15,-20); with the cursor at (200,300) the preview
                            // sits at (185,280).
                            offsetDrag = panel.Children[1].TranslatePoint(new Point(), this) - startDrag;
                            AdornerLayer.GetAdornerLayer(this).Add(adorner);
                            break;
                        }
                    }
                    // With no highlighted tile there is nothing to drag, so the tiles take input
                    // again and the property stays false.
                    if (adorner == null)
                    {
                        icons.IsHitTestVisible = true;
                    }
                }
                else
                {
                    // Removes the preview and gives the tiles their input back.
                    AdornerLayer.GetAdornerLayer(this).Remove(adorner);
                    adorner = null;
                    icons.IsHitTestVisible = true;
                }
            }
        }

        /// <summary>
        /// Also changes which shapes the next GetShapeList returns (Hidden ones included) and gates
        /// double-click renaming.
        /// </summary>
        public bool IsEditable
        {
            get => isEditable;
            set
            {
                isEditable = value;
                // Swaps between the live TextBox and its text, so edits made while editable carry
                // over.
                Header = value ? (object)header : header.Text;
            }
        }

        /// <summary>
        /// Read only when tiles are built; a new size does not resize existing tiles.
        /// </summary>
        public Size ShapeSize
        {
            get => shapeSize;
            set
            {
                shapeSize = value;
            }
        }

        /// <summary>
        /// Reading initializes first because GetShapeList may replace the name with the shapes' own
        /// StencilName. Setting does not touch the header.
        /// </summary>
        public string StencilName
        {
            get
            {
                if (!IsInitialized)
                {
                    Initialize();
                }
                return stencilName;
            }
            set => stencilName = value;
        }

        /// <summary>
        /// Setting goes through header_TextChanged, which also updates stencilName.
        /// </summary>
        public string Title
        {
            get => header.Text;
            set => header.Text = value;
        }

        public Brush ShapeBackground
        {
            get => shapeBackground;
            set => shapeBackground = value;
        }

        public bool UseVirtualizedPanel { get; set; }

        /// <summary>
        /// Needs icons to exist. During Initialize the icons panel is empty, so shapes keep their
        /// own Index; once tiles are loaded, a new shape gets the child count plus one, e.g. 3
        /// loaded tiles give Index 4.
        /// </summary>
        public void AddShape(Shape shape)
        {
            var icon = GetIcon(shape);
            var dockPanel = GetDockPanel();
            var label = GetLabel(shape, icon);
            // The label is added first and docked to the bottom; the icon, added last, fills the
            // space above it because DockPanel fills with its last child by default. Other members
            // rely on this child order (icon at index 1).
            DockPanel.SetDock(label, Dock.Bottom);
            DockPanel.SetDock(icon, Dock.Bottom);
            dockPanel.Tag = shape;
            if (icons.Children.Count > 0)
            {
                shape.Index = icons.Children.Count + 1;
            }

            dockPanel.Children.Add(label);
            dockPanel.Children.Add(icon);

            dockPanel.Cursor = Cursors.SizeAll;
            Panel.SetZIndex(dockPanel, shape.Index);
            shapePanels.Add(dockPanel);
            // Added to the visible panel only while tiles are loaded; otherwise the next expand
            // attaches it from shapePanels.
            if (IconsLoaded)
            {
                AddShapePanelToStencil(dockPanel);
            }
        }

        private TextBox GetLabel(Shape shape, Image icon)
        {
            // Label and icon both get the shape name as tooltip; the label shares the double-click
            // handler so a tile can be renamed when editable.
            var lbl = new TextBox
            {
                AllowDrop = false,
                IsReadOnly = true,
                Background = null,
                BorderBrush = null,
                Text = shape.Name,
                Tag = shape,
                TextWrapping = TextWrapping.WrapWithOverflow,
                Width = shapeSize.Width,
                ToolTip = icon.ToolTip = shape.Name
            };

            lbl.LostFocus += label_LostFocus;
            lbl.MouseDoubleClick += header_MouseDoubleClick;
            lbl.HorizontalAlignment = HorizontalAlignment.Center;
            lbl.TextAlignment = TextAlignment.Center;
            return lbl;
        }

        private DockPanel GetDockPanel()
        {
            // A Transparent background makes the whole tile clickable and is also the marker for
            // "not highlighted" used by the drag setup.
            var dockPanel = new DockPanel
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                MinHeight = shapeSize.Height,
                Width = shapeSize.Width,
                Background = Brushes.Transparent
            };
            dockPanel.MouseDown += panel_MouseDown;
            return dockPanel;
        }

        private static Effect GetEffect()
        {
            var effect = new DropShadowEffect
            {
                Color = Colors.Black,
                Direction = -45,
                ShadowDepth = 3.0,
            };
            return effect;
        }

        private Image GetIcon(Shape shape)
        {
            var icon = new Image { Tag = shape };
            UpdateIconSource(icon, shape);
            icon.Stretch = Stretch.Uniform;
            icon.HorizontalAlignment = HorizontalAlignment.Center;
            icon.Margin = new Thickness(5);
            icon.MaxHeight = shapeSize.Height;
            icon.MouseLeftButtonDown += icon_MouseDown;
            icon.Effect = GetEffect();
            return icon;
        }

        private void UpdateIconSource(Image icon, Shape shape)
        {
            // Fill is drawn under the outline because DrawingGroup renders its children in order,
            // fill first. Without fill geometry, or with IsShowFill off, only the outline drawing
            // is used.
            if (shape.FillGeometry != null && isShowFill)
            {
                var fillDrawing = new GeometryDrawing(MaterialBrushes.TubingFillBrush, new Pen(Brushes.Black, 0.25), shape.FillGeometry);
                icon.Source = new DrawingImage(new DrawingGroup
                {
                    Children = { fillDrawing, shape.Drawing }
                });
            }
            else
            {
                icon.Source = new DrawingImage(shape.Drawing);
            }
        }

        /// <summary>
        /// Leaving a label ends editing. A changed, trimmed name is refused with a message and
        /// reverted when FindShape already returns a shape for it; otherwise the shape and tooltip
        /// take the new name.
        /// </summary>
        private void label_LostFocus(object sender, RoutedEventArgs e)
        {
            var label = (TextBox)sender;
            label.IsReadOnly = true;
            label.BorderBrush = null;
            label.Background = null;
            if (!(label.Tag is Shape shape))
            {
                return;
            }
            var oldName = shape.Name;
            var newName = label.Text.Trim();
            if (newName == oldName)
            {
                return;
            }
            var ss = FindShape(newName);
            if (ss != null)
            {
                MessageBox.Show("Name " + newName + " not unique");
                label.Text = oldName;
                return;

            }
            label.ToolTip = newName;
            shape.Name = newName;
        }

        /// <summary>
        /// Ends header editing; Title stores the trimmed text, which also updates stencilName
        /// through TextChanged.
        /// </summary>
        private void header_LostFocus(object sender, RoutedEventArgs e)
        {
            var label = (TextBox)sender;
            label.IsReadOnly = true;
            label.BorderBrush = null;
            label.Background = null;
            Title = label.Text.Trim();
            ToolTip = label.Text;
        }

        /// <summary>
        /// Shared by the header and the tile labels; only when editable does it unlock the box and
        /// select all text for replacement.
        /// </summary>
        private void header_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (!IsEditable)
            {
                return;
            }
            var label = (TextBox)sender;
            label.IsReadOnly = false;
            label.BorderBrush = Brushes.LightSteelBlue;
            label.SelectionStart = 0;
            label.SelectionLength = label.Text.Length;
        }

        /// <summary>
        /// Raises ShapeSelected with the tile's shape; the icon has its own handler below for
        /// left-button presses.
        /// </summary>
        private void panel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (ShapeSelected == null)
            {
                return;
            }
            ShapeSelected(this, new ShapeSelectionEventArgs { Shape = (Shape)((FrameworkElement)sender).Tag });
        }

        private void icon_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (ShapeSelected == null)
            {
                return;
            }
            var selection = new ShapeSelectionEventArgs();
            var icon = (Image)sender;
            selection.Shape = (Shape)icon.Tag;
            ShapeSelected(this, selection);
        }

        public Shape FindShape(string name)
        {
            bool found = false;
            // Key check before Initialize, so a lookup that cannot match does not build the tiles.
            // The key match is a plain substring, but the tile match needs an exact name. Only
            // keys and current shape names directly in the root dictionary are checked.
            foreach (DictionaryEntry o in shapes)
            {
                if (o.Key.ToString().Contains(name) || (o.Value is Shape ks && ks.Name == name))
                {
                    found = true;
                    break;
                }
            }
            if (found == false)
            {
                return null;
            }
            if (!IsInitialized)
            {
                Initialize();
            }
            // Searches only tiles currently attached to icons, so after a collapse this finds
            // nothing; returns the first exact match.
            foreach (FrameworkElement o in icons.Children)
            {
                if (o.Tag is Shape s && s.Name == name)
                {
                    return s;
                }
            }
            return null;
        }

        /// <summary>
        /// Case-insensitive, trimmed substring search, e.g. "tub" matches "Tubing". An empty string
        /// matches every attached tile if the dictionary has any entry. Like FindShape, it only
        /// sees attached tiles.
        /// </summary>
        public ReadOnlyCollection<Shape> FindShapes(string substring)
        {
            substring = substring.Trim().ToLower();
            var shapesCollection = new List<Shape>();
            var found = false;
            foreach (DictionaryEntry o in shapes)
            {
                if (o.Key.ToString().ToLower().Contains(substring) || (o.Value is Shape ks && ks.Name.ToLower().Contains(substring)))
                {
                    found = true;
                    break;
                }
            }
            if (found)
            {
                if (!IsInitialized)
                {
                    Initialize();
                }

                foreach (FrameworkElement o in icons.Children)
                {
                    if (o.Tag is Shape s && s.Name.ToLower().Contains(substring))
                    {
                        shapesCollection.Add(s);
                    }
                }
            }

            return new ReadOnlyCollection<Shape>(shapesCollection);
        }

        /// <summary>
        /// Highlights the tile with exactly this name and sets every other tile to Transparent;
        /// null clears all. This highlight is what IsShowDragAndDropAdorner picks up.
        /// </summary>
        public void SelectShape(string name)
        {
            if (!IsInitialized)
            {
                Initialize();
            }

            foreach (Panel o in icons.Children)
            {
                var s = o.Tag as Shape;
                o.Background = (name != null && s != null && name == s.Name) ? Brushes.LightSteelBlue : Brushes.Transparent;
            }
        }

        /// <summary>
        /// Redraws the icon of each attached tile with this name, e.g. after its FillGeometry
        /// changed.
        /// </summary>
        public void UpdateFill(string name)
        {
            if (!IsInitialized)
            {
                Initialize();
            }

            foreach (Panel o in icons.Children)
            {
                if (name != null && o.Tag is Shape s && s.Name == name)
                {
                   UpdateIconSource(o.Children[1] as Image, s);
                }
            }
        }

        /// <summary>
        /// Changes the shapes themselves: each gets the given StencilName and a cleaned Name. Keys
        /// are name/cleaned-name, e.g. "Casing  &amp;\nShoe" in stencil S becomes key "S/Casing and
        /// Shoe". When two tiles clean to the same key, the first is kept. Walks shapePanels, so
        /// collapsed tiles count too.
        /// </summary>
        ResourceDictionary CreateShapeResourceDictionary(string name)
        {
            var dictionary = new ResourceDictionary();
            foreach (var x in shapePanels.Select(p => (Shape)p.Tag))
            {
                x.StencilName = name;
                var key = ParseShapeName(x.Name);
                var x1 = x.StencilName + "/" + key;
                x.Name = key;
                if (!dictionary.Contains(x1))
                {
                    dictionary[x1] = x;
                }
            }
            return dictionary;
        }

        private const string COMMON_RESOURCES_FILENAME = "commonResources.xaml";

        /// <summary>
        /// \r\n is replaced before \r and \n alone so a CRLF becomes one space; the loop then
        /// halves runs of spaces until none are doubled, e.g. four spaces become two, then one.
        /// Leading and trailing spaces stay.
        /// </summary>
        private static string ParseShapeName(string name)
        {
            name = name.Replace("\r\n", " ").Replace("&", "and").Replace("\r", " ").Replace("\n", " ").Replace("½", "1/2");
            while (name.Contains("  "))
            {
                name = name.Replace("  ", " ");
            }
            return name;
        }

        /// <summary>
        /// The dictionary text is inserted as raw XAML, so it must be a complete ResourceDictionary
        /// element; the common file reference comes before it.
        /// </summary>
        private static string ComposeMergedDictionary(string dictionary, string commonFileName)
        {
            return "<ResourceDictionary xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\">" +
                "<ResourceDictionary.MergedDictionaries>" +
                   "<ResourceDictionary Source=\"" + commonFileName + "\" />" +
                   dictionary +
                "</ResourceDictionary.MergedDictionaries>" +
                "</ResourceDictionary>";
        }

        /// <summary>
        /// Does nothing for a null name, initializes if needed, and overwrites the file. Saving
        /// also renames the shapes (see CreateShapeResourceDictionary), and the optimizer writes
        /// the common resources file.
        /// </summary>
        public void Save(string fileName)
        {
            if (fileName == null)
            {
                return;
            }

            if (!IsInitialized)
            {
                Initialize();
            }

            var stream = new StreamWriter(fileName);
            try
            {
                var so = new StencilOptimizer();
                var shStencilFirstCommon = so.Optimize(XamlWriter.Save(CreateShapeResourceDictionary(stencilName)), COMMON_RESOURCES_FILENAME);
                stream.WriteLine(ComposeMergedDictionary(shStencilFirstCommon, COMMON_RESOURCES_FILENAME));
            }
            finally
            {
                // The writer is closed even when serialization or optimization throws.
                stream.Close();
            }
        }

        /// <summary>
        /// Yields the shapes of attached tiles in child order, not by Index; needs Initialize to
        /// have run and yields nothing while collapsed.
        /// </summary>
        public IEnumerator<Shape> GetEnumerator()
        {
            foreach (Panel panel in icons.Children)
            {
                yield return panel.Tag as Shape;
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
