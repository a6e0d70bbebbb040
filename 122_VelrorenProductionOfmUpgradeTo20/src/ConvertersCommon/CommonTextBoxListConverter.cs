namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon
{
    using System.Xml.Linq;

    using Velroren.Production.Ofm.UpgradeTo2017.Data;

    /// <summary>
    /// Always returns an empty TextBoxList; graph is not read.
    /// </summary>
    public static class CommonTextBoxListConverter
    {
        public static XElement Convert(GraphData graph)
        {
            return new XElement("TextBoxList", "");
        }
    } 
}
