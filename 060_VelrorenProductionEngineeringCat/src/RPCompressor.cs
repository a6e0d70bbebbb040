using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Velroren.Production.Engineering.Catalogs
{
    /// <summary>
    /// Reciprocating compressor catalog entry: one curve collection per discharge pressure.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class RPCompressor : ICatalogEntity, ICloneable
    {
        public RPCompressor()
        {
            RPCompressorCollections = new HashSet<RPCompressorCollection>();
        }

        public int ID { get; set; }
        public string Manufacturer { get; set; }
        public string Name { get; set; }
        public double? AbsMinSuctionPressure { get; set; }
        public double? AbsMaxCapacity { get; set; }
        public int? Stages { get; set; }
        public double? InterstageTemp { get; set; }
        public double? Speed { get; set; }
        public int? ShowPower { get; set; }
        public int? UserDefined { get; set; }

        public virtual ICollection<RPCompressorCollection> RPCompressorCollections { get; set; }
        public string GUID { get; set; }

        /// <summary>
        /// The clone is marked user-defined and carries new collection and curve rows, without IDs.
        /// </summary>
        public object Clone()
        {
            return new RPCompressor
            {
                UserDefined = 1,
                Manufacturer = Manufacturer,
                Name = Name,
                AbsMinSuctionPressure = AbsMinSuctionPressure,
                AbsMaxCapacity = AbsMaxCapacity,
                Stages = Stages,
                InterstageTemp = InterstageTemp,
                Speed = Speed,
                ShowPower = ShowPower,
                RPCompressorCollections = RPCompressorCollections.Select(c => new RPCompressorCollection
                {
                    DischargePressure = c.DischargePressure,
                    RPCompressorCurves = c.RPCompressorCurves.Select(i => new RPCompressorCurve
                    {
                        SuctionPressure = i.SuctionPressure,
                        Flowrate = i.Flowrate,
                        Efficiency = i.Efficiency,
                        Power = i.Power
                    }).ToList()
                }).ToList()
            };
        }

        public int? NameMaxLength => 100;

        public object Copy()
        {
            return CatalogUtility.CopyEntity<RPCompressor>(this);
        }
    }
}
