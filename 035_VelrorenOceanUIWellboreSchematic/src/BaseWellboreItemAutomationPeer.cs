using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Provides desired automation information to UI Automation clients
    /// that drive the Wellbore Items control.
    /// </summary>
    public class BaseWellboreItemAutomationPeer : FrameworkElementAutomationPeer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseWellboreItemAutomationPeer"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public BaseWellboreItemAutomationPeer(BaseWellboreItem owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Gets the name core.
        /// </summary>
        /// <returns></returns>
        protected override string GetNameCore()
        {
            var owner = Owner as BaseWellboreItem;
            if (null != owner)
            {
                return owner.Name;
            }
            else
            {
                return base.GetNameCore();
            }
        }

        /// <summary>
        /// Gets the name of the class core.
        /// </summary>
        /// <returns></returns>
        protected override string GetClassNameCore()
        {
            return Owner.GetType().Name;
        }

        /// <summary>
        /// Gets the automation control type core.
        /// </summary>
        /// <returns></returns>
        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Custom;
        }

        /// <summary>
        /// Gets the control's bounding rectangle in screen coordinates.
        /// </summary>
        /// <returns>The <see cref="T:System.Windows.Rect"/> that contains the coordinates of the element. Optionally, if the element is not both a <see cref="T:System.Windows.Automation.Peers.FrameworkElementAutomationPeer"/> object and a <see cref="T:System.Windows.ContentElement"/> object, this method returns an empty <see cref="T:System.Windows.Rect"/>.</returns>
        protected override Rect GetBoundingRectangleCore()
        {
            // An owner that is not visible reports an empty rectangle.
            if (this.Owner != null && this.Owner.IsVisible)
            {
                Point point = this.Owner.PointToScreen(new Point(0, 0));

                var item = this.Owner as BaseWellboreItem;
                if (item != null)
                {
                    // Items on an offset string are shifted sideways by the offset at their top
                    // depth, so the rectangle follows the drawn position.
                    var location = 0.0;
                    if (item.TubularString != null)
                    {
                        if (item.TubularString.Offsets.Count > 0)
                            location = item.TubularString.Offsets.GetOffsetAtDepth(item.TopDepth);
                    }

                    if (location != 0)
                    {
                        var deltaX = item.Wellbore.Transform.ToDeltaXWellbore(location);
                        point = Owner.PointToScreen(new Point(deltaX, 0));
                    }

                    // Bounds are relative to the owner's origin, so they are added to its screen
                    // point.
                    var bounds = item.Bounds;
                    return new Rect(new Point(point.X + bounds.X, point.Y + bounds.Y), bounds.Size);
                }

                var size = this.Owner.RenderSize;
                var rect = new Rect(point, size);
                return rect;
            }

            return Rect.Empty;
        }
    }
}
