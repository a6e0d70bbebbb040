/*
 * Carries one NamedItem as the payload of an event and exposes it read-only through
 * AssociatedNamedItem.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Views.Well
{
    public class NamedItemEventArgs : System.EventArgs
    {
        /// <summary>
        /// Set once in the constructor and never replaced. A null argument is stored as is and
        /// handed back unchanged.
        /// </summary>
        private readonly NamedItem _namedItem;

        public NamedItemEventArgs(NamedItem namedItem)
        {
            _namedItem = namedItem;
        }

        public NamedItem AssociatedNamedItem
        {
            get
            {
                return _namedItem;
            }
        }

    }
}
