using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    /// <summary>
    /// Writes the thermal conductivities of a well's pipes when the borehole's heat transfer is
    /// calculated: the pipe wall's conductivity on the pipe keyword, and at each casing's cement
    /// top the cement around it.
    /// </summary>
    public class ThermalConductivityWriter
    {
        private readonly StandardDomain.Operation _operation;

        public ThermalConductivityWriter(StandardDomain.Operation operation)
        {
            _operation = operation;
        }

        public Borehole Borehole { get; set; }

        private bool IsCalculated => Borehole != null && Borehole.HeatTransferMethod == HeatTransferOption.CalculateUValue;

        private IEnumerable<TubingSection> CementedCasings =>
            Borehole?.CasingWellString?.GetSections().Where(s => !double.IsNaN(s.CementTop)) ?? Enumerable.Empty<TubingSection>();

        /// <summary>" CONDUCTIVITY=k" of the pipe wall, where the heat transfer is calculated.</summary>
        public string GetConductivityKeyword(TubingSection section)
        {
            if (!IsCalculated || section == null || double.IsNaN(section.ThermalConductivity))
            {
                return string.Empty;
            }
            return " CONDUCTIVITY=" + ToEngine("Thermal_Conductivity", section.ThermalConductivity);
        }

        /// <summary>Adds the cement tops of the casings to the depths a well profile is written at.</summary>
        public void AddCementTopsToNodes(List<double> nodes)
        {
            if (!IsCalculated || nodes.Count < 2)
            {
                return;
            }
            var top = nodes.Min();
            var bottom = nodes.Max();
            foreach (var cementTop in CementedCasings.Select(s => s.CementTop))
            {
                if (cementTop > top && cementTop < bottom && !nodes.Any(n => DataHelper.AlmostEqual(n, cementTop)))
                {
                    nodes.Add(cementTop);
                }
            }
            nodes.Sort();
        }

        /// <summary>The cement around the casings whose cement top is at the depth.</summary>
        public string GetCoatLinesAtDepth(double measuredDepth)
        {
            if (!IsCalculated)
            {
                return string.Empty;
            }
            return string.Join(" ", CementedCasings.Where(s => DataHelper.AlmostEqual(s.CementTop, measuredDepth)).Select(s =>
                "COAT CEMENT CONDUCTIVITY=" + ToEngine("Thermal_Conductivity", s.CementThermalConductivity)
                + " DIAMETER=" + ToEngine("Diameter", s.BoreholeDiameter)));
        }

        internal static string ToEngine(string measurement, double value)
        {
            return ModelUnitConverterFactory.ToEngineConverter(measurement)(value).ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Writes the heat transfer of a well to its surroundings: the borehole's U value on the pipe,
    /// and at each depth node the ambient (geothermal) temperature.
    /// </summary>
    internal class WellHeatTransferWriter
    {
        private readonly StandardDomain.Operation _operation;

        public WellHeatTransferWriter(StandardDomain.Operation operation)
        {
            _operation = operation;
        }

        public Borehole Borehole { get; set; }

        /// <summary>The U value line of the well's pipes, where a single U value is given.</summary>
        public string GetHeatLineForTubingSection()
        {
            if (Borehole == null || Borehole.HeatTransferMethod != HeatTransferOption.InputSingleUValue || double.IsNaN(Borehole.UCoeff))
            {
                return string.Empty;
            }
            return "HEAT U=" + ThermalConductivityWriter.ToEngine("Heat_Transfer_Coefficient", Borehole.UCoeff);
        }

        /// <summary>"TAMB=t" at a depth node: the given temperature where the node is the wellhead or a completion, else none (the geothermal survey gives it).</summary>
        public string GetTemperatureLine(double measuredDepth, double temperature, bool isWell, bool isFirstOrLastNode, IWellTubingInfo tubingInfo, bool isFlowingInAnnulus)
        {
            if (!isWell || double.IsNaN(temperature))
            {
                return string.Empty;
            }
            return "TAMB=" + ThermalConductivityWriter.ToEngine("Temperature", temperature);
        }

        /// <summary>The production time of the transient (Ramey) heat transfer, at the first and last node of a calculated well.</summary>
        public string GetRameyLines(double measuredDepth, bool isFirstOrLastNode)
        {
            if (!isFirstOrLastNode || Borehole == null || Borehole.HeatTransferMethod != HeatTransferOption.CalculateUValue || double.IsNaN(Borehole.ProductionInjectionTime))
            {
                return string.Empty;
            }
            return "HEAT TIME=" + ThermalConductivityWriter.ToEngine("Time", Borehole.ProductionInjectionTime);
        }
    }
}
