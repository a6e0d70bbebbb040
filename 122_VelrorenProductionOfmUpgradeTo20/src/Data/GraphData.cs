/*
 * Holds one graph's name, source element and plot data, along with an Id that is set to a new GUID
 * string on each construction. Constructors that omit the element or the plot data fill them with
 * empty elements named A and B, so the omitted properties are not null.
 */
using System;
using System.Xml.Linq;

namespace Velroren.Production.Ofm.UpgradeTo2017.Data
{
    public class GraphData
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public XElement Element { get; set; }

        public XElement XPlotData { get; set; }

        public GraphData(string name)
        {
            this.Id = System.Guid.NewGuid().ToString();
            this.Name = name;
            this.Element = new XElement("A");
            this.XPlotData = new XElement("B");
        }

        public GraphData(string name, XElement element)
        {
            this.Id = System.Guid.NewGuid().ToString();
            this.Name = name;
            this.Element = element;
            this.XPlotData = new XElement("B");
        }

        public GraphData(string name, XElement element, XElement xPlotData)
        {
            this.Id = System.Guid.NewGuid().ToString();
            this.Name = name;
            this.Element = element;
            this.XPlotData = xPlotData;
        }
    }
}
