/*
 * Immutable payload for a viewport change: the visible model bounds with their scale, and an
 * optional zoom direction.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Events
{
    public struct ViewPortChangedEventArg
    {
        public readonly VisibleBounds VisibleBounds;
        /// <summary>
        /// Null when no direction was given, which is the constructor default.
        /// </summary>
        public readonly bool? ZoomedIn;

        public ViewPortChangedEventArg(VisibleBounds visibleBounds, bool? zoomedIn = null)
        {
            this.VisibleBounds = visibleBounds;
            ZoomedIn = zoomedIn;

        }
    }
}
