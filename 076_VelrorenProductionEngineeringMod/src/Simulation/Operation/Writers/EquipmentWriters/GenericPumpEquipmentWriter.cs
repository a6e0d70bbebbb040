/*
 * Builds the engine input text for a generic pump. ProfileLine can first emit pump curve lines
 * taken from the catalog data. It then writes one pump line holding the name, the route, the
 * pressure, pressure differential, pressure ratio and power fields, and the keyword uid text. With
 * curves enabled, the line ends with a geometryCurves reference that carries the operating speed,
 * the stage count and an optional viscosity correction flag; otherwise it ends with efficiency.
 * The pump kept in the field is the same object passed to the base as Item, so Name, Id and
 * UidLabel all read one instance.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using System.Globalization;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters
{
    public partial class GenericPumpEquipmentWriter : BaseEquipmentWriter<GenericPump>
    {
        #region Attributes
        /// <summary>
        /// Typed copy of the constructor argument, so pump-specific properties can be read without
        /// casting Item.
        /// </summary>
        private readonly GenericPump _GenericPump;
        #endregion


        #region Constructors
        public GenericPumpEquipmentWriter(GenericPump namedItem, IBaseEquipmentWriter baseWriter)
            : base(namedItem, baseWriter)
        {
            _GenericPump = namedItem;
            // Cleared because ProfileLine places the uid text itself, through
            // Writer.GetKeywordUidLine.
            NeedToAddUidLine = false;
        }
        #endregion

        #region IBaseEquipmentWriter Members

        protected override string UidKeyword
        {
            get { return "pump"; }
        }

        protected override string UidLabel
        {
            get { return Item.Name; }
        }

        protected override string ProfileLine()
        {
            // Curve lines go into the builder first, so in the returned text they come before the
            // pump line that refers to them.
            var _ProfileLines = new System.Text.StringBuilder();

            // pump curves profiles
            if (_GenericPump.UseCurves)
                _ProfileLines.Append(GeneratePumpCurveLines(_GenericPump.CatalogData as GenericPumpCatalogData));

            // The keyword is read once and reused for every sub-code lookup. During a pressure
            // iteration the pressure field becomes an empty string, so only differential, ratio
            // and power follow the route.
            var uidKeyword = UidKeyword;
            // write PUMP section
            string result = string.Format
                (
                    "{0} pump route={1}{2}{3}{4}{5}",
                    _GenericPump.Name,
                    _GenericPump.GenericPumpRoute,
                    Writer.Operation.isPressureIteration()
                        ? string.Empty
                        : EngineHelper.Format(PROP_PRESSURE, PROP_PRESSURE_UNIT, _GenericPump.Pressure, GetSubCodeKeyword(_GenericPump.Id, uidKeyword, MASTER_SUBCODE_KEYWORD)),
                    EngineHelper.Format(PROP_PRESSURE_DIFFERENTIAL, PROP_PRESSURE_DIFFERENTIAL_UNIT, _GenericPump.PressureDifferential, GetSubCodeKeyword(_GenericPump.Id, uidKeyword, MASTER_SUBCODE_KEYWORD_DELTAP)),
                    EngineHelper.Format(PROP_PRESSURE_RATIO, _GenericPump.PressureRatio, GetSubCodeKeyword(_GenericPump.Id, uidKeyword, MASTER_SUBCODE_KEYWORD_RATIO)),
                    EngineHelper.Format(PROP_POWER, PROP_POWER_UNIT, _GenericPump.Power, GetSubCodeKeyword(_GenericPump.Id, uidKeyword, MASTER_SUBCODE_KEYWORD_POWER))
                );
            // The uid text sits after the power field and before the geometryCurves or efficiency
            // part.
            result += Writer.GetKeywordUidLine(Item, UidKeyword, UidLabel);

            // If we use curves we don't print efficiency
            if (_GenericPump.UseCurves)
            {
                // write geometryCurves section
                var catalogData = _GenericPump.CatalogData as GenericPumpCatalogData;

                // The as-cast yields null when CatalogData is not GenericPumpCatalogData. Then no
                // geometryCurves part is written, and because this branch never writes efficiency,
                // the line ends with neither. NumberStages is cast to double to match the Format
                // overload.
                if (!DataHelper.IsNullObject(catalogData))
                    result += string.Format
                        (
                            CultureInfo.InvariantCulture,
                            " geometryCurves={0} {1} {2}{3}",
                            catalogData.GetCrvName(),
                            EngineHelper.Format
                            (
                                PROP_SPEED,
                                PROP_SPEED_UNIT,
                                catalogData.OperatingSpeed,
                                GetSubCodeKeyword(_GenericPump.Id, uidKeyword, MASTER_SUBCODE_KEYWORD_CURVE_SPEED),
                                true
                            ),
                            EngineHelper.Format(PROP_NB_STAGE, PROP_NB_STAGE_UNIT, (double)catalogData.NumberStages, GetSubCodeKeyword(_GenericPump.Id, uidKeyword, MASTER_SUBCODE_KEYWORD_CURVE_STAGES)),
                            catalogData.UseViscosityCorrection ? " visCorrection" : string.Empty
                        );
            }
            else
                result += EngineHelper.Format(PROP_EFFICIENCY, PROP_EFFICIENCY_UNIT, _GenericPump.Efficiency, GetSubCodeKeyword(_GenericPump.Id, uidKeyword, MASTER_SUBCODE_KEYWORD_EFFICIENCY));

            // AppendLine ends the pump line with a newline after any curve lines already in the
            // builder.
            _ProfileLines.AppendLine(result);

            return _ProfileLines.ToString();
        }
        #endregion
    }
}
