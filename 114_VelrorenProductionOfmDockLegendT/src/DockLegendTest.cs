/*
 * NUnit tests that host the dock legend control in a TestWindow and check its defaults, where it
 * puts its Border for each LegendPosition, how it reacts to window resizes, and how its drag-start
 * and drop handlers change its state. Each test builds a new window, usually shows it, drives the
 * control through its properties or by calling its handler methods directly, and then reads
 * internal members such as canvas, legend, the four side panels and current. No real mouse drag
 * takes place. The drag argument objects are built through reflection because their constructors
 * are non-public. The drop target list is then written into the drop arguments by
 * SetPrivatePropertyValue.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.DragDrop;
using NUnit.Framework;
using Velroren.Production.Ofm.DockLegend.Testing.Support;

#endregion

namespace Velroren.Production.Ofm.DockLegend.Testing
{
    #region DockLegendTest

    /// <summary>
    /// Excluded from coverage so only the control's own code is counted. NUnit normally uses one
    /// instance of this fixture for all its tests, so the window field below is shared between
    /// them.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [TestFixture]
    public class DockLegendTest
    {
        #region Setup/Teardown

        /// <summary>
        /// Called when [test shell setup].
        /// </summary>
        [OneTimeSetUp]
        [STAThread]
        public void Setup()
        {
        }

        /// <summary>
        /// Called when [test shell teardown].
        /// </summary>
        [OneTimeTearDown]
        [STAThread]
        public void TearDown()
        {
        }

        #endregion

        #region Functional Tests

        /// <summary>
        /// Each test assigns a new TestWindow here before using it, so no test reads a window made
        /// by an earlier test.
        /// </summary>
        private TestWindow window;

        /// <summary>
        /// WPF windows and controls must be created and used on an STA thread, so every test in
        /// this fixture asks NUnit for that apartment.
        /// </summary>
        [Test]
        [Apartment(System.Threading.ApartmentState.STA)]
        public void InitializationTest()
        {
            // Each test builds its own window and closes it before returning, so state such as
            // LegendPosition or float sizes cannot leak from one test into another.
            window = new TestWindow();
            // The window is shown before any check, so the values asserted below are those in
            // effect once the control is loaded, not only those set by its constructor.
            window.Show();

            var dockLegend = window.DockLegend;
            // StretchType.None means no edge stretch is in progress at start; the drag-start tests
            // rely on stretching being off unless they switch it on.
            Assert.AreEqual(StretchType.None, dockLegend.StretchableType);
            Assert.IsNotNull(dockLegend.Resources);
            Assert.IsNotNull(dockLegend.CanvasMouseMoveCommand);
            Assert.IsNotNull(dockLegend.BorderMouseMoveCommand);
            Assert.IsNotNull(dockLegend.BorderMouseLeaveCommand);
            Assert.IsNotNull(dockLegend.BorderMouseEnterCommand);
            Assert.IsNotNull(dockLegend.DragSourceOnDragStartCommand);
            Assert.IsNotNull(dockLegend.DragSourceOnDragOverCommand);
            Assert.IsNotNull(dockLegend.DragSourceOnDragEndCommand);
            Assert.IsNotNull(dockLegend.DragSourceOnDragEnterCommand);
            Assert.IsNotNull(dockLegend.DragSourceOnDragLeaveCommand);
            Assert.IsNotNull(dockLegend.LegendOnDropCommand);
            Assert.IsNotNull(dockLegend.SizeChangedCommand);
            // By default the legend is docked, not floating, and LegendPosition below expects it
            // on the right side.
            Assert.AreEqual(false, dockLegend.IsLegendFloating);
            Assert.AreEqual(Colors.White, ((SolidColorBrush)dockLegend.Foreground).Color);
            Assert.AreEqual(Colors.DarkKhaki, ((SolidColorBrush)dockLegend.BorderBrush).Color);
            Assert.AreEqual(new Thickness(1), dockLegend.BorderThickness);
            Assert.AreEqual(new Thickness(5), dockLegend.Padding);
            // The default floating rectangle is left 100, top 300, 800 wide and 200 high. The
            // drop-on-panel tests later expect exactly these four values to stay unchanged.
            Assert.AreEqual(100, dockLegend.FloatLeft);
            Assert.AreEqual(300, dockLegend.FloatTop);
            Assert.AreEqual(800, dockLegend.FloatWidth);
            Assert.AreEqual(200, dockLegend.FloatHeight);
            Assert.AreEqual(true, dockLegend.IsLegendVisible);
            Assert.AreEqual(false, dockLegend.IsDragging);
            // Default dock sizes are 150 for the top and bottom bands and 300 for the left and
            // right bands.
            Assert.AreEqual(150, dockLegend.TopHeight);
            Assert.AreEqual(150, dockLegend.BottomHeight);
            Assert.AreEqual(300, dockLegend.LeftWidth);
            Assert.AreEqual(300, dockLegend.RightWidth);
            Assert.AreEqual(DockLegendPosition.Right, dockLegend.LegendPosition);
            // The legend background is a mid grey with each channel at 104. BorderColor is
            // DarkKhaki, the same color asserted for BorderBrush above.
            Assert.AreEqual(Color.FromRgb(104, 104, 104),
                            ((SolidColorBrush)dockLegend.LegendBackground).Color);
            Assert.AreEqual(Colors.White, ((SolidColorBrush)dockLegend.LegendForeground).Color);
            Assert.AreEqual(Colors.DarkKhaki, ((SolidColorBrush)dockLegend.BorderColor).Color);
            // These named parts are read straight from the test, so renaming or hiding any of them
            // in the control breaks compilation here, not just a test run.
            Assert.IsNotNull(dockLegend.canvas);
            Assert.IsNotNull(dockLegend.legend);
            Assert.IsNotNull(dockLegend.legendControl);
            Assert.IsNotNull(dockLegend.rightPanel);
            Assert.IsNotNull(dockLegend.leftPanel);
            Assert.IsNotNull(dockLegend.topPanel);
            Assert.IsNotNull(dockLegend.bottomPanel);
            // Sixteen items are expected in the legend list of the shown test window; changing the
            // items in that window requires changing this number.
            Assert.AreEqual(16, dockLegend.legendControl.Items.Count);

            // Closing the window ends this test's use of the control; the next test builds a new
            // one.
            window.Close();
        }

        [Test]
        [Apartment(System.Threading.ApartmentState.STA)]
        public void StartLegendOnRightTest()
        {
            // LegendPosition is set before Show, so the assertions see the placement made with
            // that position already in effect when the window first appears.
            window = new TestWindow();
            var dockLegend = window.DockLegend;
            dockLegend.LegendPosition = DockLegendPosition.Right;
            window.Show();
            // With a docked position the canvas keeps four children and the legend's Border sits
            // alone in the matching side panel. The Left, Top and Bottom tests below repeat this
            // pattern for their own panel.
            Assert.AreEqual(4, dockLegend.canvas.Children.Count);
            Assert.AreEqual(0, dockLegend.leftPanel.Children.Count);
            Assert.AreEqual(1, dockLegend.rightPanel.Children.Count);
            Assert.AreEqual(0, dockLegend.topPanel.Children.Count);
            Assert.AreEqual(0, dockLegend.bottomPanel.Children.Count);
            // GetType is compared for equality, so a subclass of Border placed in the panel would
            // fail this check.
            Assert.AreEqual(typeof (System.Windows.Controls.Border), dockLegend.rightPanel.Children[0].GetType());

            window.Close();
        }

        [Test]
        [Apartment(System.Threading.ApartmentState.STA)]
        public void StartLegendOnLeftTest()
        {
            window = new TestWindow();
            var dockLegend = window.DockLegend;
            // Same pattern as the right-side test, with the Border expected only in leftPanel.
            dockLegend.LegendPosition = DockLegendPosition.Left;
            window.Show();
            Assert.AreEqual(4, dockLegend.canvas.Children.Count);
            Assert.AreEqual(1, dockLegend.leftPanel.Children.Count);
            Assert.AreEqual(0, dockLegend.rightPanel.Children.Count);
            Assert.AreEqual(0, dockLegend.topPanel.Children.Count);
            Assert.AreEqual(0, dockLegend.bottomPanel.Children.Count);
            Assert.AreEqual(typeof (System.Windows.Controls.Border), dockLegend.leftPanel.Children[0].GetType());

            window.Close();
        }

        [Test]
        [Apartment(System.Threading.ApartmentState.STA)]
        public void StartLegendOnTopTest()
        {
            window = new TestWindow();
            var dockLegend = window.DockLegend;
            // Top docking puts the single Border into topPanel; the other three panels stay empty.
            dockLegend.LegendPosition = DockLegendPosition.Top;
            window.Show();
            Assert.AreEqual(4, dockLegend.canvas.Children.Count);
            Assert.AreEqual(0, dockLegend.leftPanel.Children.Count);
            Assert.AreEqual(0, dockLegend.rightPanel.Children.Count);
            Assert.AreEqual(1, dockLegend.topPanel.Children.Count);
            Assert.AreEqual(0, dockLegend.bottomPanel.Children.Count);
            Assert.AreEqual(typeof (System.Windows.Controls.Border), dockLegend.topPanel.Children[0].GetType());

            window.Close();
        }

        [Test]
        [Apartment(System.Threading.ApartmentState.STA)]
        public void StartLegendOnBottomTest()
        {
            window = new TestWindow();
            var dockLegend = window.DockLegend;
            // Bottom docking puts the single Border into bottomPanel; the other three panels stay
            // empty.
            dockLegend.LegendPosition = DockLegendPosition.Bottom;
            window.Show();
            Assert.AreEqual(4, dockLegend.canvas.Children.Count);
            Assert.AreEqual(0, dockLegend.leftPanel.Children.Count);
            Assert.AreEqual(0, dockLegend.rightPanel.Children.Count);
            Assert.AreEqual(0, dockLegend.topPanel.Children.Count);
            Assert.AreEqual(1, dockLegend.bottomPanel.Children.Count);
            Assert.AreEqual(typeof (System.Windows.Controls.Border), dockLegend.bottomPanel.Children[0].GetType());

            window.Close();
        }

        [Test]
        [Apartment(System.Threading.ApartmentState.STA)]
        public void StartLegendOnCenterTest()
        {
            window = new TestWindow();
            var dockLegend = window.DockLegend;
            // Center is the floating position, so no side panel receives the legend.
            dockLegend.LegendPosition = DockLegendPosition.Center;
            window.Show();
            // Floating adds the Border to the canvas itself as a fifth child, at index 4, after
            // the four children the canvas always holds when docked.
            Assert.AreEqual(5, dockLegend.canvas.Children.Count);
            Assert.AreEqual(0, dockLegend.leftPanel.Children.Count);
            Assert.AreEqual(0, dockLegend.rightPanel.Children.Count);
            Assert.AreEqual(0, dockLegend.topPanel.Children.Count);
            Assert.AreEqual(0, dockLegend.bottomPanel.Children.Count);
            Assert.AreEqual(typeof (System.Windows.Controls.Border), dockLegend.canvas.Children[4].GetType());

            window.Close();
        }

        [Test]
        [Apartment(System.Threading.ApartmentState.STA)]
        public void CheckDependencyPropertiesTest()
        {
            // The window is never shown here. Only the property setters and getters are exercised,
            // so no layout or handler logic is involved.
            window = new TestWindow();
            var dockLegend = window.DockLegend;

            // Each setter is followed by a read of the same property. 123.45 has a fraction, so a
            // value stored through an integer would come back as 123 and fail.
            dockLegend.FloatLeft = 123.45;
            Assert.AreEqual(123.45, dockLegend.FloatLeft);
            dockLegend.FloatTop = 123.45;
            Assert.AreEqual(123.45, dockLegend.FloatTop);
            dockLegend.FloatWidth = 123.45;
            Assert.AreEqual(123.45, dockLegend.FloatWidth);
            dockLegend.FloatHeight = 123.45;
            Assert.AreEqual(123.45, dockLegend.FloatHeight);
            dockLegend.IsLegendVisible = false;
            Assert.AreEqual(false, dockLegend.IsLegendVisible);
            dockLegend.IsDragging = true;
            Assert.AreEqual(true, dockLegend.IsDragging);
            dockLegend.TopHeight = 123.45;
            Assert.AreEqual(123.45, dockLegend.TopHeight);
            dockLegend.BottomHeight = 123.45;
            Assert.AreEqual(123.45, dockLegend.BottomHeight);
            dockLegend.RightWidth = 123.45;
            Assert.AreEqual(123.45, dockLegend.RightWidth);
            dockLegend.LeftWidth = 123.45;
            Assert.AreEqual(123.45, dockLegend.LeftWidth);
            dockLegend.LeftWidth = 123.45;
            Assert.AreEqual(123.45, dockLegend.LeftWidth);
            // The cast to Array in the next check works because a string array is assigned here;
            // three elements in gives a length of 3.
            dockLegend.ItemsSource = new[] {"111", "222", "333"};
            Assert.AreEqual(3, ((Array)dockLegend.ItemsSource).Length);
            dockLegend.ItemTemplate = new DataTemplate();
            Assert.IsNotNull(dockLegend.ItemTemplate.GetType());
            // Brush properties are checked by color after a cast to SolidColorBrush. Any other
            // brush type would throw InvalidCastException instead of failing the assertion.
            dockLegend.LegendBackground = new SolidColorBrush(Colors.Pink);
            Assert.AreEqual(Colors.Pink, ((SolidColorBrush)dockLegend.LegendBackground).Color);
            dockLegend.LegendForeground = new SolidColorBrush(Colors.Pink);
            Assert.AreEqual(Colors.Pink, ((SolidColorBrush)dockLegend.LegendForeground).Color);
            dockLegend.BorderColor = new SolidColorBrush(Colors.Pink);
            Assert.AreEqual(Colors.Pink, ((SolidColorBrush)dockLegend.BorderColor).Color);
        }


        [Test]
        [Apartment(System.Threading.ApartmentState.STA)]
        public void OnSizeChangedTest()
        {
            window = new TestWindow();
            var dockLegend = window.DockLegend;
            // The legend is put in floating mode with a 400 by 400 rectangle near the origin
            // before the window appears, so later resizes act on a floating legend.
            dockLegend.LegendPosition = DockLegendPosition.Center;
            dockLegend.FloatLeft = 0.1;
            dockLegend.FloatTop = 0.1;
            dockLegend.FloatWidth = 400;
            dockLegend.FloatHeight = 400;
            window.Show();
            // At 800 by 800 the window is larger than the 400 by 400 legend, and the checks expect
            // the float size to stay at 400.
            window.Width = 800;
            window.Height = 800;

            Assert.AreEqual(400, dockLegend.FloatHeight);
            Assert.AreEqual(400, dockLegend.FloatWidth);
            // These are the legend's canvas offsets from Canvas.GetTop and Canvas.GetLeft, not
            // FloatTop and FloatLeft. They are compared after N0 rounding to whole numbers, so
            // fractional layout values do not break the check.
            Assert.AreEqual("76", Canvas.GetTop(dockLegend.legend).ToString("N0"));
            Assert.AreEqual("78", Canvas.GetLeft(dockLegend.legend).ToString("N0"));

            // Shrinking the window to 300 by 300 makes it smaller than the 400 by 400 legend.
            window.Width = 300;
            window.Height = 300;

            // After the shrink the float size is expected to fall to 225 high and 246 wide. Both
            // canvas offsets drop by the same 50 from the larger window: top from 76 to 26 and
            // left from 78 to 28.
            Assert.AreEqual("225", dockLegend.FloatHeight.ToString("N0"));
            Assert.AreEqual("246", dockLegend.FloatWidth.ToString("N0"));
            Assert.AreEqual("26", Canvas.GetTop(dockLegend.legend).ToString("N0"));
            Assert.AreEqual("28", Canvas.GetLeft(dockLegend.legend).ToString("N0"));

            window.Close();
        }

        [Test]
        [Apartment(System.Threading.ApartmentState.STA)]
        public void DragSource_OnDragStartTest()
        {
            window = new TestWindow();
            var dockLegend = window.DockLegend;
            window.Show();
            // DragDropStartEventArgs is created through a non-public instance constructor that
            // takes one DragDropEventArgs. If no such constructor matched, CreateInstance would
            // throw rather than return null.
            var arg = Activator.CreateInstance(typeof(DragDropStartEventArgs),
                BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { new DragDropEventArgs() }, null) as DragDropStartEventArgs;
            // The legend is given as the drag snapshot, as if the user had started dragging the
            // legend itself.
            arg.DragSnapshotElement = dockLegend.legend;
            // Zeroing current first lets the later checks show that the handler overwrote it with
            // the pointer position.
            dockLegend.current.X = 0;
            dockLegend.current.Y = 0;
            // These preconditions capture the idle state: not dragging, no canvas background and
            // full opacity. The checks after the call can then show each change.
            Assert.AreEqual(false, dockLegend.IsDragging);
            Assert.IsNull(dockLegend.canvas.Background);
            Assert.AreEqual(1, dockLegend.legend.Opacity);
            // The handler takes a Tuple whose first item stands for the sender (null here) and
            // whose second item is the event arguments.
            dockLegend.DragSource_OnDragStart(new Tuple<object, object>(null, arg));

            // Starting a drag is expected to dim the legend to 0.75 opacity, record the pointer
            // position relative to the canvas in current, and set IsDragging.
            Assert.AreEqual(0.75, dockLegend.legend.Opacity);
            Assert.AreEqual(Mouse.GetPosition(dockLegend.canvas).X, dockLegend.current.X);
            Assert.AreEqual(Mouse.GetPosition(dockLegend.canvas).Y, dockLegend.current.Y);
            Assert.AreEqual(true, dockLegend.IsDragging);
            // In WPF a canvas with a null Background is not hit-testable over its empty areas. A
            // non-null brush here makes its whole surface hit-testable while dragging.
            Assert.IsNotNull(dockLegend.canvas.Background);

            window.Close();
        }

        [Test]
        [Apartment(System.Threading.ApartmentState.STA)]
        public void DragSource_OnDragStartWhileStretchingTest()
        {
            window = new TestWindow();
            var dockLegend = window.DockLegend;
            window.Show();
            // Marking a stretch as in progress before the drag starts is the only difference from
            // the previous test.
            dockLegend.current.IsStretching = true;

            var arg = Activator.CreateInstance(typeof (DragDropStartEventArgs),
                BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] {new DragDropEventArgs()}, null) as DragDropStartEventArgs;
            arg.DragSnapshotElement = dockLegend.legend;
            dockLegend.current.X = 0;
            dockLegend.current.Y = 0;
            Assert.AreEqual(false, dockLegend.IsDragging);
            Assert.IsNull(dockLegend.canvas.Background);
            Assert.AreEqual(1, dockLegend.legend.Opacity);
            dockLegend.DragSource_OnDragStart(new Tuple<object, object>(null, arg));

            // While stretching, the start handler is expected to change nothing: opacity stays 1,
            // current stays at 0,0, IsDragging stays false and the canvas keeps a null background.
            Assert.AreEqual(1, dockLegend.legend.Opacity);
            Assert.AreEqual(0, dockLegend.current.X);
            Assert.AreEqual(0, dockLegend.current.Y);
            Assert.AreEqual(false, dockLegend.IsDragging);
            Assert.IsNull(dockLegend.canvas.Background);

            window.Close();
        }

        [Test]
        [Apartment(System.Threading.ApartmentState.STA)]
        public void LegendOnDropCanvasTest()
        {
            window = new TestWindow();
            var dockLegend = window.DockLegend;

            window.Show();

            var argStart = Activator.CreateInstance(typeof(DragDropStartEventArgs),
                BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { new DragDropEventArgs() }, null) as DragDropStartEventArgs;
            argStart.DragSnapshotElement = dockLegend.legend;
            // A drag is started first, so IsDragging is true and the canvas has a background; the
            // drop is expected to undo both.
            dockLegend.DragSource_OnDragStart(new Tuple<object, object>(null, argStart));
            // DropEventArgs is built the same way as the start arguments, through a non-public
            // constructor that takes a DragDropEventArgs and a second argument passed as null.
            var arg = Activator.CreateInstance(typeof(DropEventArgs),
                 BindingFlags.NonPublic | BindingFlags.Instance, null,
                 new object[] { new DragDropEventArgs(), null }, null) as DropEventArgs;
            var targetElements = new List<UIElement>();
            // The drop handler's result depends on the first drop target; here the only target is
            // the canvas itself.
            targetElements.Add(dockLegend.canvas);
            var elements = new System.Collections.ObjectModel.ReadOnlyCollection<UIElement>(targetElements);
            // The reflection helper below writes the target list into the drop arguments'
            // non-public member whose name contains DropTargetElements.
            SetPrivatePropertyValue(arg, "DropTargetElements", elements);
            Assert.AreEqual(true, dockLegend.IsDragging);
            Assert.IsNotNull(dockLegend.canvas.Background);
            dockLegend.LegendOnDrop(new Tuple<object, object>(null, arg));

            // Dropping on the canvas floats the legend. FloatLeft and FloatTop move from the
            // defaults 100 and 300 to 0, while the 800 by 200 size is kept.
            Assert.AreEqual("200", dockLegend.FloatHeight.ToString("N0"));
            Assert.AreEqual("0", dockLegend.FloatLeft.ToString("N0"));
            Assert.AreEqual("800", dockLegend.FloatWidth.ToString("N0"));
            Assert.AreEqual("0", dockLegend.FloatTop.ToString("N0"));
            // The drop ends the drag: IsDragging is cleared and the canvas background returns to
            // null.
            Assert.AreEqual(false, dockLegend.IsDragging);
            Assert.IsNull(dockLegend.canvas.Background);
            // As in the Center start test, the floating Border becomes the canvas's fifth child at
            // index 4, and every side panel is empty.
            Assert.AreEqual(5, dockLegend.canvas.Children.Count);
            Assert.AreEqual(0, dockLegend.leftPanel.Children.Count);
            Assert.AreEqual(0, dockLegend.rightPanel.Children.Count);
            Assert.AreEqual(0, dockLegend.topPanel.Children.Count);
            Assert.AreEqual(0, dockLegend.bottomPanel.Children.Count);
            Assert.AreEqual(typeof (System.Windows.Controls.Border), dockLegend.canvas.Children[4].GetType());

            window.Close();
        }

        [Test]
        [Apartment(System.Threading.ApartmentState.STA)]
        public void LegendOnDropGridTest()
        {
            window = new TestWindow();
            var dockLegend = window.DockLegend;

            window.Show();

            var argStart = Activator.CreateInstance(typeof (DragDropStartEventArgs),
                BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] {new DragDropEventArgs()}, null) as DragDropStartEventArgs;
            argStart.DragSnapshotElement = dockLegend.legend;
            dockLegend.DragSource_OnDragStart(new Tuple<object, object>(null, argStart));
            var arg = Activator.CreateInstance(typeof(DropEventArgs),
                 BindingFlags.NonPublic | BindingFlags.Instance, null,
                 new object[] { new DragDropEventArgs(), null }, null) as DropEventArgs;
            var targetElements = new List<UIElement>();
            // Dropping on topPanel itself is expected to dock the legend at the top.
            targetElements.Add(dockLegend.topPanel);
            var elements = new System.Collections.ObjectModel.ReadOnlyCollection<UIElement>(targetElements);
            SetPrivatePropertyValue(arg, "DropTargetElements", elements);
            Assert.AreEqual(true, dockLegend.IsDragging);
            Assert.IsNotNull(dockLegend.canvas.Background);
            dockLegend.LegendOnDrop(new Tuple<object, object>(null, arg));

            // Docking leaves the floating rectangle at its defaults of 100, 300, 800 and 200, so
            // the float values from before the drop stay in place.
            Assert.AreEqual("200", dockLegend.FloatHeight.ToString("N0"));
            Assert.AreEqual("100", dockLegend.FloatLeft.ToString("N0"));
            Assert.AreEqual("800", dockLegend.FloatWidth.ToString("N0"));
            Assert.AreEqual("300", dockLegend.FloatTop.ToString("N0"));
            Assert.AreEqual(false, dockLegend.IsDragging);
            Assert.IsNull(dockLegend.canvas.Background);
            // A docked legend stretches in both directions, and its Width and Height are NaN,
            // which in WPF means no explicit size, so the panel decides its size.
            Assert.AreEqual(HorizontalAlignment.Stretch, dockLegend.legend.HorizontalAlignment);
            Assert.AreEqual(VerticalAlignment.Stretch, dockLegend.legend.VerticalAlignment);
            Assert.IsTrue(double.IsNaN(dockLegend.legend.Width));
            Assert.IsTrue(double.IsNaN(dockLegend.legend.Height));
            // The canvas goes back to its four base children, and the Border now sits alone in
            // topPanel.
            Assert.AreEqual(4, dockLegend.canvas.Children.Count);
            Assert.AreEqual(0, dockLegend.leftPanel.Children.Count);
            Assert.AreEqual(0, dockLegend.rightPanel.Children.Count);
            Assert.AreEqual(1, dockLegend.topPanel.Children.Count);
            Assert.AreEqual(0, dockLegend.bottomPanel.Children.Count);
            Assert.AreEqual(typeof (System.Windows.Controls.Border), dockLegend.topPanel.Children[0].GetType());

            window.Close();
        }

        [Test]
        [Apartment(System.Threading.ApartmentState.STA)]
        public void LegendOnDropArrowTest()
        {
            window = new TestWindow();
            var dockLegend = window.DockLegend;

            window.Show();

            // start
            var argStart = Activator.CreateInstance(typeof(DragDropStartEventArgs),
                BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { new DragDropEventArgs() }, null) as DragDropStartEventArgs;
            argStart.DragSnapshotElement = dockLegend.legend;
            dockLegend.DragSource_OnDragStart(new Tuple<object, object>(null, argStart));
            // drop
            var arg = Activator.CreateInstance(typeof(DropEventArgs),
                 BindingFlags.NonPublic | BindingFlags.Instance, null,
                 new object[] { new DragDropEventArgs(), null }, null) as DropEventArgs;
            var targetElements = new List<UIElement>();
            // Dropping on the top arrow instead of topPanel is expected to give exactly the same
            // docked result as the previous test.
            targetElements.Add(dockLegend.topArrow);
            var elements = new System.Collections.ObjectModel.ReadOnlyCollection<UIElement>(targetElements);
            SetPrivatePropertyValue(arg, "DropTargetElements", elements);
            Assert.AreEqual(true, dockLegend.IsDragging);
            Assert.IsNotNull(dockLegend.canvas.Background);
            dockLegend.LegendOnDrop(new Tuple<object, object>(null, arg));
            // test
            Assert.AreEqual("200", dockLegend.FloatHeight.ToString("N0"));
            Assert.AreEqual("100", dockLegend.FloatLeft.ToString("N0"));
            Assert.AreEqual("800", dockLegend.FloatWidth.ToString("N0"));
            Assert.AreEqual("300", dockLegend.FloatTop.ToString("N0"));
            Assert.AreEqual(false, dockLegend.IsDragging);
            Assert.IsNull(dockLegend.canvas.Background);
            Assert.AreEqual(HorizontalAlignment.Stretch, dockLegend.legend.HorizontalAlignment);
            Assert.AreEqual(VerticalAlignment.Stretch, dockLegend.legend.VerticalAlignment);
            Assert.IsTrue(double.IsNaN(dockLegend.legend.Width));
            Assert.IsTrue(double.IsNaN(dockLegend.legend.Height));
            Assert.AreEqual(4, dockLegend.canvas.Children.Count);
            Assert.AreEqual(0, dockLegend.leftPanel.Children.Count);
            Assert.AreEqual(0, dockLegend.rightPanel.Children.Count);
            Assert.AreEqual(1, dockLegend.topPanel.Children.Count);
            Assert.AreEqual(0, dockLegend.bottomPanel.Children.Count);
            Assert.AreEqual(typeof(System.Windows.Controls.Border), dockLegend.topPanel.Children[0].GetType());

            window.Close();
        }

        /// <summary>
        /// Sets a non-public instance member of obj whose name contains propertyName. Fields are
        /// searched before properties, and the first match wins.
        /// </summary>
        public static void SetPrivatePropertyValue<T>(T obj, string propertyName, object newValue)
        {
            // The runtime type of obj is searched, not the static type T.
            var baseType = obj.GetType();

            // Only fields visible through these binding flags on that runtime type are searched.
            var fis = baseType.GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (var fi in fis)
            {
                // Matching ignores case and only needs the name to be contained, not equal. For
                // example, "DropTargetElements" lowered to "droptargetelements" also matches a
                // field named "_dropTargetElements".
                if (fi.Name.ToLower().Contains(propertyName.ToLower()))
                {
                    fi.SetValue(obj, newValue);
                    return;
                }
            }
            // Properties are tried only when no field matched. If neither matches, the method
            // returns without setting anything and without throwing.
            var pis = baseType.GetProperties(BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (var pi in pis)
            {
                if (pi.Name.ToLower().Contains(propertyName.ToLower()))
                {
                    pi.SetValue(obj, newValue);
                    return;
                }
            }
        }

        #endregion
    }

    #endregion
}
