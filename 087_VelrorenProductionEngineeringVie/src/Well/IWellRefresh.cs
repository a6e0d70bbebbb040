using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Well refresh interface
    /// </summary>
    public interface IWellRefresh
    {
        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        void Refresh(object sender);
    }
}
