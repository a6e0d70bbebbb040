/*
 * Represents a gas lift valve catalog entry and exposes it through IValve. Derived properties tell
 * which measurements the valve type requires and supply fallback values where an optional
 * measurement is missing. Clone produces a user-defined copy with a fresh, unique series name and
 * an empty name. Copy goes through CatalogUtility.CopyEntity instead.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Catalogs
{
    [ExcludeFromCodeCoverage]
    public class GasLiftValve : ICatalogEntity, ICloneable, IValve
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Manufacturer { get; set; }
        public string Series { get; set; }
        public string ValveType { get; set; }
        public double ValveSize { get; set; }
        public double? PortSize { get; set; }
        public double? PortArea { get; set; }
        public double? BellowArea { get; set; }
        public double? DpToFullyOpen { get; set; }
        public double? FLD_DB_GDBFILEID { get; set; }
        public double? DischargeCoefficient { get; set; }
        public int? UserDefined { get; set; }

        public string GUID { get; set; }

        public object Clone()
        {
            // A throwaway instance is created only to read NameMaxLength (100) for the series-name
            // limit.
            var newSeriesName = GetUniqueSeriesName(ServiceDirectory.GetService<ICatalogDataService>(), Series, new GasLiftValve().NameMaxLength);

            return new GasLiftValve
            {
                UserDefined = 1,
                Manufacturer = Manufacturer,
                Name = string.Empty,
                Series = newSeriesName,
                ValveType = ValveType,
                ValveSize = ValveSize,
                PortSize = PortSize,
                PortArea = PortArea,
                BellowArea = BellowArea,
                DpToFullyOpen = DpToFullyOpen,
                FLD_DB_GDBFILEID = FLD_DB_GDBFILEID,
                DischargeCoefficient = DischargeCoefficient
            };
        }
        
        public int? NameMaxLength => 100;

        public object Copy()
        {
            return CatalogUtility.CopyEntity(this);
        }

        /// <summary>
        /// Parses the stored type string by matching it against the enum's description strings.
        /// </summary>
        public GasLiftValveType GasLiftValveType => EnumHelper.FromStringDescription<GasLiftValveType>(ValveType);

        /// <summary>
        /// A throttling valve requires none of the port, bellows, opening-pressure or discharge
        /// values. An IPO valve requires port size, port area and discharge coefficient, but not
        /// bellows area or the pressure to fully open. Every other type requires all five.
        /// </summary>
        public bool PortSizeRequired =>
            ValveType != EnumHelper.EnumMemberValue(GasLiftValveType.ThrottlingValve);

        public bool PortAreaRequired =>
            ValveType != EnumHelper.EnumMemberValue(GasLiftValveType.ThrottlingValve);

        public bool BellowAreaRequired =>
            ValveType != EnumHelper.EnumMemberValue(GasLiftValveType.IPO) &&
            ValveType != EnumHelper.EnumMemberValue(GasLiftValveType.ThrottlingValve);

        public bool DischargeToFullyOpenRequired =>
            ValveType != EnumHelper.EnumMemberValue(GasLiftValveType.IPO) &&
            ValveType != EnumHelper.EnumMemberValue(GasLiftValveType.ThrottlingValve);

        public bool DischargeCoefficientRequired =>
            ValveType != EnumHelper.EnumMemberValue(GasLiftValveType.ThrottlingValve);

        public string ValveTypeName => ValveType;

        /// <summary>
        /// A missing port size reads as -1, while the other missing measurements below read as NaN.
        /// </summary>
        public double PortSizeValue => PortSize ?? -1d;

        public double BellowsAreaValue => BellowArea ?? double.NaN;

        public double DpToFullyOpenValue => DpToFullyOpen ?? double.NaN;

        public double DischargeCoefficientValue => DischargeCoefficient ?? double.NaN;

        public double PortAreaValue => PortArea ?? double.NaN;

        public bool IsVpcValve => false;

        internal static string GetUniqueSeriesName(ICatalogDataService catalogDataService, string preferredName, int? maxNameLength)
        {
            // Only series starting with the preferred name are gathered, since only those can
            // clash. The de-duplicated set is passed to CatalogUtility to pick the free name.
            var valveNames = new HashSet<string>(catalogDataService.Get<GasLiftValve>().Where(i => i.Series.StartsWith(preferredName)).Select(i => i.Series));

            return CatalogUtility.GetUniqueCatalogName(valveNames, preferredName, maxNameLength);
        }
    }
}
