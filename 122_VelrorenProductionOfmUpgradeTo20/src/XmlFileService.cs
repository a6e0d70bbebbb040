using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Velroren.Production.Ofm.UpgradeTo2017.Data;

namespace Velroren.Production.Ofm.UpgradeTo2017
{
    /// <summary>
    /// The workspace file being upgraded: its multiplier table, which maps the old multiplier
    /// labels to the multiplier names the 2017 schema uses, and the names the old format gives
    /// the current entity and the coordinate variables.
    /// </summary>
    public class XmlFileService
    {
        public const string CURRENT = "CURRENT";
        public const string XCoordName = "XCoordinate";
        public const string YCoordName = "YCoordinate";

        public static XmlFileService Instance { get; } = new XmlFileService();

        private List<MultiplierData> _multipliers = new List<MultiplierData>();

        /// <summary>
        /// Reads the multiplier definitions (Multiplier elements with a Factor) of the document.
        /// </summary>
        public void LoadXmlDocument(XDocument document)
        {
            _multipliers = document.Descendants("Multiplier").Where(m => m.Element("Factor") != null).Select(m => new MultiplierData
            {
                Value = m.GetValue("Name", ""),
                EnglishLabel = m.GetValue("EnglishLabel", ""),
                Metric1Label = m.GetValue("Metric1Label", ""),
                Metric2Label = m.GetValue("Metric2Label", ""),
                Factor = double.Parse(m.GetValue("Factor", "1"), CultureInfo.InvariantCulture)
            }).ToList();
        }

        /// <summary>
        /// The name of the multiplier with that label; a label the table lacks is kept.
        /// </summary>
        public string ToOfm2016Multiplier(string label)
        {
            var multiplier = _multipliers.FirstOrDefault(m => m.EnglishLabel == label || m.Metric1Label == label || m.Metric2Label == label);
            return multiplier == null ? label : multiplier.Value;
        }
    }
}
