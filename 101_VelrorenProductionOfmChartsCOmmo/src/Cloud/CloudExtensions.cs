/*
 * Converts chart axis view models into AxisModel objects for the cloud model. Colors become HTML
 * color strings, line types become lowercase names and thicknesses become invariant-culture text.
 * Value axes get major and minor strokes plus a logarithmic flag, while category X axes get only a
 * major stroke. The index argument alternates label placement between the left and right sides.
 */
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using System.Globalization;
using Velroren.Production.Ofm.Charts.Common.Cloud.CloudModel;

namespace Velroren.Production.Ofm.Charts.Common.Cloud
{
    public static class CloudExtensions
    {
        /// <summary>
        /// Builds the model for a value axis from its color, both stroke settings and its scale
        /// type.
        /// </summary>
        public static AxisModel BuildAxisModel(this AxisViewModelBase vmAxis, int index)
        {
            return new AxisModel
            {
                AxisColor = vmAxis.Color.ToHtmlColor(),
                MajorStroke =
                    {
                        Color = vmAxis.MajorStroke.IsVisible ? vmAxis.MajorStroke.Color.Color.ToHtmlColor() : "rgba(0,0,0,0)",
                        IsVisible = vmAxis.MajorStroke.IsVisible,
                        LineType = vmAxis.MajorStroke.LineType.ToString().ToLower(),
                        Thickness = vmAxis.MajorStroke.Thickness.ToString(CultureInfo.InvariantCulture)
                    },
                MinorStroke =
                    {
                        Color = vmAxis.MinorStroke.IsVisible ? vmAxis.MinorStroke.Color.Color.ToHtmlColor() : "rgba(0,0,0,0)",
                        IsVisible = vmAxis.MinorStroke.IsVisible,
                        LineType = vmAxis.MinorStroke.LineType.ToString().ToLower(),
                        Thickness = vmAxis.MinorStroke.Thickness.ToString(CultureInfo.InvariantCulture)
                    },
                LabelLocation = index % 2 == 0 ? "outsideLeft" : "outsideRight",
                IsLog = vmAxis.AxisScale.ScaleType == "Logarithmic"
            };
        }
        /// <summary>
        /// A category X axis has no minor stroke or log flag here, so those parts of the model are
        /// left at their defaults.
        /// </summary>
        public static AxisModel BuildAxisModel(this CategoryXAxisViewModel vmAxis, int index)
        {
            return new AxisModel
            {
                AxisColor = vmAxis.Color.ToHtmlColor(),
                MajorStroke =
                    {
                        Color = vmAxis.MajorStroke.IsVisible ? vmAxis.MajorStroke.Color.Color.ToHtmlColor() : "rgba(0,0,0,0)",
                        IsVisible = vmAxis.MajorStroke.IsVisible,
                        LineType = vmAxis.MajorStroke.LineType.ToString().ToLower(),
                        Thickness = vmAxis.MajorStroke.Thickness.ToString(CultureInfo.InvariantCulture)
                    },
                LabelLocation = index % 2 == 0 ? "outsideLeft" : "outsideRight"
            };
        }
    }
}
