using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows;
using System;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Reports a well label to UI Automation as text, named by its text, with the item's bottom
    /// depth in the automation id.
    /// </summary>
    public class WellboreLabelAutomationPeer : FrameworkElementAutomationPeer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WellboreLabelAutomationPeer"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public WellboreLabelAutomationPeer(WellboreLabel owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Gets the name core.
        /// </summary>
        /// <returns></returns>
        protected override string GetNameCore()
        {
            var owner = Owner as WellboreLabel;
            if (null != owner)
            {
                return owner.Text;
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
            return AutomationControlType.Text;
        }

        /// <summary>
        /// Gets the automation id core.
        /// </summary>
        /// <returns></returns>
        protected override string GetAutomationIdCore()
        {
            var owner = Owner as WellboreLabel;
            if (null != owner)
            {
                // Assumes every label has an Item; a null Item throws here.
                return "BottomDepth: " + owner.Item.BottomDepth;
            }

            return String.Empty;
        }
    }
}
