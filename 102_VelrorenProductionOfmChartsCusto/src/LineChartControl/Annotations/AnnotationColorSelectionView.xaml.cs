/*
 * Keeps a shared list of recently chosen annotation colors in step with a color picker's
 * drop-down. On opening, the current color is saved in lastSelected, every recent color is
 * assigned to the picker in order, and the saved color is put back. On closing, a color that
 * differs from the saved one is appended to the global list, so opening must come before closing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using Infragistics.Controls.Editors;
using Velroren.Production.Ofm.Common;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Annotations
{
    /// <summary>
    /// Interaction logic for AnnotationColorSelectionView.xaml
    /// </summary>
    public partial class AnnotationColorSelectionView : UserControl
    {
        /// <summary>
        /// Color held by the picker at the last opening; it stays null before the first opening or
        /// when the picker held no color then.
        /// </summary>
        internal Nullable<Color> lastSelected = null;

        public AnnotationColorSelectionView()
        {
            InitializeComponent();
        }

        private void XamColorPickerOnDropDownClosed(object sender, EventArgs e)
        {
            SaveXamColorPickerState(sender, ref lastSelected);
        }

        private void XamColorPickerOnDropDownOpened(object sender, EventArgs e)
        {
            RestoreXamColorPickerState(sender, ref lastSelected);
        }

        internal static void SaveXamColorPickerState(object sender, ref Nullable<Color> lastSelected)
        {
            XamColorPicker icp = sender as XamColorPicker;
            if (icp == null)
            {
                return;
            }

            Charts.Common.ViewModels.AnnotationTypeViewModel annotationCurveType = icp.DataContext as Charts.Common.ViewModels.AnnotationTypeViewModel;
            if (annotationCurveType != null)
                annotationCurveType.CanPropertyChange = true;

            if (lastSelected.HasValue)
            {
                // Example: opened on Red, closed on Green, so lastSelected becomes Green and Green
                // is appended even if the list already holds it; an unchanged color appends
                // nothing.
                if (!lastSelected.Value.Equals(icp.SelectedColor))
                {
                    lastSelected = icp.SelectedColor;
                    if (lastSelected.HasValue)
                        GlobalData.Instance.RecentColors.Add(lastSelected.Value);
                }
            }
        }

        internal static void RestoreXamColorPickerState(object sender, ref Nullable<Color> lastSelected)
        {
            XamColorPicker icp = sender as XamColorPicker;

            if (icp == null)
            {
                return;
            }

            Charts.Common.ViewModels.AnnotationTypeViewModel annotationCurveType = icp.DataContext as Charts.Common.ViewModels.AnnotationTypeViewModel;
            if (annotationCurveType != null)
                annotationCurveType.CanPropertyChange = false;

            // The list is created here so that the loop below and the later Add never meet null.
            if (GlobalData.Instance.RecentColors == null)
                GlobalData.Instance.RecentColors = new List<Color>();

            lastSelected = icp.SelectedColor;
            // The view model's CanPropertyChange stays false while these assignments run and is
            // set back to true afterward.
            foreach (Color color in GlobalData.Instance.RecentColors)
            {
                icp.SelectedColor = color;
            }
            icp.SelectedColor = lastSelected;

            if (annotationCurveType != null)
                annotationCurveType.CanPropertyChange = true;
        }
    }
}
