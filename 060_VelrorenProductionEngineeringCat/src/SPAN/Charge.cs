/*
 * Holds one catalog row describing a shaped charge (size, liner, explosive, penetration values)
 * linked to its gun systems. ModelString turns the stored model number into display text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Catalogs.SPAN
{
    public class Charge
    {
        public Charge()
        {
            // The collection starts empty so GunSystems is never null on a new instance.
            GunSystems = new HashSet<GunSystem>();
        }
        public int ID { get; set; }
        public string ChargeShortName { get; set; }
        public string ChargeLongName { get; set; }
        public string Type { get; set; }
        public double? ChargeDiameter { get; set; }
        public string LinerType { get; set; }
        public int? ExplosiveType { get; set; }
        public double? ExplosiveMass { get; set; }
        public int? Model { get; set; }
        public double? DepthOfPerforation { get; set; }
        public double? Alpha { get; set; }
        public string PartNo { get; set; }

        public virtual ICollection<GunSystem> GunSystems { get; set; }

        public string ModelString
        {
            get
            {
                return PenetrationModelOptionsModelTypeString(Model);
            }
        }
        /// <summary>
        /// A null model falls back to PenetrationModelOptions.API. The text comes from the
        /// DescriptionAttribute when one is present, otherwise from the enum name.
        /// </summary>
        static string PenetrationModelOptionsModelTypeString(int? model)
        {
            var enumValue = model != null ? (PenetrationModelOptions)model : PenetrationModelOptions.API;
            var enumTypeName = EnumHelper.GetAttribute<DescriptionAttribute>(enumValue); return enumTypeName == null ? enumValue.ToString() : enumTypeName.Description;
        }
    }
}
