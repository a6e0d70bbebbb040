/*
 * Writes one hxexchanger line for a heat exchanger: its name and keyword, then the uid from
 * AddUidToLine, then one temperature-side field chosen by TemperatureSpec, then one pressure-side
 * field chosen by PressureSpec, and finally LineSeparator. Each field is formatted by
 * EngineHelper.Format with a sub-code keyword looked up from the exchanger Id and UidKeyword.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using System.Globalization;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters
{
    public partial class HeatExchangerEquipmentWriter : BaseEquipmentWriter<HeatExchanger>
    {
        #region Attributes
        private readonly HeatExchanger _HeatExchanger;
        #endregion

        #region Constructors
        public HeatExchangerEquipmentWriter(HeatExchanger namedItem, IBaseEquipmentWriter baseWriter)
            : base(namedItem, baseWriter)
        {
            _HeatExchanger = namedItem;
            // Cleared because ProfileLine inserts the uid directly with AddUidToLine.
            NeedToAddUidLine = false;
        }
        #endregion

        #region IBaseEquipmentWriter Members

        protected override string UidKeyword
        {
            get { return "hxexchanger"; }
        }

        protected override string UidLabel
        {
            get { return Item.Name; }
        }

        protected override string ProfileLine()
        {
            // Invariant culture keeps the text independent of the machine locale.
            string line = string.Format(CultureInfo.InvariantCulture, "{0} hxexchanger", _HeatExchanger.Name);
            // The uid is placed right after the keyword, before any specification fields are
            // appended.
            AddUidToLine(ref line);

            // Only deltaTemperature, dischargeTemperature and duty add a field; any other
            // TemperatureSpec value leaves the temperature part out.
            switch (_HeatExchanger.TemperatureSpec)
            {
                case EquipmentTemperatureSpec.deltaTemperature:
                    line += string.Format(CultureInfo.InvariantCulture, " {0}",
                        EngineHelper.Format(PROP_TEMPERATURE_DIFFERENTIAL, PROP_TEMPERATURE_DIFFERENTIAL_UNIT, _HeatExchanger.TemperatureDifferential, GetSubCodeKeyword(_HeatExchanger.Id, UidKeyword, MASTER_SUBCODE_KEYWORD_DELTA_TEMP)));
                    break;
                case EquipmentTemperatureSpec.dischargeTemperature:
                    line += string.Format(CultureInfo.InvariantCulture, " {0}",
                        EngineHelper.Format(PROP_TEMPERATURE, PROP_TEMPERATURE_UNIT, _HeatExchanger.DischargeTemperature, GetSubCodeKeyword(_HeatExchanger.Id, UidKeyword, MASTER_SUBCODE_KEYWORD_TEMP)));
                    break;
                case EquipmentTemperatureSpec.duty:
                    // Duty is the only case that checks its sub-code keyword. When that keyword is
                    // null, empty or whitespace, a Format overload without a keyword is used, with
                    // the extra true argument.
                    var dutyUnitCodeKeyword = GetSubCodeKeyword(_HeatExchanger.Id, UidKeyword, MASTER_SUBCODE_KEYWORD_DUTY_UNIT);
                    if (!string.IsNullOrWhiteSpace(dutyUnitCodeKeyword))
                    {
                        line += string.Format(CultureInfo.InvariantCulture, " {0}",
                            EngineHelper.Format(PROP_DUTY_PLAIN_TEXT, PROP_DUTY_UNIT, _HeatExchanger.Duty, dutyUnitCodeKeyword));
                    }
                    else
                    {
                        line += string.Format(CultureInfo.InvariantCulture, " {0}",
                            EngineHelper.Format(PROP_DUTY_PLAIN_TEXT, PROP_DUTY_UNIT, true, _HeatExchanger.Duty));
                    }
                    break;
            }

            // Only dischargePressure and pressureDrop add a field; any other PressureSpec value
            // writes no pressure part.
            switch (_HeatExchanger.PressureSpec)
            {
                case HeatExchangerPressureSpec.dischargePressure:
                    line += string.Format(CultureInfo.InvariantCulture, " {0}",
                        EngineHelper.Format(PROP_PRESSURE, PROP_PRESSURE_UNIT, _HeatExchanger.DischargePressure, GetSubCodeKeyword(_HeatExchanger.Id, UidKeyword, MASTER_SUBCODE_KEYWORD_PRESS)));
                    break;
                case HeatExchangerPressureSpec.pressureDrop:
                    line += string.Format(CultureInfo.InvariantCulture, " {0}",
                        EngineHelper.Format(PROP_PRESSURE_DIFFERENTIAL, PROP_PRESSURE_DIFFERENTIAL_UNIT, _HeatExchanger.PressureDrop, GetSubCodeKeyword(_HeatExchanger.Id, UidKeyword, MASTER_SUBCODE_KEYWORD_DELTA_PRESS)));
                    break;
            }

            // The separator ends the single line this writer produces.
            return string.Format("{0}{1}", line, LineSeparator);
        }

        #endregion

    }
}
