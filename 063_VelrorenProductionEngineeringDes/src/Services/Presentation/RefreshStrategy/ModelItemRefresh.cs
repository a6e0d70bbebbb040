/*
 * Refresh strategy that reloads a presentation entirely from one model item by calling
 * LoadFromItem with it; the item is required at construction.
 */
namespace Velroren.Production.Engineering.Desktop.Services.Presentation.RefreshStrategy
{
    using System;
    using Velroren.Production.Engineering.Model.StandardDomain;

    internal class ModelItemRefresh : IRefreshStrategy
    {
        private readonly ModelItem item;

        #region Constructors
        public ModelItemRefresh(ModelItem item)
        {
            // A null item is rejected here, so Refresh never passes null to LoadFromItem.
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            this.item = item;
        }
        #endregion

        #region IRefreshStrategy Members
        public void Refresh(IRefreshPresentation presentation)
        {
            presentation.LoadFromItem(this.item);
        }
        #endregion
    }
}
