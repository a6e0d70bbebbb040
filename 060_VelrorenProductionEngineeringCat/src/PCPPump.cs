/*
 * Represents a progressing cavity pump catalog entry with its curve points, and produces
 * user-defined copies of it. Clone copies the scalar fields and whatever curve points are
 * currently in PCPCurves into new objects. Copy goes through CatalogUtility.CopyEntity.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Velroren.Production.Engineering.Catalogs
{
    [ExcludeFromCodeCoverage]
    public class PCPPump : ICatalogEntity, ICloneable
    {
        public PCPPump()
        {
            PCPCurves = new HashSet<PCPCurve>();
        }

        public int ID { get; set; }
        public string Manufacturer { get; set; }
        public string Name { get; set; }
        public double? Diameter { get; set; }
        public double? BaseSpeed { get; set; }
        public double? NominalRate { get; set; }
        public int? UserDefined { get; set; }

        public virtual ICollection<PCPCurve> PCPCurves { get; set; }
        public string GUID { get; set; }

        /// <summary>
        /// No name change and no GUID are applied here. The copy keeps the source name and is
        /// marked user defined.
        /// </summary>
        public object Clone()
        {
            return new PCPPump
            {
                UserDefined = 1,
                Manufacturer = Manufacturer,
                Name = Name,
                Diameter = Diameter,
                NominalRate = NominalRate,
                BaseSpeed = BaseSpeed,
                PCPCurves = CopyPCPCurves(PCPCurves)
            };
        }

        public int? NameMaxLength => 100;

        public object Copy()
        {
            return CatalogUtility.CopyEntity(this);
        }

        private ICollection<PCPCurve> CopyPCPCurves(IEnumerable<PCPCurve> existingCurves)
        {
            if (existingCurves != null)
            {
                // ID and PumpID stay at 0 on each copied point, and a null collection yields an
                // empty list.
                return existingCurves.Select(i => new PCPCurve
                {
                    Efficiency = i.Efficiency,
                    Flowrate = i.Flowrate,
                    GroupSpeed = i.GroupSpeed,
                    Head = i.Head,
                    Power = i.Power,
                    Torque = i.Torque
                }).ToList();
            }

            return new List<PCPCurve>();
        }
    }
}
