using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Velroren.Production.Engineering.Catalogs
{
    /// <summary>
    /// Generic pump catalog entry with its performance curve points and stage counts.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class Pump : ICatalogEntity, ICloneable
    {
        public Pump()
        {
            PumpCurves = new HashSet<PumpCurve>();
            PumpStages = new HashSet<PumpStage>();
        }

        public int ID { get; set; }
        public string Manufacturer { get; set; }
        public string Name { get; set; }
        public double? MinFlowrate { get; set; }
        public double? MaxFlowrate { get; set; }
        public double? Speed { get; set; }
        public int? BaseStages { get; set; }
        public int? UserDefined { get; set; }

        public virtual ICollection<PumpCurve> PumpCurves { get; set; }
        public virtual ICollection<PumpStage> PumpStages { get; set; }
        public string GUID { get; set; }

        /// <summary>
        /// The clone is marked user-defined and carries new curve and stage rows, without IDs.
        /// </summary>
        public object Clone()
        {
            return new Pump
            {
                UserDefined = 1,
                Manufacturer = Manufacturer,
                Name = Name,
                MinFlowrate = MinFlowrate,
                MaxFlowrate = MaxFlowrate,
                Speed = Speed,
                BaseStages = BaseStages,
                PumpCurves = PumpCurves.Select(i => new PumpCurve
                {
                    Efficiency = i.Efficiency,
                    Flowrate = i.Flowrate,
                    Head = i.Head,
                    Power = i.Power
                }).ToList(),
                PumpStages = PumpStages.Select(i => new PumpStage { StagesNumber = i.StagesNumber }).ToList()
            };
        }

        public int? NameMaxLength => 100;

        public object Copy()
        {
            return CatalogUtility.CopyEntity<Pump>(this);
        }
    }
}
