/*
 * Declares a source of MultiphaseBoosterPumpData; the IEnumerable result may be lazily built, so a
 * caller that walks it twice may read the source twice.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IMultiphaseBoosterPumpDataProvider
    {
        #region Methods
        IEnumerable<MultiphaseBoosterPumpData> GetPumpData();
        #endregion
    }
}
