/*
 * Sets up the wellbore schematic control, reading in its constructor a feature flag that gates
 * diagnostics. When the data context becomes a schematic view model, the control hands that model
 * an adapter bound to the canvas, and on load it asks the adapter to redraw. Mouse presses pull
 * keyboard focus to the canvas, and with diagnostics on, resizes cap the diagram width at the
 * control's width.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Views.Well
{
    [ExcludeFromCodeCoverage]
    public partial class WellboreSchematicView : UserControl
    {
        /// <summary>
        /// Read by both partial files; it stays false unless the feature check passes, which keeps
        /// the resize and mouse-position behaviour off.
        /// </summary>
        private bool _diagnosticsFeaturesAvailable;

        public WellboreSchematicView()
        {
            InitializeComponent();
            this.InitializeDiagnosticFeatures();
        }

        private void InitializeDiagnosticFeatures()
        {
            _diagnosticsFeaturesAvailable = FeatureAccessManager.FeatureAvailable("PIPESIM_FEAT_SCHEMATIC_DIAGNOSTICS");
            if (!_diagnosticsFeaturesAvailable)
            {
                return;
            }

            // features which only have a visual impact when this is enabled, but do not have an effect otherwise
            this.PositionText.Visibility = Visibility.Visible;
            // Subscribed only when diagnostics are enabled, so without the feature the canvas
            // width is never adjusted on resize.
            this.SizeChanged += OnSizeChanged;
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.ChangeCanvasWidth(e);
        }

        private void ChangeCanvasWidth(SizeChangedEventArgs e)
        {
            if (!_diagnosticsFeaturesAvailable)
            {
                return;
            }

            // Ignores resizes before loading and changes to height alone; for example, a width
            // change from 800 to 1000 after load sets the limit to 1000.
            if (!IsLoaded || !e.WidthChanged)
            {
                return;
            }

            this.Canvas.MaxDiagramWidth = e.NewSize.Width;
        }

        private void Canvas_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Moves focus to the canvas unless the canvas itself already holds keyboard focus.
            if (!this.Canvas.IsKeyboardFocused || !this.Canvas.IsKeyboardFocusWithin)
            {
                Keyboard.Focus(this.Canvas);
            }
        }

        private void WellboreViewer_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is WellboreSchematicViewModel vm)
            {
                // Each new view model receives a fresh adapter wrapping this control's canvas, and
                // any other data context is left alone.
                vm.WellboreAdapter = new StingrayWellboreAdapter(this.Canvas);
            }
        }

        private void WellboreViewer_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is WellboreSchematicViewModel vm &&
                vm.WellboreAdapter != null)
            {
                // Depends on the data-context handler having attached the adapter; if the data
                // context is not a schematic view model, nothing is redrawn.
                vm.WellboreAdapter.RedrawWell(null);
            }
        }
    }
}
