/*
 * Refresh strategy that only updates a presentation's validity flag, passing the stored boolean to
 * SetValid instead of reloading the item.
 */
namespace Velroren.Production.Engineering.Desktop.Services.Presentation.RefreshStrategy
{
    internal class ValidityRefresh : IRefreshStrategy
    {
        private readonly bool isValid;

        #region Constructors
        public ValidityRefresh(bool isValid)
        {
            this.isValid = isValid;
        }
        #endregion

        #region IRefreshStrategy Members
        public void Refresh(IRefreshPresentation presentation)
        {
            presentation.SetValid(this.isValid);
        }
        #endregion
    }
}
