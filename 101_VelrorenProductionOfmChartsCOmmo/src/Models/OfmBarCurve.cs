/*
 * Describes one bar series: its container variable, visibility, split-by category name, dimensions
 * and marker style. Each is kept as a named value in the property store inherited from
 * AnalysisProperty. The constructor sets defaults for every stored property except IsVisible,
 * CreateOfmType registers eight of them as hidden, and Clone makes a shallow copy. The MarkerColor
 * setter skips writes whose color matches the stored one.
 */
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Series;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    public class OfmBarCurve : AnalysisProperty<OfmBarCurve>
    {
        public OfmContainerVariable ContainerVariable
        {
            get { return GetPropertyValue<OfmContainerVariable>(@"ContainerVariable"); }
            set { SetPropertyValue<OfmContainerVariable>(value, @"ContainerVariable"); }
        }
        public bool IsVisible
        {
            get { return GetPropertyValue<bool>(@"IsVisible"); }
            set { SetPropertyValue<bool>(value, @"IsVisible"); }
        }
        public string SplitByCategoryName
        {
            get { return GetPropertyValue<string>(nameof(SplitByCategoryName)); }
            set { SetPropertyValue<string>(value, nameof(SplitByCategoryName)); }
        }
        public Dimensions Dimensions
        {
            get { return GetPropertyValue<Dimensions>(nameof(Dimensions)); }
            set { SetPropertyValue<Dimensions>(value, nameof(Dimensions)); }
        }

        public OfmBarCurve() : base()
        {
            // Defaults are an empty container variable, the Completion category name for
            // splitting, and Dimensions built with 50. IsVisible is left at whatever the store
            // returns.
            ContainerVariable = new OfmContainerVariable();
            SplitByCategoryName = "Completion";
            Dimensions = new Dimensions(50);
            // Marker defaults are a fixed RGB color flagged by IsDefaultMarkerColor, an ellipse
            // point type stored as the enum member's name, and a point size of 8 pixels.
            MarkerColor = new OfmColor(101, 156, 239);
            PointType = nameof(OfmPointType.Ellipse);
            PointSize = 8;
            IsDefaultMarkerColor = true;
        }

        #region Curve Properties

        public string PointType
        {
            get { return GetPropertyValue<string>(@"PointType"); }
            set { SetPropertyValue<string>(value, @"PointType"); }
        }

        /// <summary>
        /// Gets or sets the size of the points of the series.
        /// </summary>
        /// <value>
        /// The size of the points. The value is in device pixels.
        /// </value>
        public double PointSize
        {
            get { return GetPropertyValue<double>("PointSize"); }
            set { SetPropertyValue<double>(value, "PointSize"); }
        }

        //set marker's color.
        public OfmColor  MarkerColor
        {
            get { return GetPropertyValue<OfmColor>(nameof(MarkerColor)); }
            set
            {
                // A write is skipped only when both the new and current colors are non-null and
                // their ToColor results compare equal. For example, assigning a new OfmColor(101,
                // 156, 239) over the default keeps the existing instance. A null value, or a write
                // when no current color exists, always goes through.
                if (value != null && MarkerColor != null &&
                    value.ToColor() == MarkerColor.ToColor())
                {
                    return;
                }
                SetPropertyValue<OfmColor>(value, nameof(MarkerColor));
            }
        }

        /// <summary>
        /// This is computed on every read, so each access returns a fresh OfmColor. It is neither
        /// stored nor registered with the type builder.
        /// </summary>
        public OfmColor DefaultEmptyColor => new OfmColor();

        public bool IsDefaultMarkerColor
        {
            get { return GetPropertyValue<bool>(nameof(IsDefaultMarkerColor)); }
            set { SetPropertyValue<bool>(value, nameof(IsDefaultMarkerColor)); }
        }

        #endregion

        /// <summary>
        /// Unlike OfmBarChart, this method does not call base.CreateOfmType. Each of the eight
        /// stored properties is registered hidden from the ribbon and the properties pane.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.IsVisible, @"IsVisible")
                        .SetShowInRibbon(false).SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.ContainerVariable, @"ContainerVariable")
                       .SetShowInRibbon(false).SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.SplitByCategoryName, nameof(SplitByCategoryName))
                        .SetShowInRibbon(false).SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.Dimensions, nameof(Dimensions))
                        .SetShowInRibbon(false).SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.PointSize, nameof(PointSize))
                        .SetShowInRibbon(false).SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.MarkerColor, nameof(MarkerColor))
                        .SetShowInRibbon(false).SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.IsDefaultMarkerColor, nameof(IsDefaultMarkerColor))
                        .SetShowInRibbon(false).SetShowInPropertiesPane(false);
            typeBuilder.AddProperty(this, x => x.PointType, nameof(PointType))
                        .SetShowInRibbon(false).SetShowInPropertiesPane(false);

        }
        public OfmBarCurve Clone()
        {
            // MemberwiseClone copies fields shallowly. Reference-typed fields, including any
            // declared in base classes to hold property values, are shared with the original, so a
            // change made through one copy can show in the other.
            return (OfmBarCurve)(this.MemberwiseClone());
        }
    }
}
