/*
 * Writes the engine keyword line for a flow control valve in one of two shapes. A generic valve
 * gives an opening area, the sub-critical table, gas and liquid coefficients, an optional maximum
 * rate and the critical pressure ratio. A catalog valve gives position, table, maximum rate,
 * critical ratio and a lookup of area and coefficients taken from its catalog points. The opening
 * area is a sensitivity template reference, a given choke area, or n·π·d²/4 from port count and
 * diameter. Values the operation holds for PORT and PORT_DIAM override the valve's own. Both
 * shapes end with the name label and the uid.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters
{
    class FlowControlValveEquipmentWriter : BaseEquipmentWriter<FlowControlValve>
    {
        // The end of a keyword with no sub code (its text was a hidden string; it stands as its own name).
        private const string KeywordNoSubcodeEnding = "KeywordNoSubcodeEnding";

        private readonly FlowControlValve _flowControlValve;

        /// <summary>
        /// Maps each maximum-rate type to the keyword checked for a sensitivity. The first entry
        /// found with a sensitivity decides which rate is written.
        /// </summary>
        private readonly Dictionary<MaximumFcvFlowRateType, string> _maximumFlowRateToSensitivityKeyword =
            new Dictionary<MaximumFcvFlowRateType, string>
            {
                { MaximumFcvFlowRateType.WaterFlowRate, "MAXWATERRATE" },
                { MaximumFcvFlowRateType.GasFlowRate, "MAXGASRATE" },
                { MaximumFcvFlowRateType.LiquidFlowRate, "MAXLIQRATE" },
                { MaximumFcvFlowRateType.MassFlowRate, "MAXMASSRATE" }
            };

        public FlowControlValveEquipmentWriter(FlowControlValve namedItem, IBaseEquipmentWriter baseWriter)
            : base(namedItem, baseWriter)
        {
            _flowControlValve = namedItem;
            NeedToAddUidLine = false;
        }

        protected override string UidKeyword => "FCV";
        protected override string UidLabel => Item.Name;

        protected override string ProfileLine()
        {
            var equipmentLine = new StringBuilder();

            var uidKeyword = UidKeyword;
            // When the valve computes its critical pressure ratio itself, 0 is written in place of
            // the stored ratio.
            var generatedCriticalPressureRatio =
                !_flowControlValve.CalculateCriticalPressureRatio ? _flowControlValve.CriticalPressureRatio : 0;

            string line;
            if (_flowControlValve.IsGeneric)
            {
                line = Writer.AddMainCode(uidKeyword);
                // If any of PORT, PORT_DIAM or EC holds a template value, the area is written as
                // PORTSIZE plus the EC sensitivity template key instead of a fixed number.
                if (HasPipelineProperty(EngineKeyword.PORT) || HasPipelineProperty(EngineKeyword.PORT_DIAM) || HasPipelineProperty(EngineKeyword.EC))
                {
                    line += EngineKeyword.PORTSIZE + KeywordConstants.GetSensitivityTemplateKey(_flowControlValve, EngineKeyword.EC) + KeywordNoSubcodeEnding;
                }
                else
                {
                    // Example: with 2 ports of diameter 0.5, the area is 2·π·0.25/4 ≈ 0.3927.
                    var generatedArea = _flowControlValve.GenericValveOption == GenericValveOptions.EquivalentChokeArea
                        ? _flowControlValve.EquivalentChokeArea
                        : CalculateECArea(GetNumberOfPorts(_flowControlValve), GetPortDiameter(_flowControlValve));

                    line = Writer.AddSubCodeAndValue((NamedItem)_flowControlValve, line, uidKeyword, EngineKeyword.EC, EngineUnit.OpeningArea, generatedArea, "");
                }// Add 2-dim Lookup Table
                line = Writer.AddSubCodeAndValue(line, EngineKeyword.SUB_CRIT_TBLU, string.Format("= {0}", _flowControlValve.SubCriticalEquation));

                //Add sub critical gas coefficient
                line = Writer.AddSubCodeAndValue((NamedItem)_flowControlValve, line, uidKeyword, EngineKeyword.GASCOEFF, EngineUnit.Dimensionless, _flowControlValve.GasFlowCoefficient, "");
                //Add liquid coefficient
                line = Writer.AddSubCodeAndValue((NamedItem)_flowControlValve, line, uidKeyword, EngineKeyword.LIQCOEFF, EngineUnit.Dimensionless, _flowControlValve.LiquidFlowCoefficient, "");
                // Sits between the coefficients and the critical ratio. When no rate qualifies, it
                // returns the line unchanged.
                line = AddMaxFlowValveRateIfAny(line);
                //Add critical pressure ratio
                line = Writer.AddSubCodeAndValue((NamedItem)_flowControlValve, line, uidKeyword, EngineKeyword.PRESS_RATIO, EngineUnit.Dimensionless, generatedCriticalPressureRatio, "");
            }
            else
            {
                line = Writer.AddMainCode(uidKeyword);
                //Main keyword value case
                line = Writer.AddSubCodeAndValue((NamedItem)_flowControlValve, line, uidKeyword, EngineKeyword.POSITION, EngineUnit.Dimensionless, _flowControlValve.ValveCatalogData.Position, "");
                // Add 2-dim Lookup Table
                line = Writer.AddSubCodeAndValue(line, EngineKeyword.SUB_CRIT_TBLU, string.Format("= {0}", _flowControlValve.SubCriticalEquation));
                line = AddMaxFlowValveRateIfAny(line);
                //Add critical pressure ratio
                line = Writer.AddSubCodeAndValue((NamedItem)_flowControlValve, line, uidKeyword, EngineKeyword.PRESS_RATIO, EngineUnit.Dimensionless, generatedCriticalPressureRatio, "");

                //Add 1-dim Lookup table, 1-dim is limited to an LReal precision
                line = Writer.AddSubCodeAndValue(line, EngineKeyword.CRITSIZE, Flag.FALSE);
                line = Writer.AddValue(line, GenerateCoefficientLookupTable());
            }
            line = Writer.AddLabel(line, _flowControlValve.Name);

            // The uid is added here because the constructor cleared NeedToAddUidLine.
            AddUidToLine(ref line);

            equipmentLine.AppendLine(line);

            return equipmentLine.ToString();
        }

        /// <summary>
        /// True only when the operation holds a value whose text starts with the template prefix. A
        /// null value gives false.
        /// </summary>
        private bool HasPipelineProperty(string keyword)
        {
            var value = Writer.Operation.GetKeywordValue(_flowControlValve, keyword);
            return value != null && value.ToString().StartsWith(KeywordConstants.TemplateValuePrefix);
        }

        /// <summary>
        /// Area of one circular port, π·d²/4, times the number of ports. For example, 4 ports of
        /// diameter 2 give 4·π·4/4 ≈ 12.566, in the square of the diameter's unit.
        /// </summary>
        public static double CalculateECArea(int numberOfPort, double portDiameter)
        {
            return (numberOfPort * System.Math.PI * System.Math.Pow(portDiameter, 2.0)) / 4.0;
        }

        /// <summary>
        /// Return the area of the fcv
        /// </summary>
        public static double CalculateECArea(FlowControlValve fcv, object numberOfPortFromSensitivity, object portDiameterFromSensitivity)
        {
            // Each sensitivity value that is not null overrides the valve's property. Convert
            // throws if the object cannot be converted.
            var numberOfPorts = numberOfPortFromSensitivity != null ? Convert.ToInt32(numberOfPortFromSensitivity) : fcv.NumberOfPorts;
            var portDiameter = portDiameterFromSensitivity != null ? Convert.ToDouble(portDiameterFromSensitivity) : fcv.PortDiameter;

            return CalculateECArea(numberOfPorts, portDiameter);
        }

        /// <summary>
        /// The operation's keyword value wins over the valve's own port count when one is present.
        /// </summary>
        private int GetNumberOfPorts(FlowControlValve valve)
        {
            var value = Writer.Operation.GetKeywordValue(valve, EngineKeyword.PORT);
            if (value != null)
            {
                return Convert.ToInt32(value);
            }
            return valve.NumberOfPorts;
        }

        private double GetPortDiameter(FlowControlValve valve)
        {
            var value = Writer.Operation.GetKeywordValue(valve, EngineKeyword.PORT_DIAM);
            if (value != null)
            {
                return Convert.ToDouble(value);
            }
            return valve.PortDiameter;
        }

        private string GenerateCoefficientLookupTable()
        {
            // Only the opening area passes through the engine unit converter. The liquid and gas
            // coefficients are written as stored, and all three follow OrderedCoefficients.
            var areaPoints = _flowControlValve.ValveCatalogData.OrderedCoefficients
                .Select(coefficient => ModelUnitConverterFactory.ToEngineConverter(EngineUnit.OpeningArea).Invoke(coefficient.OpeningArea));
            var liquidPoints = _flowControlValve.ValveCatalogData.OrderedCoefficients
                .Select(coefficient => coefficient.LiquidFlowCoefficient);
            var gasPoints = _flowControlValve.ValveCatalogData.OrderedCoefficients
                .Select(coefficient => coefficient.GasFlowCoefficient);

            return EngineKeyword.OPEN_AREA + GenerateArrayValuesLine(areaPoints) +
                EngineKeyword.LIQ_COEFF + GenerateArrayValuesLine(liquidPoints) +
                EngineKeyword.GAS_COEFF + GenerateArrayValuesLine(gasPoints);
        }

        /// <summary>
        /// Units depend on the type: liquid and water use MassVolumePerTime, gas uses
        /// GasVolumePerTime, and mass uses Mass.
        /// </summary>
        private string AddMaxFlowValveRateIfAny(string line)
        {
            var (valueOk, maximumFcvFlowRateType) = TryGetMaximumFcvFlowRateType();

            if (!valueOk)
            {
                return line;
            }

            switch (maximumFcvFlowRateType)
            {
                case MaximumFcvFlowRateType.LiquidFlowRate:
                    return Writer.AddSubCodeAndValue((NamedItem)_flowControlValve, line, UidKeyword, EngineKeyword.MAX_LIQ_RATE, EngineUnit.MassVolumePerTime, _flowControlValve.MaxLiquidFlowThroughValve, "");

                case MaximumFcvFlowRateType.WaterFlowRate:
                    return Writer.AddSubCodeAndValue((NamedItem)_flowControlValve, line, UidKeyword, EngineKeyword.MAX_WATER_RATE, EngineUnit.MassVolumePerTime, _flowControlValve.MaxWaterFlowThroughValve, "");

                case MaximumFcvFlowRateType.GasFlowRate:
                    return Writer.AddSubCodeAndValue((NamedItem)_flowControlValve, line, UidKeyword, EngineKeyword.MAX_GAS_RATE, EngineUnit.GasVolumePerTime, _flowControlValve.MaxGasFlowThroughValve, "");

                case MaximumFcvFlowRateType.MassFlowRate:
                    return Writer.AddSubCodeAndValue((NamedItem)_flowControlValve, line, UidKeyword, EngineKeyword.MAX_MASS_FLOW, EngineUnit.Mass, _flowControlValve.MaxMassFlowThroughValve, "");

                default:
                    // Reached only for an enum value outside the four handled types.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// A sensitivity on any mapped keyword returns true straight away, even if the stored value
        /// is NaN. Otherwise the valve's MaxFlowRateType picks the value, and valueOk is false when
        /// that value is NaN, so nothing is written.
        /// </summary>
        private (bool valueOk, MaximumFcvFlowRateType maximumFcvFlowRateType) TryGetMaximumFcvFlowRateType()
        {
            // Both kind of values could be sensitive. In this case, we want to export them using sensitivity.
            foreach (var pair in _maximumFlowRateToSensitivityKeyword)
            {
                if (HasSensitivity(pair.Value))
                {
                    return (true, pair.Key);
                }
            }

            // If no sensitivity the we use the max value that should be used (depend of the MaxFlowType EngineProperty)
            switch (_flowControlValve.MaxFlowRateType)
            {
                case MaximumFcvFlowRateType.LiquidFlowRate:
                    return (!DataHelper.IsNaN(_flowControlValve.MaxLiquidFlowThroughValve), MaximumFcvFlowRateType.LiquidFlowRate);

                case MaximumFcvFlowRateType.WaterFlowRate:
                    return (!DataHelper.IsNaN(_flowControlValve.MaxWaterFlowThroughValve), MaximumFcvFlowRateType.WaterFlowRate);

                case MaximumFcvFlowRateType.GasFlowRate:
                    return (!DataHelper.IsNaN(_flowControlValve.MaxGasFlowThroughValve), MaximumFcvFlowRateType.GasFlowRate);

                case MaximumFcvFlowRateType.MassFlowRate:
                    return (!DataHelper.IsNaN(_flowControlValve.MaxMassFlowThroughValve), MaximumFcvFlowRateType.MassFlowRate);

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Asks the operation whether this valve has a sensitivity on the given keyword.
        /// </summary>
        private bool HasSensitivity(string keyWord)
        {
            return Writer.Operation.HasSensitivityOnProperty(_flowControlValve, keyWord);
        }
    }
}
