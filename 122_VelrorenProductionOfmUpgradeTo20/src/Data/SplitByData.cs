/*
 * Describes a split-by setting: whether it applies, its variable and category names, and its
 * container element. The constructor sets only IsSplitBy.
 */
using System.Xml.Linq;

namespace Velroren.Production.Ofm.UpgradeTo2017.Data
{
    public class SplitByData
    {
        public bool IsSplitBy { get; set; }
        public string VariableName { get; set; }
        public string CategoryName { get; set; }
        public XElement SplitByContainer { get; set; }

        public SplitByData(bool isSplitBy)
        {
            this.IsSplitBy = isSplitBy;
        }
    }
}
