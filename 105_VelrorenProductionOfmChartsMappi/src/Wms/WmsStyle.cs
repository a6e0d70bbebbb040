/*
 * Holds one style entry from a WMS capabilities document as a plug-in property object. The
 * XElement constructor reads the name, title, abstract, legend format and legend URL from child
 * elements, while the parameterless constructor leaves them all unset. Each property stores its
 * value through the base class's GetPropertyValue and SetPropertyValue under a string key equal to
 * its own name. CreateOfmType registers all five properties with the type builder.
 */
using System.Xml.Linq;
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Charts.Mapping.Wms
{
  public class WmsStyle : AnalysisProperty<WmsStyle>
  {
    public WmsStyle()
    {
    }

    public WmsStyle(XElement element)
    {
      // Slash paths such as LegendURL/Format point at nested elements below the style element.
      Name = element.ParseDescendent("Name");
      Title = element.ParseDescendent("Title");
      Abstract = element.ParseDescendent("Abstract");
      LegendFormat = element.ParseDescendent("LegendURL/Format");
      // A separate helper reads this value because, in WMS capabilities, the legend link sits in
      // an attribute of an OnlineResource element.
      LegendUrl = element.ParseOnLineResource("LegendURL/OnlineResource");
    }

    public string Name
    {
      get
      {
        // Keep this key the same as the one used in the setter and in CreateOfmType.
        return GetPropertyValue<string>("Name");
      }
      set
      {
        SetPropertyValue<string>(value, "Name");
      }
    }

    public string Title
    {
      get
      {
        return GetPropertyValue<string>("Title");
      }
      set
      {
        SetPropertyValue<string>(value, "Title");
      }
    }

    public string Abstract
    {
      get { return GetPropertyValue<string>("Abstract"); }
      set { SetPropertyValue<string>(value, "Abstract"); }
    }

    public string LegendFormat
    {
      get { return GetPropertyValue<string>("LegendFormat"); }
      set { SetPropertyValue<string>(value, "LegendFormat"); }
    }

    public string LegendUrl
    {
      get { return GetPropertyValue<string>("LegendUrl"); }
      set { SetPropertyValue<string>(value, "LegendUrl"); }
    }

    protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
    {
      // All five properties are registered but hidden from both the properties pane and the
      // ribbon, so users never see them there to edit.
      typeBuilder.AddProperty(this, x => x.Name, "Name").SetShowInPropertiesPane(false).SetShowInRibbon(false);
      typeBuilder.AddProperty(this, x => x.Title, "Title").SetShowInPropertiesPane(false).SetShowInRibbon(false);
      typeBuilder.AddProperty(this, x => x.LegendFormat, "LegendFormat").SetShowInPropertiesPane(false).SetShowInRibbon(false);
      typeBuilder.AddProperty(this, x => x.LegendUrl, "LegendUrl").SetShowInPropertiesPane(false).SetShowInRibbon(false);
      typeBuilder.AddProperty(this, x => x.Abstract, "Abstract").SetShowInPropertiesPane(false).SetShowInRibbon(false);
    }
  }
}
