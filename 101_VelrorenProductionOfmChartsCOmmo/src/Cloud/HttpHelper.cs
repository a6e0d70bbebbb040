/*
 * Turns the docking layout of a multi-viewport control into a flat list of grid cells, and
 * supplies the HTTP client set up for the cloud service. ToTileManagerLayout walks the dock tree
 * through BuildPaneContainer, which places each port at a row and column and passes the next free
 * position back through the recursion. Two passes then widen cells into empty grid positions,
 * using filler entries that GetLayoutModel treats as occupied. The fillers are dropped from the
 * result.
 */
using Velroren.Production.Ofm.Charts.Common.Cloud.CloudModel;
using Velroren.Production.Ofm.Charts.ViewPort;
using Velroren.Production.Ofm.Charts.ViewPort.Interface;
using Velroren.Production.Ofm.Charts.ViewPort.Scene;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Ofm.Charts.Common.Cloud
{
    public static class HttpHelper
    {
        /// <summary>
        /// Base address used by GetHttpClient and by the clients MessageService builds itself.
        /// </summary>
        public static readonly Uri CloudUri = new Uri("http://192.168.99.100:8888/");
        /// <summary>
        /// Creates a new client on every call, with gzip and deflate responses decompressed
        /// automatically; the caller owns it and disposes it.
        /// </summary>
        public static HttpClient GetHttpClient()
        {
            var retVal = new HttpClient(new HttpClientHandler
            {
                AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate
            })
            {
                BaseAddress = CloudUri
            };
            return retVal;
        }
        public static List<LayoutModel> ToTileManagerLayout(this MultiViewPortControl mvp)
        {
            var layoutList = new List<LayoutModel>();
            BuildPaneContainer(mvp.Scene.TopZone, layoutList, 0, 0);
            var maxCol = 0;
            var maxRow = 0;
            foreach (var item in layoutList)
            {
                maxCol = Math.Max(maxCol, item.colIndex);
                maxRow = Math.Max(maxRow, item.rowIndex);
            }

            //  find holes in the rows
            for (var r = 0; r <= maxRow; r++)
            {
                // Holds the last real cell seen in this row, and empty positions to its right
                // widen it. For example, with a cell only at column 0 and maxCol 2, its colSpan
                // becomes 3 and fillers go in at columns 1 and 2. Empty positions before the row's
                // first real cell stay empty.
                LayoutModel lm = null;
                for (var c = 0; c <= maxCol; c++)
                {
                    var model = GetLayoutModel(layoutList, r, c);
                    if (model == null)
                    {
                        if (lm != null)
                        {
                            lm.colSpan++;
                            // The filler marks the position as taken, so the column pass does not
                            // also stretch a cell into it.
                            layoutList.Add(new LayoutModel { isFiller = true, rowIndex = r, colIndex = c });
                        }
                    }
                    else
                    {
                        if (!model.isFiller)
                        {
                            lm = model;
                        }
                    }
                }
            }
            //  find holes in the columns
            for (var c = 0; c <= maxCol; c++)
            {
                // Empty positions below a real cell add to its rowSpan. Fillers from the row pass
                // do not reset lm, so a gap after a filler still extends the real cell above it.
                LayoutModel lm = null;
                for (var r = 0; r <= maxRow; r++)
                {
                    var model = GetLayoutModel(layoutList, r, c);
                    if (model == null)
                    {
                        if (lm != null)
                        {
                            lm.rowSpan++;
                            layoutList.Add(new LayoutModel { isFiller = true, rowIndex = r, colIndex = c });
                        }
                    }
                    else
                    {
                        if (!model.isFiller)
                        {
                            lm = model;
                        }
                    }
                }
            }

            return layoutList.Where(x => !x.isFiller).ToList();
        }

        /// <summary>
        /// Finds the first entry at the position by linear search, with x as the row and y as the
        /// column; returns null for an empty position.
        /// </summary>
        private static LayoutModel GetLayoutModel(List<LayoutModel> layout, int x, int y)
        {
            foreach (var item in layout)
            {
                if (item.rowIndex == x && item.colIndex == y)
                {
                    return item;
                }
            }
            return null;
        }


        /// <summary>
        /// Returns the next free position as a Point whose X is the row and Y the column. Any other
        /// pane type, or a zone with no children, gives (0,0).
        /// </summary>
        private static Point BuildPaneContainer(IDockPane viewElement, List<LayoutModel> layout, int row, int col)
        {
            if (viewElement is DockPort port)
            {
                var layoutModel = new LayoutModel
                {
                    rowIndex = row,
                    colIndex = col,
                    rowSpan = 1,
                    colSpan = 1
                };
                layout.Add(layoutModel);
                // The enclosing zone set ParentOrientation. Under a vertical splitter the next
                // port goes to the next column; otherwise it goes to the next row.
                if (port.ParentOrientation == Orientation.Vertical)
                {
                    col++;
                }
                else
                {
                    row++;
                }

                return new Point(row, col);
            }

            if (viewElement is DockSplitZone split)
            {
                var retVal = new Point();
                var containsPorts = false;
                foreach (var item in split.ViewPorts)
                {
                    if (item is DockPort)
                    {
                        containsPorts = true;
                    }
                    item.ParentOrientation = split.SplitterOrientation;
                    retVal = BuildPaneContainer(item, layout, row, col);
                    row = (int)retVal.X;
                    col = (int)retVal.Y;
                }
                // After a vertical split that holds ports directly, the next pane starts at column
                // 0 of the following row. For example, ports at (0,0) and (0,1) return (0,2),
                // which becomes (1,0).
                if (containsPorts && split.SplitterOrientation == Orientation.Vertical)
                {
                    retVal = new Point(retVal.X + 1, 0);
                }
                return retVal;
            }
            if (viewElement is DockTabZone tab)
            {
                var retVal = new Point();
                foreach (var item in tab.ViewPorts)
                {
                    // Every tab is treated as horizontal, so each tab gets its own row in the same
                    // column.
                    item.ParentOrientation = Orientation.Horizontal;
                    retVal = BuildPaneContainer(item, layout, row, col);
                    row = (int)retVal.X;
                    col = (int)retVal.Y;
                }
                return retVal;
            }
            return new Point();
        }
    }
}
