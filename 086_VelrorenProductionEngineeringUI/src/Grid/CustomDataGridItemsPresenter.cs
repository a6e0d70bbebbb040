using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.UI.Grid
{
    /// <summary>
    /// Items presenter that caps its measured height so the grid shows whole rows within the space
    /// its container leaves, or at most VisibleRowCount rows.
    /// </summary>
    internal class CustomDataGridItemsPresenter : ItemsPresenter
    {
        private Window _parentWindow;
        private FrameworkElement _sizingContainer;
        private ScrollViewer _scrollViewer;

        /// <summary>
        /// Looked up lazily and cached. A null result is not cached, so the lookup repeats on later
        /// reads.
        /// </summary>
        private Window ParentWindow
        {
            get
            {
                if (_parentWindow == null)
                {
                    _parentWindow = Utilities.FindAncestor<Window>(this);
                }

                return _parentWindow;
            }
        }

        /// <summary>
        /// This is the ContentPresenter directly above the grid if there is one, otherwise the
        /// grid's logical parent. The first successful lookup also subscribes to size changes of it
        /// and of the grid; a null result subscribes nothing and is retried.
        /// </summary>
        private FrameworkElement SizingContainer
        {
            get
            {
                if (_sizingContainer == null)
                {
                    var dataGrid = TemplatedParent as CustomDataGrid;

                    if (dataGrid != null)
                    {
                        var contentPresenter = VisualTreeHelper.GetParent(dataGrid) as ContentPresenter;

                        if (contentPresenter != null)
                        {
                            _sizingContainer = contentPresenter;
                        }
                        else
                        {
                            _sizingContainer = dataGrid.Parent as FrameworkElement;
                        }

                        if (_sizingContainer != null)
                        {
                            _sizingContainer.SizeChanged += SizingContainer_SizeChanged;
                            dataGrid.SizeChanged += SizingContainer_SizeChanged;
                        }
                    }
                }

                return _sizingContainer;
            }
        }

        internal ScrollViewer ScrollViewer
        {
            get
            {
                if (_scrollViewer == null)
                {
                    _scrollViewer = Utilities.FindAncestor<ScrollViewer>(this);
                }

                return _scrollViewer;
            }
        }

        /// <summary>
        /// When true, measuring and container resizes fall back to plain ItemsPresenter behaviour.
        /// </summary>
        public bool IgnoreMeasureOverride { get; set; }

        /// <summary>
        /// Determine the number of elements that will be displayed in the grid, and adjust the grid size accordingly.
        /// </summary>
        /// <param name="constraint"></param>
        /// <returns></returns>
        protected override Size MeasureOverride(Size constraint)
        {
            if (IgnoreMeasureOverride)
            {
                return base.MeasureOverride(constraint);
            }

            var dataGrid = TemplatedParent as CustomDataGrid;

            if (dataGrid != null)
            {
                var numItems = dataGrid.Items.Count;
                // Example: 40 items at 20 pixels give 800; a VisibleRowCount of 10 gives 200.
                var contentHeight = numItems*dataGrid.RowHeight; // data height
                var visibleContentHeight = dataGrid.VisibleRowCount*dataGrid.RowHeight; // max height without scrollbar -- note that this includes headers

                if (SizingContainer != null)
                {
                    var relativeOffset = this.TranslatePoint(new Point(0, 0), SizingContainer); // offset from the top of the parent container to the start of the data (underneath column headers)
                    var availableHeight = SizingContainer.ActualHeight - relativeOffset.Y; // remaining height available in the window underneath the data region
                    // Example: 230 available with 20-pixel rows leaves a 10-pixel partial row, so
                    // the best height is 220. At or below one row height nothing is trimmed, and
                    // the result is floored at the scrollbar height before the scrollbar
                    // deduction.
                    var partialRowHeight = availableHeight > dataGrid.RowHeight ? availableHeight%dataGrid.RowHeight : 0; // height of the row that would be a partial/cut off row (remainder after dividing available height by row height)
                    var maxBestHeightNoScroll = Math.Max(availableHeight - partialRowHeight, SystemParameters.HorizontalScrollBarHeight); // the largest height we can use some multiple of the row height that will avoid the data grid scrolling to the next row when the initial "partial" row is scrolled off into view (pushing it down over the column headers, which would stop the grid loading it)
                    if (ScrollViewer.ComputedHorizontalScrollBarVisibility == Visibility.Visible) // if the horizontal scrollbar is visible, it needs to be excluded (since we're puting this grid into a stacked layout alongside other controls, accounting for its presence is helpful so it doesn't get obscured)
                    {
                        maxBestHeightNoScroll -= SystemParameters.HorizontalScrollBarHeight;
                    }

                    // In each branch LimitVisibleRows caps the height at VisibleRowCount rows.
                    // Otherwise a window not sizing to its content height gets the trimmed
                    // available height, and one that does gets a content-limited height.
                    if ((availableHeight > dataGrid.RowHeight) && (contentHeight > availableHeight))
                    {
                        if (contentHeight > visibleContentHeight)
                        {
                            if (dataGrid.LimitVisibleRows)
                            {
                                constraint = new Size(constraint.Width, visibleContentHeight);
                            }
                            else if (ParentWindow != null && ParentWindow.SizeToContent != SizeToContent.Height && ParentWindow.SizeToContent != SizeToContent.WidthAndHeight)
                            {
                                constraint = new Size(constraint.Width, maxBestHeightNoScroll);
                            }
                            else
                            {
                                bool allowHorizontalScrollBar = DataGridExtension.GetAllowHorizontalScrollBar(SizingContainer);
                                constraint = new Size(constraint.Width, allowHorizontalScrollBar ? maxBestHeightNoScroll : visibleContentHeight);
                            }
                        }
                        else
                        {
                            if (dataGrid.LimitVisibleRows)
                            {
                                constraint = new Size(constraint.Width, Math.Min(contentHeight, visibleContentHeight));
                            }
                            else if (ParentWindow != null && ParentWindow.SizeToContent != SizeToContent.Height && ParentWindow.SizeToContent != SizeToContent.WidthAndHeight)
                            {
                                constraint = new Size(constraint.Width, maxBestHeightNoScroll);
                            }
                            else
                            {
                                // One extra row is allowed for the new-item row when users can add
                                // rows.
                                constraint = new Size(constraint.Width, maxBestHeightNoScroll + dataGrid.RowHeight*(dataGrid.CanUserAddRows ? 1 : 0));
                            }
                        }
                    }
                    else if (contentHeight > visibleContentHeight)
                    {
                        if (dataGrid.LimitVisibleRows)
                        {
                            constraint = new Size(constraint.Width, visibleContentHeight);
                        }
                        else if (ParentWindow != null && ParentWindow.SizeToContent != SizeToContent.Height && ParentWindow.SizeToContent != SizeToContent.WidthAndHeight)
                        {
                            constraint = new Size(constraint.Width, maxBestHeightNoScroll);
                        }
                        else
                        {
                            constraint = new Size(constraint.Width, Math.Min(contentHeight, visibleContentHeight));
                        }
                    }
                    else if (dataGrid.LimitVisibleRows)
                    {
                        constraint = new Size(constraint.Width, visibleContentHeight);
                    }
                }
            }

            // A failure in the base measure is logged and yields an empty size instead of
            // propagating out of layout.
            try
            {
                return base.MeasureOverride(constraint);
            }
            catch (Exception e)
            {
                NuLogger.Error(e.Message, e);
                return new Size(0, 0);
            }
        }

        private void SizingContainer_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (IgnoreMeasureOverride)
            {
                return;
            }

            var dataGrid = TemplatedParent as CustomDataGrid;
            // Setting and immediately clearing Height leaves no local value but invalidates
            // measure, so MeasureOverride runs again against the new container size.
            if (dataGrid != null && dataGrid.ActualHeight < SizingContainer.ActualHeight)
            {
                Height = SizingContainer.ActualHeight;
                ClearValue(HeightProperty);
            }
        }
    }
}
