/*
 * Code-behind handlers for the property inspector's editor templates. They filter keystrokes in
 * numeric text boxes, build dash-style previews for line combo boxes and commit text on Enter.
 * They also feed recent colors to color pickers and copy or paste point grids. Two fields carry
 * state between handlers: the static GridCopy lets a copy in one inspector instance be pasted in
 * another, and lastSelected links a color picker's DropDownOpened to its later DropDownClosed. The
 * open handler must run before the close handler, because it switches off property change and
 * records the starting color.
 */
using Infragistics.Controls.Editors;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;
using Velroren.Production.Ofm.Common.Converters;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using ComboBox = System.Windows.Controls.ComboBox;
using ScrollViewer = System.Windows.Controls.ScrollViewer;
using UserControl = System.Windows.Controls.UserControl;

namespace Velroren.Production.Ofm.Common.Inspection.Views {
    public partial class PropertyInspectorResources {
        /// <summary>
        /// Holds a reference to the copied grid's own list, not a snapshot, so edits made to that
        /// grid after copying also show up on paste; it stays null until the first copy.
        /// </summary>
        private static BindingList<OfmPoint> GridCopy;
        /// <summary>
        /// Set each time a color picker opens; while it is null, closing a picker adds nothing to
        /// the recent colors.
        /// </summary>
        private Color? lastSelected = null;

        public PropertyInspectorResources() {
            this.InitializeComponent();
        }

        private void CompoundValueItemTemplateDoubleOnPreviewTextInput(object sender, TextCompositionEventArgs e) {
            // Blocks the keystroke if the typed text holds any character other than a digit,
            // period or minus, so typing "a" is dropped while "5" passes. Only characters are
            // checked, not their position or count.
            Regex regex = new Regex("[^0-9.-]+"); //regex that matches disallowed text
            e.Handled = regex.IsMatch(e.Text);
        }

        private void CompoundValueItemTemplateIntOnPreviewTextInput(object sender, TextCompositionEventArgs e) {
            // Same filter without the period, so a decimal point cannot be typed into integer
            // fields.
            Regex regex = new Regex("[^0-9-]+"); //regex that matches disallowed text
            e.Handled = regex.IsMatch(e.Text);
        }
        #region ShapeComboBox

        /// <summary>
        /// Each item that lost selection is passed to the converter's UpdateItem so its displayed
        /// content is refreshed.
        /// </summary>
        private void ShapeComboBoxOnSelectionChanged(object sender, SelectionChangedEventArgs e) {
            ComboBox comboBox = sender as ComboBox;
            if (comboBox == null) {
                return;
            }

            foreach (object o in e.RemovedItems) {
                ComboBoxItem comboBoxItem = comboBox.ItemContainerGenerator.ContainerFromItem(o) as ComboBoxItem;
                OfmShapeTypesConverter.UpdateItem(comboBoxItem);
            }
        }
        #endregion
        #region LinesComboBox

        private void LinesComboBoxOnLoaded(object sender, RoutedEventArgs e) {
            ComboBox comboBox = sender as ComboBox;
            if (comboBox == null) {
                return;
            }

            // Loaded can fire more than once in WPF, so items are built only while ItemsSource is
            // still empty; rebuilding would replace the items and drop the current selection.
            if (comboBox.ItemsSource == null) {
                // create items first time
                List<ComboBoxItem> items = new List<ComboBoxItem> {
                    GetLineItemNone(),
                    GetLineItem(DashStyles.Solid),
                    GetLineItem(DashStyles.Dash),
                    GetLineItem(DashStyles.Dot),
                    GetLineItem(DashStyles.DashDot),
                    GetLineItem(DashStyles.DashDotDot)
                };
                comboBox.ItemsSource = items;
            }
        }

        /// <summary>
        /// Same as LinesComboBoxOnLoaded but without the "None" entry, for fields that must always
        /// have a dash style.
        /// </summary>
        private void AllLinesComboBoxOnLoaded(object sender, RoutedEventArgs e) {
            ComboBox comboBox = sender as ComboBox;
            if (comboBox == null) {
                return;
            }

            if (comboBox.ItemsSource == null) {
                // create items first time
                List<ComboBoxItem> items = new List<ComboBoxItem> {
                    GetLineItem(DashStyles.Solid),
                    GetLineItem(DashStyles.Dash),
                    GetLineItem(DashStyles.Dot),
                    GetLineItem(DashStyles.DashDot),
                    GetLineItem(DashStyles.DashDotDot)
                };
                comboBox.ItemsSource = items;
            }
        }

        /// <summary>
        /// The "None" item has no Tag, so LineComboBoxOnSelectionChanged skips it.
        /// </summary>
        private static ComboBoxItem GetLineItemNone() {
            return new ComboBoxItem {
                Content = "None"
            };
        }

        /// <summary>
        /// Tag keeps the DashStyle so the preview can be rebuilt from it after the item loses
        /// selection.
        /// </summary>
        private static ComboBoxItem GetLineItem(DashStyle style) {
            Viewbox line = GetLine(style);
            return new ComboBoxItem {
                Content = line,
                Tag = style
            };
        }

        /// <summary>
        /// Draws a 1-unit white pen along a horizontal line from x=0 to x=38 at y=9, in an 18 by 70
        /// Image wrapped in a Viewbox that scales it to the available space.
        /// </summary>
        private static Viewbox GetLine(DashStyle style) {
            Pen p = new Pen {
                Brush = Brushes.White,
                Thickness = 1,
                DashStyle = style
            };
            // Freezing makes the pen immutable, which WPF requires before a resource can be shared
            // across threads.
            p.Freeze();

            LineGeometry geometry = new LineGeometry(new Point(0, 9), new Point(38, 9));

            DrawingImage imageSource = new DrawingImage(
                new GeometryDrawing {
                    Brush = Brushes.Black,
                    Pen = p,
                    Geometry = geometry
                });

            Image image = new Image {
                Source = imageSource,
                Height = 18,
                Width = 70
            };
            return new Viewbox {
                Child = image
            };
        }
        #endregion

        /// <summary>
        /// TextBox.Text bindings by default write back only on focus loss, so Enter pushes the
        /// value to the source at once.
        /// </summary>
        private void TextBoxOnPreviewKeyDown(object sender, KeyEventArgs e) {
            if (e.Key != Key.Return) {
                return;
            }

            TextBox textBox = sender as TextBox;
            if (textBox == null) {
                return;
            }


            BindingExpression be = textBox.GetBindingExpression(TextBox.TextProperty);
            if (be == null) {
                // A TextBox bound through a MultiBinding has no single BindingExpression, so the
                // multi-binding is updated instead; if neither exists, nothing is written.
                MultiBindingExpression mbe = BindingOperations.GetMultiBindingExpression(textBox, TextBox.TextProperty);
                mbe?.UpdateSource();
            } else {
                be.UpdateSource();
            }

            // Marks Enter as handled so it does not travel on to parent elements.
            e.Handled = true;

        }

        /// <summary>
        /// Each deselected item with a DashStyle tag gets a newly built preview Viewbox instead of
        /// reusing the old one.
        /// </summary>
        private void LineComboBoxOnSelectionChanged(object sender, SelectionChangedEventArgs e) {
            foreach (object o in e.RemovedItems) {
                ComboBoxItem item = o as ComboBoxItem;
                if (item?.Tag == null) {
                    continue;
                }

                Viewbox image = GetLine(item.Tag as DashStyle);
                item.Content = image;
            }
        }

        /// <summary>
        /// Replaces any existing selection with every record in the nearest XamDataGrid, then runs
        /// Copy so the clipboard receives the whole grid.
        /// </summary>
        private void SelectAllOnClick(object sender, RoutedEventArgs e) {
            XamDataGrid xamDataGrid = WPFUtility.FindVisualAncestor<XamDataGrid>(sender as UIElement);
            if (xamDataGrid == null) {
                return;
            }

            xamDataGrid.SelectedItems.Records.Clear();
            xamDataGrid.SelectedItems.Records.AddRange(xamDataGrid.Records.ToArray());
            xamDataGrid.ExecuteCommand(DataPresenterCommands.Copy);
        }

        /// <summary>
        /// Hides the descendant border named "WhiteInnerBorder" if one is found; otherwise the
        /// presenter is left as it is.
        /// </summary>
        private void LabelPresenter_Loaded(object sender, RoutedEventArgs e) {
            //Getting Rid of the ugly lines below NumericTextBoxPresenter
            Border border = Infragistics.Windows.Utilities.GetDescendantFromName(sender as DependencyObject, "WhiteInnerBorder") as Border;
            if (border != null) {
                border.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Scrolls the nearest ancestor ScrollViewer directly. A wheel roll away from the user
        /// gives a positive Delta, so Delta 120 lowers the offset by 120 and moves the view up. The
        /// event is not marked handled.
        /// </summary>
        private void XamDataGridOnPreviewMouseWheel(object sender, MouseWheelEventArgs e) {
            //Fix the Scrollviewer not eating the mousewheel event
            //The ScrollViewer was getting deactivated before the event signal.
            ScrollViewer sv = WPFUtility.FindVisualAncestor<ScrollViewer>(sender as UIElement);
            sv.ScrollToVerticalOffset(sv.VerticalOffset - e.Delta);
        }

        /// <summary>
        /// Turns property change back on for whichever of the three view-model types is the
        /// DataContext and pushes the chosen color into it. The compound types take it through
        /// SelectedPropertyValue, ColorValueItem through PropertyValue.
        /// </summary>
        private void XamColorPickerOnDropDownClosed(object sender, EventArgs e) {
            XamColorPicker colorPicker = sender as XamColorPicker;
            if (colorPicker == null) {
                return;
            }

            CompoundColorValueItem compoundColorValueItem = colorPicker.DataContext as CompoundColorValueItem;
            if (compoundColorValueItem != null) {
                compoundColorValueItem.CanPropertyChange = true;
                if (colorPicker.SelectedColor != null) {
                    compoundColorValueItem.SelectedPropertyValue = colorPicker.SelectedColor.Value;
                }
            }

            HiddenCompoundColorValueItem hiddenCompoundColorValueItem = colorPicker.DataContext as HiddenCompoundColorValueItem;
            if (hiddenCompoundColorValueItem != null) {
                hiddenCompoundColorValueItem.CanPropertyChange = true;
                if (colorPicker.SelectedColor != null) {
                    hiddenCompoundColorValueItem.SelectedPropertyValue = colorPicker.SelectedColor.Value;
                }
            }

            ColorValueItem colorValueItem = colorPicker.DataContext as ColorValueItem;
            if (colorValueItem != null) {
                colorValueItem.CanPropertyChange = true;
                if (colorPicker.SelectedColor != null) {
                    colorValueItem.PropertyValue = colorPicker.SelectedColor.Value;
                }
            }

            // A color joins the global recent list only if one was recorded at open and the
            // selection changed. For example, opened on red and closed on blue adds blue, while
            // closed on red adds nothing; no duplicate check is made here.
            if (lastSelected != null) {
                // Equals boxes the nullable selection, so a null SelectedColor counts as
                // different, sets lastSelected to null and adds nothing.
                if (lastSelected.Value.Equals(colorPicker.SelectedColor) == false) {
                    lastSelected = colorPicker.SelectedColor;
                    if (lastSelected != null) {
                        GlobalData.Instance.RecentColors.Add(lastSelected.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Property change is switched off first so that the SelectedColor assignments below do not
        /// reach the view models. It is switched back on at the end.
        /// </summary>
        private void XamColorPickerOnDropDownOpened(object sender, EventArgs e) {
            XamColorPicker colorPicker = sender as XamColorPicker;
            if (colorPicker == null) {
                return;
            }

            CompoundColorValueItem compoundColorValueItem = colorPicker.DataContext as CompoundColorValueItem;
            if (compoundColorValueItem != null) {
                compoundColorValueItem.CanPropertyChange = false;
            }

            HiddenCompoundColorValueItem hiddenCompoundColorValueItem = colorPicker.DataContext as HiddenCompoundColorValueItem;
            if (hiddenCompoundColorValueItem != null) {
                hiddenCompoundColorValueItem.CanPropertyChange = false;
            }

            ColorValueItem colorValueItem = colorPicker.DataContext as ColorValueItem;
            if (colorValueItem != null) {
                colorValueItem.CanPropertyChange = false;
            }

            if (GlobalData.Instance.RecentColors == null) {
                GlobalData.Instance.RecentColors = new List<Color>();
            }

            // Moves the hidden item's own recent colors into the global list, skipping ones
            // already present, then clears them so they are merged only once.
            if (hiddenCompoundColorValueItem?.RecentColors != null && hiddenCompoundColorValueItem.RecentColors.Count > 0) {
                foreach (Color color in hiddenCompoundColorValueItem.RecentColors) {
                    if (!GlobalData.Instance.RecentColors.Contains(color)) {
                        GlobalData.Instance.RecentColors.Add(color);
                    }
                }
                hiddenCompoundColorValueItem.RecentColors.Clear();
            }

            lastSelected = colorPicker.SelectedColor;

            // With fewer than two recent colors, a placeholder is assigned first so the selection
            // changes at least once: black, or dim gray when the current color is already black.
            if (GlobalData.Instance.RecentColors.Count < 2) {
                colorPicker.SelectedColor = colorPicker.SelectedColor == Colors.Black ? Colors.DimGray : Colors.Black;
            }

            // Assigns each recent color to the picker in list order, oldest first.
            foreach (Color color in GlobalData.Instance.RecentColors) {
                colorPicker.SelectedColor = color;
            }

            // Restores the color captured at open, so the visible selection ends as it began.
            colorPicker.SelectedColor = lastSelected;

            if (compoundColorValueItem != null) {
                compoundColorValueItem.CanPropertyChange = true;
            }

            if (hiddenCompoundColorValueItem != null) {
                hiddenCompoundColorValueItem.CanPropertyChange = true;
            }

            if (colorValueItem != null) {
                colorValueItem.CanPropertyChange = true;
            }
        }

        /// <summary>
        /// GridCopy is null afterwards if the grid's DataSource is not a BindingList of OfmPoint,
        /// and PasteOnClick then does nothing.
        /// </summary>
        private void CopyOfmPointGrid(XamDataGrid xamDataGrid) {
            xamDataGrid.SelectedItems.Records.Clear();

            xamDataGrid.SelectedItems.Records.AddRange(xamDataGrid.Records.ToArray());
            xamDataGrid.ExecuteCommand(DataPresenterCommands.Copy);
            GridCopy = xamDataGrid.DataSource as BindingList<OfmPoint>;
        }

        /// <summary>
        /// The target's points are replaced by the objects from GridCopy, added in the same order.
        /// </summary>
        private void PasteOfmPointGrid(XamDataGrid xamDataGrid) {
            BindingList<OfmPoint> dataSource = xamDataGrid?.DataSource as BindingList<OfmPoint>;
            if (dataSource == null) {
                return;
            }

            // Taken before Clear because the target can be the same list as GridCopy, as in
            // copying and pasting on one grid. Clearing first would empty the source and leave
            // nothing to add.
            List<OfmPoint> copiedPoints = GridCopy.ToList();
            dataSource.Clear();

            foreach (var ofmPoint in copiedPoints) {
                dataSource.Add(ofmPoint);
            }
        }

        private void CopyOnClick(object sender, RoutedEventArgs e) {
            // The button and its grid are expected to share an ancestor Grid; the first
            // XamDataGrid found under that Grid is used.
            Grid grid = WPFUtility.FindVisualAncestor<Grid>(sender as UIElement);
            if (grid == null) {
                return;
            }

            var xGrid = WPFUtility.FindVisualChildren<XamDataGrid>(grid).FirstOrDefault();
            if (xGrid == null) {
                return;
            }

            CopyOfmPointGrid(xGrid);
        }

        private void PasteOnClick(object sender, RoutedEventArgs e) {
            // Nothing can be pasted until a copy has stored a list.
            if (GridCopy == null) {
                return;
            }

            Grid grid = WPFUtility.FindVisualAncestor<Grid>(sender as UIElement);
            if (grid == null) {
                return;
            }

            var xGrid = WPFUtility.FindVisualChildren<XamDataGrid>(grid).FirstOrDefault();
            // xGrid may be null here, in which case PasteOfmPointGrid returns at once.
            PasteOfmPointGrid(xGrid);
        }

        private void AddColorOnClick(object sender, RoutedEventArgs e) {
            FrameworkElement frameworkElement = sender as FrameworkElement;
            if (frameworkElement == null) {
                return;
            }
            ValueItemWithColorList colorSeriesValueItemList = frameworkElement.DataContext as ValueItemWithColorList;
            // Appends a gray ColorItem; nothing happens if the DataContext is not a
            // ValueItemWithColorList.
            colorSeriesValueItemList?.Colors.Add(new ColorItem(Colors.Gray));
        }

        private void RemoveColorOnClick(object sender, RoutedEventArgs e) {
            FrameworkElement frameworkElement = sender as FrameworkElement;
            if (frameworkElement == null) {
                return;
            }
            ValueItemWithColorList colorSeriesValueItem = frameworkElement.DataContext as ValueItemWithColorList;
            // Removes the last color; an empty list is left unchanged.
            if (colorSeriesValueItem != null && colorSeriesValueItem.Colors.Count > 0) {
                colorSeriesValueItem.Colors.RemoveAt(colorSeriesValueItem.Colors.Count - 1);
            }
        }
    }
}
