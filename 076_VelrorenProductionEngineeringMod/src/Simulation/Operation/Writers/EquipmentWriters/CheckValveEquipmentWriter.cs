/*
 * Writes the MODIFY-PIPE line that sets a check valve's direction setting for a named line, with
 * its uid placed inline before the line ends.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using System.Globalization;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters
{
    /// <summary>
    /// Generates the profile data for the named item
    /// </summary>
    public class CheckValveEquipmentWriter : BaseEquipmentWriter<CheckValve>
    {
        public CheckValveEquipmentWriter(CheckValve namedItem, IBaseEquipmentWriter baseWriter)
            : base(namedItem, baseWriter)
        {
            // ProfileLine writes the uid itself, before the trailing " !", so GenerateLine must
            // not append it again.
            this.NeedToAddUidLine = false;
        }
        protected override string UidKeyword
        {
            get { return "CHECK-VALVE-UID"; }
        }

        protected override string UidLabel
        {
            get { return Item.Name; }
        }

        #region overrides
        /// <summary>
        /// Build the check valve equipment profile line
        /// </summary>
        /// <returns></returns>
        protected override string ProfileLine()
        {
            string main_keyword = "";
            // Each of the four settings maps to a CHECK-VALVE value. Any setting outside these
            // cases leaves the keyword empty, so the line would begin with the ILINE or uid text.
            switch (Item.CheckValveSetting)
            {
                case CheckValveOptions.BlockForward:
                    main_keyword = string.Format("MODIFY-PIPE CHECK-VALVE=({0})", "BLOCKS-FORWARD");
                    break;
                case CheckValveOptions.BlockReverse:
                    main_keyword = string.Format("MODIFY-PIPE CHECK-VALVE=({0})", "BLOCKS-REVERSE");
                    break;
                case CheckValveOptions.Off:
                    main_keyword = string.Format("MODIFY-PIPE CHECK-VALVE=({0})", "OFF");
                    break;
                case CheckValveOptions.None:
                    main_keyword = string.Format("MODIFY-PIPE CHECK-VALVE=({0})", "DEFAULT");
                    break;
            }
            //first part of profile line
            if (!string.IsNullOrWhiteSpace(Item.Name))
            {
                // ILINE is added only when the name has visible characters, and the name is quoted
                // exactly as stored.
                main_keyword += string.Format(CultureInfo.InvariantCulture, " ILINE=\"{0}\"", Item.Name);
            }

            string newLine = Writer.GetKeywordUidLine(Item, UidKeyword, UidLabel);

            // The line ends with " !" and the platform newline, so each check valve takes one line
            // of output.
            main_keyword = main_keyword + newLine + " !" + LineSeparator;
              

            return main_keyword;
        }
        #endregion



    }

}
