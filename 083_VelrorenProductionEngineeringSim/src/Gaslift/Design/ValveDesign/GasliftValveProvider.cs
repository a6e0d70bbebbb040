/*
 * Supplies gas-lift valves from the catalog exposed by GasliftValvesGetter, filtered by
 * manufacturer, series, type, size and minimum port diameter, and copies each match into a new
 * ValveProperties. Both public methods are iterators, so their input checks and catalog queries
 * run only when the caller enumerates the result, and again on every enumeration. Passing
 * CoreStrings.GignosticsAnySeries_Label as the series drops the series match.
 * GetOperatingFilteredValves applies a narrower filter set than GetFilteredValves.
 */
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Simulation.Gaslift.Design.ValveDesign
{
    public class GasliftValveProvider : IGasliftValveProvider
    {
        public IEnumerable<IGasliftValve> GetFilteredValves(string manufacturer, string series, string valveType, double valveSize, double minPortDiameter)
        {
            if (!IsOperationValidForFiltering(manufacturer, series, valveType, valveSize, minPortDiameter))
            {
                // yield break gives the caller an empty sequence, not null, when any filter input
                // is missing.
                yield break;
            }

            var filteredCatalogValves = GetFilteredCatalogValves(manufacturer, series, valveType, valveSize, minPortDiameter);

            foreach (var valve in filteredCatalogValves)
            {
                // Each catalog valve becomes a new ValveProperties built with Guid.Empty, with the
                // catalog ID kept in UniqueID; the catalog entry itself is not handed out.
                yield return new ValveProperties(Guid.Empty)
                {
                    UniqueID = valve.ID,
                    Manufacturer = valve.Manufacturer,
                    Series = valve.Series,
                    ValveType = valve.ValveTypeName,
                    ValveSize = valve.ValveSize,
                    PortSize = valve.PortSizeValue,
                    PortArea = valve.PortAreaValue,
                    BellowArea = valve.BellowsAreaValue,
                    DpToFullyOpen = valve.DpToFullyOpenValue,
                    DischargeCoefficient = valve.DischargeCoefficientValue,
                };
            }
        }

        public IEnumerable<IGasliftValve> GetOperatingFilteredValves(
            string manufacturer,
            string series,
            string valveType,
            double valveSize, double minPortDiameter)
        {
            // A fresh getter is created on each enumeration, given the current
            // VpcFlag.IsVpcActive() result.
            GasliftValvesGetter gasliftValvesGetter = new GasliftValvesGetter(VpcFlag.IsVpcActive());
            // Fixed manufacturer, size and diameter arguments make this check depend on series and
            // valveType alone: both must be non-null and non-empty.
            if (!IsOperationValidForFiltering("dummy", series, valveType, 1, 0.1))
            {
                yield break;

            }

            IEnumerable<IValve> valvesList;

            // This path matches on type and size only, ignoring manufacturer and minPortDiameter;
            // the any-series label also drops the series match.
            if (series == CoreStrings.GignosticsAnySeries_Label)
            {
                valvesList = gasliftValvesGetter.Valves.Where(c => c.ValveTypeName == valveType && DataHelper.AlmostEqual(c.ValveSize, valveSize));
            }
            else
            {
                valvesList = gasliftValvesGetter.Valves.Where(c => c.Series == series && c.ValveTypeName == valveType && DataHelper.AlmostEqual(c.ValveSize, valveSize));
            }
            foreach (var valve in valvesList)
            {
                yield return new ValveProperties(Guid.Empty)
                {
                    UniqueID = valve.ID,
                    Manufacturer = valve.Manufacturer,
                    Series = valve.Series,
                    ValveType = valve.ValveTypeName,
                    ValveSize = valve.ValveSize,
                    PortSize = valve.PortSizeValue,
                    PortArea = valve.PortAreaValue,
                    BellowArea = valve.BellowsAreaValue,
                    DpToFullyOpen = valve.DpToFullyOpenValue,
                    DischargeCoefficient = valve.DischargeCoefficientValue,
                };

            }
        }

        private bool IsOperationValidForFiltering(string manufacturer, string series, string valveType, double valveSize, double minPortDiameter)
        {
            // string.IsNullOrEmpty rejects null and empty strings but lets whitespace-only strings
            // through.
            if (string.IsNullOrEmpty(manufacturer)) { return false; }
            if (string.IsNullOrEmpty(valveType)) { return false; }
            if (string.IsNullOrEmpty(series)) { return false; }
            // Sizes that DataHelper.IsNaN reports as NaN are rejected, since they could not be
            // matched meaningfully.
            if (DataHelper.IsNaN(valveSize)) { return false; }
            if (DataHelper.IsNaN(minPortDiameter)) { return false; }
            return true;
        }

        /// <summary>
        /// Returns a lazy Where query over a newly created getter, so matching happens when the
        /// caller enumerates; the port test is inclusive, e.g. a 0.25 minimum keeps a 0.25 port and
        /// drops 0.1875.
        /// </summary>
        private IEnumerable<IValve> GetFilteredCatalogValves(string manufacturer, string series, string valveType, double valveSize, double minPortDiameter)
        {
            GasliftValvesGetter gasliftValvesGetter = new GasliftValvesGetter(VpcFlag.IsVpcActive());
            IEnumerable<IValve> valves;

            if (series == CoreStrings.GignosticsAnySeries_Label)
            {
                valves = gasliftValvesGetter.Valves.Where(c => c.Manufacturer == manufacturer && c.ValveTypeName == valveType && DataHelper.AlmostEqual(c.ValveSize, valveSize) && c.PortSizeValue >= minPortDiameter);
            }
            else
            {
                valves = gasliftValvesGetter.Valves.Where(c => c.Manufacturer == manufacturer && c.Series == series && c.ValveTypeName == valveType && DataHelper.AlmostEqual(c.ValveSize, valveSize) && c.PortSizeValue >= minPortDiameter);
            }

            return valves;
        }
    }
}
