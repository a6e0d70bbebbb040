/*
 * Rearranges a dock manager layout by moving the first pane of a bottom, top or right split pane
 * into the left split pane. Each source split pane is then removed from the manager's root panes,
 * even if it held more panes. If the left pane's splitter orientation already matches the
 * direction of the move, the content goes straight into it. Otherwise a new split pane with that
 * orientation wraps the left pane and the moved content, and takes their place at the root.
 */
using System.Linq;
using Infragistics.Windows.DockManager;

// ReSharper disable once CheckNamespace
namespace Velroren.Production.Ofm.Charts.ViewPort
{
    public static class XamDockManagerExtensions
    {
        /// <summary>
        /// Moves Bottom Pane To Left Pane.
        /// </summary>
        public static void MoveBottomPaneToLeftPane(
            this XamDockManager manager, SplitPane bottomPane, SplitPane leftPane)
        {
            // An empty source split pane leaves the layout unchanged.
            var bottomContentPane = bottomPane.Panes.FirstOrDefault();
            if (bottomContentPane == null)
            {
                return;
            }

            if (leftPane.SplitterOrientation == System.Windows.Controls.Orientation.Horizontal)
            {
                // The content pane is detached from its old parent before it is added to the left
                // pane.
                bottomPane.Panes.Remove(bottomContentPane);
                leftPane.Panes.Add(bottomContentPane);
                manager.Panes.Remove(bottomPane);
            }
            else
            {
                // The left pane is added to the wrapper before the bottom content, so the bottom
                // content comes after it.
                var contentPane = new SplitPane { SplitterOrientation = System.Windows.Controls.Orientation.Horizontal };
                manager.Panes.Remove(leftPane);
                contentPane.Panes.Add(leftPane);
                bottomPane.Panes.Remove(bottomContentPane);
                contentPane.Panes.Add(bottomContentPane);
                manager.Panes.Remove(bottomPane);
                manager.Panes.Add(contentPane);
            }
        }

        /// <summary>
        /// Moves Top Pane To LeftPane.
        /// </summary>
        public static void MoveTopPaneToLeftPane(
            this XamDockManager manager, SplitPane topPane, SplitPane leftPane)
        {
            var topContentPane = topPane.Panes.FirstOrDefault();
            if (topContentPane == null)
            {
                return;
            }

            if (leftPane.SplitterOrientation == System.Windows.Controls.Orientation.Horizontal)
            {
                topPane.Panes.Remove(topContentPane);
                // Inserting at index 0 puts the top content ahead of everything already in the
                // left pane.
                leftPane.Panes.Insert(0, topContentPane);
                manager.Panes.Remove(topPane);
            }
            else
            {
                var contentPane = new SplitPane { SplitterOrientation = System.Windows.Controls.Orientation.Horizontal };
                topPane.Panes.Remove(topContentPane);
                // Here the top content is added first, so the left pane follows it inside the
                // wrapper.
                contentPane.Panes.Add(topContentPane);
                manager.Panes.Remove(leftPane);
                contentPane.Panes.Add(leftPane);
                manager.Panes.Remove(topPane);
                manager.Panes.Add(contentPane);
            }
        }

        /// <summary>
        /// Moves Right Pane To Left Pane.
        /// </summary>
        public static void MoveRightPaneToLeftPane(
            this XamDockManager manager, SplitPane rightPane, SplitPane leftPane)
        {
            var rightContentPane = rightPane.Panes.FirstOrDefault();
            if (rightContentPane == null)
            {
                return;
            }

            // Right-to-left moves use Vertical orientation, while top and bottom moves use
            // Horizontal.
            if (leftPane.SplitterOrientation == System.Windows.Controls.Orientation.Vertical)
            {
                rightPane.Panes.Remove(rightContentPane);
                leftPane.Panes.Add(rightContentPane);
                manager.Panes.Remove(rightPane);
            }
            else
            {
                var contentPane = new SplitPane { SplitterOrientation = System.Windows.Controls.Orientation.Vertical };
                manager.Panes.Remove(leftPane);
                contentPane.Panes.Add(leftPane);
                rightPane.Panes.Remove(rightContentPane);
                contentPane.Panes.Add(rightContentPane);
                manager.Panes.Remove(rightPane);
                // The wrapper is appended to the end of the root panes, so it does not take the
                // left pane's former position among them.
                manager.Panes.Add(contentPane);
            }
        }
    }
}
