/*
 * Represents an electric submersible pump catalog entry together with its performance curve points
 * and stage counts, and builds user-defined duplicates of it. Curve points and stages are loaded
 * from the catalog data service the first time GetCurvePoints or GetStages finds the in-memory
 * collection empty. Both lists come back sorted. Clone reads those sorted lists from any
 * IImplESPPump to build a detached copy, and Copy then gives that copy a unique catalog name and a
 * fresh GUID.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Catalogs
{
    [ExcludeFromCodeCoverage]
    public class ESPPump : IImplESPPump, ICatalogEntity, ICloneable
    {
        /// <summary>
        /// Set by GetCatalogDataService on first use, so the service is looked up again only while
        /// the lookup keeps returning null.
        /// </summary>
        private ICatalogDataService _catalogDataService;

        public ESPPump()
        {
            ESPCurves = new HashSet<ESPCurve>();
            ESPStages = new HashSet<ESPStage>();
        }

        public int PumpID { get; set; }
        public string Manufacturer { get; set; }
        public string Name { get; set; }
        public double? Diameter { get; set; }
        public double? MinFlowrate { get; set; }
        public double? MaxFlowrate { get; set; }
        public double? Frequency { get; set; }
        public int? BaseStage { get; set; }
        public int? UserDefined { get; set; }
        public string Series { get; set; }

        public virtual ICollection<ESPCurve> ESPCurves { get; set; }
        public virtual ICollection<ESPStage> ESPStages { get; set; }
        public string GUID { get; set; }
        /// <summary>
        /// Catalog identity is the database key PumpID, IsNotRecommended is fixed at 0, and names
        /// of copies are limited to 100 characters.
        /// </summary>
        public int ID => PumpID;
        public int? IsNotRecommended => 0;
        public string ManufacturerName => Manufacturer;
        public int? NameMaxLength => 100;

        /// <summary>
        /// The result is marked user defined and its GUID is left unset. Curves and stages are read
        /// through the source's GetCurvePoints and GetStages, so an ESPPump source with empty
        /// collections queries the data service before copying.
        /// </summary>
        internal static object Clone(IImplESPPump pump)
        {
            var espPump = new ESPPump
            {
                UserDefined = 1,
                Manufacturer = pump.ManufacturerName,
                Name = pump.Name,
                Series = pump.Series,
                Diameter = pump.Diameter,
                BaseStage = pump.BaseStage,
                Frequency = pump.Frequency,
                MinFlowrate = pump.MinFlowrate,
                MaxFlowrate = pump.MaxFlowrate,
                ESPCurves = CopyESPCurves(pump.GetCurvePoints()),
                ESPStages = CopyESPStages(pump.GetStages())
            };
            return espPump;
        }

        /// <summary>
        /// Clone keeps the source name. The copy's name is made unique against the pumps already in
        /// the catalog, within NameMaxLength (100).
        /// </summary>
        public static ESPPump Copy(IImplESPPump pump)
        {
            var clone = Clone(pump) as ESPPump;
            if (clone == null)
            {
                return null;
            }

            clone.Name = CatalogUtility.GetUniqueCatalogName<IImplESPPump>(ServiceDirectory.GetService<ICatalogDataService>(), clone.Name, clone.NameMaxLength);
            clone.GUID = Guid.NewGuid().ToString();

            return clone;
        }

        public object Clone()
        {
            return Clone(this);
        }

        public object Copy()
        {
            return Copy(this);
        }

        public IEnumerable<IImplESPCurvePoint> GetCurvePoints()
        {
            // An empty collection triggers a query for this PumpID's rows. If the pump has no
            // stored curves, that query runs again on every call.
            if (!ESPCurves.Any())
            {
                GetCatalogDataService().Get<ESPCurve>(i => i.PumpID == PumpID).ToList().ForEach(i => ESPCurves.Add(i));
            }

            // Sorting by Flowrate means Clone copies the points in ascending flow order.
            return ESPCurves.OrderBy(i => i.Flowrate);
        }

        public IEnumerable<IImplESPStage> GetStages()
        {
            if (!ESPStages.Any())
            {
                GetCatalogDataService().Get<ESPStage>(i => i.PumpID == PumpID).ToList().ForEach(i => ESPStages.Add(i));
            }

            return ESPStages.OrderBy(i => i.Stage);
        }

        /// <summary>
        /// Only the curve values are copied, and ID and PumpID stay at 0. A null sequence yields an
        /// empty list.
        /// </summary>
        private static ICollection<ESPCurve> CopyESPCurves(IEnumerable<IImplESPCurvePoint> existingCurves)
        {
            if (existingCurves != null)
            {
                return existingCurves.Select(i => new ESPCurve
                {
                    Efficiency = i.Efficiency,
                    Flowrate = i.Flowrate,
                    Head = i.Head,
                    Power = i.Power
                }).ToList();
            }

            return new List<ESPCurve>();
        }

        private static List<ESPStage> CopyESPStages(IEnumerable<IImplESPStage> existingStages)
        {
            if (existingStages != null)
            {
                return existingStages.Select(i => new ESPStage
                {
                    Stage = i.Stage
                }).ToList();
            }

            return new List<ESPStage>();
        }

        private ICatalogDataService GetCatalogDataService()
        {
            // Resolving the service lazily means a pump built with pre-filled collections never
            // needs it.
            return _catalogDataService ?? (_catalogDataService = ServiceDirectory.GetService<ICatalogDataService>());
        }
    }
}
