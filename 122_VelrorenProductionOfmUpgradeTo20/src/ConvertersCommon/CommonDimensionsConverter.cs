/*
 * Builds a Dimensions element with default colour-by and shape-by category identifiers and None
 * for the colour and size variables; the output is the same for any yAxis.
 */
namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon
{
    using System.Xml.Linq;

    using Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine;

    public static class CommonDimensionsConverter
    {
        public static XElement Convert(XElement yAxis)
        {
            var newelement = new XElement("Dimensions", "");
            // CommonIdentifierConverter builds the same current-entity default whatever element it
            // is given, so the null argument has no effect.
            newelement.Add(CommonIdentifierConverter.Convert(null, "ColorByCategory"));               
            newelement.Add(CommonIdentifierConverter.Convert(null, "ShapeByCategory"));
            newelement.Add(new XElement("ColorByVariableName", "None"));
            newelement.Add(new XElement("SizeByVariableName", "None"));
            return newelement;
        }
    }   
}
