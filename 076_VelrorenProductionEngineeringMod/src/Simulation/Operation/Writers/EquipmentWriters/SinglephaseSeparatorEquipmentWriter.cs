/*
 * Writes the split line for a single-phase separator, built from the separated fluid's enum name,
 * the formatted efficiency and the separator name, with the uid from AddUidToLine after them. Two
 * LineSeparator values end the text, so a blank line follows the split line.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using System.Globalization;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters
{
    public partial class SinglephaseSeparatorEquipmentWriter : BaseEquipmentWriter<SinglephaseSeparator>
    {
        #region Attributes
        private readonly SinglephaseSeparator _SinglephaseSeparator;
        #endregion

        #region Constructors
        public SinglephaseSeparatorEquipmentWriter(SinglephaseSeparator namedItem, IBaseEquipmentWriter baseWriter)
            : base(namedItem, baseWriter)
        {
            _SinglephaseSeparator = namedItem;
            // Cleared because ProfileLine adds the uid itself with AddUidToLine.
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
            // The efficiency sub-code keyword is looked up with SEPARATOR_UID_KEYWORD, not with
            // UidKeyword.
            string line = string.Format(CultureInfo.InvariantCulture, 
                "multadd=split {0} {1} {2}", 
				_SinglephaseSeparator.SeparatedFluid.ToString(), 
                EngineHelper.Format(PROP_EFFICIENCY, PROP_EFFICIENCY_UNIT, _SinglephaseSeparator.Efficiency, GetSubCodeKeyword(_SinglephaseSeparator.Id, SEPARATOR_UID_KEYWORD, MASTER_SUBCODE_KEYWORD_EFFICIENCY)),
            _SinglephaseSeparator.Name
            );
            AddUidToLine(ref line);
            // One separator ends the line and the second, added in the return, leaves a blank
            // line.
            line += LineSeparator;
            return line + LineSeparator;
        }

        #endregion
    }
}
