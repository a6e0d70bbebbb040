using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using Velroren.Production.Types;
using Velroren.Production.Types.Impl;

namespace Velroren.Production.Ofm.UI
{
    /// <summary>
    /// The parameter catalog the views share, and the window and visual-tree helpers they use.
    /// </summary>
    public static class Helpers
    {
        private const int GWL_STYLE = -16;
        private const int WS_MAXIMIZEBOX = 0x10000;
        private const int WS_MINIMIZEBOX = 0x20000;

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int index);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int index, int value);

        public static IParameterCatalog ParameterCatalog
        {
            get { return ParameterCatalogFactory.GetCatalog(); }
        }

        /// <summary>
        /// Takes the minimize and maximize boxes off the window's caption.
        /// </summary>
        public static void HideMinimizeAndMaximizeButtons(Window window)
        {
            IntPtr handle = new WindowInteropHelper(window).Handle;
            SetWindowLong(handle, GWL_STYLE, GetWindowLong(handle, GWL_STYLE) & ~(WS_MAXIMIZEBOX | WS_MINIMIZEBOX));
        }

        /// <summary>
        /// The grid cell of the cell info, null while its row is not generated.
        /// </summary>
        public static DataGridCell GetCell(DataGridCellInfo cellInfo)
        {
            FrameworkElement content = cellInfo.Column == null ? null : cellInfo.Column.GetCellContent(cellInfo.Item);
            return content == null ? null : content.Parent as DataGridCell;
        }

        /// <summary>
        /// The element the cell's template shows (a text box while editing).
        /// </summary>
        public static FrameworkElement GetCellTemplate(DataGridCell cell)
        {
            ContentPresenter presenter = cell.Content as ContentPresenter;
            if (presenter != null && VisualTreeHelper.GetChildrenCount(presenter) > 0)
                return VisualTreeHelper.GetChild(presenter, 0) as FrameworkElement;
            return cell.Content as FrameworkElement;
        }

        /// <summary>
        /// The first visual descendant of type T, depth first.
        /// </summary>
        public static T GetVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                T found = child as T ?? GetVisualChild<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
