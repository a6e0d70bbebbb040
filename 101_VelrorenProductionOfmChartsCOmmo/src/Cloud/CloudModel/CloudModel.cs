using Newtonsoft.Json;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Charts.Common.Cloud.CloudModel
{
    /// <summary>
    /// Axis description serialized to JSON. The constructor fills the lists and strokes, so a new
    /// axis serializes them as empty lists and default lines rather than null.
    /// </summary>
    public class AxisModel
    {
        /// <summary>
        /// Defaults: labels outside on the left and a dim gray axis. Minimum and maximum stay null,
        /// and IsLog stays false.
        /// </summary>
        public AxisModel()
        {
            LabelLocation = "outsideLeft";
            AxisColor = "DimGray";
            Series = new List<SeriesModel>();
            Entities = new List<EntityModel>();
            MajorStroke = new LineModel();
            MinorStroke = new LineModel();
        }

        /// <summary>
        ///     Series - list of SeriesModel
        /// </summary>
        [JsonProperty("Series")]
        public List<SeriesModel> Series { get; set; }

        /// <summary>
        ///     LabelLocation - Axis label location
        /// </summary>
        [JsonProperty("LabelLocation")]
        public string LabelLocation { get; set; }

        /// <summary>
        ///     AxisColor - Axis color
        /// </summary>
        [JsonProperty("AxisColor")]
        public string AxisColor { get; set; }

        /// <summary>
        ///     MinimumValue - Axis minValue
        /// </summary>
        [JsonProperty("MinimumValue")]
        public string MinimumValue { get; set; }

        /// <summary>
        ///     MaximumValue - Axis maxValue
        /// </summary>
        [JsonProperty("MaximumValue")]
        public string MaximumValue { get; set; }

        /// <summary>
        ///     MajorStroke - MajorStroke
        /// </summary>
        [JsonProperty("MajorStroke")]
        public LineModel MajorStroke { get; set; }

        /// <summary>
        ///     MinorStroke -MinorStroke
        /// </summary>
        [JsonProperty("MinorStroke")]
        public LineModel MinorStroke { get; set; }

        /// <summary>
        ///     IsLog - IsLog
        /// </summary>
        [JsonProperty("IsLog")]
        public bool IsLog { get; set; }

        /// <summary>
        ///     Entities -entities list
        /// </summary>
        [JsonProperty("Entities")]
        public List<EntityModel> Entities { get; set; }
    }

    /// <summary>
    /// One dashboard grid cell. As built by HttpHelper.ToTileManagerLayout, indexes are zero-based
    /// and spans are at least 1. isFiller marks cells claimed by a neighbour's span while holes are
    /// filled; those cells are dropped before the list is returned.
    /// </summary>
    public class LayoutModel
    {
        [JsonProperty("rowIndex")]
        public int rowIndex { get; set; }
        [JsonProperty("colIndex")]
        public int colIndex { get; set; }
        [JsonProperty("rowSpan")]
        public int rowSpan { get; set; }
        [JsonProperty("colSpan")]
        public int colSpan { get; set; }
        [JsonProperty("isFiller")]
        public bool isFiller { get; set; }
    }

    /// <summary>
    /// Dashboard sent to the cloud, holding its widgets and the grid cells that place them.
    /// </summary>
    public class DashBoardModel
    {
        public DashBoardModel()
        {
            Widgets = new List<WidgetModel>();
            Layout = new List<LayoutModel>();
        }

        /// <summary>
        ///     widgetList
        /// </summary>
        [JsonProperty("Widgets")]
        public List<WidgetModel> Widgets { get; set; }

        /// <summary>
        ///     CurrentEntity
        /// </summary>
        [JsonProperty("CurrentEntity")]
        public string CurrentEntity { get; set; }

        /// <summary>
        ///     Layout
        /// </summary>
        [JsonProperty("Layout")]
        public List<LayoutModel> Layout { get; set; }
    }

    /// <summary>
    /// Entity listed on an axis. The name starts empty rather than null.
    /// </summary>
    public class EntityModel
    {
        public EntityModel()
        {
            Name = string.Empty;
            IsCurrent = false;
        }

        /// <summary>
        ///     Name
        /// </summary>
        [JsonProperty("Name")]
        public string Name { get; set; }

        /// <summary>
        ///     IsCurrent
        /// </summary>
        [JsonProperty("IsCurrent")]
        public bool IsCurrent { get; set; }
    }

    /// <summary>
    /// Stroke style for axis grid lines. Thickness is kept as a string, so "1" rather than 1 is
    /// written to JSON.
    /// </summary>
    public class LineModel
    {
        public LineModel()
        {
            Color = "LightBlue";
            IsVisible = true;
            LineType = "solid";
            Thickness = "1";
        }

        /// <summary>
        ///     Color - LineColor(red,blue)
        /// </summary>
        [JsonProperty("Color")]
        public string Color { get; set; }

        /// <summary>
        ///     IsVisible - If it's visible
        /// </summary>
        [JsonProperty("IsVisible")]
        public bool IsVisible { get; set; }

        /// <summary>
        ///     LineType - LineType(solid,dash or dot)
        /// </summary>
        [JsonProperty("LineType")]
        public string LineType { get; set; }

        /// <summary>
        ///     Thickness - LineThickness -1
        /// </summary>
        [JsonProperty("Thickness")]
        public string Thickness { get; set; }
    }

    /// <summary>
    /// Chart widget. It has no parameterless constructor, so Json.NET builds it through this one
    /// and matches widgetType to the WidgetType value.
    /// </summary>
    public class WidgetModel
    {
        public WidgetModel(SectionType widgetType)
        {
            WidgetType = widgetType;
            // The x axis starts with exactly one default series, replacing the empty list that
            // AxisModel creates. YAxes starts empty, so callers add every y axis themselves.
            XAxis = new AxisModel
            {
                Series = new List<SeriesModel>
                {
                    new SeriesModel()
                }
            };
            YAxes = new List<AxisModel>();
        }

        /// <summary>
        ///     WidgetType
        /// </summary>
        [JsonProperty("WidgetType")]
        public SectionType WidgetType { get; set; }

        /// <summary>
        ///     WidgetTitle
        /// </summary>
        [JsonProperty("Title")]
        public string Title { get; set; }

        /// <summary>
        ///     XAxis
        /// </summary>
        [JsonProperty("XAxis")]
        public AxisModel XAxis { get; set; }

        /// <summary>
        ///     YAxes
        /// </summary>
        [JsonProperty("YAxes")]
        public List<AxisModel> YAxes { get; set; }
    }

    /// <summary>
    /// Series style and bound variables. Sizes and widths are strings. LineType has no default and
    /// stays null unless set.
    /// </summary>
    public class SeriesModel
    {
        public SeriesModel()
        {
            XVariable = string.Empty;
            YVariable = string.Empty;
            MarkerType = "circle";
            MarkerSize = "0";
            MarkerColor = "Blue";
            LineColor = "Blue";
            LineWidth = "1";
        }

        /// <summary>
        ///     XVariable
        /// </summary>
        [JsonProperty("XVariable")]
        public string XVariable { get; set; }

        /// <summary>
        ///     YVariable
        /// </summary>
        [JsonProperty("YVariable")]
        public string YVariable { get; set; }

        /// <summary>
        ///     LineColor- series line color (red,blue,yellow)
        /// </summary>
        [JsonProperty("LineColor")]
        public string LineColor { get; set; }

        /// <summary>
        ///     LineWidth - series line Width
        /// </summary>
        [JsonProperty("LineWidth")]
        public string LineWidth { get; set; }

        /// <summary>
        ///     LineType - LineType(solid,ashDot,dot or none)
        /// </summary>
        [JsonProperty("LineType")]
        public string LineType { get; set; }

        /// <summary>
        ///     MarkerSize - series MarkerSize
        /// </summary>
        [JsonProperty("MarkerSize")]
        public string MarkerSize { get; set; }

        /// <summary>
        ///     MarkerColor - series MarkerColor
        /// </summary>
        [JsonProperty("MarkerColor")]
        public string MarkerColor { get; set; }

        /// <summary>
        ///     MarkerType - series MarkerType(trianlge,circle,diamond,square,star)
        /// </summary>
        [JsonProperty("MarkerType")]
        public string MarkerType { get; set; }
    }
}
