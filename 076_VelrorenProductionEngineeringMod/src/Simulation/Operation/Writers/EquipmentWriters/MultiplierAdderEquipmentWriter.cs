/*
 * Writes one multadd line for a multiplier/adder: its name and keyword, then the uid, then either
 * a scaling factor or a single added flow rate, and finally LineSeparator. UseAsMultiplier picks
 * the mode. In adder mode, AdderRateType selects liquid, gas or mass rate together with the
 * matching added quantity and sub-code keyword.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using System.Globalization;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters
{
    public partial class MultiplierAdderEquipmentWriter : BaseEquipmentWriter<MultiplierAdder>
    {
        #region Attributes
        private readonly MultiplierAdder _MultiplierAdder;
        #endregion

        #region Constructors
        public MultiplierAdderEquipmentWriter(MultiplierAdder namedItem, IBaseEquipmentWriter baseWriter)
            : base(namedItem, baseWriter)
        {
            _MultiplierAdder = namedItem;
            NeedToAddUidLine = false;
        }
        #endregion

        #region IBaseEquipmentWriter Members

        protected override string UidKeyword
        {
            get { return "multadd"; }
        }

        protected override string UidLabel
        {
            get { return Item.Name; }
        }

        protected override string ProfileLine()
        {
            string line = string.Format(CultureInfo.InvariantCulture, "{0} multadd", _MultiplierAdder.Name);
            // The uid goes before the factor or rate field.
            AddUidToLine(ref line);

            // Multiplier mode writes only Scaler and ignores every added rate. Its sub-code
            // keyword comes from Writer.GetSubCodeKeyword, while the adder cases call the
            // inherited GetSubCodeKeyword.
            if (_MultiplierAdder.UseAsMultiplier)
                line += EngineHelper.Format(PROP_SCALER, _MultiplierAdder.Scaler, Writer.GetSubCodeKeyword(_MultiplierAdder.Id, UidKeyword, MASTER_SUBCODE_KEYWORD_FACTOR));
            else
                switch (_MultiplierAdder.AdderRateType)
                {
                    // Each case appends the one quantity that matches the rate type; for example,
                    // GasFlowRate writes AddedGas. A rate type not listed here leaves nothing
                    // after the uid.
                    case FlowRateType.LiquidFlowRate:
                        line += EngineHelper.Format(PROP_LIQUIDMASS_FLOW_RATE, PROP_LIQUID_FLOW_RATE_UNIT, _MultiplierAdder.AddedLiquid, GetSubCodeKeyword(_MultiplierAdder.Id, UidKeyword, MASTER_SUBCODE_KEYWORD_QO));
                        break;
                    case FlowRateType.GasFlowRate:
                        line += EngineHelper.Format(PROP_GAS_MASS_FLOW_RATE, PROP_GAS_FLOW_RATE_UNIT, _MultiplierAdder.AddedGas, GetSubCodeKeyword(_MultiplierAdder.Id, UidKeyword, MASTER_SUBCODE_KEYWORD_QG));
                        break;
                    case FlowRateType.MassFlowRate:
                        line += EngineHelper.Format(PROP_MASS_FLOW_RATE, PROP_MASS_FLOW_RATE_UNIT, _MultiplierAdder.AddedMass, GetSubCodeKeyword(_MultiplierAdder.Id, UidKeyword, MASTER_SUBCODE_KEYWORD_QM));
                        break;
                }

            return string.Format("{0}{1}", line, LineSeparator);
        }

        #endregion
    }
}
