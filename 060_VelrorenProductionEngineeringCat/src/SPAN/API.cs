/*
 * Holds one catalog row of API-conditions perforation test data for a charge, all measurements
 * nullable, together with the gun systems that reference it. APIRPEditionDescription turns the
 * stored edition number into display text.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Catalogs.SPAN
{
    public class API
    {
        public API()
        {
            // The collection starts empty rather than null, so callers can enumerate or add to
            // GunSystems on a newly built instance.
            GunSystems = new HashSet<GunSystem>();
        }
        public int ID { get; set; }
        public string LongName { get; set; }
        public int? Gun { get; set; }
        public int? Charge { get; set; }
        public int? ChargeNo { get; set; }
        public string PartNo { get; set; }
        public double? ShotPerFoot { get; set; }
        public string Phase { get; set; }
        public double? CasingThickness { get; set; }
        public double? WaterClearnce { get; set; }
        public double? EntranceHole { get; set; }
        public double? DepthOfPerforation { get; set; }
        public string Link { get; set; }
        public double? CemmentStrength { get; set; }
        public int? RPEdition { get; set; }
        public double? EH0 { get; set; }
        public double? GunHole { get; set; }
        public double? CasingBurr { get; set; }
        public double? SwellWater { get; set; }
        public double? SwellAir { get; set; }
        public double? TubingRestriction { get; set; }
        public double? Warn { get; set; }
        public double? MaxPressure { get; set; }
        public double? MinPressureAir { get; set; }
        public double? MinPressureWater { get; set; }
        public int? Temprature { get; set; }

        public virtual ICollection<GunSystem> GunSystems { get; set; }

        public string APIRPEditionDescription
        {
            get
            {
                return ConvertRPEnumDescriptionString(RPEdition);
            }
        }

        /// <summary>
        /// A null edition falls back to APITestEdition.A19B_1stEd. The text comes from the enum
        /// value's DescriptionAttribute when it has one, otherwise from the enum name.
        /// </summary>
        static string ConvertRPEnumDescriptionString(int? apiRPEdition)
        {
            var enumValue = apiRPEdition != null ? (APITestEdition)apiRPEdition : APITestEdition.A19B_1stEd; //Default RP19B
            var enumTypeName = EnumHelper.GetAttribute<DescriptionAttribute>(enumValue); return enumTypeName == null ? enumValue.ToString() : enumTypeName.Description;
        }
    }
}
