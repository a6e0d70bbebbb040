/*
 * Catalog entity for a compressor: identity, flow-rate limits, speed and a set of performance
 * curve points, with two ways to duplicate it. Clone builds a new compressor in memory, marked as
 * user defined and holding fresh curve point objects, while Copy hands the work to
 * CatalogUtility.CopyEntity.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Velroren.Production.Engineering.Catalogs
{
    [ExcludeFromCodeCoverage]
    public class Compressor : ICatalogEntity, ICloneable
    {
        public Compressor()
        {
            // Starts with an empty set so callers can add curve points without a null check.
            CompressorCurves = new HashSet<CompressorCurve>();
        }

        public int ID { get; set; }

        public string Manufacturer { get; set; }

        public string Name { get; set; }

        public int? ShowPower { get; set; }

        public double? MinFlowrate { get; set; }

        public double? MaxFlowrate { get; set; }

        public double? Speed { get; set; }

        public int? UserDefined { get; set; }

        public virtual ICollection<CompressorCurve> CompressorCurves { get; set; }

        public string GUID { get; set; }

        public object Clone()
        {
            // ID and GUID are left unset, so the clone carries no identity of the source, and
            // UserDefined is 1 whatever the source held.
            return new Compressor
            {
                UserDefined = 1,
                Manufacturer = Manufacturer,
                Name = Name,
                ShowPower = ShowPower,
                MinFlowrate = MinFlowrate,
                MaxFlowrate = MaxFlowrate,
                Speed = Speed,
                CompressorCurves = CopyCompressorCurves(CompressorCurves)
            };
        }

        public int? NameMaxLength => 100;

        public object Copy()
        {
            return CatalogUtility.CopyEntity<Compressor>(this);
        }

        private ICollection<CompressorCurve> CopyCompressorCurves(IEnumerable<CompressorCurve> existingCurves)
        {
            // Each point is a new object holding only the four measured values; ID, CompressorID
            // and the back reference stay at their defaults, so the points are not tied to the
            // source compressor.
            return existingCurves.Select(i =>

                 new CompressorCurve
                 {
                     Efficiency = i.Efficiency,
                     Flowrate = i.Flowrate,
                     Head = i.Head,
                     Power = i.Power
                 }
            ).ToList();
        }
    }
}
