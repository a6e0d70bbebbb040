/*
 * Describes how one scatter series is drawn: its container variable, the category name it is split
 * by, a Dimensions value, and its marker's visibility, shape, size and color. Each value is held
 * by name through the AnalysisProperty base class. The constructor fills in defaults,
 * CreateOfmType registers the stored properties, and Clone produces a shallow copy.
 * DefaultEmptyColor is the one property that is neither stored nor registered; it builds a new
 * OfmColor on every read.
 */
using Velroren.Production.Ofm.Common.Series;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    using Velroren.Production.Ofm.Api.PlugIn;
    

    using Velroren.Production.Ofm.Common.Extensions;

    /// <summary>
    /// Represents a scatter curve
    /// </summary>
    public class OfmScatterCurve : AnalysisProperty<OfmScatterCurve>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OfmScatterCurve"/> class.
        /// </summary>
        public OfmScatterCurve()
        {
            this.ContainerVariable = new OfmContainerVariable();
            this.SplitByCategoryName = "Completion";
            this.Dimensions = new Dimensions(50);
            this.MarkerColor = new OfmColor(101, 156, 239);
            // The point type is stored as the enum member's name string, here "Circle", not as an
            // OfmPointType value.
            this.PointType = OfmPointType.Circle.ToString();
            this.PointSize = 8;
            // This is set after MarkerColor so that the initial color is flagged as the default
            // one. Nothing in this class clears the flag when MarkerColor later changes.
            this.IsDefaultMarkerColor = true;
        }

        public OfmContainerVariable ContainerVariable
        {
            get
            {
                return this.GetPropertyValue<OfmContainerVariable>("ContainerVariable");
            }

            set
            {
                this.SetPropertyValue(value, "ContainerVariable");
            }
        }

        /// <summary>
        /// The constructor does not set this, so a new curve reads the base class's value for an
        /// unset bool.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return this.GetPropertyValue<bool>("IsVisible");
            }

            set
            {
                this.SetPropertyValue(value, "IsVisible");
            }
        }

        public string SplitByCategoryName
        {
            get
            {
                return this.GetPropertyValue<string>("SplitByCategoryName");
            }

            set
            {
                this.SetPropertyValue(value, "SplitByCategoryName");
            }
        }

        public Dimensions Dimensions
        {
            get
            {
                return this.GetPropertyValue<Dimensions>("Dimensions");
            }

            set
            {
                this.SetPropertyValue(value, "Dimensions");
            }
        }

        public string PointType
        {
            get
            {
                return this.GetPropertyValue<string>("PointType");
            }

            set
            {
                this.SetPropertyValue(value, "PointType");
            }
        }

        public double PointSize
        {
            get
            {
                return this.GetPropertyValue<double>("PointSize");
            }

            set
            {
                this.SetPropertyValue(value, "PointSize");
            }
        }

        public OfmColor MarkerColor
        {
            get
            {
                return this.GetPropertyValue<OfmColor>("MarkerColor");
            }

            set
            {
                // An assignment whose ToColor result equals the current color's is dropped, so
                // setting a new OfmColor instance with the same color stores nothing. A null new
                // value, or a null current value, always reaches SetPropertyValue.
                if (value != null && MarkerColor != null && value.ToColor() == MarkerColor.ToColor())
                {
                    return;
                }

                this.SetPropertyValue(value, "MarkerColor");
            }
        }

        /// <summary>
        /// Not backed by the property store and not registered in CreateOfmType. Each read returns
        /// a fresh OfmColor, so two reads never give the same object.
        /// </summary>
        public OfmColor DefaultEmptyColor
        {
            get
            {
                return new OfmColor(); 
            }
        }

        public bool IsDefaultMarkerColor
        {
            get
            {
                return this.GetPropertyValue<bool>("IsDefaultMarkerColor");
            }

            set
            {
                this.SetPropertyValue(value, "IsDefaultMarkerColor");
            }
        }

        /// <summary>
        /// Registers eight properties, leaving out DefaultEmptyColor, each shown in the properties
        /// pane and hidden from the ribbon.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder
                .AddProperty(this, x => x.IsVisible)
                .SetShowInPropertiesPane()
                .SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.ContainerVariable)
                .SetShowInPropertiesPane()
                .SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.SplitByCategoryName)
                .SetShowInPropertiesPane()
                .SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.Dimensions)
                .SetShowInPropertiesPane()
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.PointSize)
                .SetShowInPropertiesPane()
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.MarkerColor)
                .SetShowInPropertiesPane()
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.IsDefaultMarkerColor)
                .SetShowInPropertiesPane()
                .SetShowInRibbon(false);
            typeBuilder
                .AddProperty(this, x => x.PointType)
                .SetShowInPropertiesPane()
                .SetShowInRibbon(false);
        }

        public OfmScatterCurve Clone()
        {
            // MemberwiseClone copies the fields without running a constructor, and every
            // reference-type field is shared with the original rather than duplicated. A change
            // made through a shared object therefore shows in both copies.
            var ret = (OfmScatterCurve)this.MemberwiseClone();
            return ret;
        }
    }
}
