/*
 * An automation peer for the custom tab control that hands out item peers able to expose the
 * content kept in the control's items holder.
 */
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Automation.Provider;
using System.Windows.Automation;
using System.Windows;

namespace Velroren.Production.Engineering.UI.Tab
{
    public class CustomTabControlAutomationPeer : TabControlAutomationPeer
    {
        public CustomTabControlAutomationPeer(TabControl owner)
            : base(owner)
        {
        }

        protected override ItemAutomationPeer CreateItemAutomationPeer(object item)
        {
            return new CustomTabItemAutomationPeer(item, this);
        }
    }
}
