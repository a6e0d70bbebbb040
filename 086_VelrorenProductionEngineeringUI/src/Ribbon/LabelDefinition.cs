/*
 * Ribbon element carrying a label, tooltip, width and text value, with no command, parameter or
 * icon.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.UI.Ribbon
{
  public class LabelDefinition: ElementDefinition
  {
    /// <summary>
    /// Every base argument except label and tooltip is null.
    /// </summary>
    public LabelDefinition(string label, string toolTip, int width, string value)
      : base(label, null, null, null, null, toolTip)
    {
      Width = width;
      Value = value;
    }

    [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification = "Data model property.")]
    public int Width { get; set; }

    [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification = "Data model property.")]
    public string Value { get; set; }
  }
}
