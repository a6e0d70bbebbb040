using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>Fills in the elevations of the given entities from an elevation source.</summary>
    public interface IElevationService
    {
        void PopulateElevations(ElevationSourceType elevationSource, IEnumerable<IElevationEntity> entities, IStateService stateService);
    }

    /// <summary>
    /// Points (latitude and longitude) whose elevations are to be captured, with the outcome.
    /// </summary>
    public interface IElevationEntity
    {
        bool HasElevationCaptured { get; }

        ElevationError ErrorFlag { get; set; }

        string ErrorMsg { get; set; }

        double[] Lat { get; }

        double[] Lng { get; }

        double[] Elevation { get; }
    }
}
