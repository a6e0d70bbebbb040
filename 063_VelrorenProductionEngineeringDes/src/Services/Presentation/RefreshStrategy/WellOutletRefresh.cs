/*
 * Refresh strategy that only sets a presentation's well outlet port to the stored number, which is
 * passed unchecked to SetWellOutletPort.
 */
namespace Velroren.Production.Engineering.Desktop.Services.Presentation.RefreshStrategy
{
    internal class WellOutletRefresh : IRefreshStrategy
    {
        private readonly int wellOutlet;

        #region Constructors
        public WellOutletRefresh(int wellOutlet)
        {
            this.wellOutlet = wellOutlet;
        }
        #endregion

        #region IRefreshStrategy Members
        public void Refresh(IRefreshPresentation presentation)
        {
            presentation.SetWellOutletPort(this.wellOutlet);
        }
        #endregion
    }
}
