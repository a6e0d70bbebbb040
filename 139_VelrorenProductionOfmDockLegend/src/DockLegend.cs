// Written for this build: the chart plug-ins wrap their charts in this control and part 114 tests
// it, but no part of the first commit holds it. Only the members that its callers use.
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.DragDrop;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.DockLegend.Converters;

namespace Velroren.Production.Ofm.DockLegend
{
    /// <summary>
    /// Shows its content (a chart) with a legend of ItemsSource docked at one side, sized by the
    /// side's width or height, or floating over the content (Center) in the float rectangle. While
    /// the legend is dragged, the canvas over the content takes the drop: on a side panel or its
    /// arrow the legend docks there, elsewhere on the canvas it floats where it was dropped. A
    /// floating legend is resized from its right and bottom edges and kept inside the canvas.
    /// </summary>
    public class DockLegend : ContentControl
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource", typeof(IEnumerable), typeof(DockLegend), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty ItemTemplateProperty = DependencyProperty.Register(
            "ItemTemplate", typeof(DataTemplate), typeof(DockLegend), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty LegendPositionProperty = DependencyProperty.Register(
            "LegendPosition", typeof(DockLegendPosition), typeof(DockLegend),
            new FrameworkPropertyMetadata(DockLegendPosition.Right, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((DockLegend)d).PlaceLegend()));

        public static readonly DependencyProperty IsLegendVisibleProperty = DependencyProperty.Register(
            "IsLegendVisible", typeof(bool), typeof(DockLegend), new FrameworkPropertyMetadata(true, (d, e) => ((DockLegend)d).PlaceLegend()));

        public static readonly DependencyProperty IsDraggingProperty = DependencyProperty.Register(
            "IsDragging", typeof(bool), typeof(DockLegend), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty FloatLeftProperty = Register("FloatLeft", 100.0);

        public static readonly DependencyProperty FloatTopProperty = Register("FloatTop", 300.0);

        public static readonly DependencyProperty FloatWidthProperty = Register("FloatWidth", 800.0);

        public static readonly DependencyProperty FloatHeightProperty = Register("FloatHeight", 200.0);

        public static readonly DependencyProperty TopHeightProperty = Register("TopHeight", 150.0);

        public static readonly DependencyProperty BottomHeightProperty = Register("BottomHeight", 150.0);

        public static readonly DependencyProperty LeftWidthProperty = Register("LeftWidth", 300.0);

        public static readonly DependencyProperty RightWidthProperty = Register("RightWidth", 300.0);

        public static readonly DependencyProperty LegendBackgroundProperty = DependencyProperty.Register(
            "LegendBackground", typeof(Brush), typeof(DockLegend), new FrameworkPropertyMetadata(new SolidColorBrush(Color.FromRgb(104, 104, 104))));

        public static readonly DependencyProperty LegendForegroundProperty = DependencyProperty.Register(
            "LegendForeground", typeof(Brush), typeof(DockLegend), new FrameworkPropertyMetadata(Brushes.White));

        public static readonly DependencyProperty BorderColorProperty = DependencyProperty.Register(
            "BorderColor", typeof(Brush), typeof(DockLegend), new FrameworkPropertyMetadata(Brushes.DarkKhaki));

        private const double EdgeGrip = 6.0;

        internal readonly Canvas canvas = new Canvas();

        internal readonly Border legend = new Border();

        internal readonly ItemsControl legendControl = new ItemsControl();

        internal readonly DockPanel leftPanel = new DockPanel();

        internal readonly DockPanel rightPanel = new DockPanel();

        internal readonly DockPanel topPanel = new DockPanel();

        internal readonly DockPanel bottomPanel = new DockPanel();

        internal readonly Border leftArrow = Arrow();

        internal readonly Border rightArrow = Arrow();

        internal readonly Border topArrow = Arrow();

        internal readonly Border bottomArrow = Arrow();

        /// <summary>The mouse at the start of a drag or resize, and whether a resize is going on.</summary>
        internal readonly DragState current = new DragState();

        public DockLegend()
        {
            Foreground = Brushes.White;
            BorderBrush = Brushes.DarkKhaki;
            BorderThickness = new Thickness(1);
            Padding = new Thickness(5);

            CanvasMouseMoveCommand = Command(CanvasOnMouseMove);
            BorderMouseMoveCommand = Command(BorderOnMouseMove);
            BorderMouseLeaveCommand = Command(p => Cursor = null);
            BorderMouseEnterCommand = Command(BorderOnMouseMove);
            DragSourceOnDragStartCommand = Command(DragSource_OnDragStart);
            DragSourceOnDragOverCommand = Command(p => { });
            DragSourceOnDragEndCommand = Command(p => EndDrag());
            DragSourceOnDragEnterCommand = Command(p => { });
            DragSourceOnDragLeaveCommand = Command(p => { });
            LegendOnDropCommand = Command(LegendOnDrop);
            SizeChangedCommand = Command(p => FitFloatingLegend());

            legendControl.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("ItemsSource") { Source = this });
            legendControl.SetBinding(ItemsControl.ItemTemplateProperty, new Binding("ItemTemplate") { Source = this });
            legendControl.SetBinding(ForegroundProperty, new Binding("LegendForeground") { Source = this });
            legend.SetBinding(Border.BackgroundProperty, new Binding("LegendBackground") { Source = this });
            legend.SetBinding(Border.BorderBrushProperty, new Binding("BorderColor") { Source = this });
            legend.SetBinding(Border.BorderThicknessProperty, new Binding("BorderThickness") { Source = this });
            legend.SetBinding(Border.PaddingProperty, new Binding("Padding") { Source = this });
            legend.Child = new ScrollViewer { Content = legendControl, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
            legend.MouseMove += (s, e) => BorderMouseMoveCommand.Execute(Tuple.Create(s, (object)e));
            legend.MouseEnter += (s, e) => BorderMouseEnterCommand.Execute(Tuple.Create(s, (object)e));
            legend.MouseLeave += (s, e) => BorderMouseLeaveCommand.Execute(Tuple.Create(s, (object)e));
            legend.MouseLeftButtonDown += (s, e) => current.IsStretching = StretchableType != StretchType.None && legend.CaptureMouse();
            legend.MouseLeftButtonUp += (s, e) =>
            {
                current.IsStretching = false;
                legend.ReleaseMouseCapture();
            };

            foreach (var arrow in new[] { leftArrow, rightArrow, topArrow, bottomArrow })
            {
                arrow.SetBinding(VisibilityProperty, new Binding("IsDragging") { Source = this, Converter = new BooleanToVisibilityConverter() });
                canvas.Children.Add(arrow);
            }

            canvas.MouseMove += (s, e) => CanvasMouseMoveCommand.Execute(Tuple.Create(s, (object)e));
            canvas.SizeChanged += (s, e) => SizeChangedCommand.Execute(Tuple.Create(s, (object)e));
            canvas.SizeChanged += (s, e) => PlaceArrows();

            var grid = new Grid();
            grid.ColumnDefinitions.Add(SideColumn(LeftWidthProperty, DockLegendPosition.Left));
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(SideColumn(RightWidthProperty, DockLegendPosition.Right));
            grid.RowDefinitions.Add(SideRow(TopHeightProperty, DockLegendPosition.Top));
            grid.RowDefinitions.Add(new RowDefinition());
            grid.RowDefinitions.Add(SideRow(BottomHeightProperty, DockLegendPosition.Bottom));
            Add(grid, leftPanel, 1, 0);
            Add(grid, rightPanel, 1, 2);
            Add(grid, topPanel, 0, 1);
            Add(grid, bottomPanel, 2, 1);
            var presenter = new ContentPresenter();
            presenter.SetBinding(ContentPresenter.ContentProperty, new Binding("Content") { Source = this });
            Add(grid, presenter, 1, 1);
            Grid.SetRowSpan(canvas, 3);
            Grid.SetColumnSpan(canvas, 3);
            grid.Children.Add(canvas);
            // No template: the layout above is the control's one visual child.
            Template = null;
            root = grid;
            AddVisualChild(grid);
            PlaceLegend();
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public DockLegendPosition LegendPosition
        {
            get { return (DockLegendPosition)GetValue(LegendPositionProperty); }
            set { SetValue(LegendPositionProperty, value); }
        }

        public bool IsLegendVisible
        {
            get { return (bool)GetValue(IsLegendVisibleProperty); }
            set { SetValue(IsLegendVisibleProperty, value); }
        }

        public bool IsLegendFloating
        {
            get { return LegendPosition == DockLegendPosition.Center; }
        }

        public bool IsDragging
        {
            get { return (bool)GetValue(IsDraggingProperty); }
            set { SetValue(IsDraggingProperty, value); }
        }

        public double FloatLeft
        {
            get { return (double)GetValue(FloatLeftProperty); }
            set { SetValue(FloatLeftProperty, value); }
        }

        public double FloatTop
        {
            get { return (double)GetValue(FloatTopProperty); }
            set { SetValue(FloatTopProperty, value); }
        }

        public double FloatWidth
        {
            get { return (double)GetValue(FloatWidthProperty); }
            set { SetValue(FloatWidthProperty, value); }
        }

        public double FloatHeight
        {
            get { return (double)GetValue(FloatHeightProperty); }
            set { SetValue(FloatHeightProperty, value); }
        }

        public double TopHeight
        {
            get { return (double)GetValue(TopHeightProperty); }
            set { SetValue(TopHeightProperty, value); }
        }

        public double BottomHeight
        {
            get { return (double)GetValue(BottomHeightProperty); }
            set { SetValue(BottomHeightProperty, value); }
        }

        public double LeftWidth
        {
            get { return (double)GetValue(LeftWidthProperty); }
            set { SetValue(LeftWidthProperty, value); }
        }

        public double RightWidth
        {
            get { return (double)GetValue(RightWidthProperty); }
            set { SetValue(RightWidthProperty, value); }
        }

        public Brush LegendBackground
        {
            get { return (Brush)GetValue(LegendBackgroundProperty); }
            set { SetValue(LegendBackgroundProperty, value); }
        }

        public Brush LegendForeground
        {
            get { return (Brush)GetValue(LegendForegroundProperty); }
            set { SetValue(LegendForegroundProperty, value); }
        }

        public Brush BorderColor
        {
            get { return (Brush)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

        /// <summary>The edge of the floating legend under the mouse, which a drag resizes.</summary>
        public StretchType StretchableType { get; private set; }

        public ICommand CanvasMouseMoveCommand { get; }

        public ICommand BorderMouseMoveCommand { get; }

        public ICommand BorderMouseLeaveCommand { get; }

        public ICommand BorderMouseEnterCommand { get; }

        public ICommand DragSourceOnDragStartCommand { get; }

        public ICommand DragSourceOnDragOverCommand { get; }

        public ICommand DragSourceOnDragEndCommand { get; }

        public ICommand DragSourceOnDragEnterCommand { get; }

        public ICommand DragSourceOnDragLeaveCommand { get; }

        public ICommand LegendOnDropCommand { get; }

        public ICommand SizeChangedCommand { get; }

        /// <summary>
        /// Starts dragging the legend (not while its edge is being stretched): the legend dims,
        /// the canvas takes the drop and the mouse's place on it is kept.
        /// </summary>
        public void DragSource_OnDragStart(object parameter)
        {
            if (current.IsStretching || !(Argument(parameter) is DragDropStartEventArgs))
            {
                return;
            }

            legend.Opacity = 0.75;
            var position = Mouse.GetPosition(canvas);
            current.X = position.X;
            current.Y = position.Y;
            IsDragging = true;
            canvas.Background = Brushes.Transparent;
        }

        /// <summary>
        /// Ends a drag on what it was dropped on: a side panel or its arrow docks the legend on that
        /// side; the canvas floats it, moved by the mouse's travel from the drag's start.
        /// </summary>
        public void LegendOnDrop(object parameter)
        {
            var drop = Argument(parameter) as DropEventArgs;
            var target = drop?.DropTargetElements?.FirstOrDefault();
            if (target == leftPanel || target == leftArrow)
            {
                LegendPosition = DockLegendPosition.Left;
            }
            else if (target == rightPanel || target == rightArrow)
            {
                LegendPosition = DockLegendPosition.Right;
            }
            else if (target == topPanel || target == topArrow)
            {
                LegendPosition = DockLegendPosition.Top;
            }
            else if (target == bottomPanel || target == bottomArrow)
            {
                LegendPosition = DockLegendPosition.Bottom;
            }
            else if (target == canvas)
            {
                var position = Mouse.GetPosition(canvas);
                FloatLeft = Math.Max(0, position.X - current.X);
                FloatTop = Math.Max(0, position.Y - current.Y);
                LegendPosition = DockLegendPosition.Center;
                PlaceLegend();
            }

            EndDrag();
        }

        private static DependencyProperty Register(string name, double defaultValue)
        {
            return DependencyProperty.Register(name, typeof(double), typeof(DockLegend),
                new FrameworkPropertyMetadata(defaultValue, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((DockLegend)d).PlaceFloatingLegend()));
        }

        private static Border Arrow()
        {
            return new Border { Width = 24, Height = 24, Background = Brushes.DarkKhaki, Visibility = Visibility.Collapsed };
        }

        private static object Argument(object parameter)
        {
            return (parameter as Tuple<object, object>)?.Item2;
        }

        private static ICommand Command(Action<object> execute)
        {
            return new RelayCommand(execute);
        }

        private static void Add(Grid grid, UIElement element, int row, int column)
        {
            Grid.SetRow(element, row);
            Grid.SetColumn(element, column);
            grid.Children.Add(element);
        }

        private MultiBinding SideSize(DependencyProperty size, DockLegendPosition side, IMultiValueConverter converter)
        {
            var binding = new MultiBinding { Converter = converter, Mode = BindingMode.TwoWay };
            binding.Bindings.Add(new Binding(size.Name) { Source = this });
            binding.Bindings.Add(new Binding("IsLegendVisible") { Source = this, Mode = BindingMode.OneWay });
            binding.Bindings.Add(new Binding { Source = side, Mode = BindingMode.OneWay });
            binding.Bindings.Add(new Binding("LegendPosition") { Source = this, Mode = BindingMode.OneWay });
            binding.Bindings.Add(new Binding { Source = this, Mode = BindingMode.OneWay });
            return binding;
        }

        private ColumnDefinition SideColumn(DependencyProperty size, DockLegendPosition side)
        {
            var column = new ColumnDefinition();
            BindingOperations.SetBinding(column, ColumnDefinition.WidthProperty, SideSize(size, side, new ColumnSizeConverter()));
            BindingOperations.SetBinding(column, ColumnDefinition.MinWidthProperty, SideSize(size, side, new ColumnMinSizeConverter()));
            return column;
        }

        private RowDefinition SideRow(DependencyProperty size, DockLegendPosition side)
        {
            var row = new RowDefinition();
            BindingOperations.SetBinding(row, RowDefinition.HeightProperty, SideSize(size, side, new ColumnSizeConverter()));
            BindingOperations.SetBinding(row, RowDefinition.MinHeightProperty, SideSize(size, side, new ColumnMinSizeConverter()));
            return row;
        }

        /// <summary>The control's own layout, shown in place of a template.</summary>
        private readonly Grid root;

        protected override int VisualChildrenCount
        {
            get { return root == null ? 0 : 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return root;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            root.Measure(constraint);
            return root.DesiredSize;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            root.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }

        /// <summary>Puts the legend in the panel of its side, or on the canvas when it floats.</summary>
        private void PlaceLegend()
        {
            (legend.Parent as Panel)?.Children.Remove(legend);
            if (!IsLegendVisible)
            {
                return;
            }

            switch (LegendPosition)
            {
                case DockLegendPosition.Left:
                    Dock(leftPanel);
                    break;
                case DockLegendPosition.Top:
                    Dock(topPanel);
                    break;
                case DockLegendPosition.Bottom:
                    Dock(bottomPanel);
                    break;
                case DockLegendPosition.Center:
                    legend.HorizontalAlignment = HorizontalAlignment.Left;
                    legend.VerticalAlignment = VerticalAlignment.Top;
                    canvas.Children.Add(legend);
                    PlaceFloatingLegend();
                    break;
                default:
                    Dock(rightPanel);
                    break;
            }
        }

        private void Dock(Panel panel)
        {
            legend.HorizontalAlignment = HorizontalAlignment.Stretch;
            legend.VerticalAlignment = VerticalAlignment.Stretch;
            legend.Width = double.NaN;
            legend.Height = double.NaN;
            panel.Children.Add(legend);
        }

        private void PlaceFloatingLegend()
        {
            if (legend == null || legend.Parent != canvas)
            {
                return;
            }

            Canvas.SetLeft(legend, FloatLeft);
            Canvas.SetTop(legend, FloatTop);
            legend.Width = FloatWidth;
            legend.Height = FloatHeight;
        }

        /// <summary>Keeps the floating legend inside the canvas: shrunk to fit, then moved in.</summary>
        private void FitFloatingLegend()
        {
            double width = canvas.ActualWidth, height = canvas.ActualHeight;
            if (!IsLegendFloating || width <= 0 || height <= 0)
            {
                return;
            }

            FloatWidth = Math.Min(FloatWidth, width);
            FloatHeight = Math.Min(FloatHeight, height);
            FloatLeft = Math.Max(0, Math.Min(FloatLeft, width - FloatWidth));
            FloatTop = Math.Max(0, Math.Min(FloatTop, height - FloatHeight));
        }

        private void PlaceArrows()
        {
            double width = canvas.ActualWidth, height = canvas.ActualHeight;
            Canvas.SetLeft(leftArrow, 0);
            Canvas.SetTop(leftArrow, (height - leftArrow.Height) / 2);
            Canvas.SetLeft(rightArrow, width - rightArrow.Width);
            Canvas.SetTop(rightArrow, (height - rightArrow.Height) / 2);
            Canvas.SetLeft(topArrow, (width - topArrow.Width) / 2);
            Canvas.SetTop(topArrow, 0);
            Canvas.SetLeft(bottomArrow, (width - bottomArrow.Width) / 2);
            Canvas.SetTop(bottomArrow, height - bottomArrow.Height);
        }

        /// <summary>Over a floating legend, finds the edge near the mouse that a drag would resize.</summary>
        private void BorderOnMouseMove(object parameter)
        {
            if (current.IsStretching)
            {
                return;
            }

            StretchableType = StretchType.None;
            if (IsLegendFloating)
            {
                var position = Mouse.GetPosition(legend);
                bool right = position.X >= legend.ActualWidth - EdgeGrip, bottom = position.Y >= legend.ActualHeight - EdgeGrip;
                StretchableType = right && bottom ? StretchType.BottomRight : right ? StretchType.Right : bottom ? StretchType.Bottom : StretchType.None;
            }

            Cursor = StretchableType == StretchType.BottomRight ? Cursors.SizeNWSE
                : StretchableType == StretchType.Right ? Cursors.SizeWE
                : StretchableType == StretchType.Bottom ? Cursors.SizeNS
                : null;
        }

        /// <summary>While an edge is held, the floating legend follows the mouse with that edge.</summary>
        private void CanvasOnMouseMove(object parameter)
        {
            if (!current.IsStretching || !IsLegendFloating)
            {
                return;
            }

            var position = Mouse.GetPosition(canvas);
            if (StretchableType == StretchType.Right || StretchableType == StretchType.BottomRight)
            {
                FloatWidth = Math.Max(ColumnMinSizeConverter.MinimumSize, position.X - FloatLeft);
            }

            if (StretchableType == StretchType.Bottom || StretchableType == StretchType.BottomRight)
            {
                FloatHeight = Math.Max(ColumnMinSizeConverter.MinimumSize, position.Y - FloatTop);
            }
        }

        private void EndDrag()
        {
            IsDragging = false;
            legend.Opacity = 1;
            canvas.Background = null;
        }

        /// <summary>The mouse at the start of a drag or resize.</summary>
        internal class DragState
        {
            public double X { get; set; }

            public double Y { get; set; }

            public bool IsStretching { get; set; }
        }
    }
}
