/*
 * Writes split lines for a two-phase separator, and nothing for one with multiple outlets. The
 * fluids liquid, gas, water and gasOil each give one equi split line made of the fluid name,
 * efficiency, separator name and uid, with gasOil written as liquid. gasWater gives two lines
 * instead: one splits gas under PROP_WATER_UID and one splits liquid under PROP_LIQUID_UID. Both
 * share the same efficiency and sub-code keyword, and neither gets a uid from AddUidToLine.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using System.Text;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters
{
    public partial class TwoPhaseSeparatorEquipmentWriter : BaseEquipmentWriter<TwoPhaseSeparator>
    {
        #region Attributes
        private readonly TwoPhaseSeparator _TwoPhaseItem;
        #endregion

        #region Constructors
        public TwoPhaseSeparatorEquipmentWriter(TwoPhaseSeparator namedItem, IBaseEquipmentWriter baseWriter)
            : base(namedItem, baseWriter)
        {
            _TwoPhaseItem = namedItem;
            NeedToAddUidLine = false;
        }
        #endregion

        #region IBaseEquipmentWriter Members

        protected override string UidKeyword
        {
            get { return "equi"; }
        }

        protected override string UidLabel
        {
            get { return Item.Name; }
        }

        protected override string ProfileLine()
        {
            // A separator with multiple outlets returns empty text before any line is built.
            if (_TwoPhaseItem.HasMultipleOutlets)
            {
                // Multiple separator should not be written
                return string.Empty;
            }

            var _ProfileLines = new StringBuilder();

            string line;
            var uidKeyword = UidKeyword;
            // A SeparatedFluid value not listed leaves the builder empty, so an empty string is
            // returned.
            switch (_TwoPhaseItem.SeparatedFluid)
            {
                case SeparatorFluidType.liquid:
                case SeparatorFluidType.gas:
                case SeparatorFluidType.water:
                case SeparatorFluidType.gasOil:
                    // For example, gasOil yields "equi split=split liquid ...", the same fluid
                    // word that the liquid case writes.
                    var separatedFluid = _TwoPhaseItem.SeparatedFluid == SeparatorFluidType.gasOil
                        ? SeparatorFluidType.liquid.ToString()
                        : _TwoPhaseItem.SeparatedFluid.ToString();
                    line = string.Format(
                        "equi split=split {0} {1} {2}",
                        separatedFluid,
                        EngineHelper.Format(PROP_EFFICIENCY, PROP_EFFICIENCY_UNIT, _TwoPhaseItem.Efficiency, GetSubCodeKeyword(_TwoPhaseItem.Id, uidKeyword, MASTER_SUBCODE_KEYWORD_EFFICIENCY)),
                        _TwoPhaseItem.Name
                    );
                    // The uid is added only in this single-line case.
                    AddUidToLine(ref line);
                    _ProfileLines.AppendLine(line);

                    break;

                // The two lines use the literal fluid words gas and liquid, joined to the
                // efficiency text by '='.
                case SeparatorFluidType.gasWater:
                    // Splitting gas/water
                    line = string.Format(
                        "equi " + PROP_WATER_UID + "=split {0}={1} {2}",
                        "gas",
                        EngineHelper.Format(PROP_EFFICIENCY, PROP_EFFICIENCY_UNIT, _TwoPhaseItem.Efficiency, GetSubCodeKeyword(_TwoPhaseItem.Id, uidKeyword, MASTER_SUBCODE_KEYWORD_EFFICIENCY)),
                        _TwoPhaseItem.Name
                    );
                    _ProfileLines.AppendLine(line);

                    // Splitting liquid/water
                    line = string.Format(
                        "equi " + PROP_LIQUID_UID + "=split {0}={1} {2}",
                        "liquid",
                        EngineHelper.Format(PROP_EFFICIENCY, PROP_EFFICIENCY_UNIT, _TwoPhaseItem.Efficiency, GetSubCodeKeyword(_TwoPhaseItem.Id, uidKeyword, MASTER_SUBCODE_KEYWORD_EFFICIENCY)),
                        _TwoPhaseItem.Name
                    );
                    _ProfileLines.AppendLine(line);
                    break;
            }

            // Each appended line carries its own newline from AppendLine.
            return _ProfileLines.ToString();
        }
        #endregion
    }
}
