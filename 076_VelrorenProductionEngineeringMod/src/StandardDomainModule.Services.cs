using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.GIS;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The elevations of points, read in packs from the fetcher of the model's elevation source.
    /// </summary>
    internal class GISElevationService : IGISElevationService
    {
        private readonly IElevationFetcherProvider _fetcherProvider;

        public GISElevationService() : this(new ElevationFetcherProvider())
        {
        }

        public GISElevationService(IElevationFetcherProvider fetcherProvider)
        {
            _fetcherProvider = fetcherProvider;
        }

        public IStrictOption<IEnumerable<double>> GetElevations(Model model, IStatus status, double[] latitudes, double[] longitudes)
        {
            ElevationSourceType source = model?.GISSettings?.GISElevationSettings?.ElevationSourceType ?? ElevationSourceType.Esri;
            IElevationFetcher fetcher = _fetcherProvider.GetElevationFetcher(source);
            var elevations = new List<double>(latitudes.Length);
            int packSize = Math.Max(1, fetcher.PackSize);
            for (int start = 0; start < latitudes.Length; start += packSize)
            {
                int count = Math.Min(packSize, latitudes.Length - start);
                ElevationError error;
                string message;
                double[] pack = fetcher.Fetch(latitudes.Skip(start).Take(count).ToArray(), longitudes.Skip(start).Take(count).ToArray(), count, out error, out message);
                if (pack == null)
                {
                    status.SignalError(message ?? error.ToString());
                    return StrictOption.None<IEnumerable<double>>();
                }
                elevations.AddRange(pack);
            }
            return StrictOption.Some<IEnumerable<double>>(elevations);
        }
    }

    /// <summary>
    /// The lines that output variables add to the engine input beside their report lines. No
    /// variable of this model needs one: each is reported through its REPORT line alone.
    /// </summary>
    internal class EngineExtraOutputService : IEngineExtraOutputService
    {
        public IEnumerable<string> ExtraLinesDueToOutputVariables(OutputVariableType outputVarType, IEnumerable<IOutputVariable> outputVariables)
        {
            return Enumerable.Empty<string>();
        }
    }
}
