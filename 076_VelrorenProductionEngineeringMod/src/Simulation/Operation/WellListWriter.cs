/*
 * A PstWriter subclass whose measured-data lookup returns an empty sequence for every flowline,
 * including null, without reading the flowline at all.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    internal class WellListWriter : PstWriter
    {
        public IEnumerable<IMeasuredDatumProvider> GetMeasuredData(Flowline flowline)


        {


            return Enumerable.Empty<IMeasuredDatumProvider>();


        }
    }
}
