/*
 * Asks the view service, looked up on each call, to reset its record of previously opened views.
 * If the lookup returns null, nothing happens.
 */
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services
{
    public class ResetOpenedViews : IResetOpenedViews
    {
        public void Reset()
        {
            IViewService viewService = ServiceDirectory.GetService<IViewService>();
            viewService?.ResetPreviouslyOpenedViews();
        }
    }
}
