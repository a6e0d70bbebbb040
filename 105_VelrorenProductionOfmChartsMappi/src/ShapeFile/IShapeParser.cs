using System.Collections.Generic;
using System.Windows;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;

namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    /// <summary>
    /// Interface holds method and properties declaration for Shape attributes (setter and getter methods are Declared here.)
    /// </summary>
    public interface IShapeParser
    {
        /// <summary>
        /// Gets or sets the color of the current.
        /// </summary>
        /// <value>
        /// The color of the current.
        /// </value>
        int CurrentColor { get; set; }

        /// <summary>
        /// Gets or sets the color of the current outline.
        /// </summary>
        /// <value>
        /// The color of the current outline.
        /// </value>
        int CurrentOutlineColor { get; set; }

        /// <summary>
        /// Gets or sets the width of the current line.
        /// </summary>
        /// <value>
        /// The width of the current line.
        /// </value>
        int CurrentLineWidth { get; set; }

        /// <summary>
        /// Gets or sets the current fill.
        /// </summary>
        /// <value>
        /// The current fill.
        /// </value>
        int CurrentFill { get; set; }

        /// <summary>
        /// Gets or sets the type of the current line.
        /// </summary>
        /// <value>
        /// The type of the current line.
        /// </value>
        int CurrentLineType { get; set; }

        /// <summary>
        /// Gets or sets the current font.
        /// </summary>
        /// <value>
        /// The current font.
        /// </value>
        int CurrentFont { get; set; }

        /// <summary>
        /// Gets or sets the current angle.
        /// </summary>
        /// <value>
        /// The current angle.
        /// </value>
        int CurrentAngle { get; set; }

        /// <summary>
        /// Gets or sets the type of the current font.
        /// </summary>
        /// <value>
        /// The type of the current font.
        /// </value>
        int CurrentFontType { get; set; }
        /// <summary>
        /// Gets or sets the size of the current font.
        /// </summary>
        /// <value>
        /// The size of the current font.
        /// </value>
        double CurrentFontSize { get; set; }

        /// <summary>
        /// Gets or sets the weight of the current font.
        /// </summary>
        /// <value>
        /// The weight of the current font.
        /// </value>
        int CurrentFontWeight { get; set; }

        /// <summary>
        /// Gets or sets the style of the current font.
        /// </summary>
        /// <value>
        /// The style of the current font.
        /// </value>
        int CurrentFontStyle { get; set; }

        /// <summary>
        /// Gets or sets the current justification.
        /// </summary>
        /// <value>
        /// The current justification.
        /// </value>
        int CurrentJustification { get; set; }

        /// <summary>
        /// Gets or sets the type of the current point.
        /// </summary>
        /// <value>
        /// The type of the current point.
        /// </value>
        int CurrentPointType { get; set; }

        /// <summary>
        /// Gets or sets the size of the current point.
        /// </summary>
        /// <value>
        /// The size of the current point.
        /// </value>
        int CurrentPointSize { get; set; }

        /// <summary>
        /// Gets or sets the degrees start.
        /// </summary>
        /// <value>
        /// The degrees start.
        /// </value>
        int DegreesStart { get; set; }

        /// <summary>
        /// Gets or sets the degrees end.
        /// </summary>
        /// <value>
        /// The degrees end.
        /// </value>
        int DegreesEnd { get; set; }

        /// <summary>
        /// Gets or sets the x radius.
        /// </summary>
        /// <value>
        /// The x radius.
        /// </value>
        double XRadius { get; set; }

        /// <summary>
        /// Gets or sets the y radius.
        /// </summary>
        /// <value>
        /// The y radius.
        /// </value>
        double YRadius { get; set; }

        /// <summary>
        /// Gets or sets the x.
        /// </summary>
        /// <value>
        /// The x.
        /// </value>
        double X { get; set; }

        /// <summary>
        /// Gets or sets the y.
        /// </summary>
        /// <value>
        /// The y.
        /// </value>
        double Y { get; set; }

        /// <summary>
        /// Gets or sets the point list.
        /// </summary>
        /// <value>
        /// The point list.
        /// </value>
        List<Point> PointList { get; set; }

        /// <summary>
        /// Gets or sets the current text.
        /// </summary>
        /// <value>
        /// The current text.
        /// </value>
        string CurrentText { get; set; }

        /// <summary>
        /// Gets or sets the current font family.
        /// </summary>
        /// <value>
        /// The current font family.
        /// </value>
        string CurrentFontFamily { get; set; }

        /// <summary>
        /// Gets or sets the current hex color.
        /// </summary>
        /// <value>
        /// The current hex color.
        /// </value>
        string CurrentHexColor { get; set; }

        /// <summary>
        /// Gets or sets the current hex outline color.
        /// </summary>
        /// <value>
        /// The current hex outline color.
        /// </value>
        string CurrentHexOutlineColor { get; set; }

        /// <summary>
        /// Gets or sets the type of the current figure.
        /// </summary>
        /// <value>
        /// The type of the current figure.
        /// </value>
        string CurrentFigureType { get; set; }

        /// <summary>
        /// Adds the shape to file.
        /// </summary>
        /// <param name="mappingViewModel">The mapping view model.</param>
        void AddShapeToFile(MappingViewModel mappingViewModel);
    }
}
