/*
 * Writes one engine keyword line for generic equipment. The line starts with the name and uid. It
 * then takes one temperature value and one pressure value, each chosen by its spec setting and
 * given a sub-code when one is available. The route follows, and the line finishes with the
 * closing keyword text and the line separator. Every string.Format call uses the invariant
 * culture, so the line's own layout does not follow the machine's locale.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using System.Globalization;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters
{
    public partial class GenericEquipmentEquipmentWriter : BaseEquipmentWriter<GenericEquipment>
    {
        private readonly GenericEquipment _equipment;

        public GenericEquipmentEquipmentWriter(GenericEquipment namedItem, IBaseEquipmentWriter baseWriter)
            : base(namedItem, baseWriter)
        {
            _equipment = namedItem;
            // The uid is appended directly after the name in ProfileLine, so the base's own uid
            // line is turned off.
            NeedToAddUidLine = false;
        }

        protected override string UidKeyword => "GEQP";
        protected override string UidLabel => Item.Name;

        protected override string ProfileLine()
        {
            //Main keyword
            var mainKeywordName = UidKeyword;

            //Main keyword: No sub code
            var line = string.Format(CultureInfo.InvariantCulture, KeywordNoSubcode, _equipment.Name);
            // The uid comes before the temperature, pressure and route parts, so they all follow
            // it on the same line.
            AddUidToLine(ref line); //Append uid line

            //For the below keywords, we want to add sub-code if possible
            switch (_equipment.TemperatureSpec)
            {
                case EquipmentTemperatureSpec.deltaTemperature:
                    //can not restrict the format of the "_equipment.TemperatureDifferential" as it depends on the engineering settings
                    line += string.Format(CultureInfo.InvariantCulture, KeywordNoSubcodeJoinedByComma,
                        EngineHelper.Format(EngineKeyword.TEMP_DROP, EngineUnit.TemperatureDrop, _equipment.TemperatureDifferential, GetSubCodeKeyword(_equipment.Id, mainKeywordName, EngineKeyword.TEMP_DROP)));
                    break;

                case EquipmentTemperatureSpec.dischargeTemperature:
                    //can not restrict the format of the "_equipment.DischargeTemperature" as it depends on the engineering settings
                    line += string.Format(CultureInfo.InvariantCulture, KeywordNoSubcodeJoinedByComma,
                        EngineHelper.Format(EngineKeyword.DISCHARGE_TEMP, EngineUnit.TemperatureFarenheit, _equipment.DischargeTemperature, GetSubCodeKeyword(_equipment.Id, mainKeywordName, EngineKeyword.DISCHARGE_TEMP)));
                    break;

                case EquipmentTemperatureSpec.duty:
                    line += string.Format(CultureInfo.InvariantCulture, KeywordNoSubcodeJoinedByComma,
                        EngineHelper.Format(EngineKeyword.DUTY, EngineUnit.Power, _equipment.Duty, GetSubCodeKeyword(_equipment.Id, mainKeywordName, EngineKeyword.DUTY)));
                    break;
            }
            // As with temperature, a pressure spec outside these cases adds no pressure value.
            switch (_equipment.PressureSpec)
            {
                case EquipmentPressureSpec.deltaPressure:
                    line += string.Format(CultureInfo.InvariantCulture, KeywordNoSubcodeJoinedByComma,
                        EngineHelper.Format(EngineKeyword.PRESS_DROP, EngineUnit.PressureDrop, _equipment.PressureDrop, GetSubCodeKeyword(_equipment.Id, mainKeywordName, EngineKeyword.PRESS_DROP)));
                    break;

                case EquipmentPressureSpec.dischargePressure:
                    line += string.Format(CultureInfo.InvariantCulture, KeywordNoSubcodeJoinedByComma,
                        EngineHelper.Format(EngineKeyword.PRESSURE, EngineUnit.Pressure, _equipment.DischargePressure, GetSubCodeKeyword(_equipment.Id, mainKeywordName, EngineKeyword.PRESSURE)));
                    break;

                case EquipmentPressureSpec.pressureRatio:
                    // The pressure ratio goes through the EngineHelper.Format overload that takes
                    // no unit.
                    line += string.Format(CultureInfo.InvariantCulture, KeywordNoSubcodeJoinedByComma,
                        EngineHelper.Format(EngineKeyword.PRESS_RATIO, _equipment.PressureRatio, GetSubCodeKeyword(_equipment.Id, mainKeywordName, EngineKeyword.PRESS_RATIO)));
                    break;
            }
            switch (_equipment.Route)
            {
                // The default route writes the same text as the isenthalpic route. Any other route
                // value leaves ROUTE out.
                case GenericEquipmentRoute.defaultRoute:
                case GenericEquipmentRoute.isenthalpicRoute:
                    line += " ROUTE = ISENTHALPIC_E"; //Hardcoded
                    break;

                case GenericEquipmentRoute.isentropicRoute:
                    line += " ROUTE = ISENTROPIC"; //Hardcoded
                    break;

                case GenericEquipmentRoute.isothermalRoute:
                    line += " ROUTE = ISOTHERMAL"; //Hardcoded
                    break;
            }

            // The ending text and line separator are appended once, after all optional parts,
            // whichever cases were taken.
            return line + KeywordNoSubcodeEnding + LineSeparator;
        }
    }
}
