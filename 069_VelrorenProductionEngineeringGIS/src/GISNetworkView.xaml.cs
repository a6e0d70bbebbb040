using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Impl;
using Velroren.Production.Common.Visualization.Integration;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.GISNetwork.Managers;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI;
using static Velroren.Production.Engineering.UI.Commands;
using System.Diagnostics.CodeAnalysis;
using Canvas = Velroren.Production.Common.Visualization.Drawing.Impl.Canvas;
namespace Velroren.Production.Engineering.GISNetwork
{
    /// <summary>
    /// GISNetworkView UI
    /// </summary>
    [ViewBehavior(AllowFloating = false, SupportedWorkspaceTypes = new[] { WorkspaceType.Network })]
    [ExcludeFromCodeCoverage]
    public partial class GISNetworkView : UserControl
    {
        private bool _isExeCuted;
        private Canvas _canvas;
        
        /// <summary>
        /// Constructor.
        /// </summary>
        public GISNetworkView()
        {
            InitializeComponent();
            StartupInitializer.Initialize();
            
            DataContextChanged += OnDataContextChanged;
            Loaded += OnLoaded;
        }

        /// <summary>
        /// Installs a visualization canvas onto rootGrid.
        /// </summary>
        /// <param name="myViewModel">The view model containing the visualization model.</param>
        private void InstallCanvas(GISNetworkViewModel myViewModel)
        {
            var viewModel = myViewModel;
            var model = viewModel.VizModel;
            
            _canvas = new Canvas(model);
            viewModel.RegisterDisposable(_canvas);
            var features = new List<IVisualizationFeature>
       {
           new PinFeature(model),
           new TileFeature(model),
           new PolygonPointsFeature(model),
           new PolylinesFeature(model),
           new PolygonShapesFeature(model)
       };
            features.ForEach(f =>
       {
           f.Install(_canvas);
           viewModel.RegisterDisposable(f);
       });
            rootGrid.Children.Add(_canvas);
            viewModel.InstallCanvas(_canvas);
            viewModel.SetCanvasViewObject(_canvas);
        }
        /// <summary>
        /// callback for data context change
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="eventArgs">event args</param>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs eventArgs)
        {
            var vm = eventArgs.NewValue as GISNetworkViewModel;

            if (vm == null)
            {
                rootGrid.Children.Clear();
                CommandBindings.Clear();
                InputBindings.Clear();
                return;
            }

            InstallCanvas(vm);

            CommandBindings.Add(new CommandBinding(ApplicationCommands.Copy, OnCopyCommand,
                                                   OnCopyCommandCanExecute));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Cut, OnCutCommand, OnCutCommandCanExecute));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Paste, OnPasteCommand,
                                                   OnPasteCommandCanExecute));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Delete, OnDeleteCommand,
                                                   OnDeleteCommandCanExecute));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.SelectAll, OnSelectAllCommand,
                                                   OnSelectAllCommandCanExecute));
            this.InputBindings.Add(new KeyBinding(new RelayCommand(o => OnKeyPress(o)), new KeyGesture(Key.F4)));
            this.InputBindings.Add(new KeyBinding(new RelayCommand(o => OnKeyPress(o)), new KeyGesture(Key.Home)));
            this.InputBindings.Add(new KeyBinding(new RelayCommand(o => OnKeyPressAdd(o)), new KeyGesture(Key.Add)));
            this.InputBindings.Add(new KeyBinding(new RelayCommand(o => OnKeyPressSubtract(o)), new KeyGesture(Key.Subtract)));
            this.InputBindings.Add(new KeyBinding(new RelayCommand(o => OnKeyPressMultiply(o)), new KeyGesture(Key.Multiply)));
        }
       
        /// <summary>
        /// Key press handler for the command
        /// </summary>
        /// <param name="obj">instance of the object</param>
        private void OnKeyPress(object obj)
        {
            GISNetworkViewModel viewModel = DataContext as GISNetworkViewModel;
            if (viewModel == null)
                return;

            viewModel.ZoomToFitView();
        }
        /// <summary>
        /// Paste Command Can Execute
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void OnPasteCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = PasteSelectedFromClipboard.CanExecute(e.Parameter);
        }

        /// <summary>
        /// Cut Command Can Execute
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void OnCutCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CutSelectedToClipboard.CanExecute(e.Parameter);
        }
        /// <summary>
        /// Cut
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCutCommand(object sender, ExecutedRoutedEventArgs e)
        {
            CancelCanvasCursorStack();
            using (UI.Utilities.NewWaitCursorScope())
            {
                CutSelectedToClipboard.Execute(e.Parameter);
                ResetLastMouseUpLocation();
            }
        }
        /// <summary>
        /// Command "Past"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPasteCommand(object sender, ExecutedRoutedEventArgs e)
        {
            CancelCanvasCursorStack();
            GISNetworkViewModel viewModel = DataContext as GISNetworkViewModel;
            if (viewModel == null)
                return;

            using (UI.Utilities.NewWaitCursorScope())
            {
                var coord = viewModel.GetLastMouseUpLocation();
                var p = new[] { (Object)ViewType.Graphical, coord == null ? null : (Object)new System.Windows.Point(coord.X, coord.Y) };
                PasteSelectedFromClipboard.Execute(p);
            }
        }
        /// <summary>
        /// Delete Command can execute
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void OnDeleteCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = DeleteSelected.CanExecute(e.Parameter);
        }
        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDeleteCommand(object sender, ExecutedRoutedEventArgs e)
        {
            GISNetworkViewModel viewModel = DataContext as GISNetworkViewModel;
            if (viewModel == null)
                return;

            DeleteSelected.Execute(e.Parameter);
        }
        /// <summary>
        /// Copy
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCopyCommand(object sender, ExecutedRoutedEventArgs e)
        {
            CancelCanvasCursorStack();

            using (UI.Utilities.NewWaitCursorScope())
            {
                CopySelectedToClipboard.Execute(e.Parameter);
                ResetLastMouseUpLocation();
            }
        }
        /// <summary>
        /// Copy Command Can Execute
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void OnCopyCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CopySelectedToClipboard.CanExecute(e.Parameter);
        }
        /// <summary>
        /// Reset last mouse position
        /// </summary>
        private void ResetLastMouseUpLocation()
        {
            GISNetworkViewModel viewModel = DataContext as GISNetworkViewModel;
            if (viewModel == null)
                return;

            viewModel.ResetLastMouseUpLocation();
        }
        /// <summary>
        /// Select
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelectAllCommand(object sender, ExecutedRoutedEventArgs e)
        {
            CancelCanvasCursorStack();
            GISNetworkViewModel viewModel = DataContext as GISNetworkViewModel;
            if (viewModel == null)
                return;

            using (UI.Utilities.NewWaitCursorScope())
            {
                viewModel.ApplyInputContext();
            }
        }
        /// <summary>
        /// Select Can Execute
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void OnSelectAllCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        /// <summary>
        /// Cancel all nested cursors that can exist.
        /// </summary>
        private void CancelCanvasCursorStack()
        {
            _canvas?.CursorStack.CancelAll();

            // Note odd occurrence where regular mouse clicks in the Canvas leave the cursor icon 
            // as a hand however clicking in the new cursor button works as expected.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// on load event handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (_isExeCuted)
                return;
            
            GISNetworkViewModel viewModel = DataContext as GISNetworkViewModel;
            if (viewModel == null)
                return;

            viewModel.ZoomToFitView();
            viewModel.InitializeBaseLayers();
            _isExeCuted = true;
        }
        /// <summary>
        /// retrieves the overlay manager of the view model
        /// </summary>
        /// <returns>the overlay manager</returns>
        private IOverlayManager GetViewObject()
        {
            return (DataContext as GISNetworkViewModel)?.Overlay;
        }
        /// <summary>
        /// Key press handler for key minus command
        /// </summary>
        /// <param name="obj">instance of the object</param>
        private void OnKeyPressSubtract(object obj)
        {
            GetViewObject()?.Decrease();
        }
        /// <summary>
        /// Key press handler for key plus command
        /// </summary>
        /// <param name="obj">instance of the object</param>
        private void OnKeyPressAdd(object obj)
        {
            GetViewObject()?.Increase();
        }
        /// <summary>
        /// Key press handler for key '*'
        /// </summary>
        /// <param name="obj">instance of the object</param>
        private void OnKeyPressMultiply(object obj)
        {
            GetViewObject()?.Reset();
        }
    }
}
