/*
 * An item automation peer that adds the UI Automation children of the tab's cached content
 * presenter to the children the base peer reports.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Automation.Provider;
using System.Windows.Automation;
using System.Windows;
using System.Windows.Documents;

namespace Velroren.Production.Engineering.UI.Tab
{
    using Grid = System.Windows.Controls.Grid;
    public class CustomTabItemAutomationPeer : TabItemAutomationPeer
    {
        public CustomTabItemAutomationPeer(object owner, TabControlAutomationPeer tabControlAutomationPeer)
            : base(owner, tabControlAutomationPeer)
        {
        }

        protected override System.Collections.Generic.List<AutomationPeer> GetChildrenCore()
        {
            //the base returns here the tabpanel peer as child, those are all not inside the custom panel,
            //so we need provide the peer of our custom tabcontrol's child here, it's just a FrameworkElementPeer
            List<AutomationPeer> result = base.GetChildrenCore();
            // Requires the owning control to be a CustomTabControl; the cast throws for any other
            // TabControl.
            Grid itemsHolder = ((CustomTabControl)this.ItemsControlAutomationPeer.Owner).ItemsHolder;
            ContentPresenter contentPresenter = null;
            // Tabs declared directly as TabItem objects match on the presenter's Tag, which holds
            // the container. For data-bound items the generated TabItem's Content is the data
            // item, so matching uses the presenter's Content instead.
            if (Item is System.Windows.Controls.TabItem)
            {
                contentPresenter = itemsHolder.Children.OfType<AdornerDecorator>().Select((AdornerDecorator x) => x.Child).OfType<ContentPresenter>()
                                     .FirstOrDefault<ContentPresenter>((ContentPresenter x) => x.Tag == Item);
            }
            else
            {
                contentPresenter = itemsHolder.Children.OfType<AdornerDecorator>().Select((AdornerDecorator x) => x.Child).OfType<ContentPresenter>()
                                     .FirstOrDefault<ContentPresenter>((ContentPresenter x) => x.Content == Item);
            }
            // No presenter exists for a tab that has never been selected, so in that case only the
            // base children are returned.
            if (contentPresenter != null)
            {
                List<AutomationPeer> dataPresenterPeer = new FrameworkElementAutomationPeer(contentPresenter).GetChildren();
                // Either list may be null. When both exist, the base children come first, followed
                // by the presenter's children.
                if (result == null)
                    return dataPresenterPeer;
                if (dataPresenterPeer == null)
                    return result;
                return result.Concat(dataPresenterPeer).ToList();
            }
            return result;
        }
    }
}
