using System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>
    /// This interface may be used to inform views while an Item
    /// with DURABLE_ID_COLUMN_NAME Property has been altered.
    /// This can be useful to keep the view updated, as long as the
    /// Item corresponds to what is being displayed.
    /// </summary>
    public interface IActiveItemNotifier
    {
        /// <summary>
        /// Setting ActiveItem is expected to raise ActiveItemChanged, so that views can refresh for
        /// the item they display.
        /// </summary>
        ModelItem ActiveItem { get; set; }
        event EventHandler ActiveItemChanged;
    }
}
