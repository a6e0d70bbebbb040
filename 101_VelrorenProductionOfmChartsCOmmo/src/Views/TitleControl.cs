/*
 * Lays out a chart's title and subtitle boxes inside TitleGrid by writing fractional X/Y bounds
 * onto their view models and recording the space they use in ChartMargin. On load it takes the
 * first box of each collection from an ITitleContent DataContext. It positions each box that has
 * text, is visible and still has a PercentageX of 0, and subscribes to its PropertyChanged. Later
 * changes to visibility, alignment or text re-run the layout, and the title is placed before the
 * subtitle because subtitle placement reads the title's recorded height. Setting TitleGrid copies
 * ChartTitle and ChartSubTitle values into the boxes, and unloading removes the PropertyChanged
 * subscriptions.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Controls;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Common.Views
{
    public class TitleControl : ContentControl
    {
        /// <summary>
        /// Boxes captured on load and kept so OnUnloaded detaches from the same instances it
        /// subscribed to.
        /// </summary>
        private ChartTextViewModel TitleBox { get; set; }
        private ChartTextViewModel SubTitleBox { get; set; }

        public TitleControl()
        {  
            SetupResourceDictionary();
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        private void SetupResourceDictionary()
        {
            var dictionaryContent = new ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/Velroren.Production.Ofm.Charts.Common;component/Styles/TitleControlResources.Xaml", UriKind.RelativeOrAbsolute)
            };
            // Assigning replaces the control's whole resource dictionary with the one at the pack
            // URI in this assembly, so anything already in Resources is dropped.
            Resources = dictionaryContent;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var dataContext = DataContext as ITitleContent;
            TitleBox = dataContext?.ChartTitleCollectionViewModel?.FirstOrDefault() as ChartTextViewModel;
            if (TitleBox != null)
            {
                TitleBox.PropertyChanged += TitleOnPropertyChanged;
                // A box whose PercentageX is not 0 keeps its stored position on load; only a
                // visible box with text that has not been placed gets the default layout.
                if (!string.IsNullOrEmpty(TitleBox.Text) && TitleBox.IsVisible && MathUtility.IsEqual(TitleBox.PercentageX, 0))
                {
                    InitializeTitle(TitleBox, dataContext);
                }
            }
            SubTitleBox = dataContext?.ChartSubTitleCollectionViewModel?.FirstOrDefault() as ChartTextViewModel;
            if (SubTitleBox != null)
            {
                SubTitleBox.PropertyChanged += TitleOnPropertyChanged;
                if (!string.IsNullOrEmpty(SubTitleBox.Text) && SubTitleBox.IsVisible && MathUtility.IsEqual(SubTitleBox.PercentageX, 0))
                {
                    InitializeSubtitle(SubTitleBox, TitleBox, dataContext);
                }
            }
            // Searches the visual tree for a SeriesViewer child; if none exists yet at load time,
            // nothing is hooked.
            var seriesViewer = WPFUtility.FindVisualChild<SeriesViewer>(this);
            if (seriesViewer != null)
            {
                seriesViewer.PreviewMouseRightButtonDown += SeriesViewerOnMouseRightButtonDown;
            }
        }

        private void SeriesViewerOnMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The position is relative to the series viewer, and the preview event records it
            // before the viewer itself handles the right click.
            RightMouseDownPoint = e.GetPosition(sender as FrameworkElement);
        }

        private void TitleOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Boxes are read again from the current DataContext rather than from TitleBox or
            // SubTitleBox, and both must exist; with a title box but no subtitle box, every change
            // is ignored.
            var viewModel = DataContext as ITitleContent;
            var titleBox = viewModel?.ChartTitleCollectionViewModel?.FirstOrDefault() as ChartTextViewModel;
            if (titleBox == null)
            {
                return;
            }
            var subtitleBox = viewModel?.ChartSubTitleCollectionViewModel?.FirstOrDefault() as ChartTextViewModel;
            if (subtitleBox == null)
            {
                return;
            }
            if (e.PropertyName == "IsVisible")
            {
                // Title visibility changes the title's recorded height, so the subtitle is laid
                // out again after it.
                if (sender == titleBox)
                {
                    InitializeTitle(titleBox, viewModel);
                    InitializeSubtitle(subtitleBox, titleBox, viewModel);
                }
                if (sender == subtitleBox)
                {
                    InitializeSubtitle(subtitleBox, titleBox, viewModel);
                }
            }
            else if (e.PropertyName == "Alignment")
            {
                // Alignment decides whether the subtitle is stacked under the title or sits beside
                // it, so both boxes are recomputed whichever one changed.
                InitializeTitle(titleBox, viewModel);
                InitializeSubtitle(subtitleBox, titleBox, viewModel);
            }
            else if (e.PropertyName == "Text")
            {
                // For a text change, only the box that raised the event is laid out again.
                if (sender == titleBox)
                {
                    InitializeTitle(titleBox, viewModel);
                }
                if (sender == subtitleBox)
                {
                    InitializeSubtitle(subtitleBox, titleBox, viewModel);
                }
            }
        }

        private Grid titleGrid;
        public Grid TitleGrid
        {
            get { return titleGrid; }
            set
            {
                titleGrid = value;
                // Each time the grid is set, ChartTitle and ChartSubTitle values are copied into
                // the boxes, using whatever DataContext is present at that moment.
                UpgradeFrom2018_1(DataContext as ITitleContent);
            }
        }

        /// <summary>
        /// For the title and the subtitle, when the source text is not blank, copies its font, text
        /// (into Content) and visibility to the first box, then sets the source text to null so
        /// later calls skip it. The source text is cleared even when no box exists to receive it.
        /// </summary>
        private void UpgradeFrom2018_1(ITitleContent viewModel)
        {
            // Upgrade from 2018.1
            if (viewModel?.ChartTitle != null && !string.IsNullOrWhiteSpace(viewModel.ChartTitle.Text))
            {
                var titleBox = viewModel.ChartTitleCollectionViewModel?.FirstOrDefault() as ChartTextViewModel;
                if (titleBox != null)
                {
                    titleBox.Font = viewModel.ChartTitle.Font;
                    titleBox.Content =viewModel.ChartTitle.Text;
                    titleBox.IsVisible = viewModel.ChartTitle.IsVisible;
                }
                viewModel.ChartTitle.Text = null;
            }

            if (viewModel?.ChartSubTitle != null && !string.IsNullOrWhiteSpace(viewModel.ChartSubTitle.Text))
            {
                var subtitleBox = viewModel.ChartSubTitleCollectionViewModel?.FirstOrDefault() as ChartTextViewModel;
                if (subtitleBox != null)
                {
                    subtitleBox.Font = viewModel.ChartSubTitle.Font;
                    subtitleBox.Content =viewModel.ChartSubTitle.Text;
                    subtitleBox.IsVisible = viewModel.ChartSubTitle.IsVisible;
                }
                viewModel.ChartSubTitle.Text = null;
            }
        }

        private void InitializeTitle(ChartTextViewModel titleBox, ITitleContent viewModel)
        {
            // When the box is hidden or there is no grid, the title reserves no height, but Update
            // still runs.
            if (titleBox.IsVisible && TitleGrid != null)
            {
                // Blank content is replaced by the placeholder "Title" so the box has a size to
                // measure.
                if (string.IsNullOrWhiteSpace(titleBox.Content))
                    titleBox.Content = "Title";

                // The font size is forced to 24 on every layout, overwriting any size stored in
                // the box's Font.
                titleBox.Font.Size = 24;
                FormattedText title = titleBox.Content.ToFormattedText(titleBox.Font);

                double halfWidth = title.Width / 2.0;
                double standardX;
                double standardX2;
                // X bounds are fractions of the TitleGrid width, with a 15-unit inset at the
                // aligned edge, and any alignment other than "Left" or "Right" is centred. For
                // example, a width of 600 and a text width of 100 give Left 0.025–0.192, Right
                // 0.808–0.975 and centre 0.417–0.583.
                switch (titleBox.Alignment)
                {
                    case "Left":
                        standardX = 15 / TitleGrid.ActualWidth;
                        standardX2 = (15 + halfWidth * 2) / TitleGrid.ActualWidth;
                        break;
                    case "Right":
                        standardX = (TitleGrid.ActualWidth - 15 - halfWidth * 2) / TitleGrid.ActualWidth;
                        standardX2 = (TitleGrid.ActualWidth - 15) / TitleGrid.ActualWidth;
                        break;
                    default:
                        standardX = (TitleGrid.ActualWidth / 2.0 - halfWidth) / TitleGrid.ActualWidth;
                        standardX2 = (TitleGrid.ActualWidth / 2.0 + halfWidth) / TitleGrid.ActualWidth;
                        break;
                }

                // The title spans from the top (0) down to its text height as a fraction of the
                // grid height; a height of 32 in a 400-high grid gives a PercentageY2 of 0.08.
                double standardY = title.Height;
                double standardY2 = 0;
                double standardY3 = standardY / TitleGrid.ActualHeight;
                titleBox.PercentageX = standardX;
                titleBox.PercentageX2 = standardX2;
                titleBox.PercentageY = standardY2;
                titleBox.PercentageY2 = standardY3;
                // Stored as a percentage (0.08 becomes 8) and read back by InitializeSubtitle to
                // offset the subtitle.
                viewModel.ChartMargin.TitleHeight = standardY3 * 100;
            }
            else
            {
                viewModel.ChartMargin.TitleHeight = 0;
            }
            titleBox.Update();
        }
        
        private void InitializeSubtitle(ChartTextViewModel subtitleBox, ChartTextViewModel titleBox, ITitleContent viewModel)
        {
            if (subtitleBox.IsVisible && TitleGrid != null)
            {
                // sameRow is true when the title and subtitle share an alignment or the title is
                // hidden, and false when there is no title box. When it is true, the subtitle is
                // stacked under the title's height; otherwise it sits beside the title.
                var sameRow = titleBox != null && (titleBox.Alignment == subtitleBox.Alignment || !titleBox.IsVisible);
                if (string.IsNullOrWhiteSpace(subtitleBox.Content))
                    subtitleBox.Content = "SubTitle";

                // The font size is forced to 16 on every layout, overwriting any size stored in
                // the box's Font.
                subtitleBox.Font.Size = 16;
                FormattedText subTitle = subtitleBox.Content.ToFormattedText(subtitleBox.Font);

                double topMargin = 0.0;
                if (titleBox != null && titleBox.Content != null)
                {
                    var titleHeight = titleBox.Content.ToFormattedText(titleBox.Font);
                    // Half the height difference centres a shorter subtitle vertically against the
                    // title, and the result is never negative. For example, a title height of 32
                    // and a subtitle height of 21 give 5.5.
                    topMargin = Math.Max(0.0, titleHeight.Height - subTitle.Height) / 2.0;
                }
                double halfWidth = subTitle.Width / 2.0;
                double standardX;
                double standardX2;
                switch (subtitleBox.Alignment)
                {
                    case "Left":
                        standardX = 15/TitleGrid.ActualWidth;
                        standardX2 = (15 + halfWidth*2) / TitleGrid.ActualWidth;
                        break;
                    case "Right":
                        standardX = (TitleGrid.ActualWidth - 15 - halfWidth * 2)/TitleGrid.ActualWidth;
                        standardX2 = (TitleGrid.ActualWidth - 15)/TitleGrid.ActualWidth;
                        break;
                    default:
                        standardX = (TitleGrid.ActualWidth/2.0 - halfWidth) / TitleGrid.ActualWidth;
                        standardX2 = (TitleGrid.ActualWidth / 2.0 + halfWidth)/TitleGrid.ActualWidth;
                        break;
                }
                double standardY = subTitle.Height;
                double standardY2 = 0;
                double standardY3 = standardY/TitleGrid.ActualHeight;

                subtitleBox.PercentageX = standardX;
                subtitleBox.PercentageX2 = standardX2;
                // When stacked, the top is the title's height percentage converted back to a
                // fraction (8 becomes 0.08); otherwise the subtitle starts topMargin down from the
                // top of the grid.
                subtitleBox.PercentageY = sameRow ? standardY2 + viewModel.ChartMargin.TitleHeight / 100.0 : standardY2 + topMargin / TitleGrid.ActualHeight;
                subtitleBox.PercentageY2 = sameRow ? standardY3 + viewModel.ChartMargin.TitleHeight / 100.0 : standardY3 + topMargin / TitleGrid.ActualHeight;
                // Only a stacked subtitle adds to the reserved chart margin; a subtitle placed
                // beside the title adds nothing.
                viewModel.ChartMargin.SubTitleHeight = sameRow ? standardY3 * 100 : 0;
            }
            else
            {
                viewModel.ChartMargin.SubTitleHeight = 0;
            }
            subtitleBox.Update();
        }

        /// <summary>
        /// Set by the preview right-button handler on the series viewer, it holds the last
        /// right-click position relative to that viewer.
        /// </summary>
        public Point RightMouseDownPoint { get; set; }

        /// <summary>
        /// Only the PropertyChanged handlers are detached, and they are removed from the boxes
        /// captured in OnLoaded rather than from boxes read again from DataContext.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (TitleBox != null)
            {
                TitleBox.PropertyChanged -= TitleOnPropertyChanged;
            }
            if (SubTitleBox != null)
            {
                SubTitleBox.PropertyChanged -= TitleOnPropertyChanged;
            }
        }
    }
}
