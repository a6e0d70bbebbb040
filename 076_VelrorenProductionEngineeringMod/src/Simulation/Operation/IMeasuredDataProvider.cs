using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Provides the measured data of a flowline.
    /// </summary>
    internal interface IMeasuredDataProvider
    {
        /// <summary>
        /// Returns the measured points recorded for the given flowline.
        /// </summary>
        IEnumerable<IMeasuredDatumProvider> GetMeasuredData(Flowline flowline);
    }
}
