/*
 * Attached properties that add behavior to WPF DataGrids and their cells: 1-based row numbers in
 * row headers, thicker borders on the outer edges of a selected cell range, and inherited
 * read-only and horizontal-scrolling flags. Row numbering works through event handlers hooked when
 * DisplayRowNumber becomes true. Each handler rereads the property every time its event fires and
 * removes itself once the property is false. The four edge properties share one change callback,
 * which rewrites only the matching side of the cell's BorderThickness. InputSize, IsReadOnly and
 * AllowHorizontalScrollBar have no callbacks here; they only store values for other code to read.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.UI.Grid
{
    public class DataGridExtension: DependencyObject
    {
        /// <summary>
        /// Defaults to SizeDimension.Default on any element where it was never set; no callback, so
        /// changing it has no effect inside this class.
        /// </summary>
        public static readonly DependencyProperty InputSizeProperty = DependencyProperty.RegisterAttached("InputSize"
                ,typeof(SizeDimension)
                ,typeof(DataGridExtension)
                ,new UIPropertyMetadata(SizeDimension.Default));

        public static SizeDimension GetInputSize(DependencyObject obj)
        {
            return (SizeDimension)obj.GetValue(InputSizeProperty);
        }

        public static void SetInputSize(DependencyObject obj, SizeDimension value)
        {
            obj.SetValue(InputSizeProperty,value);
        }

        /// <summary>
        /// Acts only when the new value is true and the target is a DataGrid. A change to false
        /// does nothing here: the handlers notice it on their next event, and headers already set
        /// keep their numbers.
        /// </summary>
        private static void OnDisplayRowNumberChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue && target as DataGrid != null)
            {
                var dataGrid = target as DataGrid;
                // Declared as null first so the lambda can refer to itself when it unsubscribes.
                EventHandler<DataGridRowEventArgs> loadedRowHandler = null;
                loadedRowHandler = (sender, ea) =>
                {
                    if (!GetDisplayRowNumber(dataGrid))
                    {
                        dataGrid.LoadingRow -= loadedRowHandler;
                        return;
                    }
                    DataGridRow dataGridRow = ea.Row;
                    // The header is the row index plus one, so index 0 shows "1" and index 4 shows
                    // "5". The new-item placeholder row gets a null header so it shows no number.
                    dataGridRow.Header = dataGridRow.GetIsPlaceHolder() ? null : (dataGridRow.GetIndex() + 1).ToString();
                };
                dataGrid.LoadingRow += loadedRowHandler;

                // Rows already realized do not raise LoadingRow again when items are inserted or
                // removed, so this second handler renumbers them after every item change.
                System.Windows.Controls.Primitives.ItemsChangedEventHandler itemsChangedHandler = null;
                itemsChangedHandler = (sender, ea) =>
                {
                    if (!GetDisplayRowNumber(dataGrid))
                    {
                        dataGrid.ItemContainerGenerator.ItemsChanged -= itemsChangedHandler;
                        return;
                    }

                    // Only DataGridRow objects currently in the visual tree are reached; rows
                    // realized later get their number from the LoadingRow handler.
                    Utilities.GetVisualChildren<DataGridRow>(dataGrid).ToList().ForEach(d => d.Header = d.GetIsPlaceHolder() ? null : (d.GetIndex() + 1).ToString());
                };
                dataGrid.ItemContainerGenerator.ItemsChanged += itemsChangedHandler;

            }
        }

        /// <summary>
        /// Change callback shared by the four IsCellSelectedOuter properties; it tells them apart
        /// by comparing e.Property.
        /// </summary>
        private static void OnCellSelectedOuterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dataGridCell = d as DataGridCell;

            if (dataGridCell != null)
            {
                // Disabled cells keep their border as it is, even when an edge flag changes.
                if (!dataGridCell.IsEnabled)
                {
                    return;
                }
                // Thickness is a struct, so this is a copy in which only the side matching the
                // changed property is edited while the other three keep their current widths.
                // Example: a 1,1,1,1 border with IsCellSelectedOuterTop turning true becomes
                // 1,2,1,1 (left, top, right, bottom).
                var currentThickness = dataGridCell.BorderThickness;
                if (e.Property == IsCellSelectedOuterLeftProperty)
                {
                    currentThickness.Left = GetIsCellSelectedOuterLeft(dataGridCell) ? 2 : 1;
                }
                if (e.Property == IsCellSelectedOuterRightProperty)
                {
                    currentThickness.Right = GetIsCellSelectedOuterRight(dataGridCell) ? 2 : 1;
                }
                if (e.Property == IsCellSelectedOuterTopProperty)
                {
                    currentThickness.Top = GetIsCellSelectedOuterTop(dataGridCell) ? 2 : 1;
                }

                if (e.Property == IsCellSelectedOuterBottomProperty)
                {
                    currentThickness.Bottom = GetIsCellSelectedOuterBottom(dataGridCell) ? 2 : 1;
                }
                dataGridCell.ClearValue(Control.BorderThicknessProperty);
                dataGridCell.SetValue(Control.BorderThicknessProperty, currentThickness);
            }
        }

        /// <summary>
        /// Four edge flags, each registered with DataGridCell as owner type. A true flag makes that
        /// border side 2 wide and a false one makes it 1.
        /// </summary>
        public static readonly DependencyProperty IsCellSelectedOuterRightProperty = DependencyProperty.RegisterAttached("IsCellSelectedOuterRight"
                                                                                                                         ,typeof(bool)
                                                                                                                         ,typeof(DataGridCell)
                                                                                                                         ,new PropertyMetadata(OnCellSelectedOuterChanged));
        public static readonly DependencyProperty IsCellSelectedOuterBottomProperty = DependencyProperty.RegisterAttached("IsCellSelectedOuterBottom"
                                                                                                                          ,typeof(bool)
                                                                                                                          ,typeof(DataGridCell)
                                                                                                                          ,new PropertyMetadata(OnCellSelectedOuterChanged));
        public static readonly DependencyProperty IsCellSelectedOuterTopProperty = DependencyProperty.RegisterAttached("IsCellSelectedOuterTop"
                                                                                                                       ,typeof(bool)
                                                                                                                       ,typeof(DataGridCell)
                                                                                                                       ,new PropertyMetadata(OnCellSelectedOuterChanged));
        public static readonly DependencyProperty IsCellSelectedOuterLeftProperty = DependencyProperty.RegisterAttached("IsCellSelectedOuterLeft"
                                                                                                                        ,typeof(bool)
                                                                                                                        ,typeof(DataGridCell)
                                                                                                                        ,new PropertyMetadata(OnCellSelectedOuterChanged));

        /// <summary>
        /// All four setters are internal, so only this assembly drives the edge flags; only the top
        /// and left getters are public.
        /// </summary>
        internal static bool GetIsCellSelectedOuterRight(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsCellSelectedOuterRightProperty);
        }

        internal static void SetIsCellSelectedOuterRight(DependencyObject obj, bool value)
        {
            obj.SetValue(IsCellSelectedOuterRightProperty, value);
        }

        internal static bool GetIsCellSelectedOuterBottom(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsCellSelectedOuterBottomProperty);
        }

        internal static void SetIsCellSelectedOuterBottom(DependencyObject obj, bool value)
        {
            obj.SetValue(IsCellSelectedOuterBottomProperty, value);
        }

        public static bool GetIsCellSelectedOuterTop(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsCellSelectedOuterTopProperty);
        }

        internal static void SetIsCellSelectedOuterTop(DependencyObject obj, bool value)
        {
            obj.SetValue(IsCellSelectedOuterTopProperty, value);
        }

        public static bool GetIsCellSelectedOuterLeft(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsCellSelectedOuterLeftProperty);
        }

        internal static void SetIsCellSelectedOuterLeft(DependencyObject obj, bool value)
        {
            obj.SetValue(IsCellSelectedOuterLeftProperty, value);
        }
        /// <summary>
        /// Inherits, so a value set on a grid flows down to its rows, cells and other descendants
        /// unless they set their own.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.RegisterAttached("IsReadOnly"
                                                                                                          ,typeof(bool)
                                                                                                          ,typeof(DataGridExtension)
                                                                                                          ,new FrameworkPropertyMetadata(false,FrameworkPropertyMetadataOptions.Inherits));

        public static bool GetIsReadOnly(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsReadOnlyProperty);
        }

        public static void SetIsReadOnly(DependencyObject obj,bool value)
        {
            obj.SetValue(IsReadOnlyProperty,value);
        }

        /// <summary>
        /// Defaults to false; the change callback hooks the numbering handlers when it becomes
        /// true.
        /// </summary>
        public static readonly DependencyProperty DisplayRowNumberProperty = DependencyProperty.RegisterAttached("DisplayRowNumber"
                                                                                                                ,typeof(bool)
                                                                                                                ,typeof(DataGridExtension)
                                                                                                                ,new PropertyMetadata(false,OnDisplayRowNumberChanged));

        /// <summary>
        /// Accepts any UIElement, but the change callback only acts on DataGrid instances.
        /// </summary>
        public static void SetDisplayRowNumber(UIElement element, bool value)
        {
            element.SetValue(DisplayRowNumberProperty, value);
        }

        public static bool GetDisplayRowNumber(UIElement element)
        {
            return (bool)element.GetValue(DisplayRowNumberProperty);
        }

        /// <summary>
        /// Internal and inherited in the same way as IsReadOnly; nothing in this file reads it.
        /// </summary>
        internal static readonly DependencyProperty AllowHorizontalScrollBarProperty = DependencyProperty.RegisterAttached("AllowHorizontalScrollBar",
                                                                                                                            typeof(bool),
                                                                                                                            typeof(DataGridExtension),
                                                                                                                            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));
        internal static void SetAllowHorizontalScrollBar(UIElement element, bool value)
        {
            element.SetValue(AllowHorizontalScrollBarProperty, value);
        }

        internal static bool GetAllowHorizontalScrollBar(UIElement element)
        {
            return (bool)element.GetValue(AllowHorizontalScrollBarProperty);
        }

    }
}
