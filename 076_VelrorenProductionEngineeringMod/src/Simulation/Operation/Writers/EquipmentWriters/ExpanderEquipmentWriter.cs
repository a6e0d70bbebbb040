/*
 * Builds the engine input text for an expander. When curves are used, compressor curve lines come
 * first. One keyword line follows, holding the name, pressure, pressure drop, pressure ratio and
 * duty, each tagged with the sub-code that GetSubCodeKeyword returns for it. After those come the
 * uid text, the route, and either the curve name and speed or the efficiency. The constructor
 * clears the base's uid flag because ProfileLine places the uid text itself.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using System.Text;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters
{
    public partial class ExpanderEquipmentWriter : BaseEquipmentWriter<Expander>
    {
        private readonly Expander _expander;

        public ExpanderEquipmentWriter(Expander namedItem, IBaseEquipmentWriter baseWriter)
            : base(namedItem, baseWriter)
        {
            _expander = namedItem;
            // The uid text is inserted inside ProfileLine through GetKeywordUidLine, so the base's
            // separate uid line is switched off.
            NeedToAddUidLine = false;
        }

        protected override string UidKeyword => "EXPR";
        protected override string UidLabel => Item.Name;

        protected override string ProfileLine()
        {
            var equipmentLine = new StringBuilder();

            // Curve lines go into the builder before the keyword line, so the curve is defined
            // before the line that names it with CURVE.
            if (_expander.UseCurves)
            {
                equipmentLine.Append(GenerateCompressorCurveLines(_expander.CatalogData as CompressorCatalogData));
            }

            var mainKeywordName = UidKeyword;

            //Main keyword: No sub code
            var line = string.Format(KeywordNoSubcode,
                _expander.Name,
                EngineHelper.Format(EngineKeyword.PRESSURE, EngineUnit.Pressure, _expander.Pressure, GetSubCodeKeyword(_expander.Id, mainKeywordName, EngineKeyword.PRESSURE)),
                EngineHelper.Format(EngineKeyword.PRESS_DROP, EngineUnit.PressureDrop, _expander.PressureDifferential, GetSubCodeKeyword(_expander.Id, mainKeywordName, EngineKeyword.PRESS_DROP)),
                EngineHelper.Format(EngineKeyword.PRESS_RATIO, _expander.PressureRatio, GetSubCodeKeyword(_expander.Id, mainKeywordName, EngineKeyword.PRESS_RATIO)),
                EngineHelper.Format(EngineKeyword.DUTY, EngineUnit.Power, _expander.Power, GetSubCodeKeyword(_expander.Id, mainKeywordName, EngineKeyword.DUTY)));

            // The uid text sits after the four pressure and duty values and before ROUTE.
            var uidLine = Writer.GetKeywordUidLine(Item, UidKeyword, UidLabel);
            line += uidLine;

            // A route other than these three adds no ROUTE text at all.
            switch (_expander.Route)
            {
                case PumpRoute.routeAdiabatic:
                    line += " ROUTE = ADIABATIC";
                    break;
                case PumpRoute.routeMollier:
                    line += " ROUTE = MOLLIER";
                    break;
                case PumpRoute.routePolytropic:
                    line += " ROUTE = POLYTROPIC";
                    break;
            }

            // In curve mode the efficiency is never written. If the catalog data is a null object,
            // neither CURVE nor SPEED is written either.
            if (_expander.UseCurves)
            {
                if (!DataHelper.IsNullObject(_expander.CatalogData))
                {
                    line += string.Format(" CURVE = {0} SPEED = {1} RPM", _expander.CatalogData.GetCrvName(), EngineHelper.Format("FIELD", EngineUnit.OperatingSpeed, true, _expander.CatalogData.OperatingSpeed));
                }
            }
            else
            {
                //Main keyword sub-code or no sub-code
                line += EngineHelper.Format(EngineKeyword.EFFICIENCY,
                    EngineUnit.Efficient,
                    _expander.Efficiency,
                    GetSubCodeKeyword(_expander.Id, mainKeywordName, EngineKeyword.EFFICIENCY));
            }

            // AppendLine ends the keyword line with a newline after any curve lines already in the
            // builder.
            equipmentLine.AppendLine(line);

            return equipmentLine.ToString();
        }
    }
}
