/*
 * Passes user-supplied engine keyword text to the output unchanged, adding only a trailing
 * newline.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters
{
    /// <summary>
    /// Generates the profile data for the named item
    /// </summary>
    public class EngineKeywordsEquipmentWriter : BaseEquipmentWriter<EngineKeywords>
    {
        readonly EngineKeywords engineKeywords;

        public EngineKeywordsEquipmentWriter(EngineKeywords namedItem, IBaseEquipmentWriter baseWriter)
            : base(namedItem, baseWriter)
        {
            engineKeywords = namedItem;
            // With the uid flag cleared and an empty UidKeyword, nothing is added after the
            // keywords. GenerateLine still leaves the text out entirely when the writer reports
            // the item as inactive.
            this.NeedToAddUidLine = false;
        }
        protected override string UidKeyword
        {
            get { return ""; }
        }

        protected override string UidLabel
        {
            get { return Item.Name; }
        }

        #region overrides
        /// <summary>
        /// Build the engine keywords profile line
        /// </summary>
        /// <returns></returns>
        protected override string ProfileLine()
        {
            // The keywords are written verbatim; no quoting or checks are applied to them here.
            string main_keyword = string.Format("{0}{1}",
                engineKeywords.Keywords,
                LineSeparator);
            return main_keyword;
        }
        #endregion



    }

}
