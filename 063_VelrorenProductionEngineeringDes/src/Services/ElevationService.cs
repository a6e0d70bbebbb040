using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.GIS;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Desktop.Services
{
    public class ElevationService : IElevationService
    {
        private readonly IElevationFetcherProvider _elevationFetcherProvider;

        public ElevationService() : this(new ElevationFetcherProvider())
        {
        }

        public ElevationService(IElevationFetcherProvider elevationFetcherProvider)
        {
            _elevationFetcherProvider = elevationFetcherProvider;
        }

        public void PopulateElevations(ElevationSourceType elevationSource, IEnumerable<IElevationEntity> entities, IStateService stateService)
        {
            var entitiesToGetElevations = entities.Where(x => !x.HasElevationCaptured).ToList();

            /**
             * The catch here is that the existing code calls the data services and passes in a list of <Lat, Long> pairs one set 
             * of API calls, but my solution requires a <Lat, Lng> pair into the API and I won't know the result until after 
             * the call to the data service returns multiple results.
             * 
             * As a work around, all the entities will be unpacked into a <Entity ref, index> so that each entity can be updated
             * as the data service returns results. This is needed because multiple arrays in the IElevationEntitiy interface needs
             * to be accounted for.
             */
            var elevationFetcher = _elevationFetcherProvider.GetElevationFetcher(elevationSource);

            ConvertRadiansToDegrees(entitiesToGetElevations, elevationFetcher);
            var entityIndicesPair = UnpackEntities(entitiesToGetElevations);

            if (!entityIndicesPair.Any())
            {
                return;
            }
            NuLogger.Info("Begin measured depth population using - " + entityIndicesPair.Count.ToString() + " calls to " + elevationSource.ToString());
            var maxNumberOfPointsPerPath = elevationFetcher.PackSize;
            var aLats = new double[maxNumberOfPointsPerPath];
            var aLngs = new double[maxNumberOfPointsPerPath];
            var p = 0;
            var lastPathNetCallBackIndex = 0;

            for (var i = 0; i < entityIndicesPair.Count; i++)
            {
                var pair = entityIndicesPair[i];
                aLats[p] = pair.Item1.Lat[pair.Item2];
                aLngs[p] = pair.Item1.Lng[pair.Item2];
                p++;

                //Call the service if we’ve filled up a full set of points or are at the end of all our points
                if (p != maxNumberOfPointsPerPath && i != entityIndicesPair.Count - 1)
                {
                    continue;
                }

                ElevationError err;
                string errorMsg;
                var elevations = elevationFetcher.Fetch(aLats, aLngs, p, out err, out errorMsg);

                //Retrieve the values from the array and update the path object.
                for (var j = lastPathNetCallBackIndex; j <= i; j++)
                {
                    if (err == ElevationError.ErrorFree)
                    {
                        var elevation = elevations[j - lastPathNetCallBackIndex];

                        ElevationError error;
                        string message;
                        if (!elevationFetcher.IsElevationInRange(elevation, out error, out message))
                        {
                            entityIndicesPair[j].Item1.ErrorFlag = error;
                            entityIndicesPair[j].Item1.ErrorMsg = message;
                            entityIndicesPair[j].Item1.Elevation[entityIndicesPair[j].Item2] = 0d;
                        }
                        else
                        {
                            entityIndicesPair[j].Item1.Elevation[entityIndicesPair[j].Item2] = elevation;
                        }
                    }
                    else
                    {
                        entityIndicesPair[j].Item1.ErrorFlag = err;
                        entityIndicesPair[j].Item1.ErrorMsg = errorMsg;
                    }
                }
                lastPathNetCallBackIndex = i + 1;
                p = 0;
                aLats = new double[maxNumberOfPointsPerPath];
                aLngs = new double[maxNumberOfPointsPerPath];

                var percentage = (int)(100d * (i + 1) / entityIndicesPair.Count);
                UpdateStatusBarMeasureDepth(stateService, string.Format(Properties.Resources.MeasuredDepthPercentComplete, percentage));
            }
            NuLogger.Info("Finish measured depth population.");
        }

        private void UpdateStatusBarMeasureDepth(IStateService stateService, string msg)
        {
            if (stateService == null)
            {
                return;
            }

            if (stateService.SynchronousProgress == null)
            {
                return;
            }

            stateService.SynchronousProgress.Message = msg;
        }

        private static List<Tuple<IElevationEntity, int>> UnpackEntities(IEnumerable<IElevationEntity> entities)
        {
            var entityIndicesPair = new List<Tuple<IElevationEntity, int>>();
            foreach (var entity in entities.Where(entity => entity.ErrorFlag == ElevationError.ErrorFree))
            {
                for (var i = 0; i < entity.Lat.Length; i++)
                {
                    entityIndicesPair.Add(new Tuple<IElevationEntity, int>(entity, i));
                }
            }

            return entityIndicesPair;
        }

        private static void ConvertRadiansToDegrees(IEnumerable<IElevationEntity> entitiesToConvert, IElevationFetcher elevationFetcher)
        {
            var allowableExtent = elevationFetcher.Extent;
            foreach (var entity in entitiesToConvert)
            {
                for (var i = 0; i < entity.Lat.Length; i++)
                {
                    entity.Lat[i] = DataHelper.RadiansToDegrees(entity.Lat[i]);
                    entity.Lng[i] = DataHelper.RadiansToDegrees(entity.Lng[i]);

                    if (!IsValidLatLng(entity.Lat[i], entity.Lng[i], allowableExtent))
                    {
                        entity.ErrorFlag = ElevationError.OutOfRange;
                        break;
                    }
                }
            }
        }

        private static bool IsValidLatLng(double lat, double lng, Extent extent)
        {
            return !(lat < extent.Miny || lat > extent.Maxy || lng < extent.Minx || lng > extent.Maxx);
        }
    }
}
