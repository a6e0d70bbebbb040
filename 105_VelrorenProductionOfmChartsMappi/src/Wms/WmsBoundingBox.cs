/*
 * Reads a bounding box element's attributes into seven values: a coordinate reference system name,
 * the minimum and maximum X and Y edges, and X and Y resolutions. The values live in the base
 * class's named property store. They are also registered with the type builder as hidden
 * properties. The XElement constructor fills them by attribute name, while the empty constructor
 * leaves them unset.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using System;
using System.Linq.Expressions;
using System.Xml.Linq;


namespace Velroren.Production.Ofm.Charts.Mapping.Wms
{
    public class WmsBoundingBox : AnalysisProperty<WmsBoundingBox>
    {
        public WmsBoundingBox()
        {

        }

        /// <summary>
        /// Walks every attribute once and compares its lowercased local name, so namespace prefixes
        /// and case are ignored: MinX, minx and MINX all set MinX. Attributes with any other name
        /// are skipped, and names that are absent leave their property untouched.
        /// </summary>
        public WmsBoundingBox(XElement element)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                switch (attribute.Name.LocalName.ToLower())
                {
                    // Both crs and srs feed CRS, so if an element carries both, the one later in
                    // attribute order wins; for example, srs listed after crs overwrites it.
                    case "crs":
                        this.CRS = attribute.Value;
                        break;
                    case "srs":
                        this.CRS = attribute.Value;
                        break;
                    case "minx":
                        this.MinX = attribute.ToDouble();
                        break;
                    case "miny":
                        this.MinY = attribute.ToDouble();
                        break;
                    case "maxx":
                        this.MaxX = attribute.ToDouble();
                        break;
                    case "maxy":
                        this.MaxY = attribute.ToDouble();
                        break;
                    case "resx":
                        this.ResX = attribute.ToDouble();
                        break;
                    case "resy":
                        this.ResY = attribute.ToDouble();
                        break;
                }
            }
        }

        /// <summary>
        /// Each property reads and writes the base class store under a string key, and these keys
        /// are the same strings registered in CreateOfmType, so keep them in step when renaming.
        /// </summary>
        public string CRS
        {
            get
            {
                return GetPropertyValue<string>("CRS");
            }

            set
            {
                SetPropertyValue(value, "CRS");
            }
        }
        public double MinX
        {
            get
            {
                return GetPropertyValue<double>("MinX");
            }

            set
            {
                SetPropertyValue(value, "MinX");
            }
        }
        public double MaxX
        {
            get
            {
                return GetPropertyValue<double>("MaxX");
            }

            set
            {
                SetPropertyValue(value, "MaxX");
            }
        }
        public double MinY
        {
            get
            {
                return GetPropertyValue<double>("MinY");
            }

            set
            {
                SetPropertyValue(value, "MinY");
            }
        }
        public double MaxY
        {
            get
            {
                return GetPropertyValue<double>("MaxY");
            }

            set
            {
                SetPropertyValue(value, "MaxY");
            }
        }
        /// <summary>
        /// ResX and ResY come only from resx and resy attributes; the constructor does not derive
        /// them from the extent.
        /// </summary>
        public double ResX
        {
            get
            {
                return GetPropertyValue<double>("ResX");
            }

            set
            {
                SetPropertyValue(value, "ResX");
            }
        }
        public double ResY
        {
            get
            {
                return GetPropertyValue<double>("ResY");
            }

            set
            {
                SetPropertyValue(value, "ResY");
            }
        }

        /// <summary>
        /// Registers all seven properties with the type builder, each hidden from both the
        /// properties pane and the ribbon, so none of them is offered for editing in either place.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.CRS, "CRS")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.MinX, "MinX")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.MaxX, "MaxX")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.MinY, "MinY")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.MaxY, "MaxY")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.ResX, "ResX")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.ResY, "ResY")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
        }
    }
}
