/*
 * Builds the new Settings element: a fixed CustomGuid and Version 2018.1 come first, followed by
 * every child of the old Settings except its Version. When there is no old Settings, only the two
 * fixed entries are written.
 */
namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon
{
    using System.Xml.Linq;

    using Velroren.Production.Ofm.UpgradeTo2017.Data;

    public static class CommonSettingsConverter
    {
        public static XElement Convert(XElement element)
        {
            var oldSettings = element.Element("Settings");

            var newelement = new XElement("Settings", "");
            newelement.Add(new XElement("CustomGuid", "Velroren.Production.Ofm.Dashboard.DashboardAnalysis"));
            newelement.Add(new XElement("Version", "2018.1"));
            if (oldSettings != null)
            {
                foreach (var subelement in oldSettings.Elements())
                {
                    // The old Version is dropped so that only the new one remains.
                    if (subelement.Name != XName.Get("Version"))
                    {
                        // Adding an element that already has a parent adds a copy, so the old
                        // Settings keeps its children.
                        newelement.Add(subelement);
                    }
                }
            }

            return newelement;
        }
    } 
}
