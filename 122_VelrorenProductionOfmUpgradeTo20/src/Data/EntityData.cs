/*
 * Pairs a curve container element with an integer count.
 */
using System.Xml.Linq;

namespace Velroren.Production.Ofm.UpgradeTo2017.Data
{
    public class EntityData
    {
        public XElement CurveContainer { get; set; }
        public int Count { get; set; }
    }
}
