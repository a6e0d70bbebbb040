/*
 * Hosts chart overlay items in a ListBox whose items panel is a Canvas, and acts as the element
 * each IPositionableItem converts its stored percentages against. Whenever the item collection
 * changes, every item is pointed back at this control. A newly added item is then placed at
 * CurrentPoint and given its right and bottom extents from its content size. Resizing the control
 * or finishing loading makes the items raise their position notifications again, so bindings pick
 * up the new pixel values.
 */
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Common.Controls
{
    /// <summary>
    /// A custom subclass of ListBox which is used to position all the elements on the DataChart canvas.
    /// </summary>
    public class PositionableItemsControl : ListBox
    {
        #region Dependency property
        /// <summary>
        /// Pixel position within this control where the next added item is placed; the change
        /// callback does nothing.
        /// </summary>
        public Point CurrentPoint
        {
            get { return (Point)GetValue(CurrentPointProperty); }
            set { SetValue(CurrentPointProperty, value); }
        }
        public static readonly DependencyProperty CurrentPointProperty =
            DependencyProperty.Register("CurrentPoint", typeof(Point), typeof(PositionableItemsControl), new PropertyMetadata(new Point(), (s, e) =>
            {

            }));
        #endregion
        /// <summary>
        /// Constructor. Hooks up the positioning of the items and
        /// loads a few resources.
        /// </summary>
        public PositionableItemsControl()
        {
            SizeChanged += PositionableItemsControl_SizeChanged;
            this.ItemContainerGenerator.ItemsChanged += ItemContainerGenerator_ItemsChanged;
            // The foreach casts each entry, so every item present at this point must implement
            // IPositionableItem.
            foreach (IPositionableItem item in this.ItemContainerGenerator.Items)
            {
                item.PositionableElement = this;
            }
            //Setup style for the control
            var rd = new ResourceDictionary
            {
                Source = new System.Uri("pack://application:,,,/Velroren.Production.Ofm.Charts.Common;component/Controls/PositionableItemsControl.xaml", System.UriKind.RelativeOrAbsolute)
            };
            // The merged dictionary has to be added before the TryFindResource calls below,
            // otherwise both styles would not resolve and would be set to null.
            Resources.MergedDictionaries.Add(rd);

            //Style for each item in the list box
            ItemContainerStyle = TryFindResource("PositionableItemStyle") as Style;

            //Override the default ListBox style - disable scrollbar and borders
            Style = TryFindResource("ScrollbarLessListBoxStyle") as Style;

            //Ensure the panel is a Canvas ( neccesary to position items on the control )
            var panelFactory = new FrameworkElementFactory(typeof(Canvas));
            // Marks the Canvas as the items host so the generated ListBoxItem containers are
            // placed on it and can be offset by pixel position.
            panelFactory.SetValue(Panel.IsItemsHostProperty, true);


            var itemsPanelTemplate = new ItemsPanelTemplate { VisualTree = panelFactory };
            ItemsPanel = itemsPanelTemplate;

            //Update the X and Y of all items once loaded.
            Loaded += OnLoaded;
        }

        /// <summary>
        /// Only items in ItemsSource that derive from PositionableItem are refreshed; items added
        /// directly to Items, or ones that only implement the interface, are skipped.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var self = sender as PositionableItemsControl;
            if (self?.ItemsSource == null)
            {
                return;
            }

            foreach (var item in self.ItemsSource.OfType<PositionableItem>())
            {
                item.Update();
            }
        }

        private void ItemContainerGenerator_ItemsChanged(object sender, ItemsChangedEventArgs e)
        {
            // Re-pointing every item on each change keeps their percent-to-pixel conversions tied
            // to this control's current size.
            foreach (var piItem in this.ItemContainerGenerator.Items.OfType<IPositionableItem>())
            {
                piItem.PositionableElement = this;
            }
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // The last entry of Items is taken to be the item that was just added.
                var surrogate = this.Items[this.Items.Count - 1] as IPositionableItem;
                if (surrogate != null)
                {
                    surrogate.PositionableElement = this;
                    var bm = surrogate  as ChartImageViewModel;
                    if (bm != null)
                    {
                        // PercentageX and PercentageY are set first because bm.X and bm.Y read
                        // them back; the far corner is then the origin plus the image's pixel
                        // size. Example: a width of 800, CurrentPoint.X of 200 and an image width
                        // of 100 give 0.25 and 0.375. Every value is clamped to 0..1.
                        bm.PercentageX = bm.PixelToXAxisPercent(CurrentPoint.X);
                        bm.PercentageY = bm.PixelToYAxisPercent(CurrentPoint.Y);
                        bm.PercentageX2 = bm.PixelToXAxisPercent(bm.X + bm.ImageModel.Image.Image.Width);
                        bm.PercentageY2 = bm.PixelToYAxisPercent(bm.Y + bm.ImageModel.Image.Image.Height);
                    }
                    var variableText = surrogate as CalculatedVariableTextViewModel;
                    if (variableText != null)
                    {
                        variableText.PercentageX = variableText.PixelToXAxisPercent(CurrentPoint.X);
                        variableText.PercentageY = variableText.PixelToYAxisPercent(CurrentPoint.Y);
                        // Measures the text at size 18, and Ratio stores height over width so
                        // later left or right scaling keeps this aspect.
                        var ft = variableText.Text.ToFormattedText(variableText.Font, 18);
                        variableText.Ratio = ft.Height / ft.Width;
                        variableText.PercentageX2 = variableText.PixelToXAxisPercent(variableText.X + ft.Width);
                        variableText.PercentageY2 = variableText.PixelToYAxisPercent(variableText.Y + ft.Height);
                    }
                    var text = surrogate as ChartTextViewModel;
                    if (text != null)
                    {
                        // Plain text items get only an origin, and their far corner is left
                        // unchanged.
                        text.PercentageX = text.PixelToXAxisPercent(CurrentPoint.X);
                        text.PercentageY = text.PixelToYAxisPercent(CurrentPoint.Y);
                    }
                    var table = surrogate as ChartTableViewModel;
                    if (table != null)
                    {
                        //Parameters are not ready in constructor. Just update table here.
                        table.SetContent();
                        table.SetTableViewModelDesiredSize(CurrentPoint);
                    }
                    // Raises the position notifications so the container moves to the values just
                    // set.
                    surrogate.Update();
                }
            }
        }

        private void PositionableItemsControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdatePositions();
        }

        /// <summary>
        /// Updates all items which are children of this control
        /// </summary>
        public void UpdatePositions()
        {
            // Walks Items rather than ItemsSource and skips entries that are not
            // IPositionableItem.
            foreach (var item in this.Items)
            {
                var posItem = item as IPositionableItem;
                posItem?.Update();
            }
        }
    }
}
