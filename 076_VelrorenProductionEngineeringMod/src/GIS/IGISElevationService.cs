/*
 * Looks up elevations for a model from parallel latitude and longitude arrays, reports through a
 * status object, and returns the sequence wrapped in an option.
 */
using System.Collections.Generic;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Engineering.Model.StandardDomain.GIS
{
    public interface IGISElevationService
    {
        IStrictOption<IEnumerable<double>> GetElevations(Model model, IStatus status, double[] latitudes, double[] longitudes);
    }
}
